using System.Runtime.InteropServices;
using Xunit;

// The keyboard and the allocator are the stand-ins' process-wide state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

internal unsafe static class Native
{
    [DllImport("user32.dll")]
    private static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, nuint dwExtraInfo);

    // An object as the game makes one, with @new, and cleared.
    public static T* New<T>() where T : unmanaged
    {
        return (T*)Module.memset(Module.@new((uint)sizeof(T)), 0, (uint)sizeof(T));
    }

    public static void Key(byte vk, bool down)
    {
        keybd_event(vk, 0, down ? 0U : 2U, 0);
    }

    public static sbyte* Ansi(string s)
    {
        return (sbyte*)Marshal.StringToHGlobalAnsi(s);
    }
}

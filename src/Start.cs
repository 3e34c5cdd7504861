using System.Runtime.InteropServices;

internal unsafe static partial class Module
{
    internal delegate int WNDPROC(HWND__* hwnd, uint msg, uint wParam, int lParam);

    // Holds the window procedure for as long as the window may call it.
    private static WNDPROC wndProc = WndFunc;

    public static int Main()
    {
        return WinMain(null, null, null, 1);
    }

    /// <summary>
    /// Opens the 800x600 window that WndFunc serves and the Direct3D device in g_pd3dDevice, then runs
    /// the scenes one after the other, a frame at a time, until the message loop reads WM_QUIT: after
    /// the ranking, or on Escape. Returns the WM_QUIT's wParam.
    /// </summary>
    public static int WinMain(HINSTANCE__* hInstance, HINSTANCE__* hPrevInstance, sbyte* lpCmdLine, int nCmdShow)
    {
        tagWNDCLASSA wc = default;
        tagMSG msg = default;
        D3DPRESENT_PARAMETERS pp = default;
        HWND__* hwnd;
        IDirect3DDevice9* dev = null;
        fixed (byte* name = "Game\0"u8)
        {
            *(long*)((byte*)&wc + 8) = (long)Marshal.GetFunctionPointerForDelegate(wndProc);
            *(long*)((byte*)&wc + 24) = (long)hInstance;
            *(long*)((byte*)&wc + 64) = (long)name;
            RegisterClassA(&wc);
            // 0xCF0000 is WS_OVERLAPPEDWINDOW.
            hwnd = CreateWindowExA(0U, (sbyte*)name, (sbyte*)name, 0xCF0000U, 0, 0, 800, 600, null, null, hInstance, null);
        }
        ShowWindow(hwnd, nCmdShow);
        UpdateWindow(hwnd);
        var d3d = Direct3DCreate9(32U);
        // SwapEffect D3DSWAPEFFECT_DISCARD, the window, Windowed; CreateDevice on adapter 0, D3DDEVTYPE_HAL,
        // with D3DCREATE_SOFTWARE_VERTEXPROCESSING.
        *(int*)((byte*)&pp + 24) = 1;
        *(long*)((byte*)&pp + 32) = (long)hwnd;
        *(int*)((byte*)&pp + 40) = 1;
        ((delegate* unmanaged<IDirect3D9*, uint, int, HWND__*, uint, D3DPRESENT_PARAMETERS*, IDirect3DDevice9**, int>)(*(void***)d3d)[16])(d3d, 0U, 1, hwnd, 0x20U, &pp, &dev);
        g_pd3dDevice = dev;
        var vt = *(void***)dev;
        // The scenes' constructors are not in this part: each starts cleared, the end roll's twelve
        // entries built in place.
        var tut = (TutState*)memset(@new((uint)sizeof(TutState)), 0, (uint)sizeof(TutState));
        var over = (GameOverState*)memset(@new((uint)sizeof(GameOverState)), 0, (uint)sizeof(GameOverState));
        var roll = (EndRollState*)memset(@new((uint)sizeof(EndRollState)), 0, (uint)sizeof(EndRollState));
        var rank = (RankingDisplay*)memset(@new((uint)sizeof(RankingDisplay)), 0, (uint)sizeof(RankingDisplay));
        for (var n = 0; n < 12; n = n + 1)
        {
            kx((EndRoll*)((byte*)roll + 20 + n * 32));
        }
        var scene = 0;
        // PM_REMOVE; WM_QUIT is 18.
        while (true)
        {
            if (PeekMessageA(&msg, null, 0U, 0U, 1U) != 0)
            {
                if (*(uint*)((byte*)&msg + 8) == 18U)
                {
                    break;
                }
                DispatchMessageA(&msg);
                continue;
            }
            if (scene == 0) lg(tut); else if (scene == 1) ln(over); else if (scene == 2) kz(roll); else kq(rank);
            // Clear the target to black, BeginScene, the scene's draw, EndScene, Present.
            ((delegate* unmanaged<IDirect3DDevice9*, uint, void*, uint, uint, float, uint, int>)vt[43])(dev, 0U, null, 1U, 0U, 1f, 0U);
            ((delegate* unmanaged<IDirect3DDevice9*, int>)vt[41])(dev);
            if (scene == 0) lh(tut); else if (scene == 1) lp(over); else if (scene == 2) lb(roll); else kr(rank);
            ((delegate* unmanaged<IDirect3DDevice9*, int>)vt[42])(dev);
            ((delegate* unmanaged<IDirect3DDevice9*, void*, void*, HWND__*, void*, int>)vt[17])(dev, null, null, null, null);
            Sleep(16U);
            if (scene == 0 ? ll(tut) : scene == 1 ? ls(over) : scene == 2 ? le(roll) : ku(rank))
            {
                scene = scene + 1;
                // After the ranking, the window goes; the WM_DESTROY that WndFunc gets posts the quit.
                if (scene == 4)
                {
                    DestroyWindow(hwnd);
                }
            }
        }
        ((delegate* unmanaged<IDirect3DDevice9*, uint>)vt[2])(dev);
        ((delegate* unmanaged<IDirect3D9*, uint>)(*(void***)d3d)[2])(d3d);
        return (int)*(long*)((byte*)&msg + 16);
    }
}

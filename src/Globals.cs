internal unsafe static partial class Module
{
    // The device that LoadText loads textures onto; WinMain creates it.
    public static IDirect3DDevice9* g_pd3dDevice;

    // Set by the date scene outside this part; ko reads it.
    public static int DateFlg;

    // The missile counter that no cycles from 0 to 6 and nh reads.
    public static int hs;

    // Set outside this part; nb reads it.
    public static int ht;
}

/*
 * Binds the Win32, Direct3D 9 and D3DX, winmm, DirectSound and C runtime entry points the program
 * calls, and adds small float, vector and matrix helpers on top of them. The other routines work
 * on game objects through raw pointers, reading and writing fields at fixed byte offsets, so every
 * offset here must match the struct layouts defined elsewhere. Pointer fields are kept in 4-byte
 * int slots, which ties those layouts to a 32-bit process. Several screen states follow one
 * pattern: an update routine polls Enter and sets a field, and a predicate on that field tells the
 * caller the state is finished. Wave files are read in a fixed order: oi opens the file and reads
 * its format, oj moves to the sample chunk, ok reads sample bytes, and ol or oh closes the handle,
 * with oh also freeing the format block.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

internal unsafe static partial class Module
{
    /// <summary>
    /// Each import in this class carries SuppressUnmanagedCodeSecurity, which skips the code-access
    /// security stack walk on every call into the native function.
    /// </summary>
    [DllImport("d3dx9.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int D3DXCreateTextureFromFileA(IDirect3DDevice9* p0, sbyte* p1, IDirect3DTexture9** p2);

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void* @new(uint p0);

    [DllImport("d3dx9.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int D3DXLoadMeshFromXA(sbyte* p0, uint p1, IDirect3DDevice9* p2, ID3DXBuffer** p3, ID3DXBuffer** p4, ID3DXBuffer** p5, uint* p6, ID3DXMesh** p7);

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void delete(void* p0);

    [DllImport("d3dx9.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int D3DXCreateTextureFromFileExA(IDirect3DDevice9* p0, sbyte* p1, uint p2, uint p3, uint p4, uint p5, int p6, int p7, uint p8, uint p9, uint p10, _D3DXIMAGE_INFO* p11, tagPALETTEENTRY* p12, IDirect3DTexture9** p13);

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void* memset(void* p0, int p1, uint p2);

    [DllImport("d3dx9.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern D3DXMATRIX* D3DXMatrixPerspectiveFovLH(D3DXMATRIX* p0, float p1, float p2, float p3, float p4);

    [DllImport("d3dx9.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern D3DXMATRIX* D3DXMatrixLookAtLH(D3DXMATRIX* p0, D3DXVECTOR3* p1, D3DXVECTOR3* p2, D3DXVECTOR3* p3);

    [DllImport("d3dx9.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern D3DXVECTOR3* D3DXVec3TransformCoord(D3DXVECTOR3* p0, D3DXVECTOR3* p1, D3DXMATRIX* p2);

    /// <summary>
    /// Only the high bit (0x8000) of this result is tested anywhere in this class; it is set while
    /// the key is down, so a held key reads as pressed on every poll.
    /// </summary>
    [DllImport("user32.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern short GetAsyncKeyState(int p0);

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern double sqrt(double p0);

    [DllImport("d3dx9.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern D3DXMATRIX* D3DXMatrixRotationYawPitchRoll(D3DXMATRIX* p0, float p1, float p2, float p3);

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int rand();

    [DllImport("winmm.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint timeGetTime();

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void srand(uint p0);

    [DllImport("d3dx9.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern D3DXMATRIX* D3DXMatrixScaling(D3DXMATRIX* p0, float p1, float p2, float p3);

    [DllImport("d3dx9.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern D3DXVECTOR3* D3DXVec3Normalize(D3DXVECTOR3* p0, D3DXVECTOR3* p1);

    [DllImport("d3dx9.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern D3DXMATRIX* D3DXMatrixTranslation(D3DXMATRIX* p0, float p1, float p2, float p3);

    [DllImport("d3dx9.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern D3DXMATRIX* D3DXMatrixMultiply(D3DXMATRIX* p0, D3DXMATRIX* p1, D3DXMATRIX* p2);

    [DllImport("d3dx9.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int D3DXCreateSprite(IDirect3DDevice9* p0, ID3DXSprite** p1);

    [DllImport("d3dx9.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int D3DXCreateFontA(IDirect3DDevice9* p0, int p1, uint p2, uint p3, uint p4, int p5, uint p6, uint p7, uint p8, uint p9, sbyte* p10, ID3DXFont** p11);

    [DllImport("user32.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int DestroyWindow(HWND__* p0);

    [DllImport("user32.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int MessageBoxA(HWND__* p0, sbyte* p1, sbyte* p2, uint p3);

    [DllImport("d3dx9.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern D3DXMATRIX* D3DXMatrixPerspectiveLH(D3DXMATRIX* p0, float p1, float p2, float p3, float p4);

    [DllImport("winmm.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint mciSendStringA(sbyte* p0, sbyte* p1, uint p2, HWND__* p3);

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int fclose(_iobuf* p0);

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint fread(void* p0, uint p1, uint p2, _iobuf* p3);

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern _iobuf* fopen(sbyte* p0, sbyte* p1);

    [DllImport("user32.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int MessageBeep(uint p0);

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern double fabs(double p0);

    [DllImport("d3dx9.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern D3DXMATRIX* D3DXMatrixRotationZ(D3DXMATRIX* p0, float p1);

    [DllImport("d3dx9.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern D3DXMATRIX* D3DXMatrixRotationAxis(D3DXMATRIX* p0, D3DXVECTOR3* p1, float p2);

    [DllImport("d3dx9.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern D3DXMATRIX* D3DXMatrixInverse(D3DXMATRIX* p0, float* p1, D3DXMATRIX* p2);

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern double acos(double p0);

    [DllImport("d3d9.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern IDirect3D9* Direct3DCreate9(uint p0);

    [DllImport("user32.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int DefWindowProcA(HWND__* p0, uint p1, uint p2, int p3);

    [DllImport("user32.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void PostQuitMessage(int p0);

    [DllImport("winmm.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint timeEndPeriod(uint p0);

    [DllImport("user32.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int DispatchMessageA(tagMSG* p0);

    [DllImport("user32.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int TranslateMessage(tagMSG* p0);

    [DllImport("user32.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int GetMessageA(tagMSG* p0, HWND__* p1, uint p2, uint p3);

    [DllImport("user32.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int PeekMessageA(tagMSG* p0, HWND__* p1, uint p2, uint p3, uint p4);

    [DllImport("kernel32.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void Sleep(uint p0);

    [DllImport("dsound.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int DirectSoundCreate8(_GUID* p0, IDirectSound8** p1, IUnknown* p2);

    [DllImport("winmm.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint timeBeginPeriod(uint p0);

    [DllImport("user32.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int UpdateWindow(HWND__* p0);

    [DllImport("user32.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int ShowWindow(HWND__* p0, int p1);

    [DllImport("user32.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern HWND__* CreateWindowExA(uint p0, sbyte* p1, sbyte* p2, uint p3, int p4, int p5, int p6, int p7, HWND__* p8, HMENU__* p9, HINSTANCE__* p10, void* p11);

    [DllImport("user32.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern ushort RegisterClassA(tagWNDCLASSA* p0);

    [DllImport("user32.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int GetSystemMetrics(int p0);

    [DllImport("gdi32.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void* GetStockObject(int p0);

    [DllImport("user32.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern HICON__* LoadCursorA(HINSTANCE__* p0, sbyte* p1);

    [DllImport("user32.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern HICON__* LoadIconA(HINSTANCE__* p0, sbyte* p1);

    [DllImport("winmm.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint mmioAscend(HMMIO__* p0, _MMCKINFO* p1, uint p2);

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void* memcpy(void* p0, void* p1, uint p2);

    [DllImport("winmm.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int mmioRead(HMMIO__* p0, sbyte* p1, int p2);

    [DllImport("winmm.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint mmioDescend(HMMIO__* p0, _MMCKINFO* p1, _MMCKINFO* p2, uint p3);

    [DllImport("winmm.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint mmioClose(HMMIO__* p0, uint p1);

    [DllImport("winmm.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern HMMIO__* mmioOpenA(sbyte* p0, _MMIOINFO* p1, uint p2);

    [DllImport("winmm.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int mmioSeek(HMMIO__* p0, int p1, int p2);

    [DllImport("winmm.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint mmioSetInfo(HMMIO__* p0, _MMIOINFO* p1, uint p2);

    [DllImport("winmm.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint mmioAdvance(HMMIO__* p0, _MMIOINFO* p1, uint p2);

    [DllImport("winmm.dll", CallingConvention = CallingConvention.Winapi)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint mmioGetInfo(HMMIO__* p0, _MMIOINFO* p1, uint p2);

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint _WinMainCRTStartup();

    /// <summary>
    /// The float helpers call the double-precision msvcrt imports and narrow the result back to
    /// float.
    /// </summary>
    public static float acosf(float _X)
    {
        return (float)acos(_X);
    }

    public static float fabsf(float _X)
    {
        return (float)fabs(_X);
    }

    public static float sqrtf(float _X)
    {
        return (float)sqrt(_X);
    }

    /// <summary>
    /// This float overload of abs is what the LaserEX routines below use for magnitudes.
    /// </summary>
    public static float abs(float _X)
    {
        return fabsf(_X);
    }

    /// <summary>
    /// Returns f unchanged and writes nothing; the one-argument ig, ih and ii all behave this way.
    /// </summary>
    [SpecialName]
    public static D3DXVECTOR2* ig(D3DXVECTOR2* f)
    {
        var f1 = f;
        return f1;
    }

    [SpecialName]
    public static D3DXVECTOR3* ih(D3DXVECTOR3* f)
    {
        var f1 = f;
        return f1;
    }

    [SpecialName]
    public static D3DXMATRIX* ii(D3DXMATRIX* f)
    {
        var f1 = f;
        return f1;
    }

    /// <summary>
    /// Copies the two-byte half-precision value from v into f and returns f.
    /// </summary>
    [SpecialName]
    public static D3DXFLOAT16* ij(D3DXFLOAT16* f, D3DXFLOAT16* v)
    {
        *(ushort*)((byte*)f + 0) = *(ushort*)((byte*)v + 0);
        var f3 = f;
        return f3;
    }
    /// <summary>
    /// Stores x at byte 0 and y at byte 4, then returns f so the call can be nested inside another
    /// expression.
    /// </summary>
    [SpecialName]
    public static D3DXVECTOR2* ig(D3DXVECTOR2* f, float x, float y)
    {
        *(float*)((byte*)f + 0) = x;
        *(float*)((byte*)f + 4) = y;
        var f3 = f;
        return f3;
    }
    /// <summary>
    /// Stores x, y and z at bytes 0, 4 and 8 and returns f; io, ip and other helpers here use it as
    /// the vector setter.
    /// </summary>
    [SpecialName]
    public static D3DXVECTOR3* ih(D3DXVECTOR3* f, float x, float y, float z)
    {
        *(float*)((byte*)f + 0) = x;
        *(float*)((byte*)f + 4) = y;
        *(float*)((byte*)f + 8) = z;
        var f5 = f;
        return f5;
    }
    /// <summary>
    /// Adds v into f component by component, in place, and returns f for chaining; if f and v are
    /// the same pointer the vector is doubled.
    /// </summary>
    public static D3DXVECTOR3* ik(D3DXVECTOR3* f, D3DXVECTOR3* v)
    {
        *(float*)((byte*)f + 0) = *(float*)((byte*)f + 0) + *(float*)((byte*)v + 0);
        *(float*)((byte*)f + 4) = *(float*)((byte*)f + 4) + *(float*)((byte*)v + 4);
        *(float*)((byte*)f + 8) = *(float*)((byte*)f + 8) + *(float*)((byte*)v + 8);
        var n4 = f;
        return n4;
    }
    /// <summary>
    /// Subtracts v from f in place and returns f; passing the same pointer twice leaves (0, 0, 0).
    /// </summary>
    public static D3DXVECTOR3* il(D3DXVECTOR3* f, D3DXVECTOR3* v)
    {
        *(float*)((byte*)f + 0) = *(float*)((byte*)f + 0) - *(float*)((byte*)v + 0);
        *(float*)((byte*)f + 4) = *(float*)((byte*)f + 4) - *(float*)((byte*)v + 4);
        *(float*)((byte*)f + 8) = *(float*)((byte*)f + 8) - *(float*)((byte*)v + 8);
        var n4 = f;
        return n4;
    }
    /// <summary>
    /// Scales f in place by s, for example (1, -2, 3) with s = 2 becomes (2, -4, 6).
    /// </summary>
    public static D3DXVECTOR3* im(D3DXVECTOR3* f, float s)
    {
        *(float*)((byte*)f + 0) = *(float*)((byte*)f + 0) * s;
        *(float*)((byte*)f + 4) = *(float*)((byte*)f + 4) * s;
        *(float*)((byte*)f + 8) = *(float*)((byte*)f + 8) * s;
        var n4 = f;
        return n4;
    }
    /// <summary>
    /// Writes f plus v into pOut and returns pOut; f is left unchanged.
    /// </summary>
    public static D3DXVECTOR3* io(D3DXVECTOR3* f, D3DXVECTOR3* pOut, D3DXVECTOR3* v)
    {
        // All three sums are evaluated as arguments before ih writes, so pOut may be the same
        // pointer as f or v.
        ih(pOut, *(float*)((byte*)f + 0) + *(float*)((byte*)v + 0), *(float*)((byte*)f + 4) + *(float*)((byte*)v + 4), *(float*)((byte*)f + 8) + *(float*)((byte*)v + 8));
        return pOut;
    }
    /// <summary>
    /// Writes f minus v into pOut and returns pOut; f is left unchanged.
    /// </summary>
    public static D3DXVECTOR3* ip(D3DXVECTOR3* f, D3DXVECTOR3* pOut, D3DXVECTOR3* v)
    {
        // As in io, the differences are computed before the write, so pOut may alias either input.
        ih(pOut, *(float*)((byte*)f + 0) - *(float*)((byte*)v + 0), *(float*)((byte*)f + 4) - *(float*)((byte*)v + 4), *(float*)((byte*)f + 8) - *(float*)((byte*)v + 8));
        return pOut;
    }
    public static float D3DXVec3Length(D3DXVECTOR3* pV)
    {
        // Square root of the sum of the squared components, for example (3, 4, 0) gives sqrt(9 +
        // 16 + 0) = 5.
        return sqrtf(*(float*)((byte*)pV + 0) * *(float*)((byte*)pV + 0) + *(float*)((byte*)pV + 4) * *(float*)((byte*)pV + 4) + *(float*)((byte*)pV + 8) * *(float*)((byte*)pV + 8));
    }
    public static float D3DXVec3Dot(D3DXVECTOR3* pV1, D3DXVECTOR3* pV2)
    {
        // Sum of products of matching components, for example (1, 2, 3) and (4, 5, 6) give 4 + 10
        // + 18 = 32.
        return *(float*)((byte*)pV1 + 0) * *(float*)((byte*)pV2 + 0) + *(float*)((byte*)pV1 + 4) * *(float*)((byte*)pV2 + 4) + *(float*)((byte*)pV1 + 8) * *(float*)((byte*)pV2 + 8);
    }
    /// <summary>
    /// The matrix is sixteen floats in row-major order, so the element at row r and column c sits
    /// at byte 16r + 4c; bytes 0, 20, 40 and 60 are the diagonal set to 1 and all twelve others are
    /// set to 0.
    /// </summary>
    public static D3DXMATRIX* D3DXMatrixIdentity(D3DXMATRIX* pOut)
    {
        *(float*)((byte*)pOut + 56) = 0;
        *(float*)((byte*)pOut + 52) = 0;
        *(float*)((byte*)pOut + 48) = 0;
        *(float*)((byte*)pOut + 44) = 0;
        *(float*)((byte*)pOut + 36) = 0;
        *(float*)((byte*)pOut + 32) = 0;
        *(float*)((byte*)pOut + 28) = 0;
        *(float*)((byte*)pOut + 24) = 0;
        *(float*)((byte*)pOut + 16) = 0;
        *(float*)((byte*)pOut + 12) = 0;
        *(float*)((byte*)pOut + 8) = 0;
        *(float*)((byte*)pOut + 4) = 0;
        *(float*)((byte*)pOut + 60) = 1;
        *(float*)((byte*)pOut + 40) = 1;
        *(float*)((byte*)pOut + 20) = 1;
        *(float*)((byte*)pOut + 0) = 1;
        return pOut;
    }

    /// <summary>
    /// Clears the first 20 bytes of the particle, then sets the int at 16 to -1 and the float at 12
    /// to 1; the memset must come first or it would wipe those two values.
    /// </summary>
    [SpecialName]
    public static PRTICLE* ir(PRTICLE* f)
    {
        ih((D3DXVECTOR3*)((byte*)f + 0));
        memset(f, 0, 20U);
        *(int*)((byte*)f + 16) = -1;
        *(float*)((byte*)f + 12) = 1;
        var p4 = f;
        return p4;
    }
    /// <summary>
    /// A width or height of 0 is turned into -1, which as a uint is D3DX_DEFAULT, so that dimension
    /// is taken from the image file.
    /// </summary>
    public static void LoadText(IDirect3DTexture9** lpTex, sbyte* fname, int W, int H, uint Color)
    {
        if (W == 0)
        {
            W = -1;
        }
        if (H == 0)
        {
            H = -1;
        }
        // Requests one mip level, no usage flags, format 0 (D3DFMT_UNKNOWN, take it from the
        // file), pool 1 (D3DPOOL_MANAGED), filter 1 (D3DX_FILTER_NONE) and the default mip filter;
        // texels matching Color become transparent black as the color key.
        D3DXCreateTextureFromFileExA(g_pd3dDevice, fname, (uint)W, (uint)H, 1U, 0U, 0, 1, 1U, 0xFFFFFFFFU, Color, null, null, lpTex);
    }
    /// <summary>
    /// True once the int at byte 920 of the title state equals 5; any other value, higher ones
    /// included, reads as false.
    /// </summary>
    public static bool jo(TitleState* f)
    {
        var flag = *(int*)((byte*)f + 920) == 5;
        return flag;
    }
    public static bool jv(AnimeState* f)
    {
        var flag = *(int*)((byte*)f + 856) == 2;
        return flag;
    }
    public static bool kh(BossState* f)
    {
        var flag = *(int*)((byte*)f + 26840) == 1;
        return flag;
    }
    /// <summary>
    /// Ignores f and reads only the shared DateFlg, so every DateState answers the same.
    /// </summary>
    public static bool ko(DateState* f)
    {
        var flag = DateFlg >= 1;
        return flag;
    }
    /// <summary>
    /// Enter sets both the guard at 16 and the done flag at 12; this routine never clears the
    /// guard, so the press takes effect only once.
    /// </summary>
    public static void kq(RankingDisplay* f)
    {
        if ((GetAsyncKeyState(13) & 0x8000) != 0 && *(int*)((byte*)f + 16) == 0)
        {
            *(int*)((byte*)f + 16) = 1;
            *(int*)((byte*)f + 12) = 1;
        }
    }
    public static void kr(RankingDisplay* f)
    {
    }
    /// <summary>
    /// Reports the done flag that kq sets.
    /// </summary>
    public static bool ku(RankingDisplay* f)
    {
        var flag = *(int*)((byte*)f + 12) == 1;
        return flag;
    }

    /// <summary>
    /// Runs the one-argument ih on the vector at offset 0, which writes nothing, and returns f.
    /// </summary>
    [SpecialName]
    public static EndRoll* kx(EndRoll* f)
    {
        ih((D3DXVECTOR3*)((byte*)f + 0));
        var p4 = f;
        return p4;
    }
    /// <summary>
    /// Twelve entries of 32 bytes start at byte 20, and each call adds 1 to the float 4 bytes into
    /// every entry, so entry 0 moves at byte 24 and entry 11 at byte 376.
    /// </summary>
    public static void kz(EndRollState* f)
    {
        var n2 = 0;
        while (n2 < 12)
        {
            *(float*)((byte*)f + 20 + n2 * 32 + 4) = *(float*)((byte*)f + 20 + n2 * 32 + 4) + 1;
            n2 = n2 + 1;
        }
        // After the loop n2 is 12, so n2 - 1 is the last entry: the roll ends once it reaches 580.
        if (*(float*)((byte*)f + 20 + (n2 - 1) * 32 + 4) >= 580)
        {
            *(sbyte*)((byte*)f + 16) = 1;
        }
        // Enter ends the roll early by setting the same byte at 16 that the 580 check sets.
        if ((GetAsyncKeyState(13) & 0x8000) != 0 && *(byte*)((byte*)f + 16) == 0)
        {
            *(sbyte*)((byte*)f + 16) = 1;
        }
    }
    public static void lb(EndRollState* f)
    {
    }
    /// <summary>
    /// True once the byte at 16 is nonzero, whether set by the scroll reaching its end or by Enter.
    /// </summary>
    public static bool le(EndRollState* f)
    {
        var n1 = *(byte*)((byte*)f + 16);
        return n1 != 0;
    }
    /// <summary>
    /// Advances the tutorial page on each Enter press and moves three int values toward fixed
    /// limits on every call.
    /// </summary>
    public static void lg(TutState* f)
    {
        // The int at 724 is a latch: a press is counted only while it is 0, so holding Enter adds
        // 1 to the page count at 728 once, and the int at 700 is reset with each new page.
        if ((GetAsyncKeyState(13) & 0x8000) != 0 && *(int*)((byte*)f + 724) == 0)
        {
            *(int*)((byte*)f + 724) = 1;
            *(int*)((byte*)f + 728) = *(int*)((byte*)f + 728) + 1;
            *(int*)((byte*)f + 700) = 0;
        }
        // Releasing Enter clears the latch so the next press counts again.
        if ((GetAsyncKeyState(13) & 0x8000) == 0)
        {
            *(int*)((byte*)f + 724) = 0;
        }
        *(int*)((byte*)f + 368) = *(int*)((byte*)f + 368) + 2;
        *(int*)((byte*)f + 384) = *(int*)((byte*)f + 384) + 2;
        *(int*)((byte*)f + 492) = *(int*)((byte*)f + 492) - 1;
        // The int at 492 drops by 1 per call and stops at 345; from 400 it would settle after 55
        // calls.
        if (*(int*)((byte*)f + 492) <= 345)
        {
            *(int*)((byte*)f + 492) = 345;
        }
        // The ints at 368 and 384 grow by 2 per call and are capped at 300; starting from 0 they
        // reach it after 150 calls.
        if (*(int*)((byte*)f + 368) >= 300)
        {
            *(int*)((byte*)f + 368) = 300;
        }
        if (*(int*)((byte*)f + 384) >= 300)
        {
            *(int*)((byte*)f + 384) = 300;
        }
    }
    public static void lh(TutState* f)
    {
    }
    /// <summary>
    /// Finished once eight pages have been counted, i.e. the value at 728 reaches 8.
    /// </summary>
    public static bool ll(TutState* f)
    {
        var flag = *(int*)((byte*)f + 728) >= 8;
        return flag;
    }
    /// <summary>
    /// Unlike the latch in lg, there is no press edge here: any call made while Enter is down sets
    /// the done flag at 128.
    /// </summary>
    public static void ln(GameOverState* f)
    {
        if ((GetAsyncKeyState(13) & 0x8000) != 0)
        {
            *(int*)((byte*)f + 128) = 1;
        }
    }
    public static void lp(GameOverState* f)
    {
    }
    public static bool ls(GameOverState* f)
    {
        var flag = *(int*)((byte*)f + 128) == 1;
        return flag;
    }
    /// <summary>
    /// True when the int at byte 264 of the stage selection state equals 1.
    /// </summary>
    public static bool lz(StageSentakuState* f)
    {
        var flag = *(int*)((byte*)f + 264) == 1;
        return flag;
    }

    /// <summary>
    /// A TEX_POINT holds a three-float vector at byte 0 and a two-float vector at byte 12; both
    /// one-argument helpers leave them unwritten.
    /// </summary>
    [SpecialName]
    public static TEX_POINT* mb(TEX_POINT* f)
    {
        ih((D3DXVECTOR3*)((byte*)f + 0));
        ig((D3DXVECTOR2*)((byte*)f + 12));
        var p4 = f;
        return p4;
    }
    /// <summary>
    /// Clears the two byte flags at 9756 and 9757, sets the int at 9748 to 1 and zeroes the counter
    /// at 9760.
    /// </summary>
    public static void mc(LaserEX* f)
    {

        *(sbyte*)((byte*)f + 9756) = 0;
        *(sbyte*)((byte*)f + 9757) = 0;
        *(int*)((byte*)f + 9748) = 1;
        *(int*)((byte*)f + 9760) = 0;
    }
    /// <summary>
    /// The returned TEX_POINT begins at byte 9668, so the float that mj and mm use at 9676 is 8
    /// bytes into it, the third float of its vector.
    /// </summary>
    public static TEX_POINT* me(LaserEX* f)
    {
        var p2 = (TEX_POINT*)((byte*)f + 9668);
        return p2;
    }
    /// <summary>
    /// Returns a pointer to the PRTICLE stored inside the laser at byte 7604, not a copy.
    /// </summary>
    public static PRTICLE* mf(LaserEX* f)
    {
        var p2 = (PRTICLE*)((byte*)f + 7604);
        return p2;
    }
    public static int mg(LaserEX* f)
    {
        var n1 = *(int*)((byte*)f + 9748);
        return n1;
    }
    /// <summary>
    /// Reports the flag at 9756 that mi sets and mc clears.
    /// </summary>
    public static bool mh(LaserEX* f)
    {
        var b1 = *(byte*)((byte*)f + 9756) != 0;
        return b1;
    }
    public static void mi(LaserEX* f)
    {
        *(sbyte*)((byte*)f + 9756) = 1;
    }
    /// <summary>
    /// Magnitude of the float at 9676, the same value mm tests against 100.
    /// </summary>
    public static float mj(LaserEX* f)
    {
        return abs(*(float*)((byte*)f + 9676));
    }
    /// <summary>
    /// True once the int at 9760 reaches 22000; mc resets it to 0.
    /// </summary>
    public static bool mk(LaserEX* f)
    {
        var flag = *(int*)((byte*)f + 9760) >= 22000;
        return flag;
    }
    /// <summary>
    /// Only after mp has set the flag at 9757 does each call subtract the step at 9752 from the
    /// floats at 9676 and 9696, and it stops once the magnitude at 9676 reaches 100; from 0 with a
    /// step of 2, fifty calls bring it to -100.
    /// </summary>
    public static void mm(LaserEX* f)
    {
        if (*(byte*)((byte*)f + 9757) == 0)
        {
        }
        else if (abs(*(float*)((byte*)f + 9676)) < 100)
        {
            *(float*)((byte*)f + 9676) = *(float*)((byte*)f + 9676) - *(float*)((byte*)f + 9752);
            *(float*)((byte*)f + 9696) = *(float*)((byte*)f + 9696) - *(float*)((byte*)f + 9752);
        }
    }
    public static bool mo(LaserEX* f)
    {
        var n1 = *(byte*)((byte*)f + 9757);
        return n1 != 0;
    }
    /// <summary>
    /// Sets the flag at 9757 that lets mm start moving the two floats.
    /// </summary>
    public static void mp(LaserEX* f)
    {
        *(sbyte*)((byte*)f + 9757) = 1;
    }
    /// <summary>
    /// Calls mr once for each index from 0 through 99, in ascending order.
    /// </summary>
    public static void mq(LaserEX* f)
    {
        var n2 = 0;
        while (n2 < 100)
        {
            mr(f, n2);
            n2 = n2 + 1;
        }
    }
    /// <summary>
    /// Stores the matrix pointer as a 4-byte int at offset 0, so the pointer must stay valid for as
    /// long as the laser uses it.
    /// </summary>
    public static void ms(LaserEX* f, D3DXMATRIX* matrix)
    {
        *(int*)((byte*)f + 0) = (int)matrix;
    }

    /// <summary>
    /// A BitShot holds a flag byte at 0, a 64-byte matrix at 4 through 67 and an int at 68; this
    /// setup gives the same state as mx.
    /// </summary>
    [SpecialName]
    public static BitShot* mv(BitShot* f)
    {
        ii((D3DXMATRIX*)((byte*)f + 4));
        *(sbyte*)((byte*)f + 0) = 0;
        D3DXMatrixIdentity((D3DXMATRIX*)((byte*)f + 4));
        *(int*)((byte*)f + 68) = 0;
        return f;
    }
    /// <summary>
    /// Returns a pointer into the BitShot itself, so writes through it change the stored matrix.
    /// </summary>
    public static D3DXMATRIX* mw(BitShot* f)
    {
        var p2 = (D3DXMATRIX*)((byte*)f + 4);
        return p2;
    }
    /// <summary>
    /// Puts the shot back to its initial state: flag cleared, identity matrix, and the int at 68
    /// zeroed.
    /// </summary>
    public static void mx(BitShot* f)
    {

        *(sbyte*)((byte*)f + 0) = 0;
        D3DXMatrixIdentity((D3DXMATRIX*)((byte*)f + 4));
        *(int*)((byte*)f + 68) = 0;
    }
    public static bool mz(BitShot* f)
    {
        var b1 = *(byte*)((byte*)f + 0) != 0;
        return b1;
    }
    /// <summary>
    /// Returns the shared ht as it stands at the time of the call.
    /// </summary>
    public static int nb()
    {
        var n1 = ht;
        return n1;
    }
    public static bool nc(Bit* f)
    {
        var b1 = *(byte*)((byte*)f + 94) != 0;
        return b1;
    }
    /// <summary>
    /// nd and ne switch the two flags at 92 and 93 in opposite directions; nd also clears the flag
    /// at 94 that nc reports.
    /// </summary>
    public static void nd(Bit* f)
    {

        *(sbyte*)((byte*)f + 92) = 0;
        *(sbyte*)((byte*)f + 93) = 1;
        *(sbyte*)((byte*)f + 94) = 0;
    }
    public static void ne(Bit* f)
    {

        *(sbyte*)((byte*)f + 92) = 1;
        *(sbyte*)((byte*)f + 93) = 0;
    }
    /// <summary>
    /// Records the base matrix pointer and the index n, zeroes the floats at 72, 76 and 88 and all
    /// three flags, and picks the signs of the two 0.01 steps at 80 and 84 from n.
    /// </summary>
    public static void nf(Bit* f, D3DXMATRIX* Base, int n)
    {
        *(int*)((byte*)f + 64) = (int)Base;
        *(int*)((byte*)f + 68) = n;
        *(float*)((byte*)f + 76) = 0;
        *(float*)((byte*)f + 72) = 0;
        // n chooses one of four sign pairs, for example n = 2 gives +0.01 and +0.01 and n = 3
        // gives -0.01 and -0.01; any other n leaves both floats as they were.
        switch (*(int*)((byte*)f + 68))
        {
            case 0:
                *(float*)((byte*)f + 80) = -0.01f;
                *(float*)((byte*)f + 84) = 0.01f;
                break;
            case 1:
                *(float*)((byte*)f + 80) = 0.01f;
                *(float*)((byte*)f + 84) = -0.01f;
                break;
            case 2:
                *(float*)((byte*)f + 80) = 0.01f;
                *(float*)((byte*)f + 84) = 0.01f;
                break;
            case 3:
                *(float*)((byte*)f + 80) = -0.01f;
                *(float*)((byte*)f + 84) = -0.01f;
                break;
        }
        *(float*)((byte*)f + 88) = 0;
        *(sbyte*)((byte*)f + 94) = 0;
        *(sbyte*)((byte*)f + 93) = 0;
        *(sbyte*)((byte*)f + 92) = 0;
        *(int*)((byte*)f + 96) = 0;
    }
    /// <summary>
    /// Returns hs, the slot counter that no advances.
    /// </summary>
    public static int nh()
    {
        var n1 = hs;
        return n1;
    }
    /// <summary>
    /// Missile layout as used here: target pointer at 0, base pointer at 4, matrix at 8, flags at
    /// 72, 73 and 80, index at 76 and a float at 84.
    /// </summary>
    public static bool ni(Missile* f)
    {
        var b1 = *(byte*)((byte*)f + 80) != 0;
        return b1;
    }
    public static bool nj(Missile* f)
    {
        var b1 = *(byte*)((byte*)f + 73) != 0;
        return b1;
    }
    public static bool nk(Missile* f)
    {
        var b1 = *(byte*)((byte*)f + 72) != 0;
        return b1;
    }
    public static void nl(Missile* f)
    {

        *(sbyte*)((byte*)f + 80) = 0;
        *(sbyte*)((byte*)f + 72) = 0;
        *(sbyte*)((byte*)f + 73) = 1;
    }
    /// <summary>
    /// Starts a missile: stores the base pointer, resets its own matrix to identity, clears the
    /// flags at 72 and 80, sets the one at 73, stores n and zeroes the float at 84.
    /// </summary>
    public static void nm(Missile* f, D3DXMATRIX* Base, int n)
    {
        *(int*)((byte*)f + 4) = (int)Base;
        D3DXMatrixIdentity((D3DXMATRIX*)((byte*)f + 8));
        *(sbyte*)((byte*)f + 72) = 0;
        *(sbyte*)((byte*)f + 80) = 0;
        *(sbyte*)((byte*)f + 73) = 1;
        *(int*)((byte*)f + 76) = n;
        *(float*)((byte*)f + 84) = 0;
    }
    public static void nn(Missile* f)
    {
        *(sbyte*)((byte*)f + 72) = 1;
    }
    /// <summary>
    /// Stores the target pointer and steps the shared counter hs.
    /// </summary>
    public static void no(Missile* f, D3DXMATRIX* target)
    {
        *(int*)((byte*)f + 0) = (int)target;
        // hs cycles through seven values, 0 to 6: from 6 it becomes 7, which is above 6, so it
        // wraps to 0.
        hs = hs + 1;
        if (hs > 6)
        {
            hs = 0;
        }
    }

    /// <summary>
    /// Only value is written, at byte 8; the state pointer is not stored.
    /// </summary>
    [SpecialName]
    public static WatchState* nq(WatchState* f, State* state, int value)
    {
        *(int*)((byte*)f + 8) = value;
        var p5 = f;
        return p5;
    }
    public static int nr(WatchState* f)
    {
        var n1 = *(int*)((byte*)f + 4);
        return n1;
    }
    public static void nt(WatchState* f, int value)
    {
        *(int*)((byte*)f + 8) = value;
    }

    [SpecialName]
    public static Bit* oe(Bit* f)
    {
        ii((D3DXMATRIX*)((byte*)f + 0));
        var p4 = f;
        return p4;
    }

    /// <summary>
    /// Runs the one-argument ii on the matrix at offset 8, which leaves it unwritten, and returns
    /// f.
    /// </summary>
    [SpecialName]
    public static Missile* of(Missile* f)
    {
        ii((D3DXMATRIX*)((byte*)f + 8));
        var p4 = f;
        return p4;
    }
    /// <summary>
    /// Handles only WM_DESTROY (2) and WM_KEYDOWN (256) and passes every other message to
    /// DefWindowProcA.
    /// </summary>
    public static int WndFunc(HWND__* hwnd, uint msg, uint wParam, int lParam)
    {
        if (msg != 2 && msg != 256)
        {
            return DefWindowProcA(hwnd, msg, wParam, lParam);
        }
        if (msg == 2)
        {
            // Posting the quit message ends the message loop once the window has been destroyed.
            PostQuitMessage(0);
        }
        // Escape (27) on a key-down destroys the window, which then arrives here as WM_DESTROY and
        // posts the quit message.
        if (wParam == 27U)
        {
            DestroyWindow(hwnd);
        }
        return 0;
    }
    /// <summary>
    /// Opens a wave file and has ReadMMIO read its RIFF header and format; on success the handle is
    /// stored through phmmioIn and 0 is returned, otherwise a negative HRESULT.
    /// </summary>
    public static int WaveOpenFile(sbyte* strFileName, HMMIO__** phmmioIn, tWAVEFORMATEX** ppwfxInfo, _MMCKINFO* pckInRIFF)
    {
        // 65536 is MMIO_ALLOCBUF without any access bits, so the file is opened for reading with
        // an I/O buffer.
        HMMIO__* hmmio__ = mmioOpenA(strFileName, null, 65536U);
        int num;
        if (hmmio__ == null)
        {
            // -2147467259 is the HRESULT E_FAIL, which every failure path in these wave helpers
            // returns.
            num = -2147467259;
        }
        else
        {
            int num2 = ReadMMIO(hmmio__, pckInRIFF, ppwfxInfo);
            if (num2 < 0)
            {
                // On a format error the handle is closed here, because the caller never receives
                // it.
                mmioClose(hmmio__, 0U);
                num = num2;
            }
            else
            {
                *(int*)phmmioIn = (int)hmmio__;
                num = 0;
            }
        }
        return num;
    }
    /// <summary>
    /// Seeks back to the start of the RIFF data and searches it for the sample chunk, leaving pckIn
    /// filled for the reads that follow.
    /// </summary>
    public static int WaveStartDataRead(HMMIO__** phmmioIn, _MMCKINFO* pckIn, _MMCKINFO* pckInRIFF)
    {
        int result;
        // Offset 12 of an MMCKINFO is its data offset; adding 4 skips the form type at the start
        // of the RIFF data, and origin 0 makes the seek absolute.
        if (-1 == mmioSeek(*phmmioIn, *(int*)((byte*)pckInRIFF + 12) + 4, 0))
        {
            result = -2147467259;
        }
        else
        {
            *(int*)pckIn = 1635017060;
            // Flag 16 is MMIO_FINDCHUNK, which searches within pckInRIFF for a chunk whose ID
            // matches the one just written at offset 0 of pckIn.
            if (0U != mmioDescend(*phmmioIn, pckIn, pckInRIFF, 16U))
            {
                result = -2147467259;
            }
            else
            {
                result = 0;
            }
        }
        return result;
    }

    /// <summary>
    /// Only the format pointer at 0 is cleared; the handle at 4 and the two chunk records at 8 and
    /// 28 are left as they are.
    /// </summary>
    [SpecialName]
    public static CWaveSoundRead* og(CWaveSoundRead* f)
    {
        *(int*)((byte*)f + 0) = 0;
        var p4 = f;
        return p4;
    }
    /// <summary>
    /// Closes the handle through ol before freeing the format block, and zeroes the pointer so a
    /// second call frees nothing.
    /// </summary>
    public static void oh(CWaveSoundRead* f)
    {
        ol(f);
        if (*(int*)((byte*)f + 0) != 0)
        {
            delete((void*)*(int*)((byte*)f + 0));
            *(int*)((byte*)f + 0) = 0;
        }
    }
    public static int oi(CWaveSoundRead* f, sbyte* strFilename)
    {
        // A file and format block left from an earlier open are closed and freed first, so the
        // same reader can be opened again without leaking the old handle or block.
        if (*(int*)((byte*)f + 0) != 0)
        {
            ol(f);
            delete((void*)*(int*)((byte*)f + 0));
            *(int*)((byte*)f + 0) = 0;
        }
        // Reader layout as passed here: format pointer at 0, file handle at 4, data chunk record
        // at 8 and RIFF chunk record at 28.
        int num = WaveOpenFile(strFilename, (HMMIO__**)((byte*)f + 4), (tWAVEFORMATEX**)((byte*)f + 0), (_MMCKINFO*)((byte*)f + 28));
        int result;
        if (num < 0)
        {
            result = num;
        }
        else
        {
            // After a successful open, oj moves straight to the sample data so the first ok
            // returns sample bytes.
            result = oj(f);
        }
        return result;
    }
    /// <summary>
    /// Can also be called on its own to rewind to the start of the sample data, since it seeks from
    /// the RIFF chunk each time.
    /// </summary>
    public static int oj(CWaveSoundRead* f)
    {
        int n = WaveStartDataRead((HMMIO__**)((byte*)f + 4), (_MMCKINFO*)((byte*)f + 8), (_MMCKINFO*)((byte*)f + 28));
        return n;
    }
    /// <summary>
    /// Reads from the current position in the sample chunk, using the chunk record at 8 that oj
    /// filled in.
    /// </summary>
    public static int ok(CWaveSoundRead* f, uint nSizeToRead, byte* pbData, uint* pnSizeRead)
    {
        int n = WaveReadFile(*(HMMIO__**)((byte*)f + 4), nSizeToRead, pbData, (_MMCKINFO*)((byte*)f + 8), pnSizeRead);
        return n;
    }
    public static int ol(CWaveSoundRead* f)
    {
        // Offset 4 is reset to 0 so a later open or teardown does not close the handle twice.
        mmioClose(*(HMMIO__**)((byte*)f + 4), 0U);
        *(int*)((byte*)f + 4) = 0;
        return 0;
    }
}

/*
 * Gives each native class and Windows struct a fixed byte size, so that sizeof, @new and pointer
 * steps match the layout that the game's offsets assume. The fields exist only as offsets in the
 * code that reads them. Each size must cover the highest offset used: the int at 9760 is the last
 * four bytes of LaserEX's 9764, and the int at 728 is the last four of TutState's 732.
 */
using System.Runtime.InteropServices;

// The native classes, as C++/CLI declares them: empty value types of the native size (a 32-bit
// build's, but for the Windows structs that the start fills, which are laid out as on 64-bit),
// reached through pointers and byte offsets.

[StructLayout(LayoutKind.Sequential, Size = 924)]
internal struct TitleState { }
[StructLayout(LayoutKind.Sequential, Size = 860)]
internal struct AnimeState { }
[StructLayout(LayoutKind.Sequential, Size = 26844)]
internal struct BossState { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct DateState { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct State { }
[StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct RankingDisplay { }
[StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct EndRoll { }
/// <summary>
/// Twelve 32-byte EndRoll entries start at offset 20, where WinMain and the tests run kx on them:
/// 20 + 12 × 32 = 404, so the last entry ends exactly where the struct does.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 404)]
internal struct EndRollState { }
[StructLayout(LayoutKind.Sequential, Size = 732)]
internal struct TutState { }
[StructLayout(LayoutKind.Sequential, Size = 132)]
internal struct GameOverState { }
[StructLayout(LayoutKind.Sequential, Size = 268)]
internal struct StageSentakuState { }
[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct WatchState { }
/// <summary>
/// The beam length at 9676 and the life count at 9760, which mr changes, both lie inside this
/// block, and the count fills its last four bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 9764)]
internal struct LaserEX { }
[StructLayout(LayoutKind.Sequential, Size = 72)]
internal struct BitShot { }
[StructLayout(LayoutKind.Sequential, Size = 100)]
internal struct Bit { }
[StructLayout(LayoutKind.Sequential, Size = 88)]
internal struct Missile { }
[StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct PRTICLE { }
[StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct TEX_POINT { }
[StructLayout(LayoutKind.Sequential, Size = 48)]
internal struct CWaveSoundRead { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct D3DXVECTOR2 { }
[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct D3DXVECTOR3 { }
[StructLayout(LayoutKind.Sequential, Size = 64)]
internal struct D3DXMATRIX { }
[StructLayout(LayoutKind.Sequential, Size = 2)]
internal struct D3DXFLOAT16 { }
[StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct _MMCKINFO { }
[StructLayout(LayoutKind.Sequential, Size = 18)]
internal struct tWAVEFORMATEX { }
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct _GUID { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct tagPALETTEENTRY { }
/// <summary>
/// Laid out as on 64-bit: WinMain writes the window procedure at 8, the instance at 24 and the
/// class name at 64, the last 8-byte slot of the 72.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 72)]
internal struct tagWNDCLASSA { }
/// <summary>
/// WinMain reads the message id at 8 and returns the 8-byte value at 16 as its exit code.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 48)]
internal struct tagMSG { }
[StructLayout(LayoutKind.Sequential, Size = 64)]
internal struct D3DPRESENT_PARAMETERS { }

// Handles and interfaces that this part only passes on.
internal struct HWND__ { }
internal struct HMENU__ { }
internal struct HINSTANCE__ { }
internal struct HICON__ { }
internal struct HMMIO__ { }
internal struct _iobuf { }
internal struct _MMIOINFO { }
internal struct _D3DXIMAGE_INFO { }
internal struct IUnknown { }
internal struct IDirect3D9 { }
internal struct IDirect3DDevice9 { }
internal struct IDirect3DTexture9 { }
internal struct ID3DXBuffer { }
internal struct ID3DXMesh { }
internal struct ID3DXSprite { }
internal struct ID3DXFont { }
internal struct IDirectSound8 { }

/* Stand-in for d3d9.dll, a renderer that draws nothing: Direct3DCreate9 gives an IDirect3D9 whose
   CreateDevice (vtable slot 16) makes a device; the device's Present (17), BeginScene (41),
   EndScene (42) and Clear (43) succeed and show nothing. Release (slot 2) frees either. */
#include <stdlib.h>

typedef struct { void **vtbl; } object; /* nothing here adds a reference: Release frees */

static long Release(object *o)
{
    free(o);
    return 0;
}

static long Nothing(void)
{
    return 0;
}

static long CreateDevice(object *d3d, unsigned adapter, int type, void *window, unsigned flags, void *params, object **device);

static void *d3d_vtbl[17] = { [2] = Release, [16] = CreateDevice };
static void *device_vtbl[44] = { [2] = Release, [17] = Nothing, [41] = Nothing, [42] = Nothing, [43] = Nothing };

static object *make(void **vtbl)
{
    object *o = malloc(sizeof *o);
    if (o)
        o->vtbl = vtbl;
    return o;
}

static long CreateDevice(object *d3d, unsigned adapter, int type, void *window, unsigned flags, void *params, object **device)
{
    if (!device || !params || !(*device = make(device_vtbl)))
        return (long)(int)0x8876086C; /* D3DERR_INVALIDCALL */
    return 0;
}

object *Direct3DCreate9(unsigned version)
{
    return make(d3d_vtbl);
}

/* Stand-in for d3dx9.dll: D3DXCreateTextureFromFileExA, for a renderer that draws nothing. A file
   that can be read gives a texture object (Release at vtable slot 2) and 0; any other gives
   D3DXERR_INVALIDDATA and writes nothing. */
#include <stdio.h>
#include <stdlib.h>

typedef struct { void **vtbl; } object; /* nothing here adds a reference: Release frees */

static long Release(object *o)
{
    free(o);
    return 0;
}

static void *texture_vtbl[3] = { [2] = Release };

int D3DXCreateTextureFromFileExA(void *device, const char *file, unsigned width, unsigned height, unsigned mips,
                                 unsigned usage, int format, int pool, unsigned filter, unsigned mipfilter,
                                 unsigned colorkey, void *info, void *palette, object **texture)
{
    FILE *f = file ? fopen(file, "rb") : NULL;
    object *o = f && fgetc(f) != EOF ? malloc(sizeof *o) : NULL;
    if (f)
        fclose(f);
    if (!o)
        return (int)0x88760B59; /* D3DXERR_INVALIDDATA */
    o->vtbl = texture_vtbl;
    *texture = o;
    return 0;
}

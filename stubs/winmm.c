/* Stand-in for winmm.dll: the mmio functions that read a RIFF file, on the file itself. A handle is a
   small number, of which only the low 32 bits are read: the game keeps it in a 4-byte field and reads
   it back as a whole pointer. A handle that isn't open gives MMSYSERR_INVALHANDLE. */
#include <stdint.h>
#include <stdio.h>

typedef struct { uint32_t ckid, cksize, fccType, dwDataOffset, dwFlags; } MMCKINFO;

enum { MMSYSERR_INVALHANDLE = 5, MMIOERR_CHUNKNOTFOUND = 265, MMIO_FINDCHUNK = 16, MAX = 16 };
#define FOURCC(s) ((uint32_t)(s)[0] | (uint32_t)(s)[1] << 8 | (uint32_t)(s)[2] << 16 | (uint32_t)(s)[3] << 24)

static FILE *files[MAX]; /* handle n is files[n - 1] */

static FILE *file(void *h)
{
    uint32_t n = (uint32_t)(uintptr_t)h;
    return n >= 1 && n <= MAX ? files[n - 1] : NULL;
}

void *mmioOpenA(const char *name, void *info, unsigned flags)
{
    for (int i = 0; i < MAX; i++)
        if (!files[i])
            return (files[i] = fopen(name, "rb")) ? (void *)(uintptr_t)(i + 1) : NULL;
    return NULL;
}

unsigned mmioClose(void *h, unsigned flags)
{
    FILE *f = file(h);
    if (!f)
        return MMSYSERR_INVALHANDLE;
    fclose(f);
    files[(uint32_t)(uintptr_t)h - 1] = NULL;
    return 0;
}

int mmioSeek(void *h, int offset, int origin)
{
    FILE *f = file(h);
    return f && !fseek(f, offset, origin) ? (int)ftell(f) : -1;
}

int mmioRead(void *h, char *buf, int n)
{
    FILE *f = file(h);
    return f ? (int)fread(buf, 1, (size_t)n, f) : -1;
}

/* Reads the next chunk's header; with MMIO_FINDCHUNK, skips chunks until one has lpck's id. A RIFF or
   LIST chunk also reads its form type. Stays within the parent chunk where one is given. */
unsigned mmioDescend(void *h, MMCKINFO *lpck, const MMCKINFO *parent, unsigned flags)
{
    FILE *f = file(h);
    uint32_t id = lpck->ckid, head[2];
    long end = parent ? (long)parent->dwDataOffset + parent->cksize : -1;
    if (!f)
        return MMSYSERR_INVALHANDLE;
    for (;;) {
        long at = ftell(f);
        if ((end >= 0 && at + 8 > end) || fread(head, 4, 2, f) != 2)
            return MMIOERR_CHUNKNOTFOUND;
        lpck->ckid = head[0];
        lpck->cksize = head[1];
        lpck->dwDataOffset = (uint32_t)at + 8;
        lpck->dwFlags = 0;
        if (!(flags & MMIO_FINDCHUNK) || head[0] == id)
            break;
        if (fseek(f, (long)lpck->dwDataOffset + lpck->cksize + (lpck->cksize & 1), SEEK_SET))
            return MMIOERR_CHUNKNOTFOUND;
    }
    if ((lpck->ckid == FOURCC("RIFF") || lpck->ckid == FOURCC("LIST")) && fread(&lpck->fccType, 4, 1, f) != 1)
        return MMIOERR_CHUNKNOTFOUND;
    return 0;
}

/* Moves past the end of the chunk, and its pad byte where its size is odd. */
unsigned mmioAscend(void *h, MMCKINFO *lpck, unsigned flags)
{
    FILE *f = file(h);
    if (!f)
        return MMSYSERR_INVALHANDLE;
    return fseek(f, (long)lpck->dwDataOffset + lpck->cksize + (lpck->cksize & 1), SEEK_SET) ? MMIOERR_CHUNKNOTFOUND : 0;
}

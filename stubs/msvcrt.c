/* Stand-in for msvcrt.dll: the C++ operators new and delete, under the names the game imports.
   The game keeps pointers in 4-byte fields, as its 32-bit build did, so every block lies below 2 GB,
   in one region mapped at a fixed low address; a block that delete gives back is used again.
   The rest of msvcrt that the game calls (memset, memcpy, sqrt, fabs, acos, rand) is libc's and libm's. */
#define _GNU_SOURCE
#include <stddef.h>
#include <sys/mman.h>

#define BASE ((char *)0x20000000)
#define SIZE ((size_t)256 << 20)

typedef struct block { size_t size; struct block *next; } block; /* 16 bytes before each block */

static char *top;
static block *freed;

void *new(unsigned n)
{
    size_t size = ((size_t)n + 15) & ~(size_t)15;
    block **p, *b;
    for (p = &freed; *p; p = &(*p)->next)
        if ((*p)->size >= size) {
            b = *p;
            *p = b->next;
            return b + 1;
        }
    if (!top) {
        if (mmap(BASE, SIZE, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS | MAP_FIXED_NOREPLACE, -1, 0) != BASE)
            return NULL;
        top = BASE;
    }
    if (top + sizeof(block) + size > BASE + SIZE)
        return NULL;
    b = (block *)top;
    b->size = size;
    top += sizeof(block) + size;
    return b + 1;
}

void delete(void *p)
{
    block *b = (block *)p - 1;
    if (!p)
        return;
    b->next = freed;
    freed = b;
}

/* Stand-in for kernel32.dll: Sleep, the one member the game calls. */
#include <unistd.h>

void Sleep(unsigned ms)
{
    usleep(ms * 1000u);
}

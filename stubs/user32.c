/* Stand-in for user32.dll: window classes, windows and their message queue, without a screen.
   A window says on standard error when it is made and when it is destroyed. The keyboard is standard
   input, one byte a key: a newline is Enter (13), the byte 27 is Escape, a letter is its key. When
   the queue is empty, PeekMessageA presses the next byte's key; the key stays down for the next frame
   (the next empty PeekMessageA) and up for the frame after, and only then is the next byte read. */
#include <ctype.h>
#include <poll.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <unistd.h>

typedef int64_t (*WNDPROC)(void *hwnd, unsigned msg, uint64_t wParam, int64_t lParam);

typedef struct { /* WNDCLASSA as on 64-bit Windows */
    unsigned style;
    WNDPROC proc;
    int cls_extra, wnd_extra;
    void *instance, *icon, *cursor, *background;
    const char *menu, *name;
} WNDCLASSA;

typedef struct { /* MSG as on 64-bit Windows */
    void *hwnd;
    unsigned message;
    uint64_t wParam;
    int64_t lParam;
    unsigned time;
    int x, y;
} MSG;

enum { WM_DESTROY = 2, WM_QUIT = 18, WM_KEYDOWN = 256, KEYEVENTF_KEYUP = 2, MAX = 8, QUEUE = 64 };

static struct { char name[64]; WNDPROC proc; } classes[MAX];
static struct { char title[64]; WNDPROC proc; } windows[MAX]; /* window n is handle n + 1 */
static MSG queue[QUEUE];
static int head, count, keyphase, heldkey;
static unsigned char down[256];

static int window(void *hwnd)
{
    uintptr_t n = (uintptr_t)hwnd;
    return n >= 1 && n <= MAX && windows[n - 1].proc ? (int)n - 1 : -1;
}

static void post(void *hwnd, unsigned message, uint64_t wParam)
{
    MSG m = { hwnd, message, wParam, 0, 0, 0, 0 };
    if (count < QUEUE)
        queue[(head + count++) % QUEUE] = m;
}

unsigned short RegisterClassA(const WNDCLASSA *wc)
{
    for (int i = 0; i < MAX; i++)
        if (!classes[i].proc) {
            snprintf(classes[i].name, sizeof classes[i].name, "%s", wc->name);
            classes[i].proc = wc->proc;
            return (unsigned short)(0xC000 + i);
        }
    return 0;
}

void *CreateWindowExA(unsigned exstyle, const char *cls, const char *title, unsigned style, int x, int y,
                      int w, int h, void *parent, void *menu, void *instance, void *param)
{
    for (int c = 0; c < MAX; c++)
        if (classes[c].proc && !strcmp(classes[c].name, cls))
            for (int i = 0; i < MAX; i++)
                if (!windows[i].proc) {
                    snprintf(windows[i].title, sizeof windows[i].title, "%s", title ? title : "");
                    windows[i].proc = classes[c].proc;
                    fprintf(stderr, "window %d \"%s\" made, %dx%d (no screen here)\n", i + 1, windows[i].title, w, h);
                    return (void *)(uintptr_t)(i + 1);
                }
    return NULL;
}

int ShowWindow(void *hwnd, int show)
{
    return 0;
}

int UpdateWindow(void *hwnd)
{
    return window(hwnd) >= 0;
}

int DestroyWindow(void *hwnd)
{
    int i = window(hwnd);
    if (i < 0)
        return 0;
    fprintf(stderr, "window %d \"%s\" destroyed\n", i + 1, windows[i].title);
    windows[i].proc(hwnd, WM_DESTROY, 0, 0);
    windows[i].proc = NULL;
    return 1;
}

int64_t DefWindowProcA(void *hwnd, unsigned msg, uint64_t wParam, int64_t lParam)
{
    return 0;
}

void PostQuitMessage(int code)
{
    post(NULL, WM_QUIT, (uint64_t)(int64_t)code);
}

void keybd_event(unsigned char vk, unsigned char scan, unsigned flags, uintptr_t extra)
{
    if (flags & KEYEVENTF_KEYUP) {
        down[vk] = 0;
        return;
    }
    down[vk] = 1;
    for (int i = 0; i < MAX; i++)
        if (windows[i].proc)
            post((void *)(uintptr_t)(i + 1), WM_KEYDOWN, vk);
}

short GetAsyncKeyState(int vk)
{
    return down[vk & 255] ? (short)0x8000 : 0;
}

static void next_key(void)
{
    struct pollfd in = { 0, POLLIN, 0 };
    unsigned char c;
    if (keyphase == 1)
        keyphase = 2;
    else if (keyphase == 2) {
        keybd_event(heldkey, 0, KEYEVENTF_KEYUP, 0);
        keyphase = 0;
    } else if (poll(&in, 1, 0) > 0 && read(0, &c, 1) == 1) {
        heldkey = c == '\n' ? 13 : toupper(c);
        keybd_event(heldkey, 0, 0, 0);
        keyphase = 1;
    }
}

int PeekMessageA(MSG *msg, void *hwnd, unsigned min, unsigned max, unsigned remove)
{
    if (!count)
        next_key();
    if (!count)
        return 0;
    *msg = queue[head];
    if (remove & 1) {
        head = (head + 1) % QUEUE;
        count--;
    }
    return 1;
}

int64_t DispatchMessageA(const MSG *msg)
{
    int i = window(msg->hwnd);
    return i < 0 ? 0 : windows[i].proc(msg->hwnd, msg->message, msg->wParam, msg->lParam);
}

/* Stand-in for user32.dll's GetScrollPos/SetScrollPos (SmartEyeManager.TreeViewScroll, the device
 * trees of the manager and the monitor), beside user32.c. Mono's windows keep no Win32 scroll bars,
 * so each window's scroll bar (by handle and bar: 0 horizontal, 1 vertical) keeps the position it was
 * last given, 0 until then: GetScrollPos answers it, SetScrollPos sets it and answers the one before. */
#include <pthread.h>
#include <stdint.h>

#define MAX_BARS 256

static struct { intptr_t hwnd; int bar, pos; } bars[MAX_BARS];
static int barCount;
static pthread_mutex_t barLock = PTHREAD_MUTEX_INITIALIZER;

/* the slot of hwnd's bar; a new one (when all are taken, one is reused) when create is set */
static int findBar(intptr_t hwnd, int bar, int create)
{
    for (int i = 0; i < barCount; i++) if (bars[i].hwnd == hwnd && bars[i].bar == bar) return i;
    if (!create) return -1;
    int i = barCount < MAX_BARS ? barCount++ : (int)(hwnd % MAX_BARS);
    bars[i].hwnd = hwnd; bars[i].bar = bar; bars[i].pos = 0;
    return i;
}

int GetScrollPos(intptr_t hwnd, int bar)
{
    pthread_mutex_lock(&barLock);
    int i = findBar(hwnd, bar, 0), pos = i < 0 ? 0 : bars[i].pos;
    pthread_mutex_unlock(&barLock);
    return pos;
}

int SetScrollPos(intptr_t hwnd, int bar, int pos, int redraw)
{
    (void)redraw;
    pthread_mutex_lock(&barLock);
    int i = findBar(hwnd, bar, 1), old = bars[i].pos;
    bars[i].pos = pos;
    pthread_mutex_unlock(&barLock);
    return old;
}

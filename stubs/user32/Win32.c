/*
 * Stand-in for the user32.dll calls of the player's skinned windows (003 EvleNix.Win32), built into
 * libuser32.so. It is not the Windows API. The double-click time is the Windows default, 500 ms.
 * SendMessage(WM_SYSCOMMAND, SC_MOVE|HTCAPTION or SC_SIZE|WMSZ_BOTTOMRIGHT) does what Windows does for
 * a frameless window: while the left button stays down it moves (or sizes) the window with the pointer.
 * Mono's handle of a form is an X window inside the top-level one, so that one is moved, through
 * libX11 (loaded at run time, as Mono's Windows Forms loads it). ReleaseCapture has nothing to release.
 */
#include <dlfcn.h>
#include <stdint.h>
#include <time.h>

unsigned int GetDoubleClickTime(void) { return 500; }

int ReleaseCapture(void) { return 1; }

typedef unsigned long XID;
#define X(ret, name, args) static ret(*name) args;
X(void *, XOpenDisplay, (const char *))
X(int, XCloseDisplay, (void *))
X(int, XQueryTree, (void *, XID, XID *, XID *, XID **, unsigned int *))
X(int, XFree, (void *))
X(int, XQueryPointer, (void *, XID, XID *, XID *, int *, int *, int *, int *, unsigned int *))
X(int, XGetGeometry, (void *, XID, XID *, int *, int *, unsigned int *, unsigned int *, unsigned int *, unsigned int *))
X(int, XTranslateCoordinates, (void *, XID, XID, int, int, int *, int *, XID *))
X(int, XMoveWindow, (void *, XID, int, int))
X(int, XResizeWindow, (void *, XID, unsigned int, unsigned int))
X(int, XFlush, (void *))
#undef X

static int load_x11(void)
{
    void *lib = dlopen("libX11.so.6", RTLD_LAZY);
    if (!lib) return 0;
#define L(name) *(void **)&name = dlsym(lib, #name);
    L(XOpenDisplay) L(XCloseDisplay) L(XQueryTree) L(XFree) L(XQueryPointer) L(XGetGeometry)
    L(XTranslateCoordinates) L(XMoveWindow) L(XResizeWindow) L(XFlush)
#undef L
    return XOpenDisplay && XFlush;
}

intptr_t SendMessage(void *hwnd, int msg, int wparam, int lparam)
{
    (void)lparam;
    int move = wparam == 0xF012, size = wparam == 0xF008;
    if (msg != 0x0112 || !(move || size) || !load_x11()) return 0;
    void *d = XOpenDisplay(NULL);
    if (!d) return 0;
    XID root, parent, child, *kids = NULL, top = (XID)(uintptr_t)hwnd;
    unsigned int n, w, h, border, depth, mask;
    if (XQueryTree(d, top, &root, &parent, &kids, &n) && parent && parent != root) top = parent;
    if (kids) XFree(kids);
    int x, y, px, py, cx, cy, wx, wy;
    XGetGeometry(d, top, &root, &wx, &wy, &w, &h, &border, &depth);
    XTranslateCoordinates(d, top, root, 0, 0, &x, &y, &child);
    XQueryPointer(d, root, &root, &child, &px, &py, &wx, &wy, &mask);
    while (mask & (1 << 8)) { /* Button1Mask */
        struct timespec ts = {0, 10000000};
        nanosleep(&ts, NULL);
        XQueryPointer(d, root, &root, &child, &cx, &cy, &wx, &wy, &mask);
        if (move) XMoveWindow(d, top, x + cx - px, y + cy - py);
        else if ((int)w + cx - px > 0 && (int)h + cy - py > 0) XResizeWindow(d, top, w + cx - px, h + cy - py);
        XFlush(d);
    }
    XCloseDisplay(d);
    return 0;
}

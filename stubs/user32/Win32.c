/*
 * Stand-in for the user32.dll calls of the player's skinned windows (003 EvleNix.Win32), built into
 * libuser32.so. It is not the Windows API: on Mono the window is moved and sized by the window manager,
 * so ReleaseCapture and SendMessage (move/size the window) do nothing, and the double-click time is
 * the Windows default, 500 ms.
 */
#include <stdint.h>

unsigned int GetDoubleClickTime(void) { return 500; }

int ReleaseCapture(void) { return 1; }

intptr_t SendMessage(void *hwnd, int msg, int wparam, int lparam)
{
    (void)hwnd; (void)msg; (void)wparam; (void)lparam;
    return 0;
}

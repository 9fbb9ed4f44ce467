/* Stand-in for the user32.dll functions the code calls through DllImport and Mono lacks (beside
 * Win32.c, the player's). Mono's Windows Forms has no native windows to find or flash, so these answer as for a desktop with no
 * other window, no key held and no message handled. */
#include <stdint.h>

intptr_t FindWindow(const void *className, const void *windowName) { return 0; }
intptr_t FindWindowA(const void *className, const void *windowName) { return 0; }
intptr_t FindWindowW(const void *className, const void *windowName) { return 0; }
int IsWindow(intptr_t hwnd) { return 0; }
int IsIconic(intptr_t hwnd) { return 0; }
int ShowWindow(intptr_t hwnd, int cmd) { return 0; }
int SetForegroundWindow(intptr_t hwnd) { return 1; }
int FlashWindowEx(void *info) { return 0; }
short GetAsyncKeyState(int key) { return 0; }
int SetCursorPos(int x, int y) { return 1; }
intptr_t SendMessageA(intptr_t hwnd, unsigned int msg, intptr_t wParam, intptr_t lParam) { return 0; }
intptr_t SendMessageW(intptr_t hwnd, unsigned int msg, intptr_t wParam, intptr_t lParam) { return 0; }

/* Stand-in for bvdisplay.dll, the on-screen font renderer of the video windows: no rendering on
 * this machine, so creating, deleting and drawing a font all report success. */
#include <wchar.h>

int BVDisplay_CreateFont(void *hwnd, int *fontIdx, int fontSize, const wchar_t *fontName) { static int next; if (fontIdx) *fontIdx = ++next; return 0; }
int BVDisplay_DeleteFont(void *hwnd, int fontIdx) { return 0; }
int BVDisplay_DisplayFont(void) { return 0; }

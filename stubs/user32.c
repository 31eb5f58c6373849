/*
 * Stand-in for the two functions of Windows' user32 that BalloonToolTip calls (SendMessage,
 * SetWindowPos). Mono's Windows Forms has no native tooltip window behind the handle, so the
 * messages have no receiver: SendMessage answers 0 and SetWindowPos reports success. The build
 * compiles this into libuser32.so beside the program, where Mono finds it for "user32".
 */
#include <stdint.h>

intptr_t SendMessage(intptr_t hWnd, int msg, int wParam, void *lParam)
{
	return 0;
}

int SetWindowPos(intptr_t hWnd, intptr_t hWndInsertAfter, int x, int y, int cx, int cy, int flags)
{
	return 1;
}

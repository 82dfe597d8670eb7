/*
 * Stand-in for the few Windows user32 functions the module calls directly (list view scroll bars and
 * messages, the mouse-button swap, window printing). Under Mono on Linux the controls are drawn by
 * Mono itself, so these window-handle calls have no native window to act on: each reports that it
 * did nothing (0 / FALSE), and the mouse-button swap is kept as a setting of this process.
 * Mapped by Agilent.B1500.Test.Operation.exe.config (dllmap user32 -> libuser32.so).
 */
#include <stdint.h>

static int buttons_swapped = 0;

int ShowScrollBar(void *window, int bar, int show)
{
	return 0;
}

intptr_t SendMessage(void *window, int message, intptr_t wparam, intptr_t lparam)
{
	return 0;
}

intptr_t SendMessageW(void *window, int message, intptr_t wparam, intptr_t lparam)
{
	return 0;
}

/* Returns whether the buttons were swapped before, as the Windows call does. */
int SwapMouseButton(int swap)
{
	int before = buttons_swapped;
	buttons_swapped = swap != 0;
	return before;
}

int PrintWindow(void *window, void *dc, unsigned int flags)
{
	return 0;
}

/*
 * Stand-in for the two Windows API calls that ConsoleApplication1 (002) and TPro3Api (005) make
 * first thing. There is no console window to find or hide on this system, so GetConsoleWindow
 * answers no window and ShowWindow reports that nothing was shown or hidden. The build compiles
 * this file into user32.dll.so and kernel32.dll.so beside each program, the names .NET probes for.
 */
#include <stdint.h>

void *GetConsoleWindow(void)
{
    return 0;
}

int32_t ShowWindow(void *hWnd, int32_t nCmdShow)
{
    (void)hWnd;
    (void)nCmdShow;
    return 0;
}

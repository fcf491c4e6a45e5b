/*
 * Stand-in for Windows' user32.dll, which Mono on this host lacks: only SendMessage, which the
 * launcher's panels call to have Windows drag the borderless window. Moving the window stays
 * Windows' work; this records each call's hwnd, message and wParam, one line a call, to the file
 * that USER32_LOG names (when set), and returns 0.
 * Build: gcc -shared -fPIC -o libuser32.so stubs/user32/user32.c
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>

intptr_t SendMessage(intptr_t hWnd, int wMsg, int wParam, int lParam)
{
    const char *pathLog = getenv("USER32_LOG");
    (void)lParam;
    if (pathLog != NULL && pathLog[0] != '\0')
    {
        FILE *fileLog = fopen(pathLog, "a");
        if (fileLog != NULL)
        {
            fprintf(fileLog, "hwnd=%ld msg=%d wParam=%d\n", (long)hWnd, wMsg, wParam);
            fclose(fileLog);
        }
    }
    return 0;
}

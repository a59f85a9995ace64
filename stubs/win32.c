/*
 * Stand-in for the parts of Windows' user32.dll and kernel32.dll that ctrl/MsgBox calls
 * (through ctrl/WinAPI.cs), for running under Mono where they do not exist. App.config maps
 * both DLLs to this library (libwin32.so) with <dllmap os="!windows">; the build compiles it
 * with gcc and puts it beside the exe.
 *
 * There are no native windows here: GetWindowRect and SetWindowPos find none, GetWindowLong
 * gives 0. Hooks are only recorded; no window activation ever reaches them, so a message box
 * stays where Mono puts it.
 */
#define _GNU_SOURCE
#include <stdint.h>
#include <unistd.h>
#include <sys/syscall.h>

#define MAX_HOOKS 64

typedef intptr_t (*HOOKPROC)(int nCode, intptr_t wParam, intptr_t lParam);

static HOOKPROC hooks[MAX_HOOKS];

/* kernel32: the calling thread's id */
intptr_t GetCurrentThreadId(void)
{
    return (intptr_t)syscall(SYS_gettid);
}

/* user32: records the hook; the handle is its slot + 1, 0 when all slots are taken */
intptr_t SetWindowsHookEx(int idHook, HOOKPROC lpfn, intptr_t hInstance, intptr_t threadId)
{
    (void)idHook; (void)hInstance; (void)threadId;
    for (int i = 0; i < MAX_HOOKS; i++) {
        if (hooks[i] == 0) {
            hooks[i] = lpfn;
            return i + 1;
        }
    }
    return 0;
}

/* user32: removes the hook that the handle names; nonzero when there was one */
int UnhookWindowsHookEx(intptr_t hHook)
{
    if (hHook < 1 || hHook > MAX_HOOKS || hooks[hHook - 1] == 0)
        return 0;
    hooks[hHook - 1] = 0;
    return 1;
}

/* user32: there is no further hook to pass to */
intptr_t CallNextHookEx(intptr_t hHook, int nCode, intptr_t wParam, intptr_t lParam)
{
    (void)hHook; (void)nCode; (void)wParam; (void)lParam;
    return 0;
}

/* user32: no native window to measure */
int GetWindowRect(intptr_t hWnd, void *lpRect)
{
    (void)hWnd; (void)lpRect;
    return 0;
}

/* user32: no native window to move */
int SetWindowPos(intptr_t hWnd, int hWndInsertAfter, int x, int y, int cx, int cy, unsigned int uFlags)
{
    (void)hWnd; (void)hWndInsertAfter; (void)x; (void)y; (void)cx; (void)cy; (void)uFlags;
    return 0;
}

/* user32: no window data */
intptr_t GetWindowLong(intptr_t hWnd, int nIndex)
{
    (void)hWnd; (void)nIndex;
    return 0;
}

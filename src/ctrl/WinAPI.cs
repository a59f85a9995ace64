/*
 * Declares the Win32 functions and types needed to hook a thread's window messages and to read and
 * move a window's rectangle. A hook is installed with SetWindowsHookEx, passed on with
 * CallNextHookEx from inside the hook procedure, and removed with UnhookWindowsHookEx.
 * GetWindowRect and SetWindowPos measure and reposition a window.
 */
using System;
using System.Runtime.InteropServices;

namespace BRANODEX.ctrl
{
    /// <summary>
    /// MsgBox が使う Win32 API (user32.dll / kernel32.dll)
    /// </summary>
    public class WinAPI
    {
        #region 型
        /// <summary>
        /// フックプロシージャ
        /// </summary>
        public delegate IntPtr HOOKPROC(int nCode, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// ウィンドウの矩形
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            /// <summary>
            /// Field order must stay Left, Top, Right, Bottom, because sequential layout maps them
            /// onto the native RECT that GetWindowRect fills.
            /// </summary>
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;

            public RECT(int left, int top, int right, int bottom)
            {
                Left = left;
                Top = top;
                Right = right;
                Bottom = bottom;
            }
        }
        #endregion

        #region user32.dll
        [DllImport("user32.dll")]
        public static extern IntPtr GetWindowLong(IntPtr hWnd, int nIndex);

        /// <summary>
        /// The HOOKPROC delegate passed here must stay referenced until the hook is removed,
        /// because native code keeps calling it after this call returns.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr SetWindowsHookEx(int idHook, HOOKPROC lpfn, IntPtr hInstance, IntPtr threadId);

        [DllImport("user32.dll")]
        public static extern IntPtr CallNextHookEx(IntPtr hHook, int nCode, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        public static extern bool UnhookWindowsHookEx(IntPtr hHook);

        [DllImport("user32.dll")]
        public static extern bool GetWindowRect(IntPtr hWnd, out RECT lpRect);

        [DllImport("user32.dll")]
        public static extern bool SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int x, int y, int cx, int cy, int uFlags);
        #endregion

        #region kernel32.dll
        [DllImport("kernel32.dll")]
        public static extern IntPtr GetCurrentThreadId();
        #endregion
    }
}

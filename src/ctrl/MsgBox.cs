/*
 * Shows a standard message box centered over its owner window instead of where the system would
 * place it. A static Show creates a one-use instance that holds the owner and a hook handle. The
 * instance Show installs a CBT hook on the current thread and then opens the modal box. When the
 * box is first activated, HookProc moves it over the owner and removes the hook, so only that
 * first activation repositions it.
 */
using System;
using System.Windows.Forms;

namespace BRANODEX.ctrl
{
    public class MsgBox
    {
        #region Static methods
        /// <summary>
        /// Each call gets a fresh instance, so the hook handle and owner of one box are never
        /// shared with another box.
        /// </summary>
        public static DialogResult Show(IWin32Window owner,
                                        string messageBoxText,
                                        string caption,
                                        MessageBoxButtons button,
                                        MessageBoxIcon icon)
        {
            MsgBox msgBox = new MsgBox(owner);
            return msgBox.Show(messageBoxText, caption, button, icon);
        }

        public static DialogResult Show(IWin32Window owner,
                                        string messageBoxText,
                                        string caption,
                                        MessageBoxButtons button,
                                        MessageBoxIcon icon,
                                        MessageBoxDefaultButton btn)
        {
            MsgBox msgBox = new MsgBox(owner);
            return msgBox.Show(messageBoxText, caption, button, icon, btn);
        }
        #endregion

        #region Private member variables
        IWin32Window m_ownerWindow = null;
        /// <summary>
        /// Set by Show when the hook is installed, and reset to zero by HookProc once the box has
        /// been centered and the hook removed.
        /// </summary>
        IntPtr m_hHook = IntPtr.Zero;
        #endregion

        #region Constructor
        private MsgBox(IWin32Window window)
        {
            this.m_ownerWindow = window;
        }
        #endregion
        #region Methods
        private DialogResult Show(string messageBoxText,
                                  string caption,
                                  MessageBoxButtons button,
                                  MessageBoxIcon icon)
        {
            // The owner's instance handle is passed to SetWindowsHookEx, and the thread id limits
            // the hook to windows created on this thread.
            IntPtr hInst = WinAPI.GetWindowLong(m_ownerWindow.Handle,
                                                -6);
            IntPtr threadId = WinAPI.GetCurrentThreadId();
            // Hooks only the current thread, and must be set before MessageBox.Show, which creates
            // the box and blocks until it closes.
            // The delegate is kept alive until the box closes, since native code only holds its
            // function pointer and a collected delegate would leave the hook calling freed code.
            WinAPI.HOOKPROC hookProc = new WinAPI.HOOKPROC(HookProc);
            m_hHook = WinAPI.SetWindowsHookEx(5,
                                              hookProc,
                                              hInst,
                                              threadId);
            // The hook fires on this same thread inside the modal loop that runs while this call
            // waits for the box to close.
            DialogResult result = MessageBox.Show(m_ownerWindow,
                                   messageBoxText,
                                   caption,
                                   button, 
                                   icon);
            GC.KeepAlive(hookProc);
            return result;
        }

        /// <summary>
        /// Works the same as the four-argument Show, and also passes the default button on to
        /// MessageBox.Show.
        /// </summary>
        private DialogResult Show(string messageBoxText,
                                  string caption,
                                  MessageBoxButtons button, 
                                  MessageBoxIcon icon,
                                  MessageBoxDefaultButton btn)
        {
            IntPtr hInst;
            IntPtr threadId;

            hInst = WinAPI.GetWindowLong(m_ownerWindow.Handle,
                                              -6);//GWLP_HINSTANCE
            threadId = WinAPI.GetCurrentThreadId();
            WinAPI.HOOKPROC hookProc = new WinAPI.HOOKPROC(HookProc);
            m_hHook = WinAPI.SetWindowsHookEx(5,//WH_CBT
                                              hookProc,
                                              hInst,
                                              threadId);
            DialogResult result = MessageBox.Show(m_ownerWindow,
                                   messageBoxText,
                                   caption,
                                   button,
                                   icon,
                                   btn);
            GC.KeepAlive(hookProc);
            return result;
        }

        /// <summary>
        /// For CBT hooks, nCode gives the event. For HCBT_ACTIVATE, wParam is the handle of the
        /// window being activated, which here is the message box.
        /// </summary>
        private IntPtr HookProc(int nCode, IntPtr wParam, IntPtr lParam)
        {
            if (nCode == 5/*HCBT_ACTIVATE*/)
            {
                WinAPI.RECT rect = new WinAPI.RECT(0, 0, 0, 0);
                WinAPI.RECT msgBoxRect = new WinAPI.RECT(0, 0, 0, 0);
                WinAPI.GetWindowRect(m_ownerWindow.Handle,
                                     out rect);
                WinAPI.GetWindowRect(wParam,
                                     out msgBoxRect);
                // Centers by subtracting half the box size from the owner's midpoint, using
                // integer division. For example, an owner from Left 100 to Right 500 and a box 200
                // wide give x = 100 + 200 - 100 = 200.
                int x = rect.Left + ((rect.Right - rect.Left) / 2) - ((msgBoxRect.Right - msgBoxRect.Left) / 2);
                int y = rect.Top + ((rect.Bottom - rect.Top) / 2) - ((msgBoxRect.Bottom - msgBoxRect.Top) / 2);
                // SWP_NOSIZE makes the zero width and height be ignored, so only the position
                // changes. SWP_NOZORDER and SWP_NOACTIVATE leave the stacking order and focus
                // alone.
                WinAPI.SetWindowPos(wParam,
                                    0,//HWND_TOP
                                    x,
                                    y,
                                    0,
                                    0,
                                    0x0001/*SWP_NOSIZE*/ | 0x0004/*SWP_NOZORDER*/ | 0x0010/*SWP_NOACTIVATE*/);
                // The event is passed to the next hook while m_hHook is still valid, and only then
                // is the hook removed. Later activations of the box therefore do not move it
                // again.
                IntPtr hNext = WinAPI.CallNextHookEx(m_hHook,
                                                     nCode,
                                                     wParam,
                                                     lParam);
                WinAPI.UnhookWindowsHookEx(m_hHook);
                m_hHook = IntPtr.Zero;
                return hNext;
            }

            // All other CBT events go on to the next hook unchanged.
            return WinAPI.CallNextHookEx(m_hHook,
                                         nCode,
                                         wParam,
                                         lParam);
        }
        #endregion
    }
}

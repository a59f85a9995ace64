/*
 * Runs the main form in a Windows Forms message loop on an STA thread, with visual styles enabled.
 */
using System;
using System.Windows.Forms;

namespace BRANODEX
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain());
        }
    }
}

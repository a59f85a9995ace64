/*
 * Checks frmMain's tray and exit behaviour and MsgBox's results by driving its handlers through
 * Ui's reflection helpers. Each Ui.Answer call answers, in order, the modal dialogs its action
 * opens, and fails on extra dialogs or unused answers.
 */
using System;
using System.IO;
using System.Windows.Forms;
using BRANODEX;
using BRANODEX.ctrl;
using Xunit;

public class WindowTests
{
    [Fact]
    public void CloseAndMinimiseHideToTheTrayWhichShowsTheWindowAgain()
    {
        using (frmMain f = new frmMain())
        {
            f.Close();
            Assert.False(f.IsDisposed);
            Assert.False(f.Visible);
            Assert.True(Ui.Field<ToolStripMenuItem>(f, "cmsMenuOpen").Enabled);
            Ui.Click(f, "cmsMenuOpen");
            Assert.True(f.Visible);

            // The raw message goes straight to WndProc, and it must hide the window just as Close
            // did above.
            Ui.Call(f, "WndProc", Message.Create(f.Handle, 274, (IntPtr)0xF020, IntPtr.Zero));
            Assert.False(f.Visible);
            Ui.Call(f, "ni_MouseClick", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Assert.True(f.Visible);
        }
    }

    [Fact]
    public void ExitWithChangesStaysOnCancelWithTheTrayIconAndSavesFirstOnNo()
    {
        string path = Ui.Temp("a.PM");
        // The form is not in a using block because exiting is expected to dispose it.
        frmMain f = new frmMain();
        f.PassFilePath = path;
        Ui.Click(f, "menuAddDir");
        // Alt+F4 goes through ProcessCmdKey. Answering its prompt with Cancel leaves the form open
        // and writes nothing to PassFilePath.
        Ui.Answer(() => Ui.Key(f, Keys.Alt | Keys.F4), Ui.Press("Cancel"));
        Assert.False(f.IsDisposed);
        Assert.False(File.Exists(path));
        Ui.Answer(() => Ui.Click(f, "cmsMenuExit"), Ui.Press("Cancel"));
        Assert.False(f.IsDisposed);
        Assert.True(Ui.Field<NotifyIcon>(f, "ni").Visible);

        // Exactly three dialogs must open here, answered No, No, Yes in turn. The form ends
        // disposed, with the file saved.
        Ui.Answer(() => Ui.Key(f, Keys.Alt | Keys.F4), Ui.Press("No"), Ui.Press("No"), Ui.Press("Yes"));
        Assert.True(f.IsDisposed);
        Assert.True(File.Exists(path));
    }

    [Fact]
    public void ExitWithChangesDiscardsThemOnYes()
    {
        frmMain f = new frmMain();
        Ui.Click(f, "menuAddDir");
        Ui.Answer(() => Ui.Click(f, "menuExit"), Ui.Press("Yes"));
        Assert.True(f.IsDisposed);
    }

    [Fact]
    public void MsgBoxReturnsTheButtonThatWasPressed()
    {
        using (frmMain f = new frmMain())
        {
            // Both start at None, so a Show call that never returned would fail the asserts below.
            DialogResult first = DialogResult.None, second = DialogResult.None;
            Ui.Answer(() => first = MsgBox.Show(f, "?", "確認", MessageBoxButtons.YesNoCancel,
                MessageBoxIcon.Question), Ui.Press("No"));
            Ui.Answer(() => second = MsgBox.Show(f, "?", "確認", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2), Ui.Press("Yes"));
            Assert.Equal(DialogResult.No, first);
            Assert.Equal(DialogResult.Yes, second);
        }
    }
}

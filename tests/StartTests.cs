/*
 * Checks what the main form does on construction, depending on a Data.PM file beside the assembly.
 * Without one it starts with an empty tree and password change disabled. With one it asks for that
 * file's password, showing its path, and loads the tree.
 */
using System.IO;
using System.Text;
using System.Windows.Forms;
using BRANODEX;
using Xunit;

public class StartTests
{
    static readonly string DataPM = Path.Combine(Path.GetDirectoryName(typeof(frmMain).Assembly.Location), "Data.PM");

    [Fact]
    public void StartsWithEmptyTreeWhenNoDataFileBesideExe()
    {
        // Both tests share this file, so it is removed first; File.Delete does nothing when the
        // file is absent.
        File.Delete(DataPM);
        using (frmMain f = new frmMain())
        {
            Assert.True(f.Visible);
            Assert.Equal("PM", f.Text);
            Assert.Empty(Ui.Tree(f).Nodes);
            Assert.False(Ui.Field<ToolStripMenuItem>(f, "menuChangePass").Enabled);
            Assert.True(Ui.Field<NotifyIcon>(f, "ni").Visible);
            Assert.NotNull(Ui.Field<NotifyIcon>(f, "ni").Icon);
        }
    }

    [Fact]
    public void StartAsksForThePasswordOfADataFileThatHasOne()
    {
        using (frmMain w = new frmMain())
        {
            w.WriteToFile(DataPM, "pw", new StringBuilder("entry,u,p,r\n"));
        }
        try
        {
            frmMain f = null;
            string shownPath = null;
            Ui.Answer(() => f = new frmMain(), dlg =>
            {
                shownPath = Ui.Field<TextBox>(dlg, "txtFilePath").Text;
                Ui.Fill("btnOK", "txtPass", "pw")(dlg);
            });
            using (f)
            {
                Assert.EndsWith("Data.PM", shownPath);
                Assert.Equal(new[] { "entry" }, Ui.Names(Ui.Tree(f).Nodes));
                Assert.Equal("pw", f.PasswordVal);
                Assert.True(Ui.Field<ToolStripMenuItem>(f, "menuChangePass").Enabled);
            }
        }
        finally
        {
            // Removed even on failure so the next test does not find a password-protected file.
            File.Delete(DataPM);
        }
    }
}

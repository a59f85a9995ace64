/*
 * Exercises the main form's file handling end to end on temporary files: first save with a chosen
 * password, Save As, open with password retries, password change and CSV export. Results are
 * checked by reading the file back through ReadFromFile, which gives null for a wrong password and
 * otherwise the stored lines, each ending in Environment.NewLine. They are also checked by the
 * window title, which carries a change marker while edits are unsaved.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using BRANODEX;
using BRANODEX.ctrl;
using Xunit;

public class FileTests
{
    /// <summary>A frmMain with this tree, opened from a file saved with password pw.</summary>
    static frmMain Opened(string path, string pw, string passDat)
    {
        // Writing the file directly and then opening it leaves the form's path and password
        // matching that file, as after a normal open.
        frmMain f = new frmMain();
        f.WriteToFile(path, pw, new StringBuilder(passDat));
        Ui.Call(f, "Open", path, pw);
        return f;
    }

    [Fact]
    public void SaveAsksForPathPasswordAndConfirmationThenWritesTheEncryptedFile()
    {
        string path = Ui.Temp("new.PM");
        using (frmMain f = new frmMain())
        {
            Ui.Click(f, "menuAddFile");
            // For a tree never saved, Ctrl+S asks for a path and then shows the password dialog in
            // save mode, with a Yes answered before and after it. The title drops its change
            // marker once the file is written.
            Ui.Answer(() => Ui.Key(f, Keys.Control | Keys.S),
                Ui.File(path),
                Ui.Press("Yes"),
                Ui.Fill("btnOK", "txtNewPass", "pw", "txtNewPass2", "pw"),
                Ui.Press("Yes"));
            Assert.Equal("PM", f.Text);
            Assert.Equal(path, f.PassFilePath);
            // The plain title must not appear in the raw file text, because the contents are
            // stored encrypted.
            Assert.DoesNotContain("新しいタイトル", File.ReadAllText(path));
            Assert.Equal("新しいタイトル,,," + Environment.NewLine, f.ReadFromFile(path, "pw").ToString());
        }
    }

    [Fact]
    public void SaveCancelledAtTheConfirmationWritesNothingAndKeepsThePassword()
    {
        string path = Ui.Temp("new.PM");
        using (frmMain f = new frmMain())
        {
            bool saved = true;
            // With true as the last argument, Save asks the same questions as a first save. The
            // final No aborts it, so nothing is written and neither the password nor the path is
            // kept.
            Ui.Answer(() => saved = f.Save(path, "", true),
                Ui.Press("Yes"),
                Ui.Fill("btnOK", "txtNewPass", "pw", "txtNewPass2", "pw"),
                Ui.Press("No"));
            Assert.False(saved);
            Assert.False(File.Exists(path));
            Assert.Equal("", f.PasswordVal);
            Assert.Equal("", f.PassFilePath);
        }
    }

    [Fact]
    public void SaveThatCannotWriteSaysSoAndKeepsTheChange()
    {
        // A directory cannot be written as a file, so Save shows one message box, returns false
        // and keeps the change marker.
        string dir = Path.GetDirectoryName(Ui.Temp("x"));
        using (frmMain f = new frmMain())
        {
            Ui.Click(f, "menuAddDir");
            bool saved = true;
            Ui.Answer(() => saved = f.Save(dir, "", false), Ui.Press("OK"));
            Assert.False(saved);
            Assert.Equal("PM *変更あり", f.Text);
        }
    }

    [Fact]
    public void SaveAsWritesTheOpenTreeToANewPathWithItsPassword()
    {
        string path = Ui.Temp("a.PM");
        string other = Path.Combine(Path.GetDirectoryName(path), "b.PM");
        using (frmMain f = Opened(path, "pw", "e,u,p,r\n"))
        {
            // Save As reuses the open file's password, so the new file reads back with pw and
            // becomes the current path.
            Ui.Answer(() => Ui.Key(f, Keys.Control | Keys.Shift | Keys.S),
                Ui.File(other), Ui.Press("No"), Ui.Press("Yes"));
            Assert.Equal(other, f.PassFilePath);
            Assert.Equal("e,u,p,r" + Environment.NewLine, f.ReadFromFile(other, "pw").ToString());
        }
    }

    [Fact]
    public void OpenAsksAboutChangesThenForThePasswordUntilItIsRight()
    {
        string path = Ui.Temp("a.PM");
        using (frmMain f = new frmMain())
        {
            f.WriteToFile(path, "pw", new StringBuilder("d\\e,u,p,r\n"));
            Ui.Click(f, "menuAddDir");
            // With unsaved changes, Ctrl+O asks about them first, then for a file, then for the
            // password. A wrong password brings an error and the prompt again until the right one
            // is typed.
            Ui.Answer(() => Ui.Key(f, Keys.Control | Keys.O),
                Ui.Press("Yes"),
                Ui.File(path),
                Ui.Fill("btnOK", "txtPass", "wrong"),
                Ui.Press("OK"),
                Ui.Fill("btnOK", "txtPass", "pw"));
            Assert.Equal(new[] { "d" }, Ui.Names(Ui.Tree(f).Nodes));
            Assert.Equal(new[] { "e" }, Ui.Names(Ui.Node(f, 0).Nodes));
            Assert.Equal(path, f.PassFilePath);
            Assert.Equal("PM", f.Text);
            Assert.True(Ui.Field<ToolStripMenuItem>(f, "menuChangePass").Enabled);
        }
    }

    [Fact]
    public void OpenLeavesNoNodeEditedOrSelectedAndTheTitleEmpty()
    {
        string path = Ui.Temp("a.PM");
        // A line like Mail\,,, whose path ends in a backslash yields a bare folder, and bank\card
        // makes bank a folder.
        using (frmMain f = Opened(path, "pw", "Mail\\,,,\nbank\\card,u,p,r\ngmail,u,p,r\n"))
        {
            Assert.Equal(new[] { "Mail", "bank", "gmail" }, Ui.Names(Ui.Tree(f).Nodes));
            Assert.False(Ui.Node(f, 2).IsEditing);
            // After loading nothing is selected, so the entry fields are blank.
            Assert.Null(Ui.Tree(f).SelectedNode);
            Assert.Equal("", Ui.Field<TextBox>(f, "txtTitle").Text);
            Assert.False(Ui.Field<TextBox>(f, "txtUserID").Visible);
            Assert.Equal("", Ui.Field<TextBox>(f, "txtPassword").Text);
        }
    }

    [Fact]
    public void OpenCancelledAtThePasswordBoxKeepsTheSelectedEntryAndItsState()
    {
        string path = Ui.Temp("a.PM");
        using (frmMain f = Opened(path, "pw", "e,u,p,r\n"))
        {
            Ui.Tree(f).SelectedNode = Ui.Node(f, 0);
            // Cancelling the password prompt must leave the loaded entry and the clean title
            // untouched.
            Ui.Answer(() => Ui.Key(f, Keys.Control | Keys.O), Ui.File(path), Ui.Fill("btnCancel"));
            CustomTreeNode e = Ui.Node(f, 0);
            Assert.Equal(new[] { "u", "p", "r" }, new[] { e.UserID, e.Password, e.Remarks });
            Assert.Equal("PM", f.Text);
        }
    }

    [Fact]
    public void ChangePasswordRewritesTheFileSoOnlyTheNewOneOpensIt()
    {
        string path = Ui.Temp("a.PM");
        using (frmMain f = Opened(path, "old", "e,u,p,r\n"))
        {
            Ui.Answer(() => Ui.Key(f, Keys.Control | Keys.P),
                Ui.Fill("btnOK", "txtNowPass", "old", "txtNewPass", "new", "txtNewPass2", "new"));
            Assert.Equal("new", f.PasswordVal);
            // The file is rewritten at once under the new password, so the old one no longer
            // decrypts it.
            Assert.Null(f.ReadFromFile(path, "old"));
            Assert.Equal("e,u,p,r" + Environment.NewLine, f.ReadFromFile(path, "new").ToString());
        }
    }

    [Fact]
    public void ChangePasswordRefusesAWrongCurrentPasswordOrDifferingNewOnes()
    {
        string path = Ui.Temp("a.PM");
        using (frmMain f = Opened(path, "old", "e,u,p,r\n"))
        {
            byte[] before = File.ReadAllBytes(path);
            // Three refusals in turn, each closed by an OK on the error box: a wrong current
            // password, differing new passwords and an empty new password. Then Cancel, after
            // which the file bytes and the password must be unchanged.
            Ui.Answer(() => Ui.Click(f, "menuChangePass"),
                Ui.Fill("btnOK", "txtNowPass", "bad", "txtNewPass", "new", "txtNewPass2", "new"),
                Ui.Press("OK"),
                Ui.Fill("btnOK", "txtNowPass", "old", "txtNewPass", "new", "txtNewPass2", "other"),
                Ui.Press("OK"),
                Ui.Fill("btnOK", "txtNowPass", "old"),
                Ui.Press("OK"),
                Ui.Fill("btnCancel"));
            Assert.Equal("old", f.PasswordVal);
            Assert.Equal(before, File.ReadAllBytes(path));
        }
    }

    [Fact]
    public void ExportWritesQuotedCsvWithFolderPaths()
    {
        string path = Ui.Temp("out.csv");
        using (frmMain f = new frmMain())
        {
            // In pass data %s stands for a backslash within a name, so this is folder f"o holding
            // entry e\1 with user u".
            f.SetPassDat(new StringBuilder("f\"o\\e%s1,u\",p,r\n"));
            Ui.Answer(() => Ui.Key(f, Keys.Control | Keys.E), Ui.File(path));
            // The export quotes every field, doubles quotes, joins folder and entry with one
            // backslash, and doubles a backslash that is part of a name.
            Assert.Equal("\"f\"\"o\\e\\\\1\",\"u\"\"\",\"p\",\"r\"" + Environment.NewLine, File.ReadAllText(path));
        }
    }

    [Fact]
    public void TypedFieldsSurviveTheFileAndOnlyItsPasswordReadsIt()
    {
        string path = Ui.Temp("a.PM");
        using (frmMain f = new frmMain())
        using (frmMain g = new frmMain())
        {
            Ui.Click(f, "menuAddFile");
            Ui.Field<TextBox>(f, "txtUserID").Text = "user";
            Ui.Field<TextBox>(f, "txtPassword").Text = "secret";
            Ui.Field<TextBox>(f, "txtRemarks").Text = "note";
            f.PasswordVal = "pw";
            // With false, Save asks nothing and writes under the given password, which is then the
            // only one a second form can read the file with.
            Assert.True(f.Save(path, "pw", false));

            Assert.Null(g.ReadFromFile(path, "wrong"));
            g.SetPassDat(g.ReadFromFile(path, "pw"));
            CustomTreeNode e = Ui.Node(g, 0);
            Assert.Equal("新しいタイトル", e.Text);
            Assert.Equal(new[] { "user", "secret", "note" }, new[] { e.UserID, e.Password, e.Remarks });
        }
    }

    [Fact]
    public void NamesAndFieldsWithEscapedCharactersComeBackUnchanged()
    {
        // The name holds the field separator, the folder separator and percent sequences, and the
        // remarks hold a line break and a percent sign. Saving must escape each of them for the
        // reload to match.
        const string odd = "a,b\\c%d%n%s";
        string remarks = "line1" + Environment.NewLine + "50%,\\";
        string path = Ui.Temp("a.PM");
        using (frmMain f = new frmMain())
        using (frmMain g = new frmMain())
        {
            Ui.Click(f, "menuAddDir");
            TreeNode dir = Ui.Node(f, 0);
            dir.Text = odd;
            Ui.Click(f, "menuAddFile");
            Ui.Node(f, 0, 0).Text = odd + "1";
            Ui.Field<TextBox>(f, "txtUserID").Text = odd;
            Ui.Field<TextBox>(f, "txtRemarks").Text = remarks;
            Ui.Tree(f).SelectedNode = dir;
            Ui.Click(f, "menuAddFile");
            Assert.True(f.Save(path, "", false));

            g.SetPassDat(g.ReadFromFile(path, ""));
            Assert.Equal(new[] { odd }, Ui.Names(Ui.Tree(g).Nodes));
            Assert.Equal(new[] { odd + "1", "新しいタイトル" }, Ui.Names(Ui.Node(g, 0).Nodes));
            Assert.Equal(odd, Ui.Node(g, 0, 0).UserID);
            Assert.Equal(remarks, Ui.Node(g, 0, 0).Remarks);
        }
    }
}

/*
 * Checks the entry panel of the main form. Selecting an entry fills its four fields, and typing
 * writes back to the node and marks the title as changed. The copy buttons put the user ID or
 * password on the clipboard until it is cleared.
 */
using System.Text;
using System.Windows.Forms;
using BRANODEX;
using BRANODEX.ctrl;
using Xunit;

public class EntryTests
{
    [Fact]
    public void SelectingAnEntryShowsItsFieldsAndEditsMarkTheChange()
    {
        using (frmMain f = new frmMain())
        {
            // Pass data is one line per entry, title,user,password,remarks, with a backslash
            // separating folder from entry, so this makes folder d holding entry e.
            f.SetPassDat(new StringBuilder("d\\e,u,p,r\n"));
            CustomTreeNode e = Ui.Node(f, 0, 0);
            TextBox pass = Ui.Field<TextBox>(f, "txtPassword");
            Ui.Tree(f).SelectedNode = e;
            Assert.Equal("e", Ui.Field<TextBox>(f, "txtTitle").Text);
            Assert.Equal("u", Ui.Field<TextBox>(f, "txtUserID").Text);
            Assert.Equal("p", pass.Text);
            Assert.Equal("r", Ui.Field<TextBox>(f, "txtRemarks").Text);
            Assert.Equal("PM", f.Text);

            pass.Text = "p2";
            Assert.Equal("p2", e.Password);
            Assert.Equal("PM *変更あり", f.Text);

            Assert.True(pass.UseSystemPasswordChar);
            Ui.Field<CheckBox>(f, "chkDispPass").Checked = true;
            Assert.False(pass.UseSystemPasswordChar);

            Ui.Tree(f).SelectedNode = Ui.Node(f, 0);
            // Selecting the folder instead of the entry hides the password box.
            Assert.False(pass.Visible);
        }
    }

    [Fact]
    public void CopiesUserIdAndPasswordAndClearsTheClipboard()
    {
        using (frmMain f = new frmMain())
        {
            f.SetPassDat(new StringBuilder("e,user,secret,\n"));
            Ui.Tree(f).SelectedNode = Ui.Node(f, 0);
            Ui.Field<Button>(f, "btnCopyUserID").PerformClick();
            Assert.Equal("user", Clipboard.GetText());
            Ui.Field<Button>(f, "btnCopyPassword").PerformClick();
            Assert.Equal("secret", Clipboard.GetText());
            Ui.Field<Button>(f, "btnClearClipboard").PerformClick();
            // Clearing leaves no text on the clipboard at all, not merely an empty string.
            Assert.False(Clipboard.ContainsText());
        }
    }
}

/*
 * Checks tree editing on the main form: adding entries and folders under unused names, renaming
 * with refusals, deleting, sorting one level and moving nodes by drag and drop. Each change is
 * expected to set the change marker in the window title. Label edits and drops are driven through
 * the tree view's OnAfterLabelEdit and OnDragDrop with hand-built event arguments.
 */
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using BRANODEX;
using Xunit;

public class TreeTests
{
    static frmMain Main(string passDat)
    {
        frmMain f = new frmMain();
        f.SetPassDat(new StringBuilder(passDat));
        return f;
    }

    static bool Label(frmMain f, TreeNode node, string label)
    {
        NodeLabelEditEventArgs e = new NodeLabelEditEventArgs(node, label);
        Ui.Call(Ui.Tree(f), "OnAfterLabelEdit", e);
        // CancelEdit true means the form rejected the new label and the old text stays.
        return e.CancelEdit;
    }

    /// <summary>Drops moved on target, or below the last node when target is null.</summary>
    static void Drop(frmMain f, TreeNode moved, TreeNode target)
    {
        TreeView tree = Ui.Tree(f);
        // Aims two pixels inside the target's left edge at its vertical middle. With no target it
        // aims three pixels above the bottom of the client area, which lies below the last node
        // while the tree is short.
        Point p = target == null ? new Point(5, tree.ClientSize.Height - 3)
            : new Point(target.Bounds.X + 2, target.Bounds.Y + target.Bounds.Height / 2);
        // DragEventArgs carries screen coordinates, so the client point is converted first.
        p = tree.PointToScreen(p);
        Ui.Call(tree, "OnDragDrop", new DragEventArgs(new DataObject(moved), 0, p.X, p.Y,
            DragDropEffects.All, DragDropEffects.Move));
    }

    [Fact]
    public void AddsEntriesAndFoldersUnderFreeNamesAndMarksTheChange()
    {
        using (frmMain f = new frmMain())
        {
            TreeView tree = Ui.Tree(f);
            Ui.Click(f, "menuAddFile");
            Assert.Equal("PM *変更あり", f.Text);
            tree.SelectedNode = null;
            Ui.Click(f, "menuAddFile");
            tree.SelectedNode = null;
            Ui.Click(f, "menuAddDir");
            // Each clash with a sibling name adds the next free number in parentheses, and the
            // folder counts as a sibling of entries.
            Assert.Equal(new[] { "新しいタイトル", "新しいタイトル(1)", "新しいタイトル(2)" }, Ui.Names(tree.Nodes));
            Ui.Click(f, "menuAddFile");
            // The new folder is left selected, so the next entry goes inside it.
            Assert.Equal(new[] { "新しいタイトル" }, Ui.Names(tree.Nodes[2].Nodes));
        }
    }

    [Fact]
    public void RenameRefusesAnEmptyNameAndOneASiblingHas()
    {
        using (frmMain f = Main("a,,,\nb,,,\n"))
        {
            TreeNode b = Ui.Tree(f).Nodes[1];
            Ui.Tree(f).SelectedNode = b;
            Ui.Click(f, "menuEditName");
            Assert.True(b.IsEditing);

            // A blank name is refused silently, while a sibling's name is refused with a message
            // box.
            Assert.True(Label(f, b, " "));
            bool refused = false;
            Ui.Answer(() => refused = Label(f, b, "a"), Ui.Press("OK"));
            Assert.True(refused);
            Assert.Equal("b", b.Text);

            Assert.False(Label(f, b, "c"));
            Assert.Equal("c", b.Text);
            Assert.Equal("c", Ui.Field<TextBox>(f, "txtTitle").Text);
        }
    }

    [Fact]
    public void DeletesTheSelectedNode()
    {
        using (frmMain f = Main("a,,,\nd\\b,,,\n"))
        {
            Ui.Call(f, "SetContextMenu", Ui.Node(f, 1));
            Ui.Click(f, "menuDel");
            Assert.Equal(new[] { "a" }, Ui.Names(Ui.Tree(f).Nodes));
            Assert.Equal("PM *変更あり", f.Text);
        }
    }

    [Fact]
    public void SortOrdersTheSelectedNodesLevelByName()
    {
        using (frmMain f = Main("z,,,\nd\\c,,,\nd\\a,,,\nd\\d,,,\nd\\b,,,\n"))
        {
            Ui.Tree(f).SelectedNode = Ui.Node(f, 1, 0);
            Ui.Click(f, "menuSort");
            // Only the selected node's siblings are sorted; the root keeps z before d.
            Assert.Equal(new[] { "a", "b", "c", "d" }, Ui.Names(Ui.Node(f, 1).Nodes));
            Assert.Equal(new[] { "z", "d" }, Ui.Names(Ui.Tree(f).Nodes));
            Assert.Equal("PM *変更あり", f.Text);
        }
    }

    [Fact]
    public void NodeDroppedOnAnotherFolderStandsOnlyThere()
    {
        using (frmMain f = Main("A\\e,,,\nB\\e,,,\n"))
        {
            Drop(f, Ui.Node(f, 0, 0), Ui.Node(f, 1));
            Assert.Empty(Ui.Node(f, 0).Nodes);
            // The moved node is renamed e(1) because the target folder already has e.
            Assert.Equal(new[] { "e", "e(1)" }, Ui.Names(Ui.Node(f, 1).Nodes));
            Assert.Equal("PM *変更あり", f.Text);
        }
    }

    [Fact]
    public void NodeDroppedBelowTheTreeMovesToTheRootUnderAFreeName()
    {
        using (frmMain f = Main("e,,,\nA\\e,,,\n"))
        {
            Drop(f, Ui.Node(f, 1, 0), null);
            Assert.Equal(new[] { "e", "A", "e(1)" }, Ui.Names(Ui.Tree(f).Nodes));
            Assert.Empty(Ui.Node(f, 1).Nodes);
        }
    }
}

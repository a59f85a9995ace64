using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BRANODEX;
using BRANODEX.ctrl;
using Xunit;

/// <summary>
/// Reaches frmMain's controls and handlers as the designer wired them, and answers the modal
/// dialogs that a step opens.
/// </summary>
internal static class Ui
{
    const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    public static T Field<T>(object o, string name)
    {
        return (T)o.GetType().GetField(name, Any).GetValue(o);
    }

    public static object Call(object o, string name, params object[] args)
    {
        return o.GetType().GetMethod(name, Any).Invoke(o, args);
    }

    public static TreeView Tree(frmMain f)
    {
        return Field<TreeView>(f, "treeList");
    }

    public static CustomTreeNode Node(frmMain f, params int[] path)
    {
        TreeNodeCollection nodes = Tree(f).Nodes;
        TreeNode node = null;
        foreach (int i in path)
        {
            node = nodes[i];
            nodes = node.Nodes;
        }
        return (CustomTreeNode)node;
    }

    public static string[] Names(TreeNodeCollection nodes)
    {
        return nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
    }

    public static void Click(frmMain f, string menu)
    {
        Field<ToolStripItem>(f, menu).PerformClick();
    }

    public static void Key(frmMain f, Keys keys)
    {
        Message msg = new Message();
        Call(f, "ProcessCmdKey", msg, keys);
    }

    public static string Temp(string name)
    {
        string dir = Path.Combine(Path.GetTempPath(), "pm-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return Path.Combine(dir, name);
    }

    /// <summary>Runs act; each modal dialog it opens gets the next step, in order.</summary>
    public static void Answer(Action act, params Action<Form>[] steps)
    {
        Queue<Action<Form>> queue = new Queue<Action<Form>>(steps);
        List<string> unexpected = new List<string>();
        Form handled = null;
        using (Timer timer = new Timer { Interval = 50 })
        {
            timer.Tick += (s, e) =>
            {
                if (handled != null && !handled.Visible) handled = null;
                Form dlg = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible);
                if (dlg == null || dlg == handled) return;
                handled = dlg;
                Action<Form> step = queue.Count > 0 ? queue.Dequeue()
                    : x => { unexpected.Add(x.Text); x.Close(); };
                dlg.BeginInvoke((Action)(() => step(dlg)));
            };
            timer.Start();
            act();
        }
        Assert.Empty(unexpected);
        Assert.Empty(queue);
    }

    /// <summary>Presses the button with this text (a message box's Yes, No, Cancel, OK).</summary>
    public static Action<Form> Press(string text)
    {
        return f => f.Controls.OfType<Button>().First(b => b.Text == text).PerformClick();
    }

    /// <summary>Types a path into a file dialog and accepts it.</summary>
    public static Action<Form> File(string path)
    {
        return f =>
        {
            f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            ((Button)f.AcceptButton).PerformClick();
        };
    }

    /// <summary>Fills the named text boxes of one of the program's forms, then clicks a button.</summary>
    public static Action<Form> Fill(string button, params string[] boxAndText)
    {
        return f =>
        {
            for (int i = 0; i < boxAndText.Length; i += 2)
            {
                Field<TextBox>(f, boxAndText[i]).Text = boxAndText[i + 1];
            }
            Field<Button>(f, button).PerformClick();
        };
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Mainframe;
using SupportLibrary.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ModuleManager.Tests
{
    /// <summary>
    /// Runs every test on one UI thread, where the hosts and their forms live.
    /// </summary>
    internal static class Ui
    {
        private static readonly Control invoker = StartThread();

        /// <summary>
        /// The texts of the message boxes shown since the last Run, answered with Answer.
        /// </summary>
        public static readonly List<string> Messages = new List<string>();
        public static DialogResult Answer;

        private static Control StartThread()
        {
            Control control = null;
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                control = new Control();
                IntPtr handle = control.Handle;
                ready.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
            return control;
        }

        public static void Run(Action test)
        {
            Exception error = null;
            invoker.Invoke((MethodInvoker)delegate
            {
                Messages.Clear();
                Answer = DialogResult.Yes;
                ExMessageBox.TestReply = (text, caption) => { Messages.Add(text); return Answer; };
                try
                {
                    test();
                }
                catch (Exception e)
                {
                    error = e;
                }
            });
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>
        /// Starts the host signed in as the user, as Mainframe.exe does.
        /// </summary>
        public static MainForm Start(string userName)
        {
            MainForm host = new MainForm(userName);
            host.Show();
            Application.DoEvents();
            return host;
        }

        public static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        /// <summary>
        /// Runs the test in a new working folder, where the record file is written, and removes it.
        /// </summary>
        public static void InTempFolder(Action test)
        {
            string before = Environment.CurrentDirectory;
            string folder = Path.Combine(Path.GetTempPath(), "md01-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.CurrentDirectory = folder;
            try
            {
                test();
            }
            finally
            {
                Environment.CurrentDirectory = before;
                Directory.Delete(folder, true);
            }
        }

        public static object Call(object target, string method, params object[] args)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (info != null)
                    return info.Invoke(target, args);
            }
            throw new MissingMethodException(target.GetType().Name, method);
        }

        public static void Click(object owner, string button)
        {
            Field<Button>(owner, button).PerformClick();
            Application.DoEvents();
        }

        public static bool Active(object holder, string button)
        {
            return Field<Button>(holder, button).BackColor != System.Drawing.Color.Transparent;
        }

        /// <summary>
        /// Selects the one row whose first cell is the text.
        /// </summary>
        public static void Select(ListView list, string text)
        {
            foreach (ListViewItem item in list.Items)
                item.Selected = item.Text == text;
            Application.DoEvents();
        }

        /// <summary>
        /// Double-clicks a cell of a shown row, as the list raises it on a real double-click.
        /// </summary>
        public static void DoubleClick(TreeListView tree, string row, int column)
        {
            ListViewItem item = Row(tree, row);
            System.Drawing.Rectangle bounds = item.GetBounds(ItemBoundsPortion.Entire);
            int x = 5;
            for (int i = 0; i < column; i++)
                x += tree.Columns[i].Width;
            Call(tree, "OnDoubleClick", EventArgs.Empty);
            Call(tree, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, x, bounds.Top + bounds.Height / 2, 0));
            Application.DoEvents();
        }

        /// <summary>
        /// Picks the access level in the editor of the Quyền cell being edited and presses Enter.
        /// </summary>
        public static void Pick(TreeListView tree, string level)
        {
            ComboBox editor = (ComboBox)Field<Dictionary<int, Control>>(tree, "editors")[2];
            Assert.True(editor.Visible);
            editor.SelectedIndex = editor.FindStringExact(level);
            Call(editor, "OnKeyDown", new KeyEventArgs(Keys.Enter));
            Application.DoEvents();
        }

        private static ListViewItem Row(TreeListView tree, string row)
        {
            return ((ListView)tree).Items.Cast<ListViewItem>().First(i => i.Text == row);
        }

        /// <summary>
        /// The first cells of the rows the tree shows.
        /// </summary>
        public static IEnumerable<string> Rows(TreeListView tree)
        {
            return ((ListView)tree).Items.Cast<ListViewItem>().Select(i => i.Text);
        }

        /// <summary>
        /// The text of a cell of the first row in the tree whose first cell is the text.
        /// </summary>
        public static string Cell(TreeListView tree, string row, int column)
        {
            return Row(tree, row).SubItems[column].Text;
        }

        /// <summary>
        /// The form the module shows now.
        /// </summary>
        public static Control Shown(MainForm host)
        {
            return host.Module.FormSpaceHolder.FormContainer.Cast<Control>().SingleOrDefault();
        }
    }
}

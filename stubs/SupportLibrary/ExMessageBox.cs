// Stand-in for the product's SupportLibrary: its message box.
using System;
using System.Windows.Forms;

namespace SupportLibrary.Forms
{
    public class ExMessageBox
    {
        /// <summary>
        /// Set by tests only: answers (text, caption) instead of showing a dialog.
        /// </summary>
        public static Func<string, string, DialogResult> TestReply;

        public static DialogResult Show(string text, string caption)
        {
            return Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            if (TestReply != null)
                return TestReply(text, caption);
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}

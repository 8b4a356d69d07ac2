/*
 * Wraps MessageBox.Show in one-line calls, each fixing the buttons, the icon and, unless a title
 * is given, the caption. The two questions compare the dialog result with a single button, so any
 * result other than Yes or OK gives false. The notices show only OK and return nothing.
 */
using System.Windows.Forms;

namespace SYDAFEN.Common.UI.Textboxes
{
    /// <summary>
    /// The program's message boxes. The questions return true for Yes or OK.
    /// </summary>
    public static class Msg
    {
        public static bool YN(string message)
        {
            return MessageBox.Show(message, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// Shows OK and Cancel rather than Yes and No, but keeps the caption Question.
        /// </summary>
        public static bool OkCnx(string message)
        {
            return MessageBox.Show(message, "Question", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK;
        }

        public static void Bang(string message)
        {
            MessageBox.Show(message, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        public static void Info(string message)
        {
            // Each one-argument overload supplies a fixed caption and calls its two-argument
            // overload, which makes the actual call.
            Info(message, "Information");
        }

        public static void Info(string message, string title)
        {
            MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void Warn(string message)
        {
            Warn(message, "Warning");
        }

        public static void Warn(string message, string title)
        {
            MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void Error(string message)
        {
            Error(message, "Error");
        }

        public static void Error(string message, string title)
        {
            MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}

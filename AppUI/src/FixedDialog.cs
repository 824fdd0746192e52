using System.Drawing;
using System.Windows.Forms;

namespace AppUI
{
    /// <summary>
    /// The look the small OK/Cancel dialogs share: a fixed border without minimise and maximise
    /// boxes, centred on the window that opens it, Enter pressing OK and Esc pressing Cancel, which
    /// closes the dialog with Cancel.
    /// </summary>
    internal static class FixedDialog
    {
        public static void Apply(Form form, Button ok, Button cancel)
        {
            cancel.DialogResult = DialogResult.Cancel;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterParent;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.AcceptButton = ok;
            form.CancelButton = cancel;
        }

        /// <summary>An option of a dialog's group box, at the given place in the column of options.</summary>
        public static RadioButton Option(string name, string text, object tag, int position)
        {
            return new RadioButton { Name = name, Text = text, Tag = tag, AutoSize = true, Location = new Point(16, 22 + 26 * position) };
        }
    }
}

using System.Linq;
using System.Windows.Forms;

namespace CysaRex.Win_MsgBox
{
    /// <summary>
    /// Shows MsgBoxForm as a modal dialog over its owner and returns the button the user chose:
    /// DialogResult.OK, or DialogResult.Cancel when the box was cancelled or closed.
    /// </summary>
    public static class MsgBox
    {
        public static DialogResult Show(string title, string text)
        {
            return Show(title, text, MsgBoxForm.MsgShow.Ok, null);
        }

        public static DialogResult Show(string title, string text, MsgBoxForm.MsgShow show, Form owner = null)
        {
            return ShowForm(title, text, show, MsgBoxForm.MessageBoxIcon.None, owner);
        }

        /// <summary>
        /// The form taking Windows Forms buttons: OKCancel gives OK and Cancel, any other value an
        /// OK button only.
        /// </summary>
        public static DialogResult Show(string title, MessageBoxButtons buttons, string text, MsgBoxForm.MessageBoxIcon icon)
        {
            var show = buttons == MessageBoxButtons.OKCancel ? MsgBoxForm.MsgShow.OkOrCancel : MsgBoxForm.MsgShow.Ok;
            return ShowForm(title, text, show, icon, null);
        }

        /// <summary>
        /// The message box open over owner, brought to the front; null when there is none.
        /// </summary>
        public static MsgBoxForm Instance(Form owner)
        {
            var box = Application.OpenForms.OfType<MsgBoxForm>().FirstOrDefault(f => !f.IsDisposed && f.Owner == owner);
            if (box != null)
            {
                box.BringToFront();
            }
            return box;
        }

        private static DialogResult ShowForm(string title, string text, MsgBoxForm.MsgShow show, MsgBoxForm.MessageBoxIcon icon, Form owner)
        {
            // Callers run on pool and WPF threads too: the box is shown on the owner's thread.
            if (owner != null && !owner.IsDisposed && owner.InvokeRequired)
            {
                return (DialogResult)owner.Invoke(new System.Func<DialogResult>(() => ShowForm(title, text, show, icon, owner)));
            }

            using (var form = new MsgBoxForm(title, text, show, icon))
            {
                if (owner == null || owner.IsDisposed || !owner.Visible)
                {
                    form.StartPosition = FormStartPosition.CenterScreen;
                    form.TopMost = true;
                    return form.ShowDialog();
                }
                return form.ShowDialog(owner);
            }
        }
    }
}

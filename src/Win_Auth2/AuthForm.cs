using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CysaRex.Win_Auth2
{
    /// <summary>
    /// The second login step when the account uses two-factor authentication: it shows what the
    /// login answer's qrMap holds for the user to confirm on the other device; OK goes on with
    /// the login, Cancel stops it.
    /// </summary>
    public class AuthForm : Form
    {
        public AuthForm(Dictionary<string, string> qrMap)
        {
            ClientSize = new Size(360, 200);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Button btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Label labelInfo = new Label
            {
                Dock = DockStyle.Fill,
                Text = string.Join("\r\n", qrMap.Select(p => p.Key + " : " + p.Value)),
            };
            Controls.Add(labelInfo);
            Controls.Add(btnCancel);
            Controls.Add(btnOk);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }
    }
}

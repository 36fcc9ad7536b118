using System;
using System.Drawing;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace CysaRex.PopupWin
{
    /// <summary>
    /// Asks for the user's password. After OK, PW holds the SHA-256 hash of what was typed, in the
    /// form that login keeps in UserInfo.ENCRYPTED_PWD, so the two can be compared; the typed text
    /// itself is not kept.
    /// </summary>
    public class PopupPw : Form
    {
        private readonly TextBox m_txtPw;

        public string PW { get; private set; }

        public PopupPw()
        {
            Text = "Password";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            BackColor = Color.White;
            ClientSize = new Size(300, 100);

            m_txtPw = new TextBox { Location = new Point(15, 18), Width = 270, UseSystemPasswordChar = true };
            var btnOk = new Button { Text = Properties.Resources.TextTabCtrl_OK, Size = new Size(80, 28), Location = new Point(114, 60), DialogResult = DialogResult.OK, FlatStyle = FlatStyle.Flat };
            var btnCancel = new Button { Text = Properties.Resources.TextTabCtrl_Cancel, Size = new Size(80, 28), Location = new Point(205, 60), DialogResult = DialogResult.Cancel, FlatStyle = FlatStyle.Flat };
            Controls.AddRange(new System.Windows.Forms.Control[] { m_txtPw, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            PW = DialogResult == DialogResult.OK ? SHA256Hash(m_txtPw.Text) : null;
            m_txtPw.Clear();
            base.OnFormClosing(e);
        }

        /// <summary>
        /// The lowercase hex SHA-256 of the text's UTF-8 bytes, 64 characters long.
        /// </summary>
        public static string SHA256Hash(string text)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] data = sha.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty));
                var sb = new StringBuilder(data.Length * 2);
                foreach (byte b in data)
                {
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }
    }
}

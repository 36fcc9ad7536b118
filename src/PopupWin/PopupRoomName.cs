/*
 * Builds a fixed-size dialog in code with one text box and OK and Cancel buttons; AcceptButton and
 * CancelButton tie Enter and Escape to them, and the buttons' DialogResult values give the caller
 * OK or Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CysaRex.PopupWin
{
    /// <summary>
    /// Asks for a room's name. RoomTitle fills the box before it opens and holds the typed name,
    /// trimmed, after OK; OK stays disabled while the box is blank.
    /// </summary>
    public class PopupRoomName : Form
    {
        private readonly TextBox m_txtName;
        private readonly Button m_btnOk;

        public string RoomTitle
        {
            // Trimmed on every read, so "  team " reads as "team", and a box holding only spaces
            // counts as blank for the OK check.
            get { return m_txtName.Text.Trim(); }
            // Null becomes empty, and a changed text raises TextChanged, so presetting a non-blank
            // title enables OK.
            set { m_txtName.Text = value ?? string.Empty; }
        }

        public PopupRoomName()
        {
            Text = Properties.Resources.ChatRoomForm_MenuItem_ChgRoomName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            BackColor = Color.White;
            ClientSize = new Size(300, 100);

            m_txtName = new TextBox { Location = new Point(15, 18), Width = 270 };
            m_btnOk = new Button { Text = Properties.Resources.TextTabCtrl_OK, Size = new Size(80, 28), Location = new Point(114, 60), DialogResult = DialogResult.OK, FlatStyle = FlatStyle.Flat };
            var btnCancel = new Button { Text = Properties.Resources.TextTabCtrl_Cancel, Size = new Size(80, 28), Location = new Point(205, 60), DialogResult = DialogResult.Cancel, FlatStyle = FlatStyle.Flat };
            m_txtName.TextChanged += (s, e) => m_btnOk.Enabled = RoomTitle.Length > 0;
            Controls.AddRange(new System.Windows.Forms.Control[] { m_txtName, m_btnOk, btnCancel });
            AcceptButton = m_btnOk;
            CancelButton = btnCancel;
            // Starts disabled because the box is empty here and TextChanged has not run yet.
            m_btnOk.Enabled = false;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Selecting the preset title lets typing replace it at once.
            m_txtName.SelectAll();
            m_txtName.Focus();
        }
    }
}

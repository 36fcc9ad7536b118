/*
 * Builds the message box entirely in code. InitializeComponent creates the controls, SizeToText
 * then fixes the window size and button positions from the measured text, and ChangeTheme
 * recolours the title bar and OK button. The constructor has to keep this order, because
 * SizeToText reads the title height, the icon position and ShowType. A theme failure is only
 * logged, so the box still appears. The buttons end ShowDialog through their own DialogResult
 * values, without click handlers.
 */
using CysaRex.DB;
using CysaRex.Theme;
using NLog;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CysaRex.Win_MsgBox
{
    /// <summary>
    /// The program's message box: a borderless dialog with a themed title bar, the text, and an
    /// OK button, or OK and Cancel. OK (or Enter) gives DialogResult.OK; Cancel, the close mark or
    /// Escape give DialogResult.Cancel, in both modes.
    /// </summary>
    public class MsgBoxForm : Form, ITheme
    {
        private static ILogger logger = LogManager.GetCurrentClassLogger();

        public enum MsgShow
        {
            Ok,
            OkOrCancel
        }

        public enum MessageBoxIcon
        {
            None,
            Error
        }

        private Panel panelTitle;
        private Label labelTitle;
        private Label labelClose;
        private Label labelText;
        private PictureBox picIcon;
        private Panel panelButtons;
        public Button btnOk;
        public Button btnCancel;

        /// <summary>
        /// Read by SizeToText to decide whether OK sits beside Cancel or takes Cancel's place.
        /// </summary>
        public MsgShow ShowType { get; private set; }

        public MsgBoxForm(string title, string text, MsgShow show, MessageBoxIcon icon = MessageBoxIcon.None)
        {
            ShowType = show;
            InitializeComponent();

            labelTitle.Text = title;
            labelText.Text = text;
            this.Text = title;
            btnCancel.Visible = (show == MsgShow.OkOrCancel);
            if (icon == MessageBoxIcon.Error)
            {
                picIcon.Image = SystemIcons.Error.ToBitmap();
                picIcon.Visible = true;
            }
            // Runs after the text and icon are set, since it measures labelText.Text and uses
            // picIcon.Right.
            SizeToText(icon != MessageBoxIcon.None);

            try
            {
                ChangeTheme();
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// The OK button starts in the default title blue until ChangeTheme runs. KeyPreview lets
        /// the form see keys before the focused control.
        /// </summary>
        private void InitializeComponent()
        {
            panelTitle = new Item.CThemePanel { Dock = DockStyle.Top, Height = 34, BackColor = Color.FromArgb(11, 106, 178) };
            labelTitle = new Label { AutoSize = true, ForeColor = Color.White, BackColor = Color.Transparent, Location = new Point(14, 11), Font = new Font(Font, FontStyle.Bold) };
            labelClose = new Label { Text = "X", AutoSize = true, ForeColor = Color.White, BackColor = Color.Transparent, Anchor = AnchorStyles.Top | AnchorStyles.Right, Cursor = Cursors.Hand };
            panelTitle.Controls.Add(labelTitle);
            panelTitle.Controls.Add(labelClose);
            labelClose.Click += (s, e) => { DialogResult = DialogResult.Cancel; Close(); };

            picIcon = new PictureBox { Size = new Size(32, 32), Location = new Point(20, 54), SizeMode = PictureBoxSizeMode.Zoom, Visible = false };
            labelText = new Label { AutoSize = true, Location = new Point(20, 54), ForeColor = Color.FromArgb(51, 51, 51) };

            btnOk = new Button { Text = Properties.Resources.TextTabCtrl_OK, Size = new Size(80, 28), FlatStyle = FlatStyle.Flat, ForeColor = Color.White, DialogResult = DialogResult.OK };
            btnCancel = new Button { Text = Properties.Resources.TextTabCtrl_Cancel, Size = new Size(80, 28), FlatStyle = FlatStyle.Flat, BackColor = Color.White, DialogResult = DialogResult.Cancel };
            btnOk.BackColor = btnOk.FlatAppearance.BorderColor = panelTitle.BackColor;
            panelButtons = new Panel { Dock = DockStyle.Bottom, Height = 50 };
            panelButtons.Controls.Add(btnOk);
            panelButtons.Controls.Add(btnCancel);

            Controls.Add(labelText);
            Controls.Add(picIcon);
            Controls.Add(panelButtons);
            Controls.Add(panelTitle);

            AcceptButton = btnOk;
            CancelButton = btnCancel;
            BackColor = Color.White;
            Padding = new Padding(1);
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            KeyPreview = true;
            panelTitle.MouseDown += panelTitle_MouseDown;
        }

        /// <summary>
        /// Sizes the window to the text, at least 300 pixels wide, and lays out the buttons at the
        /// bottom right.
        /// </summary>
        private void SizeToText(bool withIcon)
        {
            // With the icon at x 20 and 32 wide, its Right is 52, so the text starts at 64;
            // without the icon it starts at 20.
            int left = withIcon ? picIcon.Right + 12 : 20;
            // The text is measured with a 460-pixel wrap width and no height limit; the
            // MaximumSize set next makes the auto-sized label wrap at the same width.
            Size textSize = TextRenderer.MeasureText(labelText.Text ?? string.Empty, labelText.Font, new Size(460, 0), TextFormatFlags.WordBreak);
            labelText.MaximumSize = new Size(460, 0);
            labelText.Location = new Point(left, panelTitle.Height + 20);

            // For example, text 200 wide without the icon needs 20 + 200 + 20 = 240, so the 300
            // minimum applies.
            int width = Math.Max(300, left + textSize.Width + 20);
            // The title bar (34) plus 20, the taller of the text and the icon, 20, and the button
            // panel (50); a 15-pixel line without the icon gives 139.
            int height = panelTitle.Height + 20 + Math.Max(textSize.Height, withIcon ? picIcon.Height : 0) + 20 + panelButtons.Height;
            ClientSize = new Size(width, height);

            labelClose.Location = new Point(width - 22, 10);
            // Button positions are relative to panelButtons. At width 300, Cancel sits at x 208
            // (12 from the right), and in OkOrCancel mode OK sits at 120, 8 pixels to its left.
            btnCancel.Location = new Point(width - btnCancel.Width - 12, 10);
            btnOk.Location = ShowType == MsgShow.OkOrCancel ? new Point(btnCancel.Left - btnOk.Width - 8, 10) : btnCancel.Location;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape closes the box as Cancel in both modes, also when the Cancel button is hidden.
            if (keyData == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var pen = new Pen(panelTitle.BackColor))
            {
                // A one-pixel frame in the title colour; the form's Padding(1) keeps the docked
                // panels off that pixel, so the frame stays visible.
                e.Graphics.DrawRectangle(pen, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            }
        }

        private void panelTitle_MouseDown(object sender, MouseEventArgs e)
        {
            // Dragging the title bar moves the borderless window.
            if (e.Button == MouseButtons.Left)
            {
                // The panel moves with the window, so after each move the pointer is back at start
                // within the panel, and ev minus start is the motion since the last event.
                Point start = e.Location;
                MouseEventHandler move = null;
                MouseEventHandler up = null;
                move = (s, ev) => { Location = new Point(Location.X + ev.X - start.X, Location.Y + ev.Y - start.Y); };
                // Both handlers are removed on release so that each press adds only one pair.
                up = (s, ev) => { panelTitle.MouseMove -= move; panelTitle.MouseUp -= up; };
                panelTitle.MouseMove += move;
                panelTitle.MouseUp += up;
            }
        }

        public void ChangeTheme()
        {
            // Without loaded settings, the default blue from InitializeComponent stays.
            if (SettingInfo.AppSettingInfo == null)
            {
                return;
            }

            // The same title colours as the other popups; an unknown theme name keeps the blue of
            // the default.
            switch (SettingInfo.AppSettingInfo.SELECT_THEME)
            {
                case "cust_blue":
                    panelTitle.BackColor = ColorTranslator.FromHtml("#00b5e2");
                    break;
                case "cust_red":
                    panelTitle.BackColor = ColorTranslator.FromHtml("#e61e2b");
                    break;
                case "blue":
                    panelTitle.BackColor = ColorTranslator.FromHtml("#1ba6ee");
                    break;
                case "gray":
                    panelTitle.BackColor = ColorTranslator.FromHtml("#6a7983");
                    break;
                case "brown":
                    panelTitle.BackColor = ColorTranslator.FromHtml("#ac815a");
                    break;
                case "green":
                    panelTitle.BackColor = ColorTranslator.FromHtml("#5ba55c");
                    break;
                case "orange":
                    panelTitle.BackColor = ColorTranslator.FromHtml("#dd7d52");
                    break;
            }
            // The OK button follows the title colour, including when the theme name is unknown.
            btnOk.BackColor = panelTitle.BackColor;
            btnOk.FlatAppearance.BorderColor = panelTitle.BackColor;
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;

namespace CysaRex.PopupWin
{
    /// <summary>
    /// Where a PopupMenu is opened: the main window's combo boxes, or a chat room's menu (group
    /// rooms, and the other room types).
    /// </summary>
    public enum PopupStyle
    {
        Main,
        Chatting,
        ChattingEx
    }

    /// <summary>
    /// Borderless drop-down list of menu texts, opened at a screen point with a given width. A
    /// click on an entry raises PopupClick with its text; closing the menu without a pick, when
    /// it loses focus or on Escape, raises PopupClick with an empty text. The handler closes it.
    /// </summary>
    public class PopupMenu : Form
    {
        public delegate void PopupClickHandler(PopupMenu sender, string _clickPopNm);
        public event PopupClickHandler PopupClick;

        private const int ITEM_HEIGHT = 28;
        private readonly ListBox m_list;
        private bool m_raised;

        public PopupStyle Style { get; private set; }

        /// <summary>
        /// The picked text, empty until an entry is clicked.
        /// </summary>
        public string SelectItem { get; private set; }

        public PopupMenu(PopupStyle style, Point location, int width, string[] items)
        {
            Style = style;
            SelectItem = string.Empty;

            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            KeyPreview = true;
            BackColor = Color.FromArgb(204, 204, 204);
            Padding = new Padding(1);

            m_list = new ListBox
            {
                Dock = DockStyle.Fill,
                BorderStyle = BorderStyle.None,
                DrawMode = DrawMode.OwnerDrawFixed,
                ItemHeight = ITEM_HEIGHT,
                IntegralHeight = false
            };
            m_list.Items.AddRange(items ?? new string[0]);
            m_list.DrawItem += List_DrawItem;
            m_list.MouseMove += List_MouseMove;
            m_list.MouseClick += List_MouseClick;
            Controls.Add(m_list);

            Location = location;
            Size = new Size(width, ITEM_HEIGHT * m_list.Items.Count + 2);
        }

        private void List_MouseMove(object sender, MouseEventArgs e)
        {
            int index = m_list.IndexFromPoint(e.Location);
            if (index != m_list.SelectedIndex)
            {
                m_list.SelectedIndex = index;
            }
        }

        private void List_MouseClick(object sender, MouseEventArgs e)
        {
            int index = m_list.IndexFromPoint(e.Location);
            if (e.Button == MouseButtons.Left && index >= 0)
            {
                Pick(m_list.Items[index] as string);
            }
        }

        private void List_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0)
            {
                return;
            }
            bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
            using (var brush = new SolidBrush(selected ? Color.FromArgb(234, 242, 250) : Color.White))
            {
                e.Graphics.FillRectangle(brush, e.Bounds);
            }
            var textRect = new Rectangle(e.Bounds.X + 10, e.Bounds.Y, e.Bounds.Width - 10, e.Bounds.Height);
            TextRenderer.DrawText(e.Graphics, m_list.Items[e.Index] as string, m_list.Font, textRect, Color.FromArgb(51, 51, 51),
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
        }

        private void Pick(string item)
        {
            if (m_raised)
            {
                return;
            }
            m_raised = true;
            SelectItem = item ?? string.Empty;
            if (PopupClick != null)
            {
                PopupClick(this, SelectItem);
            }
            else
            {
                Close();
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                Pick(string.Empty);
                return true;
            }
            if (keyData == Keys.Enter && m_list.SelectedIndex >= 0)
            {
                Pick(m_list.SelectedItem as string);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            // Clicking elsewhere ends the menu without a pick, so the opener can restore itself.
            if (!m_raised && IsHandleCreated && !IsDisposed)
            {
                BeginInvoke(new Action(() => Pick(string.Empty)));
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            m_raised = true;
            base.OnFormClosed(e);
        }
    }
}

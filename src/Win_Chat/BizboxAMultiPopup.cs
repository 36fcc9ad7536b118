/*
 * Shows a list of members and reports the user's answer through a task instead of a dialog result.
 * A double click on a member answers with its EmpSeq, OK and Cancel answer with those words, and
 * closing the form any other way answers "Cancel". Only the first answer counts, because the task
 * keeps its first result. Shown raises BeforeChangeRoomOwner, and closing raises Disappeared.
 */
using CysaRex.Service.ResponseService;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace CysaRex.Win_Chat
{
    /// <summary>
    /// One member offered by the member choice popup.
    /// </summary>
    public class BizboxAMultiPopupItem : Receiver
    {
        public bool IsChangeRoomOwner { get; private set; }

        public string EmpSeq
        {
            get { return empSeq; }
        }

        public BizboxAMultiPopupItem(string empSeq, string name, string dept, string position, string photo, bool isChangeRoomOwner = true)
        {
            this.empSeq = empSeq;
            Name = name;
            Dept = dept;
            Position = position;
            Photo = photo;
            IsChangeRoomOwner = isChangeRoomOwner;
        }

        public override string ToString()
        {
            // The list box shows this text, with empty parts left out; for example, Name "N",
            // Position null and Dept "D" give "N D".
            return string.Join(" ", new[] { Name, Position, Dept }.Where(s => !string.IsNullOrEmpty(s)));
        }
    }

    /// <summary>
    /// Member choice popup of a room (new owner, member to force out). Its answer is "OK" with the
    /// checked member, a member's empSeq picked by double click, or "Cancel".
    /// </summary>
    public class BizboxAMultiPopup : Form
    {
        public event EventHandler BeforeChangeRoomOwner;
        public event EventHandler Disappeared;

        private readonly TaskCompletionSource<string> m_request = new TaskCompletionSource<string>();
        private readonly ListBox m_list = new ListBox();
        private readonly bool m_isChangeRoomOwner;

        /// <summary>
        /// Set only by Answer to the list selection at that moment, so it is null when nothing was
        /// selected.
        /// </summary>
        public object CheckedItem { get; private set; }

        public BizboxAMultiPopup(List<BizboxAMultiPopupItem> items, string message, bool isChangeRoomOwner = true, bool showPhoto = true)
        {
            m_isChangeRoomOwner = isChangeRoomOwner;
            Text = message;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new Size(320, 360);

            var label = new Label { Text = message, Dock = DockStyle.Top, Height = 40 };
            m_list.Dock = DockStyle.Fill;
            m_list.Items.AddRange(items.ToArray());
            // A double click with no member selected gives no answer.
            m_list.DoubleClick += (s, e) =>
            {
                var item = m_list.SelectedItem as BizboxAMultiPopupItem;
                if (item != null) Answer(item.EmpSeq);
            };

            var ok = new Button { Text = "OK", Dock = DockStyle.Right, Width = 80 };
            ok.Click += (s, e) => Answer("OK");
            var cancel = new Button { Text = "Cancel", Dock = DockStyle.Right, Width = 80 };
            cancel.Click += (s, e) => Answer("Cancel");
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 32 };
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);

            // The list is added before the label and the buttons so that its fill docking takes
            // only the space those two leave.
            Controls.Add(m_list);
            Controls.Add(label);
            Controls.Add(buttons);
        }

        /// <summary>
        /// The answer of the popup, once the user has given it.
        /// </summary>
        public Task<string> GetRequestTask(int requestCode)
        {
            // Every call returns the same task.
            return m_request.Task;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            BeforeChangeRoomOwner?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // After an earlier answer this call has no effect, so only a close without an answer
            // becomes "Cancel".
            m_request.TrySetResult("Cancel");
            Disappeared?.Invoke(this, EventArgs.Empty);
        }

        private void Answer(string key)
        {
            CheckedItem = m_list.SelectedItem;
            m_request.TrySetResult(key);
            // Close runs OnFormClosed after the result is already set, so its "Cancel" does not
            // replace the answer.
            Close();
        }
    }
}

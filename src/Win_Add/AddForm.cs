using CysaRex.Info;
using CysaRex.Win_Add.Control;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CysaRex.Win_Add
{
    /// <summary>
    /// The member picker: a window around TextTabControl, which fills MemberList and sets
    /// DialogResult. When it closes, AddFormClosedEvt gives the secret chat choice. For a new room
    /// (bNewRoom) the signed-in user is put first in MemberList on OK, so two members make a
    /// one-on-one room, and the secret chat box is offered; an invitation leaves the user out and
    /// keeps the room's secret state.
    /// </summary>
    public class AddForm : Form
    {
        public delegate void AddFormClosed(bool secret);
        public event AddFormClosed AddFormClosedEvt;

        /// <summary>
        /// The tab last shown in a picker: 0 user search, 1 org chart, 2 my groups, 3 positions.
        /// </summary>
        public static int selectedTabIndex;

        private readonly TextTabControl m_tabControl;
        private readonly Form m_parent;
        private readonly bool m_bNewRoom;

        public AddType MemberAddType { get; private set; }

        /// <summary>
        /// The members to start with (post receivers), and the picked members after OK.
        /// </summary>
        public List<MemberInfo> MemberList { get; set; }

        public AddForm(AddType type, bool bNewRoom = false, Form parent = null, bool secret = false)
        {
            MemberAddType = type;
            m_bNewRoom = bNewRoom;
            m_parent = parent;

            Text = type == AddType.Chat ? (bNewRoom ? "New chat" : "Invite") : "Receivers";
            ShowInTaskbar = false;
            MinimizeBox = MaximizeBox = false;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            StartPosition = FormStartPosition.Manual;
            BackColor = Color.White;

            m_tabControl = new TextTabControl { Dock = DockStyle.Fill };
            m_tabControl.chkSecretChat.Checked = secret;
            m_tabControl.chkSecretChat.Visible = type == AddType.Chat && bNewRoom;
            ClientSize = m_tabControl.Size;
            Controls.Add(m_tabControl);
        }

        protected override void OnLoad(EventArgs e)
        {
            // Centred on the window it was opened for, else on its owner, else on the screen.
            Form over = m_parent ?? Owner;
            Rectangle area = over != null && over.Visible ? over.Bounds : Screen.FromPoint(Cursor.Position).WorkingArea;
            Location = new Point(area.X + (area.Width - Width) / 2, area.Y + (area.Height - Height) / 2);
            base.OnLoad(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (DialogResult == DialogResult.OK && m_bNewRoom && MemberList != null && UserInfo.loginInfo != null)
            {
                string mySeq = UserInfo.loginInfo.empSeq;
                if (!MemberList.Exists(m => m.InfoType == "u" && m.InfoSeq == mySeq))
                {
                    MemberList.Insert(0, new MemberInfo
                    {
                        InfoType = "u",
                        InfoSeq = mySeq,
                        InfoNm = UserInfo.loginInfo.empName,
                        PosNm = UserInfo.loginInfo.positionName,
                        UserState = UserInfo.GetUserState(mySeq)
                    });
                }
            }
            base.OnFormClosed(e);
            AddFormClosedEvt?.Invoke(m_tabControl.chkSecretChat.Checked);
        }
    }
}

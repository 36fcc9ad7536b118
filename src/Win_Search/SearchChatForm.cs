/*
 * Shows a borderless search-results window holding either chat results or project room results
 * inside a WPF ElementHost. Each constructor builds and fills one of two WPF list controls, but
 * the control is placed into the host only in OnCreateControl, chosen by the search-kind code. The
 * RefSearchChatList overloads later swap in a fresh control of either kind. The form draws its own
 * title panel and system menu, so WndProc, ProcessCmdKey and the title MouseDown handler recreate
 * closing, dragging and the window menu by hand; ChangeTheme and the Activated/Deactivate handlers
 * colour the title bar from the stored theme.
 */
using System;
using System.Collections.Generic;
using CysaRex.Service;
using System.Drawing;
using CysaRex.Service.ResponseService;
using CysaRex.Win_Search.Control;
using System.Windows;
using System.Windows.Forms.Integration;
using System.Runtime.InteropServices;
using CysaRex.Info;
using CysaRex.DB;
using System.Linq;
using Forms = System.Windows.Forms;
using Drawing = System.Drawing;

namespace CysaRex.Win_Search
{
    public partial class SearchChatForm:Forms.Form,Theme.ITheme
    {
        /// <summary>
        /// Sent together with HT_CAPTION after a left click on the title panel, so Windows treats
        /// the click as one on a caption and drags the borderless form.
        /// </summary>
        const int WM_NCLBUTTONDOWN = 0xA1;
        const int HT_CAPTION = 0x2;
        /// <summary>
        /// OR-ed into the window style in CreateParams.
        /// </summary>
        private const int WS_MINIMIZEBOX = 0x20000;
        private const int CS_DBLCLKS = 8;

        /// <summary>
        /// Holds the chat result list; it is null after the room-list RefSearchChatList overload
        /// runs, and it is never set by the room-list constructor.
        /// </summary>
        private SearchChatControl m_searchChatControl;
        /// <summary>
        /// Holds the project room result list; OnCreateControl hosts it only when m_searchKind is
        /// "5" or "6".
        /// </summary>
        private SearchProjectRoomControl m_searchPrjControl;
        /// <summary>
        /// Kept until the Shown event, when it becomes the form's Owner, which SetPosition reads.
        /// </summary>
        private Forms.Form m_parent;
        /// <summary>
        /// A code string: "5" and "6" choose the room list in OnCreateControl, and "3" makes
        /// ChangeTheme skip the chat control.
        /// </summary>
        private string m_searchKind;


        /// <summary>
        /// The chat control is created and filled here but not attached to the ElementHost until
        /// OnCreateControl, so adding chats does not depend on the window handle existing.
        /// </summary>
        public SearchChatForm(Forms.Form _parentForm, IEnumerable<SearchChat> _chatList, string _moreYn,string _roomType, string _searchKind, string _searchWord, string _roomId=null, bool _IsSearchResignedUser = false)
        {
            // Sets the language code from the login info before InitializeComponent runs; the
            // room-list constructor does not take this step.
            DB.SettingInfo.SetLangCode(UserInfo.loginInfo.nativeLangCode);
            InitializeComponent();
            m_searchKind = _searchKind;
            m_parent = _parentForm;
            m_searchChatControl = new SearchChatControl(this, _moreYn, _roomType, _searchKind, _searchWord,_roomId, _IsSearchResignedUser);
            foreach (SearchChat chat in _chatList)
            {
                m_searchChatControl.AddChat(chat);
            }
        }

        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        public SearchChat SelectChat { get; private set; }


        /// <summary>
        /// Builds the room variant; to be hosted by OnCreateControl, _searchKind must be "5" or
        /// "6", otherwise the still-null chat control is put into the ElementHost.
        /// </summary>
        public SearchChatForm(Forms.Form _parentForm, IEnumerable<Room> _roomList, string _moreYn, string _searchKind, string _searchWord)
        {
            InitializeComponent();
            m_searchKind = _searchKind;
            m_parent = _parentForm;
            m_searchPrjControl = new SearchProjectRoomControl(this,_moreYn,_searchKind,_searchWord);
            foreach (Room room in _roomList)
            {
                m_searchPrjControl.AddRoom(room);
            }
        }

        public Room SelectRoom { get; private set; }

        protected override Forms.CreateParams CreateParams
        {
            get
            {
                // Adds the minimize-box window style and the double-click class style on top of
                // the base parameters, which are otherwise those of a borderless form.
                Forms.CreateParams cp = base.CreateParams;
                cp.Style |= WS_MINIMIZEBOX;
                cp.ClassStyle |= CS_DBLCLKS;
                return cp;
            }
        }

        /// <summary>
        /// Runs from Dispose: it removes the host from the form, detaches the WPF child, then
        /// disposes the host and drops the reference, so a second call does nothing.
        /// </summary>
        private void ClearElement()
        {
            if (element != null)
            {
                this.Controls.Remove(element);
                element.Child = null;
                element.Dispose();
                element.Parent = null;
                element = null;
            }
        }
        protected override bool ProcessCmdKey(ref Forms.Message msg, Forms.Keys keyData)
        {

            // Escape and Alt+F4 both close the form; returning true marks the key as handled so it
            // goes no further.
            if ((keyData == Forms.Keys.Escape) || (keyData == (Forms.Keys.F4 | Forms.Keys.Alt)))
            {
                Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void WndProc(ref Forms.Message m)
        {
            // For this message the low four bits of wParam are masked off before the command code
            // is compared, so a matching command closes the form here and never reaches
            // base.WndProc.
            if (m.Msg == 0x112)
            {
                if ((m.WParam.ToInt32() & 0xFFF0) == 0xF060)
                {
                    Close();
                    return;
                }
            }

            
            // Every message passes through SysMenuControl, which acts on one message ID only; the
            // message still reaches base.WndProc afterwards.
            SysMenuControl(m.Msg, (int)m.LParam.ToInt64());

            // For this message ID the docking helper may rewrite the message before base.WndProc
            // receives it.
            if (m.Msg == 70)
            {
                Win32Utils.SetDockWindows(this, 25, ref m);
            }

            base.WndProc(ref m);
        }

        private void SysMenuControl(int msgID, int dw)
        {
            // For this message ID the custom menu is opened at the cursor in place of the native
            // one, with only Move enabled and Restore, Maximize, Size and Minimize disabled.
            if (msgID == 787)
            {
                this.menuItem_Move.Enabled = true;
                this.menuItem_Restore.Enabled = false;
                this.menuItem_Max.Enabled = false;
                this.menuItem_Size.Enabled = false;
                this.menuItem_Min.Enabled = false;

                sysMenuStrip.Show(this, this.PointToClient(Forms.Cursor.Position));
            }
        }

        private void menuItem_Restore_Click(object sender, EventArgs e)
        {
            SendMessage(this.Handle, 0x0112, 0xF120, 0);
        }

        private void menuItem_Move_Click(object sender, EventArgs e)
        {
            SendMessage(this.Handle, 0x0112, 0xF010, 0);
        }

        private void menuItem_Size_Click(object sender, EventArgs e)
        {
            SendMessage(this.Handle, 0x0112, 0xF000, 0);
        }

        private void menuItem_Min_Click(object sender, EventArgs e)
        {
            SendMessage(this.Handle, 0x0112, 0xF020, 0);
        }

        private void menuItem_Max_Click(object sender, EventArgs e)
        {
            // MaximizedBounds is set from the work area for the form's current rectangle before
            // the maximize command is sent, so the maximized size follows that area.
            this.MaximizedBounds = Service.Common.GetWorkArea(new Drawing.Rectangle(this.Location, this.Size));
            SendMessage(this.Handle, 0x0112, 0xF030, 0);
        }

        private void menuItem_Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void SearchChatForm_Shown(object sender, EventArgs e)
        {
            // The parent becomes Owner only once the form is shown; SetPosition, run from Load,
            // depends on Owner and does nothing while it is still null.
            Owner = m_parent;
        }

        protected override void OnCreateControl()
        {
            // The form is centred on its parent first; ChangeTheme then runs, and an exception
            // from it is logged rather than stopping control creation.
            CenterToParent();
            try
            {
                ChangeTheme();
            }
            catch(Exception ex)
            {
                Service.Common.WriteErrorLog("OnCreateControl", this.GetType().Name, ex);
            }

            // The window text is copied from the title label so the taskbar shows the same
            // localized title as the custom title bar.
            this.Text = this.labelAdd.Text;
            if (m_searchKind != "5" && m_searchKind != "6")
                element.Child = m_searchChatControl;
            else
                element.Child = m_searchPrjControl;

            base.OnCreateControl();
        }

        /// <summary>
        /// Replaces whatever list is shown with a new chat list: a room control is cleared and
        /// dropped, otherwise the old chat control is cleared, then a new chat control is hosted
        /// and filled in the order of _chatList.
        /// </summary>
        public void RefSearchChatList(Forms.Form _parentForm, IEnumerable<SearchChat> _chatList, string _moreYn, string _roomType, string _searchKind, string _searchWord, string _roomId = null, bool _IsSearchResignedUser = false)
        {
            if (m_searchPrjControl != null)
            {
                m_searchPrjControl.ClearRoomList();
                m_searchPrjControl = null;
            }
            else if (m_searchChatControl != null)
            {
                m_searchChatControl.ClearChatList();
            }
            // A new control is built, not the old one reused, so the new search word, kind and
            // room settings take effect.
            m_searchChatControl = new SearchChatControl(this, _moreYn, _roomType, _searchKind, _searchWord, _roomId, _IsSearchResignedUser);
            element.Child = m_searchChatControl;
            foreach (SearchChat chat in _chatList)
            {
                m_searchChatControl.AddChat(chat);
            }
        }

        /// <summary>
        /// Mirror of the chat overload: a chat control is cleared and set to null, otherwise the
        /// current room control is cleared, then a new room control is hosted and filled.
        /// </summary>
        public void RefSearchChatList(Forms.Form _parentForm, IEnumerable<Room> _roomList, string _moreYn, string _searchKind, string _searchWord)
        {
            if (m_searchChatControl != null)
            {
                m_searchChatControl.ClearChatList();
                m_searchChatControl = null;
            }
            else
            {
                m_searchPrjControl.ClearRoomList();
            }
            m_searchPrjControl = new SearchProjectRoomControl(this, _moreYn,  _searchKind, _searchWord);
            element.Child = m_searchPrjControl;
            foreach (Room room in _roomList)
            {
                m_searchPrjControl.AddRoom(room);
            }
        }

        private void panelTittle_MouseDown(object sender, Forms.MouseEventArgs e)
        {
            if (e.Button == Forms.MouseButtons.Left)
            {
                // Mouse capture is released first so that the caption click sent next can start
                // the system's window drag.
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Each theme sets the title panel colour and passes a light selection colour to the hosted
        /// list. For example, with theme "blue" and kind "1", the title becomes #1ba6ee and the
        /// chat control gets RGB 208,232,251; with kind "3", or with no chat control, that colour
        /// goes to the room control when one exists. An unknown theme name, or AppSettingInfo being
        /// null, changes nothing.
        /// </summary>
        public void ChangeTheme()
        {
            if (SettingInfo.AppSettingInfo != null)
            {
                try
                {
                    string theme = SettingInfo.AppSettingInfo.SELECT_THEME;
                    switch (theme)
                    {
                        case "cust_blue":
                            {
                                this.panelTitle.BackColor = ColorTranslator.FromHtml("#00b5e2");

                                System.Windows.Media.Color selectColor = System.Windows.Media.Color.FromRgb(214, 241, 254);
                                if (m_searchKind != "3" && m_searchChatControl != null)
                                {
                                    m_searchChatControl.ChangeTheme(selectColor);
                                }
                                else if (m_searchPrjControl != null)
                                {
                                    m_searchPrjControl.ChangeTheme(selectColor);
                                }
                                break;
                            }
                        case "cust_red":
                            {
                                this.panelTitle.BackColor = ColorTranslator.FromHtml("#e61e2b");

                                System.Windows.Media.Color selectColor = System.Windows.Media.Color.FromRgb(255, 227, 227);
                                if (m_searchKind != "3" && m_searchChatControl != null)
                                {
                                    m_searchChatControl.ChangeTheme(selectColor);
                                }
                                else if (m_searchPrjControl != null)
                                {
                                    m_searchPrjControl.ChangeTheme(selectColor);
                                }
                                break;
                            }
                        case "blue":
                            {
                                this.panelTitle.BackColor = ColorTranslator.FromHtml("#1ba6ee");

                                System.Windows.Media.Color selectColor = System.Windows.Media.Color.FromRgb(208, 232, 251);
                                if (m_searchKind != "3" && m_searchChatControl != null)
                                {
                                    m_searchChatControl.ChangeTheme(selectColor);
                                }
                                else if (m_searchPrjControl != null)
                                {
                                    m_searchPrjControl.ChangeTheme(selectColor);
                                }
                                break;
                            }
                        case "gray":
                            {
                                this.panelTitle.BackColor = ColorTranslator.FromHtml("#6a7983");

                                System.Windows.Media.Color selectColor = System.Windows.Media.Color.FromRgb(220, 220, 220);
                                if (m_searchKind != "3" && m_searchChatControl != null)
                                {
                                    m_searchChatControl.ChangeTheme(selectColor);
                                }
                                else if (m_searchPrjControl != null)
                                {
                                    m_searchPrjControl.ChangeTheme(selectColor);
                                }
                                break;
                            }
                        case "brown":
                            {
                                this.panelTitle.BackColor = ColorTranslator.FromHtml("#ac815a");

                                System.Windows.Media.Color selectColor = System.Windows.Media.Color.FromRgb(239, 226, 216);
                                if (m_searchKind != "3" && m_searchChatControl != null)
                                {
                                    m_searchChatControl.ChangeTheme(selectColor);
                                }
                                else if (m_searchPrjControl != null)
                                {
                                    m_searchPrjControl.ChangeTheme(selectColor);
                                }
                                break;
                            }
                        case "green":
                            {
                                this.panelTitle.BackColor = ColorTranslator.FromHtml("#5ba55c");

                                System.Windows.Media.Color selectColor = System.Windows.Media.Color.FromRgb(222, 240, 223);
                                if (m_searchKind != "3" && m_searchChatControl != null)
                                {
                                    m_searchChatControl.ChangeTheme(selectColor);
                                }
                                else if (m_searchPrjControl != null)
                                {
                                    m_searchPrjControl.ChangeTheme(selectColor);
                                }
                                break;
                            }
                        case "orange":
                            {
                                this.panelTitle.BackColor = ColorTranslator.FromHtml("#dd7d52");

                                System.Windows.Media.Color selectColor = System.Windows.Media.Color.FromRgb(247, 228, 217);
                                if (m_searchKind != "3" && m_searchChatControl != null)
                                {
                                    m_searchChatControl.ChangeTheme(selectColor);
                                }
                                else if (m_searchPrjControl != null)
                                {
                                    m_searchPrjControl.ChangeTheme(selectColor);
                                }
                                break;
                            }
                    }

                }
                catch (Exception e)
                {
                    // The caught exception is thrown again, so OnCreateControl's catch block is
                    // where the failure gets logged.
                    throw e;
                }
            }
        }

        /// <summary>
        /// Returns the first open SearchChatForm, or null when none is open, so callers can reuse
        /// an existing window through RefSearchChatList.
        /// </summary>
        public static SearchChatForm FindSearchChatForm()
        {
            return Forms.Application.OpenForms.OfType<SearchChatForm>().FirstOrDefault<SearchChatForm>();
        }

        private void SearchChatForm_Activated(object sender, EventArgs e)
        {
            // The active-state colour replaces the one ChangeTheme set, and Deactivate swaps it
            // back, so the title colour follows focus.
            this.panelTitle.BackColor = CysaRex.Service.Common.GetActivateColor(CysaRex.DB.SettingInfo.AppSettingInfo.SELECT_THEME);
        }

        private void SearchChatForm_Deactivate(object sender, EventArgs e)
        {
            this.panelTitle.BackColor = CysaRex.Service.Common.GetDeactivateColor(CysaRex.DB.SettingInfo.AppSettingInfo.SELECT_THEME);
        }

        private void SearchChatForm_Load(object sender, EventArgs e)
        {
            SetPosition();
        }

        /// <summary>
        /// Places the form beside its owner: on the right if the whole rectangle there lies inside
        /// one screen, else on the left under the same test, else on top of the owner. For example,
        /// with the owner at (100,50), 400 wide, and this form 421 wide, the right candidate starts
        /// at x=500; if no screen fully holds it, the left candidate at x=-321 is tested next.
        /// </summary>
        private void SetPosition()
        {
            if (this.Owner != null)
            {
                Drawing.Rectangle emotiR = new Drawing.Rectangle(Owner.Location.X + Owner.Size.Width, Owner.Location.Y, Size.Width, Size.Height);
                // The left test rectangle and the placement below both use this window's width.
                Drawing.Rectangle emotiL = new Drawing.Rectangle(Owner.Location.X - Size.Width, Owner.Location.Y, Size.Width, Size.Height); 

                // Contains needs the whole rectangle inside a single screen's bounds, so a window
                // spanning two monitors counts as not contained.
                int containR = Forms.Screen.AllScreens.Where(s => s.Bounds.Contains(emotiR)).Count();
                if (containR == 0)
                {
                    int containL = Forms.Screen.AllScreens.Where(s => s.Bounds.Contains(emotiL)).Count();

                    if(containL == 0)
                    {
                        Location = Owner.Location;
                    }
                    else
                    {
                        Location = new Drawing.Point(Owner.Location.X - Size.Width, Owner.Location.Y);
                    }
                }
                else
                {
                    Location = new Drawing.Point(Owner.Location.X + Owner.Size.Width, Owner.Location.Y);
                }
            }
        }

        /// <summary>
        /// Win32Utils.ClearMem is called only after the form has closed.
        /// </summary>
        private void SearchChatForm_FormClosed(object sender, Forms.FormClosedEventArgs e)
        {
            CysaRex.Info.Win32Utils.ClearMem();
        }
    }
}

/*
 * Hosts two WPF room lists inside a WinForms user control and switches between them when a tab
 * item raises its change event. The form-taking constructor puts both lists in one WPF Grid inside
 * the ElementHost, hides the project list, subscribes to the static ImgTxtTabItem.ChangeItems
 * event, and waits for the form's Shown event to fill both lists from the main window's normal and
 * project room collections on a thread-pool thread. ChangeTheme pushes one background color and
 * theme value into both lists. Closing the parent form disposes the host and drops the static
 * event subscription.
 */
using CysaRex.DB;
using CysaRex.Main;
using CysaRex.TabItems;
using CysaRex.Theme;
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Media;
using Color = System.Drawing.Color;

namespace CysaRex.Win_Fwd.Control
{
    public partial class ImgTxtTabControl : UserControl, ITheme
    {
        /// <summary>
        /// Both lists are built only by the form-taking constructor and share one grid cell; after
        /// each tab change, exactly one of them is Visible.
        /// </summary>
        private Control_RoomList.Rooms normalRoomList;
        private Control_RoomList.Rooms projectRoomList;

        /// <summary>
        /// Leaves both room lists null and the host's child unset; only the constructor below
        /// builds them.
        /// </summary>
        public ImgTxtTabControl()
        {
            InitializeComponent();
        }

        public ImgTxtTabControl(FwdRoomListForm form)
        {
            InitializeComponent();

            // The Grid has no rows or columns, so both lists sit in the same cell on top of each
            // other and visibility alone decides which one is seen.
            System.Windows.Controls.Grid grd = new System.Windows.Controls.Grid();

            element.BackColor = Color.White;
            element.Child = grd;

            // Both lists get the same owning form and the RoomForward call type; they differ only
            // in the collection loaded into them later.
            normalRoomList = new Control_RoomList.Rooms(form, Control_RoomList.Rooms.RoomCallType.RoomForward);
            projectRoomList = new Control_RoomList.Rooms(form, Control_RoomList.Rooms.RoomCallType.RoomForward);

            // Collapsed rather than Hidden, so the project list takes no layout space and the
            // normal chat list fills the cell at first.
            projectRoomList.Visibility = System.Windows.Visibility.Collapsed;

            grd.Children.Add(normalRoomList);
            grd.Children.Add(projectRoomList);

            // ChangeItems is static, so this subscription keeps a reference to this control until
            // ParentForm_FormClosed removes it.
            ImgTxtTabItem.ChangeItems += ImgTxtTabItem_ChangeItems;

            // Loading waits for Shown because this constructor runs inside the form's
            // InitializeComponent, before the form is displayed.
            form.Shown += (s, e) =>
            {
                SetRoomList();
            };
        }

        /// <summary>
        /// Called from Dispose when components is non-null. The WPF child is detached before the
        /// host is disposed, and nulling the field makes a second call do nothing.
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

        /// <summary>
        /// Fills the given list from the main window's normal chat collection only, whichever list
        /// is passed in; if no MainForm is open, nothing is loaded.
        /// </summary>
        private void SetRoomList(Control_RoomList.Rooms rooms)
        {
            var mainForm = Application.OpenForms.OfType<MainForm>().FirstOrDefault();

            if (mainForm != null)
            {
                ThreadPool.QueueUserWorkItem(o =>
                {
                    #region 일반 채팅방리스트 Load

                    AddRoom(rooms, mainForm.mainTab.NormalChatRoomList.RoomList.roomCollection);

                    #endregion
                });
            }
        }

        /// <summary>
        /// ParentForm is null until the form adds this control to its Controls, which happens after
        /// the constructor, so the close handler is hooked here.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            this.ParentForm.FormClosed += ParentForm_FormClosed;
        }

        /// <summary>
        /// Removing the handler from the static event drops the reference that event holds to this
        /// control.
        /// </summary>
        private void ParentForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            element.Dispose();
            ImgTxtTabItem.ChangeItems -= ImgTxtTabItem_ChangeItems;
        }

        /// <summary>
        /// ChatRoom shows the normal list; any other item value shows the project list.
        /// </summary>
        private void ImgTxtTabItem_ChangeItems(ImgTxtTabItems item)
        {
            if (item == ImgTxtTabItems.ChatRoom)
            {
                // 일반채팅방 표시
                normalRoomList.Visibility = System.Windows.Visibility.Visible;
                projectRoomList.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                // 프로젝트채팅방 표시
                normalRoomList.Visibility = System.Windows.Visibility.Collapsed;
                projectRoomList.Visibility = System.Windows.Visibility.Visible;
            }
        }

        private void SetRoomList()
        {
            var mainForm = Application.OpenForms.OfType<MainForm>().FirstOrDefault();

            if (mainForm != null)
            {
                // Both loads run in order on one thread-pool thread, so the Shown handler returns
                // before either list is filled.
                ThreadPool.QueueUserWorkItem(o =>
                {
                    #region 일반 채팅방리스트 Load

                    AddRoom(normalRoomList, mainForm.mainTab.NormalChatRoomList.RoomList.roomCollection);

                    #endregion

                    #region 프로젝트 채팅방리스트 Load

                    AddRoom(projectRoomList, mainForm.mainTab.ProjectChatRoomList.RoomList.roomCollection);

                    #endregion
                });
            }
        }

        private void AddRoom(Control_RoomList.Rooms rooms, Control_RoomList.RoomCollection roomCollection)
        {
            rooms.AddRoomList(roomCollection);
        }

        public void ChangeTheme()
        {
            // If no settings are loaded, or the theme string matches no case below, both lists
            // keep their current theme.
            if (SettingInfo.AppSettingInfo != null)
            {
                try
                {

                    string theme = SettingInfo.AppSettingInfo.SELECT_THEME;

                    // Each case pairs a light background color with the matching theme value and
                    // applies both to the two lists; for example, "gray" passes RGB 220,220,220
                    // with Info.SELECT_THEME.Gray.
                    switch (theme)
                    {
                        case "cust_blue":
                            System.Windows.Media.Color cust_blue = System.Windows.Media.Color.FromRgb(214, 241, 254);
                            normalRoomList.ChangeTheme(cust_blue, Info.SELECT_THEME.CustBlue);
                            projectRoomList.ChangeTheme(cust_blue, Info.SELECT_THEME.CustBlue);
                            break;
                        case "cust_red":
                            System.Windows.Media.Color cust_red = System.Windows.Media.Color.FromRgb(255, 227, 227);
                            normalRoomList.ChangeTheme(cust_red, Info.SELECT_THEME.CustRed);
                            projectRoomList.ChangeTheme(cust_red, Info.SELECT_THEME.CustRed);
                            break;
                        case "blue":
                            System.Windows.Media.Color blue = System.Windows.Media.Color.FromRgb(208,232,251);
                            normalRoomList.ChangeTheme(blue, Info.SELECT_THEME.Blue);
                            projectRoomList.ChangeTheme(blue, Info.SELECT_THEME.Blue);
                            break;
                        case "gray":
                            System.Windows.Media.Color gray = System.Windows.Media.Color.FromRgb(220,220,220);
                            normalRoomList.ChangeTheme(gray, Info.SELECT_THEME.Gray);
                            projectRoomList.ChangeTheme(gray, Info.SELECT_THEME.Gray);
                            break;
                        case "brown":
                            System.Windows.Media.Color brown = System.Windows.Media.Color.FromRgb(239,226,216);
                            normalRoomList.ChangeTheme(brown, Info.SELECT_THEME.Brown);
                            projectRoomList.ChangeTheme(brown, Info.SELECT_THEME.Brown);
                            break;
                        case "green":
                            System.Windows.Media.Color green = System.Windows.Media.Color.FromRgb(222,240,223);
                            normalRoomList.ChangeTheme(green, Info.SELECT_THEME.Green);
                            projectRoomList.ChangeTheme(green, Info.SELECT_THEME.Green);
                            break;
                        case "orange":
                            System.Windows.Media.Color orange = System.Windows.Media.Color.FromRgb(247,228,217);
                            normalRoomList.ChangeTheme(orange, Info.SELECT_THEME.Orange);
                            projectRoomList.ChangeTheme(orange, Info.SELECT_THEME.Orange);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
    }
}

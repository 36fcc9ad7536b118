/*
 * Hosts five pages (the org chart, my groups and three room lists) stacked in one body panel under
 * a row of five tab buttons, with one page visible at a time. Tab clicks reach it through the
 * static TabItem.ChangeItems event, whose handler switches page visibility and records
 * CurrentTabItem. DrawData takes the login's result dictionary and routes each known entry to its
 * page or to the tab badges. The RefreshTalkCount overloads set or lower the badges, and
 * RefreshTotalTalkCount fetches them again from the server.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BizboxA.PushMqtt.PushModel;
using CysaRex.Control.ItemControl;
using CysaRex.Control_RoomList;
using CysaRex.Service;
using CysaRex.Service.RequestService;
using CysaRex.Service.ResponseService;

namespace CysaRex.Main.Control
{
    /// <summary>
    /// 메인 탭 항목
    /// </summary>
    public enum TabItems
    {
        Org,
        MyGroup,
        ChatRoom,
        ProjectRoom,
        MarkRoom,
    }

    /// <summary>
    /// The main window's tabs: org chart, my groups and the normal, project and marked room lists.
    /// A TabItem click raises TabItem.ChangeItems, which shows the matching page.
    /// </summary>
    public class MainTab : UserControl
    {
        public delegate void UpdateMainData(Dictionary<string, object> dataDic);
        public delegate void MyGrpList(List<MyGroup> grpList);
        public delegate void UpdateOrg(RefreshOrg rOrg);

        public TabItem tabItemOrg;
        public TabItem tabItemMyGroup;
        public TabItem tabItemChat;
        public TabItem tabItemProject;
        public TabItem tabItemMark;
        public OrgControl Org;
        public MyGroupControl MyGroup;
        public RoomListControl NormalChatRoomList;
        public RoomListControl ProjectChatRoomList;
        public RoomListControl MarkCharRoomList;
        private FlowLayoutPanel flowTab;
        private Panel panelBody;

        /// <summary>
        /// Starts as TabItems.Org, the enum's zero value, which matches the org page being the only
        /// page made visible at start.
        /// </summary>
        public TabItems CurrentTabItem { get; private set; }

        public MainTab()
        {
            InitializeComponent();
            // ChangeItems is static, so the handler is removed on Dispose; otherwise a disposed
            // control would stay referenced and keep toggling its pages.
            TabItem.ChangeItems += TabItem_ChangeItems;
            Disposed += (s, e) => TabItem.ChangeItems -= TabItem_ChangeItems;
        }

        /// <summary>
        /// flowTab is added to Controls after panelBody, so it is docked first and takes the top 40
        /// pixels, and panelBody's Fill gets the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.flowTab = new FlowLayoutPanel();
            this.panelBody = new Panel();
            this.tabItemOrg = NewTabItem(TabItems.Org, 0, "Resources\\Img\\Main\\img_mypic_off.png", "Resources\\Img\\Main\\img_mypic_off.png", "Resources\\Img\\Main\\img_mypic_off.png");
            this.tabItemMyGroup = NewTabItem(TabItems.MyGroup, 1, "Resources\\Img\\Main\\mygroup.png", "Resources\\Img\\Main\\mygroup.png", "Resources\\Img\\Main\\mygroup.png");
            this.tabItemChat = NewTabItem(TabItems.ChatRoom, 2, "Resources\\Img\\Main\\btn_ico_chet_normal.png", "Resources\\Img\\Main\\btn_ico_chet_over.png", "Resources\\Img\\Main\\btn_ico_chet_tog.png");
            this.tabItemProject = NewTabItem(TabItems.ProjectRoom, 3, "Resources\\Img\\Main\\btn_ico_pchet_normal.png", "Resources\\Img\\Main\\btn_ico_pchet_over.png", "Resources\\Img\\Main\\btn_ico_pchet_tog.png");
            this.tabItemMark = NewTabItem(TabItems.MarkRoom, 4, "Resources\\Img\\Main\\btn_ico_tchet_normal.png", "Resources\\Img\\Main\\btn_ico_tchet_blue_over.png", "Resources\\Img\\Main\\btn_ico_tchet_blue_tog.png");
            this.Org = new OrgControl();
            this.MyGroup = new MyGroupControl();
            this.NormalChatRoomList = new RoomListControl(RoomListControl.ChatListType.Normal);
            this.ProjectChatRoomList = new RoomListControl(RoomListControl.ChatListType.Project);
            this.MarkCharRoomList = new RoomListControl(RoomListControl.ChatListType.Mark);
            this.flowTab.SuspendLayout();
            this.panelBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowTab
            // 
            this.flowTab.Controls.AddRange(new System.Windows.Forms.Control[] { this.tabItemOrg, this.tabItemMyGroup, this.tabItemChat, this.tabItemProject, this.tabItemMark });
            this.flowTab.Dock = DockStyle.Top;
            this.flowTab.Margin = new Padding(0);
            this.flowTab.Name = "flowTab";
            this.flowTab.Size = new Size(320, 40);
            this.flowTab.WrapContents = false;
            // 
            // panelBody
            // 
            this.panelBody.Controls.AddRange(new System.Windows.Forms.Control[] { this.Org, this.MyGroup, this.NormalChatRoomList, this.ProjectChatRoomList, this.MarkCharRoomList });
            this.panelBody.Dock = DockStyle.Fill;
            this.panelBody.Name = "panelBody";
            foreach (System.Windows.Forms.Control page in this.panelBody.Controls)
            {
                page.Dock = DockStyle.Fill;
                page.Visible = page == this.Org;
            }
            // 
            // MainTab
            // 
            this.Controls.Add(this.panelBody);
            this.Controls.Add(this.flowTab);
            this.Name = "MainTab";
            this.Size = new Size(320, 500);
            this.flowTab.ResumeLayout(false);
            this.panelBody.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Five items 64 pixels wide fill the 320-pixel flowTab exactly, which does not wrap; the
        /// name becomes, for example, "tabItemChatRoom".
        /// </summary>
        private static TabItem NewTabItem(TabItems item, int tabIndex, string defImg, string overImg, string downImg)
        {
            return new TabItem
            {
                Item = item,
                Name = "tabItem" + item,
                TabIndex = tabIndex,
                Margin = new Padding(0),
                Size = new Size(64, 40),
                UriDefBlueImg = defImg,
                UriOverBlueImg = overImg,
                UriDownBlueImg = downImg,
            };
        }

        /// <summary>
        /// Each page's visibility is tied to one enum value, so a new TabItems member needs its own
        /// page line here or no page shows for it.
        /// </summary>
        private void TabItem_ChangeItems(TabItems item)
        {
            CurrentTabItem = item;
            Org.Visible = item == TabItems.Org;
            MyGroup.Visible = item == TabItems.MyGroup;
            NormalChatRoomList.Visible = item == TabItems.ChatRoom;
            ProjectChatRoomList.Visible = item == TabItems.ProjectRoom;
            MarkCharRoomList.Visible = item == TabItems.MarkRoom;
        }

        /// <summary>
        /// Fills the tabs from the login's results: the room lists, my groups and the talk counts;
        /// the org chart is reloaded from the database file the login has just downloaded.
        /// </summary>
        public void DrawData(Dictionary<string, object> dataDic)
        {
            // Every entry is optional: a missing key, a value of another type or a null list
            // leaves that page as it was.
            if (dataDic.TryGetValue("searchRoomChatListResult", out object chat) && chat is SearchRoomListResult chatList && chatList.roomList != null)
                NormalChatRoomList.RefData(chatList.roomList);
            if (dataDic.TryGetValue("searchRoomProjectListResult", out object prj) && prj is SearchRoomListResult prjList && prjList.roomList != null)
                ProjectChatRoomList.RefData(prjList.roomList);
            if (dataDic.TryGetValue("searchRoomMarkListResult", out object mark) && mark is SearchRoomListResult markList && markList.roomList != null)
                MarkCharRoomList.RefData(markList.roomList);
            if (dataDic.TryGetValue("myGroupListResult", out object grp) && grp is MyGroupListResult grpList && grpList.myGroupList != null)
                RefMyGroup(grpList.myGroupList);
            if (dataDic.TryGetValue("mainCntResult", out object cnt) && cnt is MainCountResult count)
                RefreshTalkCount(count.normalCnt, count.projectCnt, count.talkMarkCnt);
            // Runs on every call, even when dataDic holds none of the keys above.
            Org.UpdateOrg(null);
        }

        public void RefMyGroup(List<MyGroup> grpList)
        {
            // The same list instance goes to both controls.
            MyGroup.SetGroup(grpList);
            Org.SetMyGrpLiset(grpList);
        }

        public void RefreshTalkCount(int normalCnt, int projectCnt, int markCnt)
        {
            // These values replace the badges rather than adding to them.
            tabItemChat.Count = normalCnt;
            tabItemProject.Count = projectCnt;
            tabItemMark.Count = markCnt;
        }

        /// <summary>
        /// Lowers the badge of the list's tab by the unread count of a room that was left.
        /// </summary>
        public void RefreshTalkCount(RoomListControl.ChatListType type, int unReadCount)
        {
            // Any type other than Project or Mark, Normal included, maps to the chat tab.
            TabItem tab = type == RoomListControl.ChatListType.Project ? tabItemProject : type == RoomListControl.ChatListType.Mark ? tabItemMark : tabItemChat;
            // For example, a badge of 7 with 3 unread in the left room becomes 4.
            tab.Count -= unReadCount;
        }

        /// <summary>
        /// Asks the server for the main counts again (P062, without the org download) and shows
        /// the talk counts.
        /// </summary>
        public void RefreshTotalTalkCount()
        {
            // Any failure is logged and swallowed, and the badges keep their last values.
            try
            {
                Dictionary<string, object> reVal = new Dictionary<string, object>();
                MainCountRequest.SetMainCount(new Dictionary<string, string>(), reVal, false);
                // SetMainCount fills reVal under the same "mainCntResult" key that DrawData reads.
                if (reVal.TryGetValue("mainCntResult", out object cnt) && cnt is MainCountResult count)
                    RefreshTalkCount(count.normalCnt, count.projectCnt, count.talkMarkCnt);
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("RefreshTotalTalkCount", GetType().Name, ex);
            }
        }
    }
}

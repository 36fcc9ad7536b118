/*
 * Shows the organization chart as a tree of companies, business units, departments and employees,
 * next to an employee list, and keeps it current by downloading a new chart database in the
 * background. UpdateOrg starts a BackgroundWorker whose DoWork fetches the chart as a zip or a
 * plain file and swaps it in for the local SQLite file, keeping a backup for rollback. DoWork also
 * carries the user's favourites and personal groups over and reads the company, business and
 * department lists back. The completion handler redraws the org tree from those lists, reopens the
 * nodes that were expanded and reselects the department and employee that were selected. While the
 * parent form is inactive the redraw waits: HasRefOrg is set, and the next activation reruns the
 * update without a download. Both trees start drag-and-drop with a payload format chosen by what
 * is selected.
 */
using BizboxA.PushMqtt.PushModel;
using CysaRex.Control_MyGrp.ControlView;
using CysaRex.DB;
using CysaRex.DB.Org;
using CysaRex.Info;
using CysaRex.Item;
using CysaRex.Properties;
using CysaRex.Service;
using Newtonsoft.Json;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using DataObject = System.Windows.DataObject;
using DragDropEffects = System.Windows.Forms.DragDropEffects;
using Image = System.Drawing.Image;
using Panel = System.Windows.Forms.Panel;

namespace CysaRex.Control.ItemControl
{
    public partial class OrgControl : UserControl
    {
        /// <summary>
        /// Localized labels for the search fields, read from resources in the constructor; being
        /// readonly, they can only be set there.
        /// </summary>
        private readonly string SEARCH_NAME;
        private readonly string SEARCH_DEPT;
        private readonly string SEARCH_ROLE;
        private readonly string SEARCH_MAIL;
        private readonly string SEARCH_MOBILE;
        private readonly string SEARCH_PHONE;
        private readonly string SEARCH_ALL;
        /// <summary>
        /// Image fields paired with the four relative paths below, which name the next button's
        /// normal, pressed, hover and disabled images.
        /// </summary>
        private Image nextDfImg;
        private Image nextDnImg;
        private Image nextOverImg;
        private Image nextDisImg;

        private const string DEF_IMG_NEXT = "Resources\\Img\\Common\\ico_next_normal.png";
        private const string DN_IMG_NEXT = "Resources\\Img\\Common\\ico_next_down.png";
        private const string OVR_IMG_NEXT = "Resources\\Img\\Common\\ico_next_over.png";
        private const string DIS_IMG_NEXT = "Resources\\Img\\Common\\ico_next_dis.png";

        private List<Emp> searchEmpList;
        private int nContinue = 0;
        
        /// <summary>
        /// True while the parent form is active; the Activated and Deactivate handlers set it, and
        /// the background worker reads it to decide whether to return lists for a redraw now or
        /// defer the redraw.
        /// </summary>
        private bool ActivateMainForm { get; set; }

        /// <summary>
        /// Set when an update finished while the form was inactive and so drew nothing; the next
        /// activation calls UpdateOrg(null), and the worker clears it once it returns lists for a
        /// redraw.
        /// </summary>
        private bool HasRefOrg { get; set; }

        /// <summary>
        /// The layout choice passed to the constructor, kept for the control's lifetime.
        /// </summary>
        private bool m_bCreat;

        /// <summary>
        /// Created lazily by the first UpdateOrg call rather than in the designer code, so it is
        /// null until then.
        /// </summary>
        private System.ComponentModel.BackgroundWorker UpdateOrgBg;
        private IContainer components;
        private Splitter splitL;
        private Splitter splitR;
        private Splitter splitB;
        private ContextMenuStrip contextUser;
        private ToolStripMenuItem itemChat;
        private ToolStripMenuItem itemMail;
        private ToolStripMenuItem itemSms;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem itemSort;
        private ToolStripMenuItem itemGroupDuty;
        private ToolStripMenuItem itemUserMyGrp;
        private ToolStripMenuItem itemProfile;
        private ToolStripMenuItem itemGroupName;
        private ContextMenuStrip contextOrg;
        private ToolStripMenuItem itemOrgChat;
        private ToolStripMenuItem itemOrgMail;
        private ToolStripMenuItem itemOrgMyGrp;
        private Splitter splitter1;
        private Panel panelMain;
        private Panel panelOrg;
        public CTreeViewEx treeOrg;
        private Panel panelB;
        private Panel panel15;
        private Panel panelR;
        private Panel panelL;
        private Splitter splitCen;
        private Panel panelUser;
        public CTreeViewEx treeUserList;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        private ToolStripMenuItem itemOrgPost;
        private ToolStripMenuItem itemPost;
        private ToolStripMenuItem itemSMS_Org;
        private ToolStripMenuItem itemGroupDutyOrigin;
        private ToolStripMenuItem itemOrgChat2;
        private ToolStripMenuItem itemOrgSort;
        private ToolStripMenuItem itemOrgSortByPosition;
        private ToolStripMenuItem itemOrgSortByDuty;
        private ToolStripMenuItem itemOrgSortByName;
        private ToolStripMenuItem itemOrgProfile;
        private ToolStripSeparator itemOrgSep;
        public Panel panelFind;
        private System.Windows.Forms.Integration.ElementHost hostFind;

        /// <summary>
        /// Tree nodes recorded as expanded. A redraw turns them into their Name keys and clears the
        /// list, because Nodes.Clear detaches the old node objects and the new tree can only be
        /// matched by name.
        /// </summary>
        private List<TreeNode> m_expandedList = new List<TreeNode>();

        /// <summary>
        /// bCreat picks one of two layouts. True: the user list height comes from saved window
        /// info, the side and bottom splitters are hidden and the find panel docks at the top.
        /// False: the height is 100, the splitters show, the find panel docks at the bottom, and
        /// both trees' double-click handlers are detached so double-clicks no longer run them.
        /// </summary>
        public OrgControl(bool bCreat = true)
        {
            this.InitializeComponent();
            this.ChangeLangCode();

            // Double buffering with all painting in WM_PAINT reduces flicker when the panels are
            // resized; ResizeRedraw below repaints the whole control on each resize.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            this.m_bCreat = bCreat;

            this.searchEmpList = new List<Emp>();

            SEARCH_NAME = Properties.Resources.OrgCtrl_SearchName;
            SEARCH_DEPT = Properties.Resources.OrgCtrl_SearchDept;
            SEARCH_ROLE = Properties.Resources.OrgCtrl_SearchRole;
            SEARCH_MAIL = Properties.Resources.OrgCtrl_SearchMail;
            SEARCH_MOBILE = Properties.Resources.OrgCtrl_SearchMobile;
            SEARCH_PHONE = Properties.Resources.OrgCtrl_SearchPhone;
            SEARCH_ALL = Properties.Resources.OrgCtrl_ComboItem_All;

            this.ResizeRedraw = true;

            // The find box is a WPF control hosted through ElementHost; its WhoIs_ORG event is
            // routed to SearchContinue.
            GrpFindCtrl uc = new GrpFindCtrl();
            hostFind.Child = uc;

            uc.WhoIs_ORG += SearchContinue;

            if (bCreat)
            {
                // Example: missing window info or a saved height of 0 gives 120, and a saved 250
                // gives 250; ParentClosing writes the current height back for the next start.
                panelUser.Height = DB.LastWinInfo.AppWinInfo != null && DB.LastWinInfo.AppWinInfo.ORG_USER_LIST_HEIGHT > 0 ? DB.LastWinInfo.AppWinInfo.ORG_USER_LIST_HEIGHT : 120;
                
                splitL.Visible = splitR.Visible = splitB.Visible = false;

                panelFind.Visible = true;
                panelFind.Dock = splitter1.Dock = DockStyle.Top;
            }
            else
            {
                panelUser.Height = 100;
                splitL.Visible = splitR.Visible = splitB.Visible = true;

                panelFind.Visible = true;
                panelFind.Dock = splitter1.Dock = DockStyle.Bottom;

                this.treeUserList.MouseDoubleClick -= new MouseEventHandler(this.treeUserList_MouseDoubleClick);
                this.treeOrg.MouseDoubleClick -= new MouseEventHandler(this.treeOrg_MouseDoubleClick);
            }

            // Drag handlers are attached in both layouts, and BeforeSelect on the user list goes
            // to TreeUserList_BeforeSelect.
            treeOrg.ItemDrag += new ItemDragEventHandler(TreeOrg_ItemDrag);
            treeUserList.ItemDrag += TreeUserList_ItemDrag;
            treeUserList.BeforeSelect += new TreeViewCancelEventHandler(this.TreeUserList_BeforeSelect);
        }
        
        /// <summary>
        /// 언어코드 변경 시, 언어코드에 맞게 UI 변경
        /// </summary>
        private void ChangeLangCode()
        {
            // Replaces the designer texts of the three sort menu items; the constructor calls it
            // right after InitializeComponent.
            itemGroupDuty.Text = Properties.Resources.OrgCtrl_MenuItem_SortByDuty;
            itemGroupName.Text = Properties.Resources.OrgCtrl_MenuItem_SortByName;
            itemGroupDutyOrigin.Text = Properties.Resources.OrgCtrl_MenuItem_SortByDutyOrigin;
        }


        private void ParentForm_Activated(object sender, EventArgs e)
        {
            // A deferred update reruns with a null argument, so the worker skips the download and
            // rebuilds and redraws from the local database.
            ActivateMainForm = true;
            if (HasRefOrg)
            {
                UpdateOrg(null);
            }
        }

        private void ParentForm_Deactivate(object sender, EventArgs e)
        {
            // Once the form is inactive, a finishing update sets HasRefOrg instead of returning
            // lists for a redraw.
            ActivateMainForm = false;
        }

        #region 구조도 수정
        /// <summary>
        /// 구조도 수정
        /// </summary>
        /// <param name="rOrg"></param>
        public void UpdateOrg(RefreshOrg rOrg)
        {
            // A call made while the worker is busy is dropped, not queued: if a RefreshOrg with
            // new URLs arrives during a running update, it is ignored. A null rOrg means no
            // download.
            if (this.UpdateOrgBg == null)
            {
                this.UpdateOrgBg = new System.ComponentModel.BackgroundWorker();
                this.UpdateOrgBg.DoWork += new System.ComponentModel.DoWorkEventHandler(this.UpdateOrgBg_DoWork);
                this.UpdateOrgBg.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.UpdateOrgBg_RunWorkerCompleted);
                this.UpdateOrgBg.WorkerSupportsCancellation = true;
            }

            if (!UpdateOrgBg.IsBusy)
            {
                UpdateOrgBg.RunWorkerAsync(rOrg);
            }                
        }

        public void ParentClosing()
        {
            // Saves the user list height; the constructor reads it back when bCreat is true.
            DB.LastWinInfo.AppWinInfo.ORG_USER_LIST_HEIGHT = this.panelUser.Height;
        }

        private void UpdateOrgBg_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A redraw happens only when DoWork left a dictionary with keys c, b and d. After a
            // failure, or while the form is inactive, Result is null and nothing is redrawn.
            var dViewInfoList = e.Result as Dictionary<string, object>;
            if (dViewInfoList != null)
            {
                var compList = dViewInfoList["c"] as List<Comp>;
                var bizList = dViewInfoList["b"] as List<Biz>;
                var deptList = dViewInfoList["d"] as List<Dept>;

                #region 조직도 리로드
                try
                {
                    // A BackgroundWorker started on the UI thread raises completion on that
                    // thread, so the branch without Invoke is the one normally taken. The Invoke
                    // branch repeats the same steps on the tree's thread but calls DrawComp
                    // without the two extra arguments.
                    if (this.treeOrg != null && this.treeOrg.InvokeRequired)
                    {
                        this.treeOrg.Invoke(new Action(() =>
                        {
                            if (!this.treeOrg.IsDisposed)
                            {
                                // Expanded nodes are turned into names before the tree is cleared,
                                // and ExpandExpandedNode later reopens the matching nodes in the
                                // new tree.
                                List<string> expandedList = m_expandedList.Where(n => n != null).Select(n => n.Name).ToList();
                                m_expandedList.Clear();

                                TreeNode selTreeNode =
                                    treeOrg.SelectedNodes != null
                                        ? (treeOrg.SelectedNodes.FirstOrDefault()?.Tag is Emp
                                            ? treeOrg.SelectedNodes.Where(n => n.Tag is Emp).FirstOrDefault()
                                            : treeOrg.SelectedNodes.FirstOrDefault())
                                        : null;
                                TreeNode _selUserListNode = treeUserList.SelectedNodes != null ? treeUserList.SelectedNodes.FirstOrDefault() : null;

                                this.treeOrg.BeginUpdate();
                                this.treeOrg.Nodes.Clear();

                                DrawComp(compList, bizList, deptList);

                                ExpandExpandedNode(expandedList);
                                this.treeOrg.EndUpdate();

                                string deptSeq = Info.UserInfo.loginInfo.deptSeq;
                                string empSeq = Info.UserInfo.loginInfo.empSeq;

                                if (selTreeNode != null)
                                {
                                    if (selTreeNode.Tag is Emp && selTreeNode.Parent != null)
                                    {
                                        empSeq = (selTreeNode.Tag as Emp).EmpSeq;
                                        deptSeq = selTreeNode.Parent.Name;
                                    }
                                    else if (selTreeNode.Tag is string && (selTreeNode.Tag as string).Equals("d"))
                                    {
                                        if (_selUserListNode != null)
                                        {
                                            empSeq = _selUserListNode.Name;
                                        }
                                        deptSeq = selTreeNode.Name;
                                    }
                                }

                                SelectUserDept(deptSeq, empSeq, false);
                            }
                        }));
                    }
                    else
                    {
                        if (this.treeOrg!= null)
                        {
                            if (!this.treeOrg.IsDisposed)
                            {
                                List<string> expandedList = m_expandedList.Where(n => n != null).Select(n => n.Name).ToList();
                                m_expandedList.Clear();

                                // If the first selected node holds an Emp, the first Emp node in
                                // the selection is kept; otherwise the first selected node is
                                // kept, whatever its tag. The selection is read now because
                                // clearing the tree removes it.
                                TreeNode selTreeNode =
                                    treeOrg.SelectedNodes != null
                                        ? (treeOrg.SelectedNodes.FirstOrDefault()?.Tag is Emp
                                            ? treeOrg.SelectedNodes.Where(n => n.Tag is Emp).FirstOrDefault()
                                            : treeOrg.SelectedNodes.FirstOrDefault())
                                        : null;
                                TreeNode _selUserListNode = treeUserList.SelectedNodes != null ? treeUserList.SelectedNodes.FirstOrDefault() : null;

                                // BeginUpdate and EndUpdate around the clear, redraw and
                                // re-expansion keep the tree from repainting for each node added.
                                this.treeOrg.BeginUpdate();
                                this.treeOrg.Nodes.Clear();

                                DrawComp(compList, bizList, deptList, null, "0");

                                ExpandExpandedNode(expandedList);
                                this.treeOrg.EndUpdate();

                                // The selection to restore defaults to the logged-in user's own
                                // department and employee.
                                string deptSeq = Info.UserInfo.loginInfo.deptSeq;
                                string empSeq = Info.UserInfo.loginInfo.empSeq;

                                // Example: an employee node under a department node named D10
                                // restores D10 with that employee's EmpSeq. A node tagged "d"
                                // restores that department with the employee selected in the user
                                // list, or with the login employee if none is selected. Any other
                                // tag keeps the login defaults.
                                if (selTreeNode != null)
                                {
                                    if (selTreeNode.Tag is Emp && selTreeNode.Parent != null)
                                    {
                                        empSeq = (selTreeNode.Tag as Emp).EmpSeq;
                                        deptSeq = selTreeNode.Parent.Name;
                                    }
                                    else if (selTreeNode.Tag is string && (selTreeNode.Tag as string).Equals("d"))
                                    {
                                        if (_selUserListNode != null)
                                        {
                                            empSeq = _selUserListNode.Name;
                                        }
                                        deptSeq = selTreeNode.Name;
                                    }
                                }

                                this.SelectUserDept(deptSeq, empSeq, false);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any error in the redraw is logged under the UpdateOrgBg name and is not
                    // rethrown.
                    Common.WriteErrorLog("UpdateOrgBg", this.GetType().Name, ex);
                }
                #endregion
            }
        } 
        #endregion

        #region 조직도 다운로드
        /// <summary>
        /// Runs on a worker thread. With a RefreshOrg it downloads the chart, swaps it in for the
        /// local SQLite file and rebuilds the tables; with null it goes straight to the activation
        /// check. It ends with lists in Result for a redraw, with HasRefOrg set for later, or with
        /// a null Result after a logged failure.
        /// </summary>
        private void UpdateOrgBg_DoWork(object sender, DoWorkEventArgs e)
        {
            // The language code is taken from the login's native language before any query runs.
            DB.SettingInfo.SetLangCode(Info.UserInfo.loginInfo.nativeLangCode);

            //Param
            RefreshOrg rOrg = e.Argument as RefreshOrg;
            // Four paths under the local application data folder: the downloaded zip, the live
            // SQLite file, the plain download placed beside it with a trailing underscore, and the
            // backup of the previous file.
            string temp_zipFiel = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Constant.SQLITE_PATH + "BizBoxAOrg.zip");
            string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Constant.SQLITE_PATH + "BizBoxAOrg.sqlite");
            string downFile = file + "_";
            string bakFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Constant.SQLITE_PATH + "BizBoxAOrg_Bak.sqlite");

            // A null Proxy means no proxy is used; the process's default credentials are sent, and
            // session cookies are added on each pass of the loop below.
            WebClient wc = new WebClient();
            wc.Proxy = null;
            wc.Headers.Add("user-agent", "Zalvinor ICT Group PC Messenger");
            wc.Credentials = CredentialCache.DefaultCredentials;
            try
            {
                List<Comp> compList = null;
                List<Biz> bizList = null;
                List<Dept> deptList = null;
                // Favourites, personal groups and group members are read from the old file before
                // a new one replaces it, then written into the new one, so they survive the
                // rebuild. With no new file the lists stay empty and nothing is written again.
                // Group members are only queried when at least one group exists.
                List<Fav> tempFavList = new List<Fav>();
                List<MyGrp> tempMyGrpList = new List<MyGrp>();
                List<MyGrpMap> tempMyGrpMapList = new List<MyGrpMap>();
                // Rebuild step: deletes departments, business units and companies (children
                // first), then recreates them from the three lists (parents first), then writes
                // employees from UserInfo.OrgEmpList and the saved favourites and groups. The
                // lambda captures the variables, so it sees the lists assigned to them later.
                Action Invoke_UpdOrg_DB = () =>
                {
                    List<Emp> tempEmpList = Emp.AllUserSearch(string.Empty);

                    Dept.AllDeptDelete();
                    Biz.AllBizDelete();
                    Comp.AllCompDelete();

                    Comp.AllCompCreate(compList);
                    Biz.AllBizCreate(bizList);
                    Dept.AllDeptCreate(deptList);

                    Emp.AllEmpCreate(Info.UserInfo.OrgEmpList);
                    Fav.FavCreate(tempFavList);

                    MyGrp.ImportMyGrp(tempMyGrpList);
                    MyGrpMap.ImportMyGrpMap(tempMyGrpMapList);
                };

                // tryCnt allows one retry. The first failed rebuild restores the backup and loops
                // to download again (tryCnt goes from 0 to 1); a second failure is rethrown to the
                // outer catch.
                int tryCnt = 0;
                while (true)
                {
                    if (rOrg != null)
                    {
                        if (UserInfo.SeesionCookies != null)
                        {
                            // Cookies are joined as name=value pairs separated by "; " into a
                            // single Cookie header.
                            wc.Headers[HttpRequestHeader.Cookie] = string.Join("; ", UserInfo.SeesionCookies.Select(c => c.ToString()));
                        }

                        // Any one of the four URLs is enough; with all four empty, the exception
                        // reaches the outer catch, which logs it and leaves Result null.
                        if (string.IsNullOrEmpty(rOrg.orgChartURL) && string.IsNullOrEmpty(rOrg.orgChartZipURL)
                            && string.IsNullOrEmpty(rOrg.orgChartMessengerURL) && string.IsNullOrEmpty(rOrg.orgChartMessengerZipURL))
                        {
                            throw new Exception("조직도 URL 이즈 엠프티..");
                        }

                        // Messenger URLs take precedence over the general ones, and a zip URL over
                        // a plain one. Example: with orgChartZipURL and orgChartMessengerURL set
                        // and the messenger zip URL empty, batchUrl is orgChartZipURL, so the zip
                        // is downloaded and onceUrl is not.
                        string batchUrl = rOrg.orgChartZipURL;
                        string onceUrl = rOrg.orgChartURL;

                        if (!string.IsNullOrEmpty(rOrg.orgChartMessengerZipURL))
                            batchUrl = rOrg.orgChartMessengerZipURL;

                        if (!string.IsNullOrEmpty(rOrg.orgChartMessengerURL))
                            onceUrl = rOrg.orgChartMessengerURL;

                        if (!string.IsNullOrEmpty(batchUrl))
                        {
                            wc.DownloadFile(new Uri(batchUrl), temp_zipFiel);

                            try
                            {
                                Common.DecompressOrgZipFile(new FileInfo(temp_zipFiel));
                            }
                            catch (Exception)
                            {
                                // Any extraction error is replaced by this one message and reaches
                                // the outer catch.
                                throw new Exception("조직도 다운로드 및 압축해제 실패(zip file)");
                            }
                        }
                        else
                        {
                            wc.DownloadFile(new Uri(onceUrl), downFile);
                        }

                        // Both branches meet here on downFile: after the zip branch, the chart is
                        // applied only if a non-empty file is found at that path after extraction.
                        FileInfo fi = new FileInfo(downFile);
                        if (fi.Exists && fi.Length > 0)
                        {
                            tempFavList = Fav.FavInfo(Info.UserInfo.loginInfo.empSeq);
                            tempMyGrpList = MyGrp.AllMyGrpInfo(Info.UserInfo.loginInfo.empSeq);
                            tempMyGrpMapList = tempMyGrpList.Count > 0 ? MyGrpMap.AllMyGrpMapInfo(tempMyGrpList.Select(g => g.GrpSeq).ToList()) : new List<MyGrpMap>();
                            // The current file is moved aside as the backup and the download takes
                            // its place; the backup is kept until the rebuild succeeds.
                            if (File.Exists(file))
                            {
                                File.Move(file, bakFile);//기존 파일 백업
                            }
                            File.Move(downFile, file);
                            // Cleared right after the swap, before any query reads the new file.
                            DB.DataBase.OrgMemSql = null;

                            // The three lists are read through the control's Invoke, so these
                            // queries run on the UI thread while the worker waits.
                            Invoke(new Action(() =>
                            {
                                #region 조직도 다운로드

                                compList = Comp.AllCompSearch(DB.Org.OrgChartPolicy.GetOrgChartCondition());
                                bizList = Biz.AllBizSearch(compList);
                                deptList = Dept.AllDeptSearch(bizList);

                                #endregion
                            }));

                            try
                            {
                                Invoke_UpdOrg_DB();

                                // The chart date is recorded only after a successful rebuild; the
                                // backup and the zip are removed after it.
                                LastOrgInfo.AppOrgInfo.ORG_UPDATE_DATE_TIME = rOrg.orgChartDt;
                                DB.DataBase.DbInsert("LAST_ORG_INFO", DbSelect.Setting);

                                if (File.Exists(bakFile))
                                {
                                    File.Delete(bakFile);//기존 파일 삭제
                                }
                                if (File.Exists(temp_zipFiel))
                                {
                                    File.Delete(temp_zipFiel);//기존 파일 삭제
                                }
                            }
                            catch (Exception exUpd)
                            {
                                // Rollback: the new file is deleted and the backup moved back to
                                // the live path before the retry or the rethrow, so the previous
                                // chart stays in place.
                                File.Delete(file);//기존 파일 삭제
                                if (File.Exists(bakFile))
                                {
                                    File.Move(bakFile, file);//백업파일 되돌리기
                                }
                                if (tryCnt++ == 0)
                                {
                                    continue;
                                }
                                throw exUpd;
                            }

                            // Success leaves the loop with compList set, so the activation check
                            // below does not rebuild again.
                            break;
                            // 정상
                        }
                        else
                        {
                            //다운로드 받은 파일 삭제

                            if (fi.Exists)
                            {
                                // An empty download is deleted and treated as no new chart, so the
                                // loop ends with compList still null.
                                e.Result = null;

                                fi.Delete();
                            }

                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                if (ActivateMainForm)
                {
                    // compList is still null when no new chart was applied (rOrg was null or the
                    // download was empty). The lists are then read from the existing database,
                    // the rebuild runs on them, and the tree is redrawn from them.
                    if (compList == null)
                    {
                        compList = Comp.AllCompSearch(DB.Org.OrgChartPolicy.GetOrgChartCondition());
                        bizList = Biz.AllBizSearch(compList);
                        deptList = Dept.AllDeptSearch(bizList);
                        Invoke_UpdOrg_DB();
                    }
                    Dictionary<string, object> viewInfoList = new Dictionary<string, object>();
                    viewInfoList["c"] = compList;
                    viewInfoList["b"] = bizList;
                    viewInfoList["d"] = deptList;

                    // Returning the lists marks the pending redraw as done.
                    HasRefOrg = false;
                    e.Result = viewInfoList;
                }
                else
                {
                    // No redraw happens while the form is inactive; activation starts
                    // UpdateOrg(null), which takes the compList == null path.
                    HasRefOrg = true;
                }
                //종료
            }
            catch (Exception ex)
            {
                // Any failure removes a leftover plain download and sets Result to null, so the
                // completion handler draws nothing.
                if (File.Exists(downFile))
                {
                    File.Delete(downFile);

                }

                e.Result = null;

                Common.WriteErrorLog("UpdateOrgBg_DoWork", this.GetType().Name, ex);
            }
            finally
            {
                wc.Dispose();
            }
        }
        #endregion

        /// <summary>
        /// Loads all companies, business units and departments from the database and draws the org
        /// tree from them. Company sequences are quoted and comma-joined for the unit and
        /// department queries: companies 1000 and 2000 give "'1000', '2000'".
        /// </summary>
        private void SetOrg()
        {
            try
            {
                if (UserInfo.loginInfo != null)
                {
                    IEnumerable<Comp> comp_list = Comp.AllCompInfo();

                    string comp_seqs = string.Join(", ", comp_list.Select(u => "'" + u.CompSeq + "'"));
                    IEnumerable<Biz> biz_list = Biz.AllBizInfo(comp_seqs);

                    IEnumerable<Dept> dept_list = Dept.AllDeptInfo(comp_seqs);

                    // 검색 시 권한 제어를 위해 전체 사용자 seq 추가
                    UserInfo.UserAllList = UserInfo.OrgEmpList.Select(e => e.EmpSeq).ToList();

                    if (comp_list != null && biz_list != null && dept_list != null)
                    {
                        // The department list is also stored in UserInfo before drawing, and the
                        // user list is then sorted by position.
                        UserInfo.DeptList = dept_list.ToList();

                        DrawComp(comp_list, biz_list, dept_list);

                        treeUserList.TreeViewNodeSorter = new NodeSort(NodeSort.OrderType.POSITION);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Builds one drag payload from the org tree selection. Nodes holding an Emp supply it, and
        /// nodes tagged with a string are copied into TreeOrgNodeInfo with tag, name and state
        /// image key. Both kinds give MultiList (the Emp list, then the node list); only nodes give
        /// SelectedNodes; one Emp gives Emp; several give EmpList.
        /// </summary>
        private void TreeOrg_ItemDrag(object sender, ItemDragEventArgs e)
        {
            try
            {
                if (treeOrg.SelectedNodes.Count > 0)
                {
                    List<Emp> emps = treeOrg.SelectedNodes
                                            .Where(n => n.Tag is Emp)
                                            .Select(n => n.Tag as Emp).ToList();
                    List<TreeOrgNodeInfo> treeOrgNodeInfos = treeOrg.SelectedNodes.Where(n => n.Tag is string)
                                                                            .Select(n => new TreeOrgNodeInfo
                                                                            {
                                                                                Tag = n.Tag as string,
                                                                                Name = n.Name,
                                                                                StateImageKey = n.StateImageKey
                                                                            }).ToList();

                    var data = new DataObject();
                    if (emps.Count() > 0 && treeOrgNodeInfos.Count() > 0)
                    {
                        List<object> objects = new List<object>();
                        objects.Add(emps);
                        objects.Add(treeOrgNodeInfos);

                        data.SetData("MultiList", objects);
                    }
                    else if (treeOrgNodeInfos.Count() > 0)
                    {
                        data.SetData("SelectedNodes", treeOrgNodeInfos);
                    }
                    else if (emps.Count() == 1)
                    {
                        data.SetData("Emp", emps.FirstOrDefault());
                    }
                    else if (emps.Count() > 1)
                    {
                        data.SetData("EmpList", emps);
                    }

                    this.DoDragDrop(data, DragDropEffects.Move);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Flattens a tree level by level: it adds the given nodes, then recurses on all their
        /// children at once. Example: A with children B and C, and B with child D, gives A, B, C,
        /// D. Each child is added whatever its tag, and recursion stops at a level with no
        /// children.
        /// </summary>
        private void AddDeptNode(List<TreeNode> deptList, IEnumerable<TreeNode> deptNodes)
        {
            try
            {
                deptList.AddRange(deptNodes);

                var childDeptNodes = deptNodes.SelectMany(n => n.Nodes.OfType<TreeNode>());
                if (childDeptNodes.Count() > 0)
                {
                    AddDeptNode(deptList, childDeptNodes);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// With a selection, each selected node's Tag is cast to Emp and sent as EmpList, where a
        /// non-Emp tag becomes a null entry. Without a selection, the dragged node alone is sent as
        /// Emp if it holds one.
        /// </summary>
        private void TreeUserList_ItemDrag(object sender, ItemDragEventArgs e)
        {
            try
            {
                if (treeUserList.SelectedNodes.Count > 0)
                {
                    DataObject data = new DataObject();
                    data.SetData("EmpList", treeUserList.SelectedNodes.Select(n => n.Tag as Emp).ToList());
                    this.DoDragDrop(data, DragDropEffects.Move);
                }
                else if ((e.Item as TreeNode).Tag is Emp)
                {
                    Emp emp = (e.Item as TreeNode).Tag as Emp;
                    if (emp != null)
                    {
                        DataObject data = new DataObject();
                        data.SetData("Emp", emp);
                        this.DoDragDrop(data, DragDropEffects.Move);                        
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }
    }
}

/*
 * Shows the whole organisation directory in a hosted WPF list and lets the user filter it by text.
 * The caller supplies EmpCollection. When the control is created, the list is placed in the
 * ElementHost and bound to that collection. The search button, or Enter in the text box, replaces
 * the list's ItemsSource with a filtered copy, or restores the full collection when the box is
 * empty. Selected employees are read back through GetSelectItems, and disposal detaches and
 * releases the WPF host.
 */
using CysaRex.DB.Org;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CysaRex.Control_UserList
{
    public partial class UserListControl : UserControl
    {
        private static readonly NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// 사용자 디렉토리 ListView
        /// </summary>
        public AddUserList UserAddList { get; private set; }
        /// <summary>
        /// 전체 조직도 목록
        /// </summary>
        public ObservableCollection<Emp> EmpCollection { get; set; }

        private IContainer components = null;

        /// <summary>
        /// 전체 조직도 디렉토리 UserControl
        /// </summary>
        public UserListControl()
        {
            InitializeComponent();
            // Enables double-buffered, fully user-drawn painting, so redraws are composed
            // off-screen before being shown.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            // The list is created here but only attached to the host in OnCreateControl.
            UserAddList = new AddUserList();
           
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // EmpCollection is read here once, so it must be set before the control is first
            // created, or the list starts with no items source.
            elementUserList.Child = UserAddList;
            UserAddList.Data.ItemsSource = EmpCollection;
            UserAddList.SetSortProperty();
        }
        private void ClearElement()
        {
            // Detaches the WPF child before disposing the host and then clears the field, so a
            // second call does nothing.
            if (elementUserList != null)
            {
                this.Controls.Remove(elementUserList);
                elementUserList.Child = null;
                elementUserList.Dispose();
                elementUserList.Parent = null;
                elementUserList = null;
            }
        }
        /// <summary>
        /// 사용자 리스트에서  체크박스에 체크되어 있는 리스트
        /// </summary>
        /// <returns></returns>
        public IEnumerable<Emp> GetSelectItems()
        {
            // OfType is evaluated lazily. The result reflects the selection at the moment it is
            // enumerated and skips any selected item that is not an Emp.
            return UserAddList.Data.SelectedItems.OfType<Emp>();
        }

        /// <summary>
        /// 키보드 엔터키 입력 체크
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool hasResult = false;

            switch (keyData)
            {
                //enter 키
                case Keys.Return:
                    // Enter only triggers a search while the text box has focus; anywhere else it
                    // falls through to normal key handling.
                    if (textBox.Focused)
                    {
                        this.btnFind_Click(null, null);

                        //Message 전달 방지
                        hasResult = true;
                    }
                    
                    break;

                default:
                    break;
            }

            // True means the key was consumed here; otherwise the base class processes it as
            // usual.
            if (hasResult)
                return true;
            else return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// 텍스트 검색
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFind_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty box restores the full, unfiltered collection instead of filtering.
                if (string.IsNullOrEmpty(textBox.Text))
                {
                    UserAddList.Data.ItemsSource = EmpCollection;
                    return;
                }

                // Each case builds a new ObservableCollection from a case-insensitive substring
                // match and skips employees whose field is null. For example, "kim" matches an
                // EmpName of "Kim Minsu". Because the result is a copy, later changes to
                // EmpCollection are not shown until the search runs again. Any other index leaves
                // the current list unchanged.
                switch (comboItem.SelectIndex)
                {
                    case 1://이름
                        UserAddList.Data.ItemsSource = new ObservableCollection<Emp>(EmpCollection.Where(u => u.EmpName != null && u.EmpName.ToLower().Contains(textBox.Text.ToLower())));
                        break;
                    case 2://회사
                    case 3://부서
                        // Company and department searches both match against PathName.
                        UserAddList.Data.ItemsSource = new ObservableCollection<Emp>(EmpCollection.Where(u => u.PathName != null && u.PathName.ToLower().Contains(textBox.Text.ToLower())));
                        break;
                    case 5://직위
                        UserAddList.Data.ItemsSource = new ObservableCollection<Emp>(EmpCollection.Where(u => u.Position != null && u.Position.ToLower().Contains(textBox.Text.ToLower())));
                        break;
                    case 4://직책
                        UserAddList.Data.ItemsSource = new ObservableCollection<Emp>(EmpCollection.Where(u => u.Duty != null && u.Duty.ToLower().Contains(textBox.Text.ToLower())));
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, leaving the previously shown list in place.
                logger.Error(ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Removes and disposes the WPF host before the base disposal runs.
                this.ClearElement();
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region view

        private void InitializeComponent()
        {
            this.panelView = new System.Windows.Forms.Panel();
            this.panelListViewer = new System.Windows.Forms.Panel();
            this.elementUserList = new System.Windows.Forms.Integration.ElementHost();
            this.panelSelection = new System.Windows.Forms.Panel();
            this.panelChild = new System.Windows.Forms.Panel();
            this.panelFindZone = new System.Windows.Forms.Panel();
            this.panelTxtFind = new System.Windows.Forms.Panel();
            this.textBox = new System.Windows.Forms.TextBox();
            this.panelFindT = new System.Windows.Forms.Panel();
            this.panelFindL = new System.Windows.Forms.Panel();
            this.splitFindR = new System.Windows.Forms.Splitter();
            this.splitFindB = new System.Windows.Forms.Splitter();
            this.splitFindT = new System.Windows.Forms.Splitter();
            this.splitFindL = new System.Windows.Forms.Splitter();
            this.panelC_F = new System.Windows.Forms.Panel();
            this.comboItem = new CysaRex.ButtonControl.ComboControl();
            this.panelFind = new System.Windows.Forms.Panel();
            this.btnFind = new CysaRex.ButtonControl.ImgBtnControl();
            this.splitter4 = new System.Windows.Forms.Splitter();
            this.splitter5 = new System.Windows.Forms.Splitter();
            this.splitter6 = new System.Windows.Forms.Splitter();
            this.panel14 = new System.Windows.Forms.Panel();
            this.panelView.SuspendLayout();
            this.panelListViewer.SuspendLayout();
            this.panelSelection.SuspendLayout();
            this.panelChild.SuspendLayout();
            this.panelFindZone.SuspendLayout();
            this.panelTxtFind.SuspendLayout();
            this.panelFind.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelView
            // 
            this.panelView.Controls.Add(this.panelListViewer);
            this.panelView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelView.Location = new System.Drawing.Point(0, 0);
            this.panelView.Name = "panelView";
            this.panelView.Size = new System.Drawing.Size(446, 325);
            this.panelView.TabIndex = 21;
            // 
            // panelListViewer
            // 
            this.panelListViewer.Controls.Add(this.elementUserList);
            this.panelListViewer.Controls.Add(this.panelSelection);
            this.panelListViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelListViewer.Location = new System.Drawing.Point(0, 0);
            this.panelListViewer.Name = "panelListViewer";
            this.panelListViewer.Size = new System.Drawing.Size(446, 325);
            this.panelListViewer.TabIndex = 18;
            // 
            // elementUserList
            // 
            this.elementUserList.AutoSize = true;
            this.elementUserList.BackColor = System.Drawing.Color.White;
            this.elementUserList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementUserList.Location = new System.Drawing.Point(0, 29);
            this.elementUserList.Name = "elementUserList";
            this.elementUserList.Size = new System.Drawing.Size(446, 296);
            this.elementUserList.TabIndex = 16;
            this.elementUserList.Child = null;
            // 
            // panelSelection
            // 
            this.panelSelection.BackColor = System.Drawing.Color.White;
            this.panelSelection.Controls.Add(this.panelChild);
            this.panelSelection.Controls.Add(this.panel14);
            this.panelSelection.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSelection.Location = new System.Drawing.Point(0, 0);
            this.panelSelection.Name = "panelSelection";
            this.panelSelection.Size = new System.Drawing.Size(446, 29);
            this.panelSelection.TabIndex = 15;
            // 
            // panelChild
            // 
            this.panelChild.Controls.Add(this.panelFindZone);
            this.panelChild.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelChild.Location = new System.Drawing.Point(0, 0);
            this.panelChild.Name = "panelChild";
            this.panelChild.Size = new System.Drawing.Size(446, 24);
            this.panelChild.TabIndex = 14;
            // 
            // panelFindZone
            // 
            this.panelFindZone.Controls.Add(this.panelTxtFind);
            this.panelFindZone.Controls.Add(this.panelC_F);
            this.panelFindZone.Controls.Add(this.comboItem);
            this.panelFindZone.Controls.Add(this.panelFind);
            this.panelFindZone.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelFindZone.Location = new System.Drawing.Point(0, 0);
            this.panelFindZone.Name = "panelFindZone";
            this.panelFindZone.Size = new System.Drawing.Size(446, 24);
            this.panelFindZone.TabIndex = 19;
            // 
            // panelTxtFind
            // 
            this.panelTxtFind.BackColor = System.Drawing.Color.White;
            this.panelTxtFind.Controls.Add(this.textBox);
            this.panelTxtFind.Controls.Add(this.panelFindT);
            this.panelTxtFind.Controls.Add(this.panelFindL);
            this.panelTxtFind.Controls.Add(this.splitFindR);
            this.panelTxtFind.Controls.Add(this.splitFindB);
            this.panelTxtFind.Controls.Add(this.splitFindT);
            this.panelTxtFind.Controls.Add(this.splitFindL);
            this.panelTxtFind.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTxtFind.Location = new System.Drawing.Point(89, 0);
            this.panelTxtFind.Name = "panelTxtFind";
            this.panelTxtFind.Size = new System.Drawing.Size(320, 24);
            this.panelTxtFind.TabIndex = 67;
            // 
            // textBox
            // 
            this.textBox.BackColor = System.Drawing.Color.White;
            this.textBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.textBox.Location = new System.Drawing.Point(5, 6);
            this.textBox.Margin = new System.Windows.Forms.Padding(0);
            this.textBox.Name = "textBox";
            this.textBox.Size = new System.Drawing.Size(314, 14);
            this.textBox.TabIndex = 66;
            this.textBox.WordWrap = false;
            // 
            // panelFindT
            // 
            this.panelFindT.BackColor = System.Drawing.Color.Transparent;
            this.panelFindT.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFindT.Enabled = false;
            this.panelFindT.Location = new System.Drawing.Point(5, 1);
            this.panelFindT.Name = "panelFindT";
            this.panelFindT.Size = new System.Drawing.Size(314, 5);
            this.panelFindT.TabIndex = 65;
            // 
            // panelFindL
            // 
            this.panelFindL.BackColor = System.Drawing.Color.Transparent;
            this.panelFindL.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelFindL.Enabled = false;
            this.panelFindL.Location = new System.Drawing.Point(1, 1);
            this.panelFindL.Name = "panelFindL";
            this.panelFindL.Size = new System.Drawing.Size(4, 22);
            this.panelFindL.TabIndex = 64;
            // 
            // splitFindR
            // 
            this.splitFindR.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(206)))), ((int)(((byte)(206)))));
            this.splitFindR.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitFindR.Enabled = false;
            this.splitFindR.Location = new System.Drawing.Point(319, 1);
            this.splitFindR.Margin = new System.Windows.Forms.Padding(0);
            this.splitFindR.Name = "splitFindR";
            this.splitFindR.Size = new System.Drawing.Size(1, 22);
            this.splitFindR.TabIndex = 63;
            this.splitFindR.TabStop = false;
            // 
            // splitFindB
            // 
            this.splitFindB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(206)))), ((int)(((byte)(206)))));
            this.splitFindB.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitFindB.Enabled = false;
            this.splitFindB.Location = new System.Drawing.Point(1, 23);
            this.splitFindB.Margin = new System.Windows.Forms.Padding(0);
            this.splitFindB.Name = "splitFindB";
            this.splitFindB.Size = new System.Drawing.Size(319, 1);
            this.splitFindB.TabIndex = 62;
            this.splitFindB.TabStop = false;
            // 
            // splitFindT
            // 
            this.splitFindT.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(206)))), ((int)(((byte)(206)))));
            this.splitFindT.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitFindT.Enabled = false;
            this.splitFindT.Location = new System.Drawing.Point(1, 0);
            this.splitFindT.Margin = new System.Windows.Forms.Padding(0);
            this.splitFindT.Name = "splitFindT";
            this.splitFindT.Size = new System.Drawing.Size(319, 1);
            this.splitFindT.TabIndex = 61;
            this.splitFindT.TabStop = false;
            // 
            // splitFindL
            // 
            this.splitFindL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(206)))), ((int)(((byte)(206)))));
            this.splitFindL.Enabled = false;
            this.splitFindL.Location = new System.Drawing.Point(0, 0);
            this.splitFindL.Margin = new System.Windows.Forms.Padding(0);
            this.splitFindL.Name = "splitFindL";
            this.splitFindL.Size = new System.Drawing.Size(1, 24);
            this.splitFindL.TabIndex = 58;
            this.splitFindL.TabStop = false;
            // 
            // panelC_F
            // 
            this.panelC_F.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelC_F.Enabled = false;
            this.panelC_F.Location = new System.Drawing.Point(81, 0);
            this.panelC_F.Name = "panelC_F";
            this.panelC_F.Size = new System.Drawing.Size(8, 24);
            this.panelC_F.TabIndex = 66;
            // 
            // comboItem
            // 
            this.comboItem.BackColor = System.Drawing.Color.White;
            this.comboItem.ComboItems.Add(CysaRex.Properties.Resources.UserListCtrl_Name);
            this.comboItem.ComboItems.Add(CysaRex.Properties.Resources.UserListCtrl_Comp);
            this.comboItem.ComboItems.Add(CysaRex.Properties.Resources.UserListCtrl_Dept);
            this.comboItem.ComboItems.Add(CysaRex.Properties.Resources.AddUserList_Header_DutyName);
            this.comboItem.ComboItems.Add(CysaRex.Properties.Resources.AddUserList_Header_PositionName);
            this.comboItem.Dock = System.Windows.Forms.DockStyle.Left;
            this.comboItem.Location = new System.Drawing.Point(0, 0);
            this.comboItem.Name = "comboItem";
            this.comboItem.Size = new System.Drawing.Size(81, 24);
            this.comboItem.TabIndex = 62;
            // 
            // panelFind
            // 
            this.panelFind.BackColor = System.Drawing.Color.White;
            this.panelFind.Controls.Add(this.btnFind);
            this.panelFind.Controls.Add(this.splitter4);
            this.panelFind.Controls.Add(this.splitter5);
            this.panelFind.Controls.Add(this.splitter6);
            this.panelFind.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelFind.Location = new System.Drawing.Point(409, 0);
            this.panelFind.Name = "panelFind";
            this.panelFind.Size = new System.Drawing.Size(37, 24);
            this.panelFind.TabIndex = 58;
            // 
            // btnFind
            // 
            this.btnFind.BackColor = System.Drawing.Color.White;
            this.btnFind.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnFind.BgColorChange = true;
            this.btnFind.DefaultBg = System.Drawing.Color.White;
            this.btnFind.DefImg = null;
            this.btnFind.DefImgUri = "Resources\\Img\\Common\\ico_sch_normal.png";
            this.btnFind.DefImgUriBrown = null;
            this.btnFind.DefImgUriGray = null;
            this.btnFind.DefImgUriGreen = null;
            this.btnFind.DefImgUriOrange = null;
            this.btnFind.DisableBg = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(228)))), ((int)(((byte)(228)))));
            this.btnFind.DisableImg = null;
            this.btnFind.DisableImgUri = "Resources\\Img\\Common\\ico_sch_dis.png";
            this.btnFind.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFind.DownImg = null;
            this.btnFind.DownImgUri = "Resources\\Img\\Common\\ico_sch_down.png";
            this.btnFind.DownImgUriBrown = null;
            this.btnFind.DownImgUriGray = null;
            this.btnFind.DownImgUriGreen = null;
            this.btnFind.DownImgUriOrange = null;
            this.btnFind.IsImgPadding = false;
            this.btnFind.IsTheme = false;
            this.btnFind.Location = new System.Drawing.Point(0, 1);
            this.btnFind.MouseDownBg = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(163)))), ((int)(((byte)(171)))));
            this.btnFind.MouseOverBg = System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(201)))), ((int)(((byte)(208)))));
            this.btnFind.Name = "btnFind";
            this.btnFind.OverImg = null;
            this.btnFind.OverImgUri = "Resources\\Img\\Common\\ico_sch_over.png";
            this.btnFind.OverImgUriBrown = null;
            this.btnFind.OverImgUriGray = null;
            this.btnFind.OverImgUriGreen = null;
            this.btnFind.OverImgUriOrange = null;
            this.btnFind.Size = new System.Drawing.Size(36, 22);
            this.btnFind.TabIndex = 55;
            this.btnFind.Tip = null;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // splitter4
            // 
            this.splitter4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(206)))), ((int)(((byte)(206)))));
            this.splitter4.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter4.Enabled = false;
            this.splitter4.Location = new System.Drawing.Point(0, 0);
            this.splitter4.Margin = new System.Windows.Forms.Padding(0);
            this.splitter4.Name = "splitter4";
            this.splitter4.Size = new System.Drawing.Size(36, 1);
            this.splitter4.TabIndex = 54;
            this.splitter4.TabStop = false;
            // 
            // splitter5
            // 
            this.splitter5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(206)))), ((int)(((byte)(206)))));
            this.splitter5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter5.Enabled = false;
            this.splitter5.Location = new System.Drawing.Point(0, 23);
            this.splitter5.Margin = new System.Windows.Forms.Padding(0);
            this.splitter5.Name = "splitter5";
            this.splitter5.Size = new System.Drawing.Size(36, 1);
            this.splitter5.TabIndex = 53;
            this.splitter5.TabStop = false;
            // 
            // splitter6
            // 
            this.splitter6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(206)))), ((int)(((byte)(206)))));
            this.splitter6.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter6.Enabled = false;
            this.splitter6.Location = new System.Drawing.Point(36, 0);
            this.splitter6.Margin = new System.Windows.Forms.Padding(0);
            this.splitter6.Name = "splitter6";
            this.splitter6.Size = new System.Drawing.Size(1, 24);
            this.splitter6.TabIndex = 52;
            this.splitter6.TabStop = false;
            // 
            // panel14
            // 
            this.panel14.BackColor = System.Drawing.Color.White;
            this.panel14.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel14.Enabled = false;
            this.panel14.Location = new System.Drawing.Point(0, 24);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(446, 5);
            this.panel14.TabIndex = 13;
            // 
            // UserListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelView);
            this.Name = "UserListControl";
            this.Size = new System.Drawing.Size(446, 325);
            this.panelView.ResumeLayout(false);
            this.panelListViewer.ResumeLayout(false);
            this.panelListViewer.PerformLayout();
            this.panelSelection.ResumeLayout(false);
            this.panelChild.ResumeLayout(false);
            this.panelFindZone.ResumeLayout(false);
            this.panelTxtFind.ResumeLayout(false);
            this.panelTxtFind.PerformLayout();
            this.panelFind.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panelView;
        private System.Windows.Forms.Panel panelListViewer;
        private System.Windows.Forms.Panel panelSelection;
        private System.Windows.Forms.Panel panelChild;
        private System.Windows.Forms.Panel panelFindZone;
        private System.Windows.Forms.Panel panelTxtFind;
        private System.Windows.Forms.Panel panelFindT;
        private System.Windows.Forms.Panel panelFindL;
        private System.Windows.Forms.Splitter splitFindR;
        private System.Windows.Forms.Splitter splitFindB;
        private System.Windows.Forms.Splitter splitFindT;
        private System.Windows.Forms.Splitter splitFindL;
        private System.Windows.Forms.Panel panelC_F;
        private CysaRex.ButtonControl.ComboControl comboItem;
        private System.Windows.Forms.Panel panelFind;
        private CysaRex.ButtonControl.ImgBtnControl btnFind;
        private System.Windows.Forms.Splitter splitter4;
        private System.Windows.Forms.Splitter splitter5;
        private System.Windows.Forms.Splitter splitter6;
        private System.Windows.Forms.Panel panel14;
        public System.Windows.Forms.Integration.ElementHost elementUserList;
        public System.Windows.Forms.TextBox textBox;

        #endregion view
    }
}

namespace CysaRex.Control_UserList
{
    partial class PositionListControl
    {
        /// <summary> 
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                ClearElement();
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 구성 요소 디자이너에서 생성한 코드

        /// <summary> 
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelView = new System.Windows.Forms.Panel();
            this.panelListViewer = new System.Windows.Forms.Panel();
            this.panelSelection = new System.Windows.Forms.Panel();
            this.panelChild = new System.Windows.Forms.Panel();
            this.panel = new System.Windows.Forms.Panel();
            this.panelDummy = new System.Windows.Forms.Panel();
            this.panel14 = new System.Windows.Forms.Panel();
            this.elementPositionList = new System.Windows.Forms.Integration.ElementHost();
            this.radDuty = new CysaRex.ButtonControl.CRadio();
            this.radPostion = new CysaRex.ButtonControl.CRadio();
            this.panelView.SuspendLayout();
            this.panelListViewer.SuspendLayout();
            this.panelSelection.SuspendLayout();
            this.panelChild.SuspendLayout();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelView
            // 
            this.panelView.Controls.Add(this.panelListViewer);
            this.panelView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelView.Location = new System.Drawing.Point(0, 0);
            this.panelView.Name = "panelView";
            this.panelView.Size = new System.Drawing.Size(368, 311);
            this.panelView.TabIndex = 21;
            // 
            // panelListViewer
            // 
            this.panelListViewer.Controls.Add(this.elementPositionList);
            this.panelListViewer.Controls.Add(this.panelSelection);
            this.panelListViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelListViewer.Location = new System.Drawing.Point(0, 0);
            this.panelListViewer.Name = "panelListViewer";
            this.panelListViewer.Size = new System.Drawing.Size(368, 311);
            this.panelListViewer.TabIndex = 18;
            // 
            // panelSelection
            // 
            this.panelSelection.BackColor = System.Drawing.Color.White;
            this.panelSelection.Controls.Add(this.panelChild);
            this.panelSelection.Controls.Add(this.panel14);
            this.panelSelection.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSelection.Location = new System.Drawing.Point(0, 0);
            this.panelSelection.Name = "panelSelection";
            this.panelSelection.Size = new System.Drawing.Size(368, 29);
            this.panelSelection.TabIndex = 15;
            // 
            // panelChild
            // 
            this.panelChild.Controls.Add(this.panel);
            this.panelChild.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelChild.Location = new System.Drawing.Point(0, 0);
            this.panelChild.Name = "panelChild";
            this.panelChild.Size = new System.Drawing.Size(368, 24);
            this.panelChild.TabIndex = 14;
            // 
            // panel
            // 
            this.panel.Controls.Add(this.radDuty);
            this.panel.Controls.Add(this.panelDummy);
            this.panel.Controls.Add(this.radPostion);
            this.panel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(368, 24);
            this.panel.TabIndex = 19;
            // 
            // panelDummy
            // 
            this.panelDummy.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelDummy.Enabled = false;
            this.panelDummy.Location = new System.Drawing.Point(76, 0);
            this.panelDummy.Name = "panelDummy";
            this.panelDummy.Size = new System.Drawing.Size(50, 24);
            this.panelDummy.TabIndex = 34;
            // 
            // panel14
            // 
            this.panel14.BackColor = System.Drawing.Color.White;
            this.panel14.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel14.Enabled = false;
            this.panel14.Location = new System.Drawing.Point(0, 24);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(368, 5);
            this.panel14.TabIndex = 13;
            // 
            // elementPositionList
            // 
            this.elementPositionList.AutoSize = true;
            this.elementPositionList.BackColor = System.Drawing.Color.White;
            this.elementPositionList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementPositionList.Location = new System.Drawing.Point(0, 29);
            this.elementPositionList.Name = "elementPositionList";
            this.elementPositionList.Size = new System.Drawing.Size(368, 282);
            this.elementPositionList.TabIndex = 16;
            this.elementPositionList.Child = null;
            // 
            // radDuty
            // 
            this.radDuty.Appearance = System.Windows.Forms.Appearance.Button;
            this.radDuty.AutoSize = true;
            this.radDuty.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radDuty.Dock = System.Windows.Forms.DockStyle.Left;
            this.radDuty.FlatAppearance.BorderSize = 0;
            this.radDuty.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.radDuty.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.radDuty.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.radDuty.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radDuty.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.radDuty.IsNotTheme = false;
            this.radDuty.Location = new System.Drawing.Point(126, 0);
            this.radDuty.MinimumSize = new System.Drawing.Size(55, 22);
            this.radDuty.Name = "radDuty";
            this.radDuty.Size = new System.Drawing.Size(59, 24);
            this.radDuty.TabIndex = 36;
            this.radDuty.Text = "    Rank";
            this.radDuty.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.radDuty.UriCheckImg = null;
            this.radDuty.UriNoneImg = null;
            this.radDuty.UseVisualStyleBackColor = true;
            // 
            // radPostion
            // 
            this.radPostion.Appearance = System.Windows.Forms.Appearance.Button;
            this.radPostion.AutoSize = true;
            this.radPostion.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radPostion.Checked = true;
            this.radPostion.Dock = System.Windows.Forms.DockStyle.Left;
            this.radPostion.FlatAppearance.BorderSize = 0;
            this.radPostion.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.radPostion.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.radPostion.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.radPostion.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radPostion.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.radPostion.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.radPostion.IsNotTheme = false;
            this.radPostion.Location = new System.Drawing.Point(0, 0);
            this.radPostion.MinimumSize = new System.Drawing.Size(55, 22);
            this.radPostion.Name = "radPostion";
            this.radPostion.Size = new System.Drawing.Size(76, 24);
            this.radPostion.TabIndex = 33;
            this.radPostion.TabStop = true;
            this.radPostion.Text = "    Position";
            this.radPostion.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.radPostion.UriCheckImg = null;
            this.radPostion.UriNoneImg = null;
            this.radPostion.UseVisualStyleBackColor = true;
            // 
            // PositionListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelView);
            this.Name = "PositionListControl";
            this.Size = new System.Drawing.Size(368, 311);
            this.panelView.ResumeLayout(false);
            this.panelListViewer.ResumeLayout(false);
            this.panelListViewer.PerformLayout();
            this.panelSelection.ResumeLayout(false);
            this.panelChild.ResumeLayout(false);
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelView;
        private System.Windows.Forms.Panel panelListViewer;
        private System.Windows.Forms.Panel panelSelection;
        private System.Windows.Forms.Panel panelChild;
        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.Panel panel14;
        private ButtonControl.CRadio radDuty;
        private System.Windows.Forms.Panel panelDummy;
        public System.Windows.Forms.Integration.ElementHost elementPositionList;
        public ButtonControl.CRadio radPostion;
    }
}

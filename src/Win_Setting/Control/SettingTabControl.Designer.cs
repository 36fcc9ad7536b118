namespace CysaRex.Win_Setting.Control
{
    partial class SettingTabControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelTop = new System.Windows.Forms.Panel();
            this.tabAlarm = new CysaRex.TabItems.TextTabItem();
            this.tabCommon = new CysaRex.TabItems.TextTabItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitC = new System.Windows.Forms.Splitter();
            this.panelView = new System.Windows.Forms.Panel();
            this.panelTop.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.Color.FromArgb(247, 247, 247);
            this.panelTop.Controls.Add(this.tabAlarm);
            this.panelTop.Controls.Add(this.tabCommon);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(596, 35);
            this.panelTop.TabIndex = 46;
            // 
            // tabAlarm
            // 
            this.tabAlarm.BackColor = System.Drawing.Color.FromArgb(208, 232, 251);
            this.tabAlarm.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabAlarm.Location = new System.Drawing.Point(120, 0);
            this.tabAlarm.Name = "tabAlarm";
            this.tabAlarm.Size = new System.Drawing.Size(120, 35);
            this.tabAlarm.TabIndex = 1;
            this.tabAlarm.TabTitle = global::CysaRex.Properties.Resources.SettingTabCtrl_AlarmSetting;
            this.tabAlarm.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tabITem_MouseDown);
            // 
            // tabCommon
            // 
            this.tabCommon.BackColor = System.Drawing.Color.FromArgb(208, 232, 251);
            this.tabCommon.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabCommon.Location = new System.Drawing.Point(0, 0);
            this.tabCommon.Name = "tabCommon";
            this.tabCommon.Size = new System.Drawing.Size(120, 35);
            this.tabCommon.TabIndex = 0;
            this.tabCommon.TabTitle = global::CysaRex.Properties.Resources.SettingTabCtrl_CommonSetting;
            this.tabCommon.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tabITem_MouseDown);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.splitC);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Enabled = false;
            this.panel1.Location = new System.Drawing.Point(0, 35);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(596, 23);
            this.panel1.TabIndex = 47;
            // 
            // splitC
            // 
            this.splitC.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
            this.splitC.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitC.Enabled = false;
            this.splitC.Location = new System.Drawing.Point(0, 0);
            this.splitC.Name = "splitC";
            this.splitC.Size = new System.Drawing.Size(596, 1);
            this.splitC.TabIndex = 1;
            this.splitC.TabStop = false;
            // 
            // panelView
            // 
            this.panelView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelView.Location = new System.Drawing.Point(0, 58);
            this.panelView.Name = "panelView";
            this.panelView.Size = new System.Drawing.Size(596, 530);
            this.panelView.TabIndex = 48;
            // 
            // SettingTabControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelView);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelTop);
            this.Name = "SettingTabControl";
            this.Size = new System.Drawing.Size(596, 588);
            this.panelTop.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panelTop;
        private CysaRex.TabItems.TextTabItem tabAlarm;
        private CysaRex.TabItems.TextTabItem tabCommon;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelView;
        private System.Windows.Forms.Splitter splitC;
    }
}

/*
 * A borderless, fixed 300×180 topmost popup that shows program information. Once its handle exists
 * it centers itself on its parent and appends the running assembly's file version to the version
 * label. It closes itself on Escape, on Alt+F4, or as soon as it loses activation, so it behaves
 * as a transient popup rather than a normal window.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using CysaRex.Info;
using CysaRex.Properties;

namespace CysaRex.PopupWin
{
    public class PopupProgInfo : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelVerInfo;
        private Label labelCompInfo;

        public PopupProgInfo()
        {
            InitializeComponent();
            // Clicking outside the popup deactivates it, and that closes it.
            this.Deactivate += new System.EventHandler(this.PopupProgInfo_Deactivate);
        }

        ///
        /// Centers the form on its parent and appends the file version to the version label
        ///
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            this.CenterToParent();

            FileVersionInfo fi = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            labelVerInfo.Text += fi.FileVersion;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Keys.F4 | Keys.Alt matches only that exact combination; returning true marks the key
            // as handled, so the base class does not process it further.
            if (keyData == Keys.Escape || keyData == (Keys.F4 | Keys.Alt))
            {
                this.Close();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void PopupProgInfo_Deactivate(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        ///
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        ///
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PopupProgInfo));
            this.labelVerInfo = new System.Windows.Forms.Label();
            this.labelCompInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // labelVerInfo
            this.labelVerInfo.BackColor = System.Drawing.Color.Transparent;
            this.labelVerInfo.Font = new System.Drawing.Font("돋움", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(129)));
            this.labelVerInfo.ForeColor = System.Drawing.Color.Black;
            this.labelVerInfo.Location = new System.Drawing.Point(0, 135);
            this.labelVerInfo.Name = "labelVerInfo";
            this.labelVerInfo.Size = new System.Drawing.Size(300, 12);
            this.labelVerInfo.TabIndex = 0;
            this.labelVerInfo.Text = "Ver. ";
            this.labelVerInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // labelCompInfo
            this.labelCompInfo.BackColor = System.Drawing.Color.Transparent;
            this.labelCompInfo.Font = new System.Drawing.Font("돋움", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(129)));
            this.labelCompInfo.ForeColor = System.Drawing.Color.Black;
            this.labelCompInfo.Location = new System.Drawing.Point(0, 155);
            this.labelCompInfo.Name = "labelCompInfo";
            this.labelCompInfo.Size = new System.Drawing.Size(300, 12);
            this.labelCompInfo.TabIndex = 1;
            this.labelCompInfo.Text = "Copyright(C) ZALVINOR ICT GROUP";
            this.labelCompInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // PopupProgInfo
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::CysaRex.Properties.Resources.img_prginfo_bg;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(300, 180);
            this.Controls.Add(this.labelCompInfo);
            this.Controls.Add(this.labelVerInfo);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(300, 180);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 180);
            this.Name = "PopupProgInfo";
            this.ShowInTaskbar = false;
            this.Text = Resources.ProgInfoForm_ProgInfo;
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        #endregion

    }
}

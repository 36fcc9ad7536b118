namespace CysaRex.TabItems
{
    partial class ImgTxtTabItem
    {
        /// <summary> 
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private CysaRex.Control.OverlayControl overlay;
        private System.Windows.Forms.Panel selectLine;
        private System.Windows.Forms.Panel panelItem;
        private System.Windows.Forms.PictureBox imgLabel;
        private System.Windows.Forms.Label labelTitle;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            this.selectLine = new System.Windows.Forms.Panel();
            this.panelItem = new System.Windows.Forms.Panel();
            this.imgLabel = new System.Windows.Forms.PictureBox();
            this.labelTitle = new System.Windows.Forms.Label();
            this.overlay = new CysaRex.Control.OverlayControl();
            this.panelItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgLabel)).BeginInit();
            this.SuspendLayout();
            // 
            // selectLine
            // 
            this.selectLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(11)))), ((int)(((byte)(106)))), ((int)(((byte)(178)))));
            this.selectLine.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.selectLine.Enabled = false;
            this.selectLine.Location = new System.Drawing.Point(0, 32);
            this.selectLine.Name = "selectLine";
            this.selectLine.Size = new System.Drawing.Size(171, 3);
            this.selectLine.TabIndex = 2;
            this.selectLine.Visible = false;
            // 
            // panelItem
            // 
            this.panelItem.Controls.Add(this.imgLabel);
            this.panelItem.Controls.Add(this.labelTitle);
            this.panelItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelItem.Location = new System.Drawing.Point(0, 0);
            this.panelItem.Name = "panelItem";
            this.panelItem.Size = new System.Drawing.Size(171, 32);
            this.panelItem.TabIndex = 3;
            // 
            // imgLabel
            // 
            this.imgLabel.BackColor = System.Drawing.Color.Transparent;
            this.imgLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.imgLabel.Location = new System.Drawing.Point(53, 0);
            this.imgLabel.Name = "imgLabel";
            this.imgLabel.Size = new System.Drawing.Size(24, 32);
            this.imgLabel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.imgLabel.TabIndex = 1;
            this.imgLabel.TabStop = false;
            // 
            // labelTitle
            // 
            this.labelTitle.BackColor = System.Drawing.Color.Transparent;
            this.labelTitle.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(143)))), ((int)(((byte)(224)))));
            this.labelTitle.Location = new System.Drawing.Point(77, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Padding = new System.Windows.Forms.Padding(5, 2, 0, 0);
            this.labelTitle.Size = new System.Drawing.Size(94, 32);
            this.labelTitle.TabIndex = 4;
            this.labelTitle.Text = global::CysaRex.Properties.Resources.ImgTxtTabItem_Project;
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // overlay
            // 
            this.overlay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.overlay.Location = new System.Drawing.Point(0, 0);
            this.overlay.Name = "overlay";
            this.overlay.Size = new System.Drawing.Size(171, 32);
            this.overlay.TabIndex = 0;
            this.overlay.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TabItem_MouseDown);
            this.overlay.MouseEnter += new System.EventHandler(this.TabItem_MouseEnter);
            this.overlay.MouseLeave += new System.EventHandler(this.TabItem_MouseLeave);
            this.overlay.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TabItem_MouseUp);
            // 
            // ImgTxtTabItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.Controls.Add(this.overlay);
            this.Controls.Add(this.panelItem);
            this.Controls.Add(this.selectLine);
            this.Name = "ImgTxtTabItem";
            this.Size = new System.Drawing.Size(171, 35);
            this.panelItem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgLabel)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}

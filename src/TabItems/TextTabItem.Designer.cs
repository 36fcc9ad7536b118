namespace CysaRex.TabItems
{
    partial class TextTabItem
    {
        /// <summary> 
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel selectLine;
        private System.Windows.Forms.Panel itemPanel;
        private System.Windows.Forms.Label labelTxt;

        /// <summary> 
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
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
            this.selectLine = new System.Windows.Forms.Panel();
            this.itemPanel = new System.Windows.Forms.Panel();
            this.labelTxt = new System.Windows.Forms.Label();
            this.itemPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // selectLine
            // 
            this.selectLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(11)))), ((int)(((byte)(106)))), ((int)(((byte)(178)))));
            this.selectLine.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.selectLine.Enabled = false;
            this.selectLine.Location = new System.Drawing.Point(0, 147);
            this.selectLine.Name = "selectLine";
            this.selectLine.Size = new System.Drawing.Size(150, 3);
            this.selectLine.TabIndex = 2;
            this.selectLine.Visible = false;
            // 
            // itemPanel
            // 
            this.itemPanel.BackColor = System.Drawing.Color.Transparent;
            this.itemPanel.Controls.Add(this.labelTxt);
            this.itemPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.itemPanel.Location = new System.Drawing.Point(0, 0);
            this.itemPanel.MinimumSize = new System.Drawing.Size(80, 32);
            this.itemPanel.Name = "itemPanel";
            this.itemPanel.Size = new System.Drawing.Size(150, 147);
            this.itemPanel.TabIndex = 4;
            // 
            // labelTxt
            // 
            this.labelTxt.BackColor = System.Drawing.Color.Transparent;
            this.labelTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelTxt.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.labelTxt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(143)))), ((int)(((byte)(224)))));
            this.labelTxt.Location = new System.Drawing.Point(0, 0);
            this.labelTxt.Margin = new System.Windows.Forms.Padding(0);
            this.labelTxt.Name = "labelTxt";
            this.labelTxt.Size = new System.Drawing.Size(150, 147);
            this.labelTxt.TabIndex = 0;
            this.labelTxt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TextTabItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.Controls.Add(this.itemPanel);
            this.Controls.Add(this.selectLine);
            this.Name = "TextTabItem";
            this.itemPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

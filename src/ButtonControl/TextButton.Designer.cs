namespace CysaRex.ButtonControl
{
    partial class TextButton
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.splitT = new System.Windows.Forms.Splitter();
            this.splitL = new System.Windows.Forms.Splitter();
            this.splitB = new System.Windows.Forms.Splitter();
            this.splitR = new System.Windows.Forms.Splitter();
            this.labelTxt = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // splitT
            // 
            this.splitT.BackColor = System.Drawing.Color.FromArgb(191, 191, 191);
            this.splitT.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitT.Enabled = false;
            this.splitT.Location = new System.Drawing.Point(0, 0);
            this.splitT.Name = "splitT";
            this.splitT.Size = new System.Drawing.Size(150, 1);
            this.splitT.TabIndex = 2;
            this.splitT.TabStop = false;
            // 
            // splitL
            // 
            this.splitL.BackColor = System.Drawing.Color.FromArgb(191, 191, 191);
            this.splitL.Enabled = false;
            this.splitL.Location = new System.Drawing.Point(0, 1);
            this.splitL.Name = "splitL";
            this.splitL.Size = new System.Drawing.Size(1, 149);
            this.splitL.TabIndex = 3;
            this.splitL.TabStop = false;
            // 
            // splitB
            // 
            this.splitB.BackColor = System.Drawing.Color.FromArgb(191, 191, 191);
            this.splitB.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitB.Enabled = false;
            this.splitB.Location = new System.Drawing.Point(1, 149);
            this.splitB.Name = "splitB";
            this.splitB.Size = new System.Drawing.Size(149, 1);
            this.splitB.TabIndex = 4;
            this.splitB.TabStop = false;
            // 
            // splitR
            // 
            this.splitR.BackColor = System.Drawing.Color.FromArgb(191, 191, 191);
            this.splitR.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitR.Enabled = false;
            this.splitR.Location = new System.Drawing.Point(149, 1);
            this.splitR.Name = "splitR";
            this.splitR.Size = new System.Drawing.Size(1, 148);
            this.splitR.TabIndex = 5;
            this.splitR.TabStop = false;
            // 
            // labelTxt
            // 
            this.labelTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelTxt.Location = new System.Drawing.Point(0, 0);
            this.labelTxt.Name = "labelTxt";
            this.labelTxt.Size = new System.Drawing.Size(150, 150);
            this.labelTxt.TabIndex = 6;
            this.labelTxt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TextButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitR);
            this.Controls.Add(this.splitB);
            this.Controls.Add(this.splitL);
            this.Controls.Add(this.splitT);
            this.Controls.Add(this.labelTxt);
            this.Name = "TextButton";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Splitter splitT;
        private System.Windows.Forms.Splitter splitL;
        private System.Windows.Forms.Splitter splitB;
        private System.Windows.Forms.Splitter splitR;
        private System.Windows.Forms.Label labelTxt;
    }
}

/*
 * A numeric spin box whose text box holds a whole number of at least 1. Its up and down buttons
 * step the value by one, keeping it between 1 and 999. Keystrokes are filtered to digits and
 * backspace, TextChanged repairs any other text, and GetTxtSec reads the value back with a default
 * of 3 and a cap of 999.
 */
using System;
using System.Windows.Forms;
using System.Windows.Input;

namespace CysaRex.ButtonControl
{
    public partial class UpDnBtnControl : UserControl
    {
        public UpDnBtnControl()
        {
            this.InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            this.AutoScaleMode = AutoScaleMode.Dpi;

            this.txtSec.TextChanged += TxtSec_TextChanged;
        }

        public void SetTxtSec(string num)
        {
            // Unparsable input falls back to 3. The assignment then passes through
            // TxtSec_TextChanged, so "0" becomes "1" and a negative number also becomes "1".
            int iNum = 3;
            if(int.TryParse(num, out iNum) == false)
            {
                iNum = 3;
            }

            this.txtSec.Text = iNum.ToString();
        }

        public int GetTxtSec()
        {
            int iNum = 0;

            int.TryParse(this.txtSec.Text, out iNum);

            // TryParse leaves 0 on failure, so empty, unparsable and zero text all read as 3.
            // Typed values above 999 are capped here, for example "5000" returns 999.
            if (string.IsNullOrEmpty(txtSec.Text) || iNum == 0)
            {
                return 3;
            }

            if(iNum > 999)
            {
                return 999;
            }
            else
            {
                return iNum;
            }
        }
        private void TxtSec_TextChanged(object sender, EventArgs e)
        {
            int iNum = 0;

            // Non-numeric or out-of-range text, such as pasted letters or a number too large for
            // int, is cleared.
            if (int.TryParse(txtSec.Text, out iNum) == false)
            {
                this.txtSec.Text = "";
                return;
            }

            if (iNum == 0)
            {
                this.txtSec.Text = "1";
                return;
            }

            // Text already in normal form stops here, because the assignments below raise
            // TextChanged again. Text such as "007" parses to 7 and is rewritten to "7".
            if(iNum > 0 && this.txtSec.Text == iNum.ToString())
            {
                return;
            }

            if (iNum > 0)
            {
                this.txtSec.Text = iNum.ToString();
            }
            else
            {
                this.txtSec.Text = "1";
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            if (string.IsNullOrEmpty(this.txtSec.Text) || this.txtSec.Text == "0")
            {
                this.txtSec.Text = "1";
            }
        }

        private void labelCnt_KeyPress(object sender, KeyPressEventArgs e)
        {
            int num;
            // Only a single digit or backspace (char 8) gets through. Pasted text bypasses this
            // filter and is handled by TextChanged.
            e.Handled = (!int.TryParse(e.KeyChar.ToString(), out num) || num < 0) && (e.KeyChar != 8);
        }
        private void btnUp_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // Empty text counts as 1, so the up button gives 2. int.Parse relies on
                // TextChanged having left only digits or nothing.
                var num = string.IsNullOrWhiteSpace(this.txtSec.Text) ? 2 : int.Parse(this.txtSec.Text) + 1;
                this.txtSec.Text = Convert.ToString(num > 999 ? 999 : num);
            }
        }

        private void btnDn_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // Empty text gives 1, and results at or below zero are raised to 1, the smallest
                // value TextChanged keeps.
                var num = string.IsNullOrWhiteSpace(this.txtSec.Text) ? 1 : int.Parse(this.txtSec.Text) - 1;
                this.txtSec.Text = Convert.ToString(num <= 0 ? 1 : num);
            }
        }
    }
}

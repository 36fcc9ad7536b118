/*
 * A Windows Forms control that requests a transparent extended window style and skips background
 * painting, so content beneath it shows through.
 */
using System.Windows.Forms;

namespace CysaRex.Control
{
    public class OverlayControl : System.Windows.Forms.Control
    {
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x00000020; // WS_EX_TRANSPARENT
                return cp;
            }
        }

        /// <summary>
        /// Left empty so no background fill is drawn under the control's own painting.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // Do Nothing
        }
    }
}

/*
 * A WinForms panel that does its own painting and draws through an off-screen buffer, so each
 * repaint shows in one step.
 */
using System.Windows.Forms;

namespace CysaRex.Item
{
    public class DoubleBufferedPanel : Panel
    {
        public DoubleBufferedPanel()
        {
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.DoubleBuffer | System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
        }
    }
}

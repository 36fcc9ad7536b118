/*
 * A flow layout panel set to paint itself, entirely in WM_PAINT, through a double buffer.
 */
using System.Windows.Forms;
namespace CysaRex.Item
{
    public class DobleBufferedFlowLayoutPanel : FlowLayoutPanel
    {
        public DobleBufferedFlowLayoutPanel()
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
        }
    }
}

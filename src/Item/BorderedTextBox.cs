/*
 * Wraps a borderless text box in four one-pixel grey edge strips; the Text property reads and
 * writes that inner box directly.
 */
namespace CysaRex.Item
{
    public partial class BorderedTextBox : System.Windows.Forms.UserControl
    {
        public BorderedTextBox()
        {
            InitializeComponent();
        }

        public string Text
        {
            get
            {
                return this.textBoxState.Text;
            }
            set
            {
                this.textBoxState.Text = value;
            }
        }
    }
}

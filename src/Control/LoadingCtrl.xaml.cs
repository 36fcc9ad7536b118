using System.Windows.Controls;

namespace CysaRex.Control
{
    /// <summary>
    /// Loading view shown over a list while its data is fetched; its owner switches Visibility.
    /// </summary>
    public partial class LoadingCtrl : UserControl
    {
        public LoadingCtrl()
        {
            InitializeComponent();
        }
    }
}

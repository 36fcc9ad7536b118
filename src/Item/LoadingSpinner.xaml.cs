using System.Windows;
using System.Windows.Controls;

namespace CysaRex.Item
{
    /// <summary>
    /// LoadingSpinner.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class LoadingSpinner : UserControl
    {
        /// <summary>
        /// All of the layout lives in the XAML.
        /// </summary>
        public LoadingSpinner()
        {
            InitializeComponent();            
        }
    }

    
}

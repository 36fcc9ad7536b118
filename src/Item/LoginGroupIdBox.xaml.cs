using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace CysaRex.Item
{
    /// <summary>
    /// LoginGroupIdBox.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class LoginGroupIdBox : UserControl
    {
        /// <summary>
        /// The text typed into the box; setting it also raises TextChanged, so the hint updates.
        /// </summary>
        public string MobileID //로그인에서 사용할 아이디 입력 텍스트
        {
            get { return this.textBox.Text; }
            set { this.textBox.Text = value; }
        }


        public LoginGroupIdBox()
        {
            InitializeComponent();
        }

        private void textBox_TextChanged(object sender, TextChangedEventArgs e)  //텍스트 변경감지
        {
            // The hint text sits behind a transparent box and shows only while the box is empty.
            if (this.textBox.Text.Length > 0)                   //텍스트 입력박스 길이에 따라 워터마크 사용여부결정
            {
                this.txtBlockWaterMark.Visibility = Visibility.Hidden;
            }
            else
            {
                this.txtBlockWaterMark.Visibility = Visibility.Visible;
            }

        }

        /// <summary>
        /// Runs once the grid is in a window, when a presentation source exists.
        /// </summary>
        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            // The cast gives null if the control is not hosted in an HwndSource window.
            HwndSource hwndSource = PresentationSource.FromVisual(this) as HwndSource;
            //set software only rendering on the HwndSource's CompositionTarget
            hwndSource.CompositionTarget.RenderMode = RenderMode.SoftwareOnly;
        }

    }
}

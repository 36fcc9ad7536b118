using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace CysaRex.Item
{
    /// <summary>
    /// LoginTextBox.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class LoginTextBox : UserControl
    {
        /// <summary>
        /// The text typed into the box; setting it raises TextChanged, so the hint updates.
        /// </summary>
        public string ID //로그인에서 사용할 아이디 입력 텍스트
        {
            get { return this.textBox.Text; }
            set { this.textBox.Text = value; }
        }
        public LoginTextBox()
        {
            InitializeComponent();
        }

        private void textBox_TextChanged(object sender, TextChangedEventArgs e) //텍스트 변경감지
        {
            // Hint shows only while the box is empty.
            if (this.textBox.Text.Length > 0)                                       //텍스트 입력박스 길이에 따라 워터마크 사용여부결정
            {
                this.txtBlockWaterMark.Visibility = Visibility.Hidden;
            }
            else
            {
                this.txtBlockWaterMark.Visibility = Visibility.Visible;
            }

        }
        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            // Changing RenderMode affects every element in the same window.
            HwndSource hwndSource = PresentationSource.FromVisual(this) as HwndSource;
            //set software only rendering on the HwndSource's CompositionTarget
            hwndSource.CompositionTarget.RenderMode = RenderMode.SoftwareOnly;
        }
    }
}

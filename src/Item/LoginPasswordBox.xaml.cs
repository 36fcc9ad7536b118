/*
 * A login password field that shows a watermark text while the password box is empty and switches
 * its hosting window to software rendering once loaded. PWD reads and writes the password as a
 * plain string.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
namespace CysaRex.Item
{
    /// <summary>
    /// LoginPasswordBox.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class LoginPasswordBox : UserControl
    {
        public string PWD    //로그인에서 사용할 패스워드 입력 텍스트
        {
            get { return this.passwordBox.Password; }
            set { this.passwordBox.Password = value; }
        }
        public LoginPasswordBox()
        {
            InitializeComponent();
        }

        private void passwordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            // Any character hides the watermark, and clearing the field shows it again, including
            // when PWD is set to an empty string.
            if (this.passwordBox.Password.Length > 0)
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
            // The render mode belongs to the hosting window, so every element in that window is
            // drawn in software, not just this control.
            HwndSource hwndSource = PresentationSource.FromVisual(this) as HwndSource;
            //set software only rendering on the HwndSource's CompositionTarget
            hwndSource.CompositionTarget.RenderMode = RenderMode.SoftwareOnly;
        }
    }
}

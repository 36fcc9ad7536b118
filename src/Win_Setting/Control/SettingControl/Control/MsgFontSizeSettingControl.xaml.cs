/*
 * Lets the user pick the message font size from three radio buttons (12, 14, 16) or a combo box
 * (18, 20, 22, 24). Both write the shared Info.OptionInfo.MsgFontSize and then push the new size
 * to the open post box, post and post-write windows. Picking from one group clears the other, so
 * at most one of them shows the current size. The constructor shows the stored size in the combo
 * box, and the Grid_Loaded handler shows it in the radio buttons.
 */
using CysaRex.Properties;
using CysaRex.Win_Post;
using CysaRex.Win_PostBox;
using CysaRex.Win_PostWrite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace CysaRex.Win_Setting.Control.SettingControl.Control
{
    /// <summary>
    /// MsgFontSizeSettingControl.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MsgFontSizeSettingControl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Stays true only while the constructor sets the initial combo index, so the selection
        /// change that assignment may raise is not taken as a user choice.
        /// </summary>
        bool bFirst = true;
        public MsgFontSizeSettingControl()
        {
            InitializeComponent();

            // Sizes outside 18 to 24, such as 14, leave the combo box unselected.
            switch (Info.OptionInfo.MsgFontSize)
            {
                case 18:
                    comboBox.SelectedIndex = 0;
                    break;
                case 20:
                    comboBox.SelectedIndex = 1;
                    break;
                case 22:
                    comboBox.SelectedIndex = 2;
                    break;
                case 24:
                    comboBox.SelectedIndex = 3;
                    break;
            }

            // Also cleared here in case no selection change ran, for example when the stored size
            // is 12 and the switch matches nothing.
            bFirst = false;
        }

        private void MsgFontSize_Click(object sender, RoutedEventArgs e)
        {
            RadioButton radioButton = sender as RadioButton;
            if ((radioButton == null))
                return;

            // A radio button with any other name leaves the stored size unchanged but still clears
            // the combo box and re-applies the size below.
            if (radioButton.Name == "radioX1")
            {
                Info.OptionInfo.MsgFontSize = 12;
            }
            else if (radioButton.Name == "radioX2")
            {
                Info.OptionInfo.MsgFontSize = 14;
            }
            else if (radioButton.Name == "radioX3")
            {
                Info.OptionInfo.MsgFontSize = 16;
            }

            // If this raises comboBox_SelectionChanged, index -1 matches no case there, so the
            // radio size just stored is kept.
            comboBox.SelectedIndex = -1;

            ChangeAllMsgFontSize();
        }

        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            if (sender is Grid)
            {
                // 초기에 설정된 폰트사이즈 확인
                int nSize = CysaRex.Info.OptionInfo.MsgFontSize;

                // Returns as soon as one button is checked; only an unmatched size, such as 20,
                // reaches the line that clears all three.
                switch (nSize)
                {
                    case 12:
                        radioX1.IsChecked = true;
                        return;
                    case 14:
                        radioX2.IsChecked = true;
                        return;
                    case 16:
                        radioX3.IsChecked = true;
                        return;
                }

                // Setting IsChecked from code does not raise Click, so MsgFontSize_Click does not
                // run and the stored size is unchanged.
                radioX1.IsChecked = radioX2.IsChecked = radioX3.IsChecked = false;
            }
            
        }

        /// <summary>
        /// 콤보 박스 선택 방법
        ///  선택 후 바로 콤보박스 리스트에서 아이템 바로 적용 후  폰트싸이즈 적용
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {

                // Consumes the one change raised by the constructor's initial selection and skips
                // applying it.
                if (bFirst)
                {
                    bFirst = false;
                    return;
                }

                int nIndex = comboBox.SelectedIndex;

                // Maps the index to the size, for example index 2 to 22. Index -1, from clearing
                // the selection, sets nothing.
                switch (nIndex)
                {
                    case 0:
                        CysaRex.Info.OptionInfo.MsgFontSize = 18;
                        radioX1.IsChecked = radioX2.IsChecked = radioX3.IsChecked = false;
                        break;
                    case 1:
                        CysaRex.Info.OptionInfo.MsgFontSize = 20;
                        radioX1.IsChecked = radioX2.IsChecked = radioX3.IsChecked = false;
                        break;
                    case 2:
                        CysaRex.Info.OptionInfo.MsgFontSize = 22;
                        radioX1.IsChecked = radioX2.IsChecked = radioX3.IsChecked = false;
                        break;
                    case 3:
                        CysaRex.Info.OptionInfo.MsgFontSize = 24;
                        radioX1.IsChecked = radioX2.IsChecked = radioX3.IsChecked = false;
                        break;
                }

                ChangeAllMsgFontSize();
            }
            catch (Exception)
            {
                // Any failure while storing or applying the size resets the stored size to 12.
                // Windows that were already updated are not changed back.
                CysaRex.Info.OptionInfo.MsgFontSize = 12;
            }
            
        }

        // Option 에 설정 값에 다라서 팝업리스트 폰트 사이즈 조정
        private void ChangeAllMsgFontSize()
        {
            // 포스트박스
            PostBoxForm fmPostBox = Service.Common.GetPostBox();
            // No size is passed to the windows, so the new value exists only in
            // Info.OptionInfo.MsgFontSize.
            if (fmPostBox != null)
            {
                fmPostBox.ChangeMsgFontSize();
            }

            // 포스트
            IEnumerable<PostForm> arrPostForm = Service.Common.GetPostForms();
            // A null or empty sequence skips the loop. Count() walks the sequence once before the
            // foreach walks it again.
            if (arrPostForm != null && arrPostForm.Count() > 0)
            {
                foreach (var form in arrPostForm)
                {
                    form.ChangeMsgFontSize();
                }
            }

            // 게시글
            IEnumerable<PostWriteForm> arrPostWriteForm = Service.Common.GetPostWriteForms();
            if (arrPostWriteForm != null && arrPostWriteForm.Count() > 0)
            {
                foreach (var form in arrPostWriteForm)
                {
                    form.ChangeMsgFontSize();
                }
            }
            
        }
    }
}

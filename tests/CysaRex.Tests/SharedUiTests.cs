/*
 * Drives shared WinForms controls on a test display: the message box's buttons and result,
 * theme-dependent images of check boxes and image buttons, a combo's preselected index, and the
 * member picker's rules on duplicates and on the user. The constructor calls TestDisplay.Ensure
 * before each test so forms can be created. The action given to WhenOpen reads the opened
 * MsgBoxForm's state and presses a button, and that ends MsgBox.Show with the button's result.
 */
using CysaRex.ButtonControl;
using CysaRex.DB;
using CysaRex.Info;
using CysaRex.PopupWin;
using CysaRex.Service;
using CysaRex.Win_Add.Control;
using CysaRex.Win_MsgBox;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CysaRex.Tests
{
    public class SharedUiTests
    {
        public SharedUiTests()
        {
            TestDisplay.Ensure();
        }

        [Fact]
        public void MessageBoxOffersCancelOnlyWhenAskedAndReturnsTheButtonPressed()
        {
            // It starts as true, so if the action never runs, the following Assert.False fails.
            bool cancelShown = true;
            TestDisplay.WhenOpen<MsgBoxForm>(f => { cancelShown = f.btnCancel.Visible; f.btnOk.PerformClick(); });
            // The Ok-only overload must hide Cancel and return OK once the OK button is pressed.
            Assert.Equal(DialogResult.OK, MsgBox.Show("", "sent", MsgBoxForm.MsgShow.Ok));
            Assert.False(cancelShown);

            TestDisplay.WhenOpen<MsgBoxForm>(f => { cancelShown = f.btnCancel.Visible; f.btnCancel.PerformClick(); });
            // The OKCancel overload shows Cancel, and pressing it returns Cancel.
            Assert.Equal(DialogResult.Cancel, MsgBox.Show("", MessageBoxButtons.OKCancel, "recall?", MsgBoxForm.MessageBoxIcon.Error));
            Assert.True(cancelShown);
        }

        [Fact]
        public void CheckBoxFollowsTheThemeSettingButNotOnTheLoginWindow()
        {
            SettingInfo.AppSettingInfo = new SettingInfo { SELECT_THEME = "orange" };
            using (var chk = new CCheckBox { Checked = true })
            using (var login = new CCheckBox { Checked = true, IsLogin = true })
            {
                chk.ChangeTheme();
                login.ChangeTheme();
                // The pixel at (2, 2) of the checked image must take the orange theme's colour.
                Assert.Equal(Color.FromArgb(246, 138, 96).ToArgb(), ((Bitmap)chk.Image).GetPixel(2, 2).ToArgb());
                // The login window's check box keeps an image whose sampled pixel is fully
                // transparent (alpha 0), whatever the theme.
                Assert.Equal(0, ((Bitmap)login.Image).GetPixel(2, 2).A);

                // A name that is no theme keeps the colour already chosen.
                SettingInfo.AppSettingInfo.SELECT_THEME = "purple";
                chk.ChangeTheme();
                Assert.Equal(Color.FromArgb(246, 138, 96).ToArgb(), ((Bitmap)chk.Image).GetPixel(2, 2).ToArgb());
            }
        }

        [Fact]
        public void ImageButtonsLoadTheImagesOfTheChosenTheme()
        {
            typeof(Program).GetProperty("Dir").SetValue(null, System.AppDomain.CurrentDomain.BaseDirectory);
            // The plain image is 3×3 and the gray one 5×5, so an image's width tells which set a
            // control loaded.
            string plain = System.IO.Path.GetTempFileName(), gray = System.IO.Path.GetTempFileName();
            using (var image = new Bitmap(3, 3)) image.Save(plain, System.Drawing.Imaging.ImageFormat.Png);
            using (var image = new Bitmap(5, 5)) image.Save(gray, System.Drawing.Imaging.ImageFormat.Png);
            SettingInfo.AppSettingInfo = new SettingInfo { SELECT_THEME = "gray" };
            using (var toggle = new ToggleControl
            {
                DefImgUri = plain, OverImgUri = plain, DownImgUri = plain, DefToggleImgUri = plain, OverToggleImgUri = plain, DownToggleImgUri = plain,
                DefImgUriGray = gray, OverImgUriGray = gray, DownImgUriGray = gray, DefToggleImgUriGray = gray, OverToggleImgUriGray = gray, DownToggleImgUriGray = gray
            })
            using (var button = new ImgBtnControl { IsTheme = true, DefImgUri = plain, OverImgUri = plain, DownImgUri = plain, DefImgUriGray = gray, OverImgUriGray = gray, DownImgUriGray = gray })
            {
                toggle.ChangeTheme();
                button.ChangeTheme();
                // A width of 5 for both controls shows that both loaded the gray set for the
                // "gray" theme.
                Assert.Equal(new[] { 5, 5 }, new[] { toggle.DefImg.Width, button.DefImg.Width });
            }
        }

        [Fact]
        public void ComboKeepsTheChoiceMadeBeforeItIsShown()
        {
            // As the settings controls fill their combos from the saved setting before showing.
            // Its arrow images load from the program folder by their Windows paths.
            typeof(Program).GetProperty("Dir").SetValue(null, System.AppDomain.CurrentDomain.BaseDirectory);
            using (var form = new Form())
            {
                var combo = new ComboControl();
                combo.ComboItems.Add("A");
                combo.ComboItems.Add("B");
                combo.ComboItems.Add("C");
                // The index is zero-based, so 2 picks "C" while the control is not yet shown.
                combo.SetIndex(2);
                form.Controls.Add(combo);
                form.Show();
                Assert.Equal("C", combo.SelectItem);
            }
        }

        [Fact]
        public void PickerTakesEachMemberOnceAndTheUserOnlyForPosts()
        {
            // The logged-in user is empSeq "1", which the picker treats differently per mode.
            UserInfo.loginInfo = new Service.ResponseService.LoginResult { empSeq = "1" };
            var chat = new AddMemCollection(false);
            chat.Add(new MemberInfo { InfoType = "u", InfoSeq = "1" });
            chat.Add(new MemberInfo { InfoType = "u", InfoSeq = "2" });
            chat.Add(new MemberInfo { InfoType = "u", InfoSeq = "2" });
            chat.Add(new MemberInfo { InfoType = "d", InfoSeq = "10" });
            // In chat mode (false), the user "1" is dropped, the second "2" is a duplicate, and
            // the department "d" is dropped, so only "2" remains.
            Assert.Equal(new[] { "2" }, chat.Select(m => m.InfoSeq));

            var post = new AddMemCollection(true);
            post.Add(new MemberInfo { InfoType = "u", InfoSeq = "1" });
            post.Add(new MemberInfo { InfoType = "d", InfoSeq = "10" });
            post.Add(new MemberInfo { InfoType = "d", InfoSeq = "10" });
            // In post mode (true), the user and departments are kept, and a duplicate is
            // recognised by seq and type together.
            Assert.Equal(new[] { "1|u", "10|d" }, post.Select(m => m.InfoSeq + "|" + m.InfoType));

            // A removed member can be picked again.
            post.Remove(post[1]);
            post.Add(new MemberInfo { InfoType = "d", InfoSeq = "10" });
            // After removing "10|d", adding it again is accepted and the count is back to 2.
            Assert.Equal(2, post.Count);

            // One picked before the picker opens, as TextTabControl passes them on.
            var reopened = new AddMemCollection(post.ToList());
            reopened.Add(new MemberInfo { InfoType = "u", InfoSeq = "1" });
            Assert.Equal(2, reopened.Count);
        }
    }
}

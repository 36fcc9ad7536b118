using CysaRex.PopupWin;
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
        public void PasswordPopupGivesTheHashThatLoginKeeps()
        {
            using (var pw = new PopupPw())
            {
                TestDisplay.WhenOpen<PopupPw>(f =>
                {
                    f.Controls.OfType<TextBox>().Single().Text = "secret";
                    ((Button)f.AcceptButton).PerformClick();
                });
                Assert.Equal(DialogResult.OK, pw.ShowDialog());
                Assert.Equal("2bb80d537b1da3e38bd30361aa855686bde0eacd7162fef6a25fe97bf527a25b", pw.PW);
                Assert.Equal(pw.PW, PopupPw.SHA256Hash("secret"));
            }
        }
    }
}

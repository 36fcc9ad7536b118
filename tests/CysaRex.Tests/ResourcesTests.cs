/*
 * Checks that the program's embedded resource tables load: strings, formatted strings, bitmaps and
 * sound bytes through the generated Resources class, and form resources through ResourceManager by
 * the form's type name. The last test reads the chat toolbar's source text and takes each
 * Resources key named in the menu handler. It then asserts that the popup dispatch holds a case
 * label equal to that key's current string, so changing a menu text without its case fails.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using CysaRex.Properties;
using Xunit;

namespace CysaRex.Tests
{
    public class ResourcesTests
    {
        [Fact]
        public void TextsImagesAndSoundsLoadFromTheEmbeddedTable()
        {
            Assert.Equal("로그인", Resources.LoginForm_Login);
            // Formatting with 7 fills the text's placeholder; the assertion needs the 7 to appear
            // in the result.
            Assert.Contains("7", string.Format(Resources.PostWriteWin_FileCntOvereat, 7));
            Assert.Contains("\n", Resources.Messages.Msg_SendMessageFail);
            Assert.IsType<Bitmap>(Resources.close_on);
            Assert.True(Resources.notification.Length > 0);
        }

        [Fact]
        public void FormResourcesLoadUnderTheFormsTypeName()
        {
            // ComponentResourceManager(typeof(X)) looks up "<namespace>.<class>.resources";
            // the forms themselves are not in the build yet, so the same names are asked directly.
            var chat = new ResourceManager("CysaRex.Win_Chat.ChattingRoom", typeof(Resources).Assembly);
            Assert.IsType<Icon>(chat.GetObject("$this.Icon"));
            Assert.IsAssignableFrom<Image>(chat.GetObject("pbSecret.Image"));

            var org = new ResourceManager("CysaRex.Control.ItemControl.OrgControl", typeof(Resources).Assembly);
            // The stored object must come back as a List<TreeNode>, or the cast throws before
            // Assert.Empty runs.
            Assert.Empty((List<TreeNode>)org.GetObject("treeOrg.SelectedNodes"));
        }

        /// <summary>
        /// CallerFilePath fills in this source file's path at compile time, so the source tree is
        /// found from the test's own location rather than the output folder.
        /// </summary>
        private static string Here([CallerFilePath] string path = "") => path;

        [Fact]
        public void EachChatMenuTextReachesACaseOfTheMenuDispatch()
        {
            // ChattingRoom holds WPF types and does not load here: its menu and dispatch are read from its source.
            string source = File.ReadAllText(Path.Combine(Path.GetDirectoryName(Here()), "..", "..", "src", "Win_Chat", "ChattingRoom.Toolbar.cs"));
            // The slices rely on the order btnMenu_Click, then Popup_PopupClick, then SetMark( in
            // the file; if any marker is missing or out of order, Substring fails on a negative
            // index or length.
            int menu = source.IndexOf("void btnMenu_Click"), dispatch = source.IndexOf("void Popup_PopupClick"), end = source.IndexOf("void SetMark(");
            string cases = source.Substring(dispatch, end - dispatch);
            // A key such as Resources.X is looked up by name at run time, and its text must appear
            // exactly as case "text": in the dispatch slice.
            foreach (Match name in Regex.Matches(source.Substring(menu, dispatch - menu), @"Resources\.(\w+)"))
                Assert.Contains("case \"" + Resources.ResourceManager.GetString(name.Groups[1].Value) + "\":", cases);
        }
    }
}

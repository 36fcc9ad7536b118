using System;
using System.Windows.Forms;

namespace CysaRex.Item
{
    /// <summary>
    /// WinForms rich text box whose Ctrl+V pastes plain text only and whose Alt+Enter inserts a
    /// line break.
    /// </summary>
    public class CRichTextBox : RichTextBox
    {
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.Control | Keys.V))
            {
                try
                {
                    // Returning true swallows the keystroke, so nothing is pasted when the
                    // clipboard holds no usable text.
                    if (!System.Windows.Forms.Clipboard.ContainsText())
                        return true;

                    var clipboardText = System.Windows.Forms.Clipboard.GetData(DataFormats.UnicodeText) as string;
                    if (string.IsNullOrEmpty(clipboardText))
                        return true;

                    // Writing the text back replaces every other clipboard format, so Paste()
                    // below inserts the Unicode text without formatting or images.
                    System.Windows.Forms.Clipboard.SetText(clipboardText);

                    this.Paste();

                    // Indicate that we've already processed this command.
                    return true;
                }
                catch (Exception)
                {
                    // Do nothing here; just fall through to the base code.
                }
            }
            // Keys.Alt value : 262144 // 줄바꿈 수정
            else if (keyData == (Keys.Alt | Keys.Enter))
            {
                int position = this.SelectionStart;
                var text = this.Text.Insert(position, Environment.NewLine);
                this.Text = text;
                // IndexOf starts at position, where the newline was just inserted, so the caret
                // goes to position + 1.
                this.SelectionStart = text.IndexOf(Environment.NewLine, position) + 1;
                return base.ProcessCmdKey(ref msg, keyData);
            }

            // Indicate that this command is still to be processed.
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}

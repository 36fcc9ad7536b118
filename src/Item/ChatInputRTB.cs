using System.Windows.Controls;

namespace CysaRex.Item
{
    /// <summary>
    /// The chat window's input box. ChatRichTextBox handles its Enter, paste, copy and editing
    /// commands; Shift+Enter and Ctrl+Enter keep the rich text box's own line break.
    /// </summary>
    public class ChatInputRTB : RichTextBox
    {
    }
}

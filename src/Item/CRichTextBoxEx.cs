/*
 * Extends the WPF rich text box so that copying builds its own plain-text version of the
 * selection. When IsSecret is "Y" and RoomType is "5" or "6", the copy is cancelled. Otherwise the
 * copy handler first walks the selection and queues the text of embedded TextBlocks and of
 * whitespace-only runs. It then parses the XAML form of the copied data and joins the text of its
 * Run elements, putting the next queued entry in place of each blank run. The result replaces both
 * plain-text clipboard formats, and any exception is logged.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Xml;

namespace CysaRex.Item
{
    public class CRichTextBoxEx : RichTextBox
    {
        private static ILogger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Registered with null metadata, so the value is false until it is set or bound.
        /// </summary>
        public static readonly DependencyProperty IsSendProperty = DependencyProperty.Register("IsSend", typeof(bool), typeof(CRichTextBoxEx), null);
        public bool IsSend
        {
            get { return (bool)GetValue(IsSendProperty); }
            set { SetValue(IsSendProperty, value); }
        }

        /// <summary>
        /// Read only by the copy handler, which compares it with "Y" using a case-sensitive ordinal
        /// comparison.
        /// </summary>
        public static readonly DependencyProperty IsSecretProperty = DependencyProperty.Register("IsSecret", typeof(string), typeof(CRichTextBoxEx), null);
        public string IsSecret
        {
            get { return (string)GetValue(IsSecretProperty); }
            set { SetValue(IsSecretProperty, value); }
        }

        public static readonly DependencyProperty RoomTypeProperty = DependencyProperty.Register("RoomType", typeof(string), typeof(CRichTextBoxEx), null);
        public string RoomType
        {
            get { return (string)GetValue(RoomTypeProperty); }
            set { SetValue(RoomTypeProperty, value); }
        }

        public CRichTextBoxEx()
        {
            // The handler runs whenever this box puts a selection into a data object, before the
            // data reaches the clipboard.
            DataObject.AddCopyingHandler(this, new DataObjectCopyingEventHandler(MyCopyCommand));
        }

        void MyCopyCommand(object sender, DataObjectCopyingEventArgs e)
        {
            try
            {
                // The copy is blocked only when both conditions hold. Cancelling stops the data
                // object from being produced at all.
                if (!String.IsNullOrEmpty(IsSecret) && IsSecret.Equals("Y"))
                {
                    if (RoomType == "5" || RoomType == "6")
                    {
                        e.CancelCommand();
                        return;
                    }
                }

                // Entries are queued in document order and taken out in the same order as blank
                // Run elements appear in the XAML. The two sequences must line up for each item to
                // land in the right place.
                Queue<string> emoticonList = new Queue<string>();
                TextSelection selection = this.Selection;
                TextPointer selectionStart = selection.Start;
                TextPointer selectionEnd = selection.End;

                // The loop only ends at the end of the document, not at the selection end.
                // Positions outside the selection are filtered out by the Contains checks on each
                // element's content.
                for (TextPointer tp = selectionStart; tp != null; tp = tp.GetNextContextPosition(LogicalDirection.Forward))
                {
                    InlineUIContainer inlineUIContainer = tp.Parent as InlineUIContainer;
                    Run runParent = tp.Parent as Run;
                    if (inlineUIContainer != null && selection.Contains(inlineUIContainer.ContentStart) &&
                        selection.Contains(inlineUIContainer.ContentEnd))
                    {
                        // The cast assumes the hosted child is a TextBlock. Any other child
                        // throws, the outer catch logs the error, and the copied data is left
                        // unchanged. The extra advance here, plus the loop's own step, moves past
                        // the element's content.
                        emoticonList.Enqueue(((TextBlock)inlineUIContainer.Child).Text);
                        tp = tp.GetNextContextPosition(LogicalDirection.Forward);
                    }
                    else if (runParent != null && selection.Contains(runParent.ContentStart) &&
                        selection.Contains(runParent.ContentEnd) && String.IsNullOrWhiteSpace(runParent.Text))
                    {
                        emoticonList.Enqueue(runParent.Text);
                        tp = tp.GetNextContextPosition(LogicalDirection.Forward);
                    }
                }

                // With no Unicode text, even after conversion, the default data object is left as
                // it is.
                if (!e.DataObject.GetDataPresent(DataFormats.UnicodeText, true))
                {
                    return;
                }

                // If no XAML format is present, xamlText is null, LoadXml throws, and the error is
                // only logged.
                var xamlText = e.DataObject.GetData(DataFormats.Xaml) as string;
                XmlDocument xamlDoc = new XmlDocument();
                // With a null resolver, no external DTDs or entities are fetched while parsing.
                xamlDoc.XmlResolver = null;
                xamlDoc.LoadXml(xamlText);
                XmlNodeList nodeRunList = xamlDoc.GetElementsByTagName("Run");
                string copyText = String.Empty;
                for (int j = 0; j < nodeRunList.Count; j++)
                {
                    if (nodeRunList[j].Name == "Run")
                    {
                        // A blank run takes the next queued item. For example, runs "Hi", "",
                        // "there" with queue ["(smile)"] give "Hi(smile)there". When the queue is
                        // empty, Dequeue throws and the run is skipped.
                        if (String.IsNullOrWhiteSpace(nodeRunList[j].InnerText))
                        {
                            try
                            {
                                copyText += emoticonList.Dequeue();
                            }
                            catch (Exception ex)
                            {
                                continue;
                            }
                        }
                        else
                        {
                            copyText += nodeRunList[j].InnerText;
                        }
                    }
                }

                // Both formats are overwritten so that targets reading either Unicode or ANSI text
                // get the same string.
                e.DataObject.SetData(DataFormats.UnicodeText, copyText);
                e.DataObject.SetData(DataFormats.Text, copyText);
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }
    }
}

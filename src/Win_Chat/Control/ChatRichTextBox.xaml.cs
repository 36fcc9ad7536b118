/*
 * A WPF user control that serves as a chat input box. It turns pasted images and files into file
 * paths for the DropFile event, rebuilds copied text so mention chips survive as plain text, and
 * offers an @-mention popup. Typing "@" opens a popup filled from the GetRecvEmpList event. Text
 * typed after the "@" starts a background search whose results refill the popup, and Enter or a
 * click on an entry calls InputAtTag, which replaces the typed "@text" with an inline chip holding
 * an AtObj. GetText later serializes the paragraphs, runs, line breaks and chips into one string.
 * Several handlers share three fields: m_menstionStart marks where the current mention began,
 * m_bIsChangingAt makes TextChanged ignore chip insertion, and m_bIsCut passes a Cut from the
 * command handler to the copying handler.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.ComponentModel;
using System.Threading;
using System.Windows.Media;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Windows.Documents;
using System.Windows.Media.Imaging;
using System.Xml;

using CysaRex.DB.Org;
using CysaRex.ObjData;
using CysaRex.Info;
using CysaRex.Service;

namespace CysaRex.Win_Chat.Control
{
    /// <summary>
    /// ChatRichTextBox.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ChatRichTextBox : UserControl
    {
        /// <summary>
        /// Used by the paste, copy and GetText paths; the other handlers log through
        /// Common.WriteErrorLog instead.
        /// </summary>
        private static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Receives the paths of dropped or clipboard files, or of a JPEG written to the Temp
        /// folder from a clipboard image. The event is invoked without a null check, so a
        /// subscriber must be attached before any drop or such paste.
        /// </summary>
        public delegate void DropHandler(string[] fileList);
        /// <summary>
        /// Raised when plain Enter is pressed in the focused box while the popup is closed. It is
        /// invoked directly, so a subscriber is a precondition for pressing Enter.
        /// </summary>
        public delegate void SendChat();
        /// <summary>
        /// Supplies the people offered for mentions. It is called on the UI thread when "@" is
        /// typed and on the worker thread during each search, so the handler must tolerate both
        /// threads.
        /// </summary>
        public delegate List<Emp> RecvEmpList();
        public event DropHandler DropFile;
        public event SendChat SendMessage;
        public event RecvEmpList GetRecvEmpList;

        /// <summary>
        /// Holds the text after the current "@", with every "@" removed and the result trimmed.
        /// Each queued search reads it when it runs, so it always searches the newest value.
        /// </summary>
        private string LastSearchText { get; set; }
        /// <summary>
        /// When true, the control does not grab focus on becoming visible.
        /// </summary>
        public bool IsImmediatelyNotice { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool NoActivatedStart { get; set; }
        /// <summary>
        /// True only while InputAtTag edits the document. It lets TextChanged ignore that
        /// delete-and-insert, which would otherwise look like typing and reopen the popup.
        /// </summary>
        private bool m_bIsChangingAt = false;

        /// <summary>
        /// Position of the "@" that began the mention being typed, or null when no mention is
        /// active. InputAtTag deletes from here to the caret and inserts the chip here.
        /// </summary>
        private TextPointer m_menstionStart = null;
        /// <summary>
        /// True from the preview of a Cut with a non-empty selection until the copying handler that
        /// the Cut triggers has read it.
        /// </summary>
        private bool m_bIsCut = false;
        /// <summary>
        /// Created on first access through UserCollection. The popup list box is bound to this one
        /// instance in the constructor, so it is refilled with Clear and Add rather than being
        /// replaced.
        /// </summary>
        private ObservableCollection<Emp> m_userCollection = null;
        public ObservableCollection<Emp> UserCollection
        {
            get
            {
                if (m_userCollection == null) { m_userCollection = new ObservableCollection<Emp>(); }
                return m_userCollection;
            }
        }

        /// <summary>
        /// Created lazily by SearchUser with cancellation enabled. DoWork filters the names, and
        /// RunWorkerCompleted shows the result in the popup.
        /// </summary>
        private BackgroundWorker m_SearchUser = null;
        /// <summary>
        /// Serializes the thread-pool items that cancel and restart the worker, so two quick
        /// keystrokes cannot both call RunWorkerAsync on a busy worker.
        /// </summary>
        private readonly object m_searchLock = new object();
        public BackgroundWorker SearchUser
        {
            get
            {
                if (m_SearchUser == null)
                {
                    m_SearchUser = new BackgroundWorker();
                    m_SearchUser.WorkerSupportsCancellation = true;
                    m_SearchUser.DoWork += M_SearchUser_DoWork;
                    m_SearchUser.RunWorkerCompleted += M_SearchUser_RunWorkerCompleted;
                }
                return m_SearchUser;
            }
        }

        /// <summary>
        /// A fully transparent caret brush, used while text is selected; see
        /// MyRichText_SelectionChanged.
        /// </summary>
        SolidColorBrush transCaretColor = new SolidColorBrush(Color.FromArgb(0, 0, 0, 0));
        SolidColorBrush normalCaretColor = new SolidColorBrush(Color.FromRgb(0, 0, 0));

        /// <summary>
        /// Binds the popup list to UserCollection, defers focus to visibility changes, and hooks
        /// the paste and copy handlers of the rich text box.
        /// </summary>
        public ChatRichTextBox()
        {
            InitializeComponent();
            UserListBox.ItemsSource = UserCollection;
            this.IsVisibleChanged += ChatRichTextBox_IsVisibleChanged;
            // Image and file pastes are turned into files earlier, in MyRichText_PreviewExecuted.
            // Whatever reaches this handler is pasted as UnicodeText only, so any formatting in
            // the clipboard is dropped.
            DataObject.AddPastingHandler(MyRichText, (sender, evt) =>
            {
                try
                {
                    //텍스트 형식이 아닌 경우 취소
                    if(!Clipboard.ContainsText())
                    {
                        // Cancelling here stops the paste entirely, for example when the clipboard
                        // holds only a bitmap and the upload option blocks it.
                        evt.CancelCommand();
                        return;
                    }
                    //텍스트를 UnicodeText 형식으로 붙여넣음
                    evt.FormatToApply = DataFormats.UnicodeText;
                }
                catch (Exception ex)
                {
                    logger.Error(ex);
                }
            });

            // Works in two passes. The first walks the selection and queues, in document order,
            // the text of each fully selected chip and of each fully selected blank run. The
            // second reads the XAML copy of the selection, treats each blank Run there as one of
            // those items, and replaces it with the next queued text.
            DataObject.AddCopyingHandler(MyRichText, (sender, evt) =>
            {
                try
                {
                    // Its order must match the order of the blank runs in the XAML below, or chip
                    // names would land in the wrong places.
                    Queue<string> placeholderTextQueue = new Queue<string>();
                    TextSelection selection = MyRichText.Selection;
                    TextPointer t = selection.Start;
                    // The walk continues until GetNextContextPosition returns null at the document
                    // end. The Contains checks keep positions outside the selection from adding
                    // anything.
                    while (t != null)
                    {
                        InlineUIContainer inlineUI = t.Parent as InlineUIContainer;
                        Run run = t.Parent as Run;
                        // A chip counts only when both its start and end lie inside the selection,
                        // so a partly selected chip adds nothing. Both chip builders in this
                        // control use a TextBlock child, which the cast relies on.
                        if (inlineUI != null && selection.Contains(inlineUI.ContentStart) && selection.Contains(inlineUI.ContentEnd))
                        {
                            placeholderTextQueue.Enqueue((inlineUI.Child as TextBlock).Text);
                            t = t.GetNextContextPosition(LogicalDirection.Forward);
                        }
                        else if (run != null && selection.Contains(run.ContentStart) && selection.Contains(run.ContentEnd))
                        {
                            // Whitespace-only runs are queued with their own text, so they stay
                            // aligned with the blank runs met in the XAML pass.
                            if (string.IsNullOrWhiteSpace(run.Text))
                            {
                                placeholderTextQueue.Enqueue(run.Text);
                                t = t.GetNextContextPosition(LogicalDirection.Forward);
                            }
                        }
                        // After a chip or blank run the position has already moved once, so this
                        // second step skips past the element's closing edge.
                        t = t.GetNextContextPosition(LogicalDirection.Forward);
                    }

                    // Without a Unicode text form there is nothing to override, so the default
                    // clipboard data is kept.
                    if (!evt.DataObject.GetDataPresent(DataFormats.UnicodeText, true))
                    {
                        return;
                    }

                    string xaml = evt.DataObject.GetData(DataFormats.Xaml) as string;
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(xaml);
                    // If the XAML holds no Paragraph element, the Span elements are read instead.
                    XmlNodeList xl = xmlDoc.GetElementsByTagName("Paragraph");
                    if (xl.Count == 0)
                    {
                        xl = xmlDoc.GetElementsByTagName("Span");
                    }
                    string txt = string.Empty;
                    // Each element adds its runs' text and a "\n" for each LineBreak, then one
                    // trailing "\n". For example, two paragraphs holding "a" and "b" give
                    // "a\nb\n".
                    for (int x = 0; x < xl.Count; x++)
                    {
                        if (xl[x].ChildNodes.Count > 0)
                        {
                            for (int i = 0; i < xl[x].ChildNodes.Count; i++)
                            {
                                XmlNode xr = xl[x].ChildNodes[i];
                                if (xr.Name == "Run")
                                {
                                    if (string.IsNullOrWhiteSpace(xr.InnerText))
                                    {
                                        // If the queue is already empty, Dequeue throws, and the
                                        // catch below leaves the default clipboard text unchanged.
                                        txt += placeholderTextQueue.Dequeue();
                                        continue;
                                    }
                                    txt += xr.InnerText;
                                }
                                if (xr.Name == "LineBreak")
                                {
                                    txt += "\n";
                                }
                            }
                        }
                        txt += "\n";
                    }
                    // Both text formats are overwritten, so any consumer of either one receives
                    // the rebuilt string with chip names.
                    evt.DataObject.SetData(DataFormats.UnicodeText, txt);
                    evt.DataObject.SetData(DataFormats.Text, txt);

                    // This flag is set by the Cut branch of MyRichText_PreviewExecuted. It is
                    // reset before the selection is cleared, so a later plain copy keeps its
                    // selection.
                    if (m_bIsCut)
                    {
                        m_bIsCut = false;
                        selection.Text = string.Empty;
                    }
                }
                catch (Exception ex)
                {
                    logger.Error(ex);
                }
            });
        }

        public void ClearMemory()
        {
        }

        /// <summary>
        /// Focus is posted at ContextIdle priority, so it runs after the pending layout and input
        /// work of the newly shown control.
        /// </summary>
        private void ChatRichTextBox_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ContextIdle, new Action(() =>
                {
                    if (!IsImmediatelyNotice)
                    {
                        MyRichText.Focus();
                    }
                }));
            }
        }

        /// <summary>
        /// Closes the popup on cancellation, on an error, or when nothing matches. Otherwise it
        /// replaces the list with the results, opens the popup and preselects index 0, so Enter
        /// picks the first match.
        /// </summary>
        private void M_SearchUser_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                var result = e.Result as List<Emp>;

                if (e.Cancelled)
                {
                    // RunWorkerAsync is called from a thread-pool thread, which has no WPF
                    // synchronization context, so this handler can run off the UI thread. Every
                    // popup change is therefore marshalled through the dispatcher.
                    this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
                    {
                        popup.IsOpen = false;
                    }));
                    return;
                }
                if (e.Error != null)
                {
                    this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
                    {
                        popup.IsOpen = false;
                    }));
                    return;
                }


                if (result != null && result.Count > 0)
                {
                    this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
                    {
                        UserCollection.Clear();
                        foreach (var user in result)
                        {
                            UserCollection.Add(user);
                        }

                        popup.IsOpen = true;

                        UserListBox.SelectedIndex = 0;
                    }));
                    return;
                }

                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
                {
                    popup.IsOpen = false;
                }));
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("M_SearchUser_RunWorkerCompleted", this.GetType().Name, ex);
            }
        }

        /// <summary>
        /// Matches with String.Contains, which is case-sensitive: "ab" matches "xaby" but not "AB".
        /// Results are sorted by EmpName, then by OrderText. If the callback or the filter throws,
        /// the error is logged and Result stays null, so the completed handler closes the popup.
        /// </summary>
        private void M_SearchUser_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string txt = e.Argument as string;

                var lst = (from u in GetRecvEmpList()
                           where u.EmpName.Contains(txt)
                           orderby u.EmpName, u.OrderText
                           select u);

                e.Result = lst.ToList();
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("M_SearchUser_DoWork", this.GetType().Name, ex);
            }
        }

        /// <summary>
        /// Runs the mention popup after every edit. It detects a freshly typed "@", tracks where
        /// the mention started, and starts a search on the text typed after it.
        /// </summary>
        private void MyRichText_TextChanged(object sender, TextChangedEventArgs e)
        {
            // 알파멘션 옵션 적용 가능 여부
            if (!OptionInfo.UseAlphaMension) { return; }

            // Skipped while InputAtTag is replacing text; see m_bIsChangingAt.
            if (m_bIsChangingAt) { return; }
            try
            {
                // Offsets count symbols, so -1 is the symbol just before the caret. A null result
                // means the caret is too close to the document start.
                TextPointer pFrom = MyRichText.CaretPosition.GetPositionAtOffset(-2);
                TextPointer pTo = MyRichText.CaretPosition.GetPositionAtOffset(-1);

                if (pTo == null) { return; }

                // An "@" right before the caret opens the popup with the full, unfiltered list,
                // sorted by EmpName and then OrderText. Narrowing it is left to later keystrokes.
                if (new TextRange(pTo, MyRichText.CaretPosition).Text.Replace("\r\n", "").Equals("@"))
                {
                    m_menstionStart = MyRichText.CaretPosition.GetPositionAtOffset(-1);
                    this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
                    {
                        popup.IsOpen = false;
                        var lst = GetRecvEmpList().OrderBy(u => u.EmpName).ThenBy(u => u.OrderText);
                        UserCollection.Clear();
                        foreach (var user in lst)
                        {
                            UserCollection.Add(user);
                        }

                        UserListBox.SelectedIndex = 0;
                        popup.IsOpen = true;
                    }));
                }

                // When no mention is active yet, an "@" among the two symbols before the caret
                // also starts one, anchored two symbols back.
                if (pFrom != null)
                {
                    string tmp = new TextRange(pFrom, MyRichText.CaretPosition).Text;
                    if (m_menstionStart == null && tmp.Contains("@")) { m_menstionStart = pFrom; }
                }

                if (m_menstionStart != null)
                {
                    string txt = new TextRange(m_menstionStart, MyRichText.CaretPosition).Text.Replace("\r\n", "");

                    // Once the range from the anchor no longer contains an "@", for example after
                    // the "@" is deleted, the mention ends and the popup closes.
                    if (!txt.Contains("@"))
                    {
                        m_menstionStart = null;
                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            popup.IsOpen = false;
                        }));
                        return;
                    }

                    // For example, "@ab " gives the search text "ab". A lone "@" gives an empty
                    // string, so no search starts and the full list opened above stays visible.
                    LastSearchText = txt.Replace("@", "").Trim();
                    if (!string.IsNullOrWhiteSpace(LastSearchText.Trim()))
                    {
                        // The cancel-and-restart runs on a thread-pool thread, so waiting for a
                        // busy worker does not block typing in the UI.
                        ThreadPool.QueueUserWorkItem(o =>
                        {
                            try
                            {
                                lock (m_searchLock)
                                {
                                    if (SearchUser.IsBusy)
                                    {
                                        if (!SearchUser.CancellationPending)
                                        {
                                            SearchUser.CancelAsync();
                                        }
                                        while (SearchUser.IsBusy)
                                        {
                                            System.Windows.Forms.Application.DoEvents();
                                        }
                                        SearchUser.RunWorkerAsync(LastSearchText);
                                    }
                                    else
                                    {
                                        SearchUser.RunWorkerAsync(LastSearchText);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Common.WriteErrorLog("MyRichText_TextChanged-search", this.GetType().Name, ex);
                            }
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("MyRichText_TextChanged", this.GetType().Name, ex);
            }
        }

        /// <summary>
        /// Enter with the popup open inserts the selected person and does not send. Plain Enter in
        /// the focused box calls SendMessage. Shift+Enter or Ctrl+Enter returns early and leaves
        /// the key to the text box.
        /// </summary>
        private void MyRichText_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Return && popup.IsOpen)
                {
                    if (UserListBox.SelectedItem != null && UserListBox.SelectedItem is Emp)
                    {
                        InputAtTag(UserListBox.SelectedItem as Emp);
                        popup.IsOpen = false;
                    }
                    e.Handled = true;
                }
                else if (e.Key == Key.Return && MyRichText.IsFocused)
                {
                    if ((Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift ||
                        (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
                    {
                        return;
                    }
                    SendMessage();
                    e.Handled = true;
                }
                else if (popup.IsOpen && MyRichText.IsFocused)
                {
                    // Up and Down move the popup selection while focus stays in the text box. The
                    // selection is clamped to the list, so at index 0 Up does nothing.
                    if (e.Key == Key.Down || e.Key == Key.Up)
                    {
                        int x = UserListBox.SelectedIndex;
                        if (e.Key == Key.Down)
                        {
                            if ((x + 1) < UserListBox.Items.Count)
                            {
                                UserListBox.SelectedIndex = x + 1;
                            }
                        }
                        else if (e.Key == Key.Up)
                        {
                            if ((x - 1) >= 0)
                            {
                                UserListBox.SelectedIndex = x - 1;
                            }
                        }
                        UserListBox.ScrollIntoView(UserListBox.SelectedItem);
                        e.Handled = true;
                    }
                }

                // This runs in the preview phase, so a Backspace over an "@" ends the mention
                // before the character is removed. Left or Right always ends the mention and
                // closes the popup.
                if (e.Key == Key.Back)
                {
                    TextPointer t1 = MyRichText.CaretPosition.GetPositionAtOffset(-1);
                    if (t1 != null && new TextRange(t1, MyRichText.CaretPosition).Text.Replace("\r\n", "").Equals("@"))
                    {
                        m_menstionStart = null;
                        popup.IsOpen = false;
                    }
                }
                else if (e.Key == Key.Left || e.Key == Key.Right)
                {
                    m_menstionStart = null;
                    popup.IsOpen = false;
                }
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("MyRichText_PreviewKeyDown", this.GetType().Name, ex);
            }
        }

        /// <summary>
        /// Setting the whole range's Text removes everything, including chips.
        /// </summary>
        public void ClearText()
        {
            TextRange tr = new TextRange(MyRichText.Document.ContentStart, MyRichText.Document.ContentEnd);
            tr.Text = "";
        }

        public string GetText()
        {
            string text = string.Empty;
            try
            {
                foreach (Block block in MyRichText.Document.Blocks)
                {
                    // Every block is cast to Paragraph. A block of any other type makes the cast
                    // null, the loop throws, and the catch returns an empty string.
                    foreach (Inline inline in (block as Paragraph).Inlines)
                    {
                        Run r = inline as Run;
                        InlineUIContainer ic = inline as InlineUIContainer;
                        LineBreak l = inline as LineBreak;

                        // 일반 텍스트
                        if (r != null)
                        {
                            text += r.Text;
                        }
                        // 알파멘션
                        else if (ic != null && ic.Child is TextBlock)
                        {
                            TextBlock t = ic.Child as TextBlock;
                            if (t.Tag != null)
                            {
                                AtObj at = t.Tag as AtObj;
                                if (at != null)
                                {
                                    // For example, EmpSeq 7 with EmpName "A" gives
                                    // |>@empseq="7",name="A"@<|. A chip whose Tag is not an AtObj
                                    // adds nothing.
                                    text += string.Format(@"|>@empseq=""{0}"",name=""{1}""@<|", at.EmpSeq, at.EmpName);
                                }
                            }
                        }
                        else if (l != null)
                        {
                            text += "\r\n";
                        }
                    }
                    text += "\r\n";
                }
                
                // The suffix is stripped only when the text is longer than "\r\n". For example,
                // "hi\r\n" becomes "hi", but an empty document yields "\r\n", which is returned
                // unchanged.
                if(text.Length - ("\r\n".Length) > 0)
                {
                    text = text.Substring(0, text.Length - ("\r\n".Length));
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                text = string.Empty;
            }
            return text;
        }

        private void MyRichText_Drop(object sender, DragEventArgs e)
        {
            try
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    string[] fileList = (string[])e.Data.GetData(DataFormats.FileDrop);
                    if (fileList.Length > 0)
                    {
                        // Only existing files are kept, so folders are dropped. The filtered array
                        // can end up empty and is still passed to DropFile.
                        fileList = fileList.Where(f => System.IO.File.Exists(f)).ToArray();
                        DropFile(fileList);
                    }
                }
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("MyRichText_Drop", this.GetType().Name, ex);
            }
        }

        private void MyRichText_DragEnter(object sender, DragEventArgs e)
        {
            try
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    // A file drop shows the copy cursor. Other data keeps the effects it already
                    // had.
                    e.Effects = DragDropEffects.Copy | DragDropEffects.Scroll;
                }
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("MyRichText_DragEnter", this.GetType().Name, ex);
            }

        }

        /// <summary>
        /// 파일 드롭 비 활성화
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MyRichText_PreviewDragOver(object sender, DragEventArgs e)
        {
            // The event is left to the text box only when UseCommonOpt is on and UseSayUpload is
            // off. In every other case it is marked handled, so the text box's own drag-over
            // handling does not run.
            if (OptionInfo.UseCommonOpt && !OptionInfo.UseSayUpload) { /* pass */ }
            else
            {
                e.Handled = true;
            }
        }

        private void prfImg_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// 알파 멘션 추가
        /// </summary>
        /// <param name="emp"></param>
        private void InputAtTag(Emp emp)
        {
            try
            {
                // Replaces the text from m_menstionStart to the caret with a chip: a TextBlock
                // inside an InlineUIContainer. The chip's Tag holds an AtObj with the person's
                // EmpSeq and EmpName, which GetText serializes, and it shows the name on a
                // light-blue background with a tooltip.
                m_bIsChangingAt = true;
                try
                {
                    TextBlock tag = new TextBlock()
                    {
                        Tag = new AtObj(emp.EmpSeq, emp.EmpName),
                        Text = emp.EmpName,
                        Background = new SolidColorBrush(Color.FromRgb(205, 240, 250)),
                        ToolTip = string.Format("{0} {1}\r\n{2}", emp.EmpName, emp.Position, emp.PathName),
                        Cursor = Cursors.Hand
                    };
                    // Clicking the chip opens that person's profile, using the EmpSeq stored in
                    // its Tag.
                    tag.MouseLeftButtonDown += (s, evt) =>
                    {
                        PopupWin.Profile.SetProfile(((s as TextBlock).Tag as AtObj).EmpSeq, FormsMgr.MainWindow);
                    };
                    TextPointer ss = m_menstionStart;
                    TextPointer ee = MyRichText.CaretPosition;
                    // The typed "@text" is deleted first. Constructing the InlineUIContainer at
                    // m_menstionStart then places the chip exactly where the "@" was.
                    TextRange t = new TextRange(ss, ee);
                    t.Text = string.Empty;
                    new InlineUIContainer(tag, m_menstionStart);
                }
                catch (Exception ex)
                {
                    Common.WriteErrorLog("UserListBox_MouseDown-try", this.GetType().Name, ex);
                }
                // The caret jumps to the document end, not merely to just after the chip.
                MyRichText.CaretPosition = MyRichText.Document.ContentEnd;
                MyRichText.Focus();
                m_menstionStart = null;
                this.Dispatcher.Invoke(new Action(() =>
                {
                    popup.IsOpen = false;
                }));
                return;
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("InputAtTag", this.GetType().Name, ex);
            }
            finally
            {
                // Resetting the flag in finally means a failure cannot leave TextChanged ignoring
                // every later edit.
                m_bIsChangingAt = false;
            }
        }

        private void UserListBox_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The sender is a ListBoxItem, whose DataContext is the Emp it shows.
                Emp emp = (sender as ListBoxItem).DataContext as Emp;
                if (emp == null) { return; }
                InputAtTag(emp);
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("UserListBox_MouseDown", this.GetType().Name, ex);
            }
        }

        private void UserListBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return && popup.IsOpen)
            {
                // Enter on a focused list item inserts that item, just like a click.
                Emp emp = (sender as ListBoxItem).DataContext as Emp;
                if (emp != null) { InputAtTag(emp); }
                e.Handled = true;
            }
        }

        public void InsertAlphaMension(string empSeq)
        {
            // Inserts a chip for the given EmpSeq at the caret, with no typed "@" and no popup.
            // Null or empty input does nothing.
            if (string.IsNullOrEmpty(empSeq)) { return; }

            // The id is wrapped in single quotes, with any embedded quote doubled, before the
            // lookup. The rows are ordered by MainDeptYn descending and grouped by EmpSeq, so the
            // first group's top row is used.
            Emp user = Emp.GetGhostEmpInfo("'" + empSeq.Replace("'", "''") + "'").OrderByDescending(u => u.MainDeptYn).GroupBy(x => x.EmpSeq).Select(g => g.FirstOrDefault()).FirstOrDefault();

            if (user != null)
            {
                try
                {
                    TextBlock tag = new TextBlock()
                    {
                        Tag = new AtObj(user.EmpSeq, user.EmpName),
                        Text = user.EmpName,
                        Background = new SolidColorBrush(Color.FromRgb(205, 240, 250)),
                        ToolTip = string.Format("{0} {1}\r\n{2}", user.EmpName, user.Position, user.PathName),
                        Cursor = Cursors.Hand
                    };
                    tag.MouseLeftButtonDown += (s, evt) =>
                    {
                        PopupWin.Profile.SetProfile(((s as TextBlock).Tag as AtObj).EmpSeq, FormsMgr.MainWindow);
                    };
                    new InlineUIContainer(tag, MyRichText.CaretPosition);
                    // As in InputAtTag, the caret then moves to the document end.
                    MyRichText.CaretPosition = MyRichText.Document.ContentEnd;
                }
                catch (Exception ex)
                {
                    Common.WriteErrorLog("InsertAlphaMension", this.GetType().Name, ex);
                }
            }
        }

        /// <summary>
        /// Paste is forced on and handled unless UseCommonOpt is on and UseSayUpload is off. That
        /// keeps Paste available whatever format the clipboard holds.
        /// </summary>
        private void MyRichText_PreviewCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (e.Command == ApplicationCommands.Cut)
            {
                // Cut is left to the default handling. The flag read by the copying handler is
                // set in MyRichText_PreviewExecuted when a cut actually runs.
            }
            else if (e.Command == ApplicationCommands.Paste)
            {
                if (OptionInfo.UseCommonOpt && !OptionInfo.UseSayUpload) { return; }
                else
                {
                    e.CanExecute = true;
                    e.Handled = true;
                }
            }

            // Marking these commands handled without setting CanExecute leaves it false, so they
            // are disabled. This keeps formatting out of the box, and disabling
            // EnterParagraphBreak keeps that command from splitting paragraphs.
            if (e.Command == EditingCommands.AlignCenter ||
                e.Command == EditingCommands.AlignJustify ||
                e.Command == EditingCommands.AlignLeft ||
                e.Command == EditingCommands.AlignRight ||
                e.Command == EditingCommands.CorrectSpellingError ||
                e.Command == EditingCommands.DecreaseFontSize ||
                e.Command == EditingCommands.DecreaseIndentation ||
                e.Command == EditingCommands.EnterParagraphBreak ||
                e.Command == EditingCommands.IgnoreSpellingError ||
                e.Command == EditingCommands.IncreaseIndentation ||
                e.Command == EditingCommands.TabBackward ||
                e.Command == EditingCommands.TabForward ||
                e.Command == EditingCommands.ToggleBold ||
                e.Command == EditingCommands.ToggleBullets ||
                e.Command == EditingCommands.ToggleInsert ||
                e.Command == EditingCommands.ToggleItalic ||
                e.Command == EditingCommands.ToggleNumbering ||
                e.Command == EditingCommands.ToggleSubscript ||
                e.Command == EditingCommands.ToggleSuperscript ||
                e.Command == EditingCommands.ToggleUnderline ||
                e.Command == EditingCommands.IncreaseFontSize)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// On Cut, records whether a non-empty selection is being cut. On Paste, turns clipboard
        /// images, file lists and metafiles into files and passes them to DropFile. Text pastes
        /// fall through to the default paste.
        /// </summary>
        private void MyRichText_PreviewExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                if (e.Command == ApplicationCommands.Cut)
                {
                    m_bIsCut = !MyRichText.Selection.IsEmpty;
                }

                // The checks run in this order: text on the clipboard, then the upload option,
                // then an image, a file list and finally a metafile. The first one that applies
                // ends the chain.
                if (e.Command == ApplicationCommands.Paste)
                {
                    // 텍스트가 있는지 체크 여부
                    if (Clipboard.ContainsText() && !string.IsNullOrEmpty(Clipboard.GetText())) { /* pass */}
                    // 파일 붙여놓기 사용 가능 여부
                    else if (OptionInfo.UseCommonOpt && !OptionInfo.UseSayUpload) { /* pass*/}
                    else
                    {
                        #region img
                        if (Clipboard.ContainsImage())
                        {
                            //window 클립보드 뷰어 등 이미지
                            e.Handled = true;
                            // The bitmap is encoded as JPEG into the Temp folder under the local
                            // application data path. The file name carries a timestamp down to
                            // milliseconds, so repeated pastes get distinct names.
                            BitmapSource source = Clipboard.GetImage();

                            string appDataPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Constant.DIR_RENLEDEX_ID, "Temp");
                            if (!System.IO.Directory.Exists(appDataPath))
                            {
                                System.IO.Directory.CreateDirectory(appDataPath);
                            }

                            string filePath = System.IO.Path.Combine(appDataPath, string.Format("clipboardImage_{0}.jpeg", DateTime.Now.ToString("yy_MMdd_HHmmss_fff")));
                            using (var fileStream = new System.IO.FileStream(filePath, System.IO.FileMode.Create))
                            {
                                BitmapEncoder encoder = new JpegBitmapEncoder() { Frames = { BitmapFrame.Create(source) } };
                                encoder.Save(fileStream);
                            }
                            DropFile(new string[] { filePath });
                            return;
                        }
                        #endregion
                        
                        // 파일
                        if (Clipboard.ContainsFileDropList())
                        {
                            // The paste is marked handled, so the default text paste does not run.
                            // Entries that no longer exist are filtered out, and the array may end
                            // up empty.
                            e.Handled = true;
                            string[] fileList = Clipboard.GetFileDropList().OfType<string>().Where(f => System.IO.File.Exists(f)).ToArray();

                            DropFile(fileList);
                            return;
                        }

                        // Bitmap
                        System.Drawing.Imaging.Metafile mf = Win32Utils.GetMetaFile();
                        // The last fallback: a metafile obtained through Win32Utils is drawn onto
                        // a bitmap of the same width and height, then saved as JPEG and passed on
                        // the same way as an image.
                        if (mf != null)
                        {
                            using (System.Drawing.Graphics gr = System.Drawing.Graphics.FromImage(new System.Drawing.Bitmap(mf.Width, mf.Height, mf.PixelFormat)))
                            {
                                IntPtr ptrDc = gr.GetHdc();
                                try
                                {
                                    System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(mf.Width, mf.Height);
                                    using (var grt = System.Drawing.Graphics.FromImage(bmp))
                                    {
                                        grt.DrawImage(mf, 0, 0, mf.Width, mf.Height);
                                        grt.Flush();
                                    }

                                    string appDataPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Constant.DIR_RENLEDEX_ID, "Temp");
                                    if (!System.IO.Directory.Exists(appDataPath))
                                    {
                                        System.IO.Directory.CreateDirectory(appDataPath);
                                    }

                                    string path = System.IO.Path.Combine(appDataPath, string.Format("clipboardImage_{0}.jpeg", DateTime.Now.ToString("yy_MMdd_HHmmss_fff")));
                                    if (bmp != null)
                                    {
                                        bmp.Save(path, System.Drawing.Imaging.ImageFormat.Jpeg);
                                        DropFile(new string[] { path });
                                    }
                                }
                                catch (Exception)
                                {
                                    throw;
                                }
                                finally
                                {
                                    gr.ReleaseHdc(ptrDc);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("txtInput_PreviewExecuted", this.GetType().Name, ex);
            }
        }

        /// <summary>
        /// Switches the caret to the transparent brush while any text is selected and back to black
        /// when the selection is empty. A selection holding only chips has empty Text, so the caret
        /// stays visible then.
        /// </summary>
        private void MyRichText_SelectionChanged(object sender, RoutedEventArgs e)
        {
            // 드래그 시작위치에 커서 이미지 사라지도록 설정
            if (string.IsNullOrEmpty(MyRichText.Selection.Text))
            {
                MyRichText.CaretBrush = normalCaretColor;
            }
            else
            {
                MyRichText.CaretBrush = transCaretColor;
            }
        }
    }
}

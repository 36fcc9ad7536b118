/*
 * Keeps a list of reusable text entries and lets the user pick one for the hosting CommonForm. The
 * list is read from the settings database on a BackgroundWorker when the form is shown, edited
 * through the Add and Modify toggle buttons, which switch the text box between read-only browsing
 * and an edit mode, and written back on a thread-pool thread when the form closes. Send, Post or a
 * double-click stores the chosen text in the parent's TxtFormatVal, sets DialogResult OK and
 * closes the parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.ComponentModel;
using System.Data.SQLite;
using CysaRex.ButtonControl;
using CysaRex.Info;
using CysaRex.DB;
using CysaRex.Win_MsgBox;

namespace CysaRex.Win_Common.Control
{
    /// <summary>
    /// CommonControl.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class CommonControl : UserControl
    {
        /// <summary>
        /// Theme resource taken from the control's XAML resources; ChangedTheme writes the selected
        /// theme into it.
        /// </summary>
        private ThemeInfo m_theme;
        private BackgroundWorker m_bg;
        private CommonForm m_parent;

        /// <summary>
        /// Created on first use, with its handlers wired only at that moment.
        /// </summary>
        BackgroundWorker Bg
        {
            get
            {
                if (m_bg == null)
                {
                    m_bg = new BackgroundWorker();
                    m_bg.WorkerSupportsCancellation = true;
                    m_bg.DoWork += new DoWorkEventHandler(Bg_DoWork);
                    m_bg.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Bg_RunWorkerCompleted);
                }
                return m_bg;
            }
        }

        public CommonControl(CommonForm parent)
        {
            InitializeComponent();

            m_parent = parent;
            m_theme = this.Resources["Theme"] as ThemeInfo;
            // Subscribing to the parent means the list is saved whichever path closes the form.
            m_parent.FormClosing += Parent_FormClosing;
        }

        private void Parent_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Items are copied on the UI thread because the WPF list cannot be read from the pool
            // thread; the copy is passed as the work item's state.
            var saveList = txtListBox.Items.OfType<string>().ToList();

            // The write is queued and not awaited, so closing does not wait for the database.
            ThreadPool.QueueUserWorkItem((o) => {
                using (var conn = new SQLiteConnection(DataBase.GetDbPath(DbSelect.Setting)))
                {
                    var list = o as List<string>;
                    conn.Open();
                    DataBase.InsertTxtFormat(conn, list);
                }
            }, saveList);

        }

        public void SetTxtList()
        {
            // RunWorkerAsync throws while the worker is busy, so a repeat call during loading is
            // ignored.
            if(!Bg.IsBusy) Bg.RunWorkerAsync();
        }

        private void Bg_DoWork(object sender, DoWorkEventArgs e)
        {
            SettingInfo.SetLangCode(UserInfo.loginInfo.nativeLangCode);
            var saveList = DataBase.GetTxtFormatInfo("TXT_FORMAT_INFO", false);
            // A null or empty read leaves e.Result null, so the completed handler adds nothing.
            if(saveList != null && saveList.Count() > 0)
            {
                e.Result = saveList;
            }
        }

        private void Bg_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs back on the thread that started the worker; entries are appended in the order
            // the database returned them.
            var saveList = e.Result as IEnumerable<string>;
            if(saveList != null)
            {
                foreach(var val in saveList)
                {
                    txtListBox.Items.Add(val);
                }
            }
            Bg.Dispose();
        }
        #region [btnEvent]
        /// <summary>
        /// Differs from Post_Click only by setting IsSend, which lets the caller tell the two
        /// apart.
        /// </summary>
        private void Send_Click(object sender, RoutedEventArgs e)
        {
            m_parent.IsSend = true;
            m_parent.TxtFormatVal = txtInput.Text;
            m_parent.DialogResult = System.Windows.Forms.DialogResult.OK;
            m_parent.Close();
        }

        private void Post_Click(object sender, RoutedEventArgs e)
        {
            m_parent.TxtFormatVal = txtInput.Text;
            m_parent.DialogResult = System.Windows.Forms.DialogResult.OK;
            m_parent.Close();
        }

        /// <summary>
        /// Leaves whichever edit mode is active, re-enables the other controls (the item buttons only
        /// when an item is selected) and restores the
        /// text of the current selection. With nothing selected, the text box is left empty.
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Only one mode can be active because entering one disables the other mode button;
            // that button is re-enabled here along with the list and item buttons.
            if( btnAdd.IsChecked == true)
            {
                btnAdd.IsChecked = false;
                SetEnableBtnList(btnModify, true);
            }
            else if (btnModify.IsChecked == true)
            {
                btnModify.IsChecked = false;
                SetEnableBtnList(btnAdd, true);
            }

            txtInput.IsReadOnly = true;
            btnCancel.IsEnabled = false;
            txtInput.Text = txtListBox.SelectedValue as string;
            btnPost.IsEnabled = btnSend.IsEnabled = btnModify.IsEnabled = btnDel.IsEnabled = (txtListBox.SelectedValue != null);
        }

        private void Del_Click(object sender, RoutedEventArgs e)
        {
            txtListBox.Items.Remove(txtListBox.SelectedValue);           
        }

        /// <summary>
        /// btnModify is a toggle whose IsChecked has already flipped when this runs: checked means
        /// entering edit mode, unchecked means committing the edit.
        /// </summary>
        private void Modify_Click(object sender, RoutedEventArgs e)
        {
            if(btnModify.IsChecked == true)
            {
                txtInput.IsReadOnly = false;
                btnCancel.IsEnabled = true;
                SetModifyMode(false);
            }
            else
            {
                // A commit needs non-blank text of at most 6000 characters; the selected index is
                // kept so that selection can be set back to it after the item is replaced. Blank
                // text shows a message and re-checks the button to stay in edit mode.
                if (!string.IsNullOrWhiteSpace(txtInput.Text) && txtInput.Text.Length <= 6000)
                {
                    int tmp = txtListBox.SelectedIndex;
                    txtInput.IsReadOnly = true;
                    btnCancel.IsEnabled = false;
                    txtListBox.Items[tmp] = txtInput.Text;
                    SetModifyMode(true);
                    txtListBox.SelectedIndex = tmp;
                }
                else if(txtInput.Text.Length > 6000)
                {
                    Win_MsgBox.MsgBox.Show(String.Empty, Properties.Resources.PostWriteWin_TextLengthLimit, Win_MsgBox.MsgBoxForm.MsgShow.Ok, m_parent);
                    txtInput.Text = txtInput.Text.Remove(6000);
                    btnModify.IsChecked = true;
                    txtInput.Focus();
                }
                else
                {
                    Win_MsgBox.MsgBox.Show(String.Empty, Properties.Resources.MsgBox_CheckCommonText, Win_MsgBox.MsgBoxForm.MsgShow.Ok, m_parent);
                    btnModify.IsChecked = true;
                    txtInput.Focus();
                }
            }
        }

        /// <summary>
        /// Same toggle scheme as Modify_Click, but entering the mode clears the text box and a
        /// commit inserts the text at the top of the list.
        /// </summary>
        private void Add_Click(object sender, RoutedEventArgs e)
        {
            if (btnAdd.IsChecked == true)
            {
                txtInput.IsReadOnly = false;
                btnCancel.IsEnabled = true;
                SetAddMode(false);
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(txtInput.Text) && txtInput.Text.Length <= 6000)
                {
                    txtInput.IsReadOnly = true;
                    txtListBox.Items.Insert(0, txtInput.Text);
                    btnCancel.IsEnabled = false;
                    SetAddMode(true);
                    // Selecting the new first item raises txtListBox_Selected, which reloads the
                    // text box and enables the item buttons.
                    txtListBox.SelectedIndex = 0;
                }
                else if (txtInput.Text.Length > 6000)
                {
                    Win_MsgBox.MsgBox.Show(String.Empty, Properties.Resources.PostWriteWin_TextLengthLimit, Win_MsgBox.MsgBoxForm.MsgShow.Ok, m_parent);
                    txtInput.Text = txtInput.Text.Remove(6000);
                    btnAdd.IsChecked = true;
                    txtInput.Focus();
                }
                else
                {
                    Win_MsgBox.MsgBox.Show(String.Empty, Properties.Resources.MsgBox_CheckCommonText, Win_MsgBox.MsgBoxForm.MsgShow.Ok, m_parent);
                    btnAdd.IsChecked = true;
                    txtInput.Focus();
                }
            }
           
        }

        /// <summary>
        /// With enable false, this disables Add plus the send, delete and post buttons and the
        /// list; the caret moves to the end so editing continues after the existing text.
        /// </summary>
        private void SetModifyMode(bool enable)
        {
            txtInput.CaretIndex = txtInput.Text.Length;
            txtInput.Focus();
            SetEnableBtnList(btnAdd, enable);
        }

        private void SetAddMode(bool enable)
        {
            txtInput.Clear();
            txtInput.Focus();
            SetEnableBtnList(btnModify, enable);
        }

        /// <summary>
        /// btn is the opposite mode's button; the chained assignment gives all five controls the
        /// same state.
        /// </summary>
        private void SetEnableBtnList(ButtonBase btn, bool enable)
        {
            btn.IsEnabled = btnSend.IsEnabled = btnDel.IsEnabled = btnPost.IsEnabled = txtListBox.IsEnabled = enable;
        }
        #endregion

        #region [Method]
        public void ChangedTheme(SELECT_THEME _selectedTheme)
        {
            m_theme.Theme = _selectedTheme;
        }
        #endregion

        /// <summary>
        /// Keeps the text box in step with the selection; the item buttons are usable only while an
        /// item is selected.
        /// </summary>
        private void txtListBox_Selected(object sender, SelectionChangedEventArgs e)
        {
            txtInput.Text = txtListBox.SelectedValue as string;
            btnPost.IsEnabled = btnSend.IsEnabled = btnModify.IsEnabled = btnDel.IsEnabled = (txtListBox.SelectedValue != null);
        }

        private void ListBoxItem_MouseDoubleClick(object sender, RoutedEventArgs e)
        {
            // Takes the text from the selected list item rather than from the text box.
            m_parent.TxtFormatVal = txtListBox.SelectedValue.ToString();
            m_parent.DialogResult = System.Windows.Forms.DialogResult.OK;
            m_parent.Close();
        }
    }
}

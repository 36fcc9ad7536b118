/*
 * Wraps a Windows Forms rich text box inside a WPF user control and exposes its caret, selection,
 * text, read-only flag and font size as plain properties that write straight to the inner box.
 * Drag-drop and pasted files are reported to the host through CustomDropEvent as a format name
 * plus the raw data object. Pasted text goes into the current selection. Shortcut keys are turned
 * into KeyCodeType values and raised through CustomInCmdKeyEvent, leaving the actual commands to
 * the host.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Forms.Integration;
using System.Windows.Forms;
using CysaRex.Info;
using System.Drawing;

namespace CysaRex.Win_PostWrite.Control
{
	public partial class WFRichTextBox : System.Windows.Controls.UserControl
	{
		/// <summary>
		/// Commands that the shortcut keys in _richTextBox_KeyDownEvent map to.
		/// </summary>
		public enum KeyCodeType
		{
			SEND_MSG,
			CLICK_RECEIVER,
			CLICK_FILEADD,
			CLICK_FONT,
			CLICK_COMMONTXT,
			ESC
		}

		public static readonly DependencyProperty CaretIndexProperty = 
			DependencyProperty.Register("CaretIndex", typeof(int), typeof(WFRichTextBox), new PropertyMetadata(0));

		public static readonly DependencyProperty IsReadOnlyProperty = 
			DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(WFRichTextBox), new PropertyMetadata(false));

		public static readonly DependencyProperty SelectedTextProperty =
			DependencyProperty.Register("SelectedText", typeof(string), typeof(WFRichTextBox), new PropertyMetadata(""));

		public static readonly DependencyProperty TextProperty =
			DependencyProperty.Register("TextProperty", typeof(string), typeof(WFRichTextBox), new PropertyMetadata(""));

		public static readonly DependencyProperty FontSizeProperty =
			DependencyProperty.Register("FontSizeProperty", typeof(int), typeof(WFRichTextBox), new PropertyMetadata(9));

		private CysaRex.Item.WFRichTextBoxEx _richTextBox = new CysaRex.Item.WFRichTextBoxEx();
		public event Action<string, object> CustomDropEvent;
		public event Action<KeyCodeType> CustomInCmdKeyEvent;

		public int CaretIndex {
			set { _richTextBox.SelectionStart = value; }
			get { return _richTextBox.SelectionStart; }
		}

		public bool IsReadOnly {
			set { _richTextBox.ReadOnly = value; }
		}

		public string SelectedText {
			set { _richTextBox.SelectedText = value; }
			get { return _richTextBox.SelectedText; }
		}

		public string Text {
			set { _richTextBox.Text = value; }
			get { return _richTextBox.Text; }
		}

		/// <summary>
		/// Converts the size from 96-dpi pixels to points with integer division, so 16 gives 12 and
		/// 13 gives 9 (9.75 truncated).
		/// </summary>
		public int FontSize {
			set {
				_richTextBox.Font = new System.Drawing.Font("Gulim", Convert.ToInt32(value * 72 / 96));
			}
		}

		public WFRichTextBox()
		{
			// Configuration runs before the box is placed in the XAML host, so its font, drop
			// handlers and events are already set up once it is shown.
			InitializeComponent();
			InitCtrls();
			wfHost.Child = _richTextBox;
			_richTextBox.Focus();
		}

		public void Focus()
		{
			_richTextBox.Focus();
		}

		public void Select(int start, int length)
		{
			_richTextBox.Select(start, length);
		}

		private void InitCtrls()
		{
			_richTextBox.AllowDrop = true;
			_richTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			_richTextBox.BackColor = System.Drawing.Color.White;
			try
			{
				// Uses the same pixel-to-point conversion as FontSize. If the font cannot be
				// built, the stored option is reset to 12, which maps to the 9-point fallback used
				// in the catch block.
				_richTextBox.Font = new System.Drawing.Font("Gulim", Convert.ToInt32(OptionInfo.MsgFontSize * 72 / 96));
			}
			catch (Exception)
			{
				OptionInfo.MsgFontSize = 12;
				_richTextBox.Font = new System.Drawing.Font("Gulim", 9);
			}

			_richTextBox.Multiline = true;
			_richTextBox.DragEnter += new System.Windows.Forms.DragEventHandler(_richTextBox_DragEnter);
			_richTextBox.DragDrop += new System.Windows.Forms.DragEventHandler(_richTextBox_DragDrop);
			_richTextBox.ClipboardStringEvent += _richTextBox_ClipboardStringEvent;
			_richTextBox.ClipboardFileEvent += _richTextBox_ClipboardFileEvent;
			_richTextBox.KeyDownEvent += _richTextBox_KeyDownEvent;
		}

		void _richTextBox_ClipboardStringEvent(string str)
		{
			// Selects the range that is already selected and then assigns SelectedText. The pasted
			// string replaces that selection, or is inserted at the caret when nothing is
			// selected.
			int idx = _richTextBox.SelectionStart;
			_richTextBox.Select(idx, _richTextBox.SelectedText.Length);
			_richTextBox.SelectedText = str;
		}

		void _richTextBox_KeyDownEvent(System.Windows.Forms.KeyEventArgs e)
		{
			// Modifiers must match exactly, so Ctrl+Alt+S does not count. Either Ctrl+S or Alt+S
			// sends the message, while Escape fires whatever modifiers are held.
			if ((e.Modifiers == Keys.Control || e.Modifiers == Keys.Alt)  && e.KeyCode == Keys.S) {
				FireInCmdKeyCode(KeyCodeType.SEND_MSG);
			} else if (e.Modifiers == Keys.Alt && e.KeyCode == Keys.R) {
				FireInCmdKeyCode(KeyCodeType.CLICK_RECEIVER);
			} else if (e.Modifiers == Keys.Alt && e.KeyCode == Keys.F) {
				FireInCmdKeyCode(KeyCodeType.CLICK_FILEADD);
			} else if (e.Modifiers == Keys.Alt && e.KeyCode == Keys.T) {
				FireInCmdKeyCode(KeyCodeType.CLICK_FONT);
			} else if (e.Modifiers == Keys.Alt && e.KeyCode == Keys.O) {
				FireInCmdKeyCode(KeyCodeType.CLICK_COMMONTXT);
			} else if (e.KeyCode == Keys.Escape) {
				FireInCmdKeyCode(KeyCodeType.ESC);
			}
		}

		private void FireInCmdKeyCode(KeyCodeType type)
		{
			if (CustomInCmdKeyEvent != null) {
				CustomInCmdKeyEvent(type);
			}
		}

		private void FireCustomDropEvent(string type, object data)
		{
			if (CustomDropEvent != null) {
				CustomDropEvent(type, data);
			}
		}

		private void _richTextBox_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// When the common option is on and message upload is off, drops are ignored. The same
			// check in DragEnter leaves the drag effect unset.
			if (OptionInfo.UseCommonOpt && !OptionInfo.UseMsgUpload) {
				return;
			}

			// Only the first format found in this order is reported, so a drop that carries both
			// files and "Emp" data is raised as "FileDrop".
			if (e.Data.GetDataPresent(System.Windows.DataFormats.FileDrop)) {
				FireCustomDropEvent("FileDrop", e.Data.GetData(System.Windows.DataFormats.FileDrop));
			} else if (e.Data.GetDataPresent("MultiList")) {
				FireCustomDropEvent("MultiList", e.Data.GetData("MultiList"));
			} else if (e.Data.GetDataPresent("Emp")) {
				FireCustomDropEvent("Emp", e.Data.GetData("Emp"));
			} else if (e.Data.GetDataPresent("EmpList")) {
				FireCustomDropEvent("EmpList", e.Data.GetData("EmpList"));
			} else if (e.Data.GetDataPresent("SelectedNodes")) {
				FireCustomDropEvent("SelectedNodes", e.Data.GetData("SelectedNodes"));
			}
		}

		private void _richTextBox_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (OptionInfo.UseCommonOpt && !OptionInfo.UseMsgUpload) {
				return;
			}

			if (e.Data.GetDataPresent(System.Windows.DataFormats.FileDrop) || e.Data.GetDataPresent("Emp") ||
				e.Data.GetDataPresent("EmpList") || e.Data.GetDataPresent("SelectedNodes") ||
				e.Data.GetDataPresent("MultiList")) {
				// Accepting Copy here is what lets DragDrop fire for these formats; any other
				// payload keeps the default effect.
				e.Effect = System.Windows.Forms.DragDropEffects.Copy | System.Windows.Forms.DragDropEffects.Scroll;
			}
		}

		private void _richTextBox_ClipboardFileEvent(string[] obj)
		{
			// Pasted files go through the same "FileDrop" channel as dragged files, so the host
			// handles both in one place.
			FireCustomDropEvent("FileDrop", obj);
		}
	}
}

/*
 * RichTextBox whose paste, from its context menu or from Ctrl+V and Shift+Insert, hands clipboard
 * data to event subscribers. Content is tried in a fixed order. Non-empty text goes out through
 * ClipboardStringEvent, and a file drop list goes out as the paths that still exist. An image, or
 * failing all else a metafile, is saved as a JPEG in a Temp folder under local application data,
 * and its path goes out through ClipboardFileEvent. The constructor localizes the Copy, Cut and
 * Paste menu, and zoom is switched back off after every Ctrl+wheel message.
 */
using CysaRex.Info;
using CysaRex.Service;
using NLog;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media.Imaging;

namespace CysaRex.Item
{
    public class WFRichTextBoxEx : System.Windows.Forms.RichTextBox
    {
        private const int WM_MOUSEWHEEL = 0x020A;
        /// <summary>
        /// Rich edit zoom message; called with both arguments zero, it switches zoom off.
        /// </summary>
        private const int EM_SETZOOM = 1249;


        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Both events are raised from the paste handlers; with no subscriber the pasted data goes
        /// nowhere.
        /// </summary>
        public event Action<string> ClipboardStringEvent;
        public event Action<string[]> ClipboardFileEvent;

        private static ILogger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// English labels are the defaults, kept for any language code the constructor does not
        /// list.
        /// </summary>
        private MenuItem _mnItemCopy = new MenuItem("Copy(&C)");
        private MenuItem _mnItemCut = new MenuItem("Cut(&X)");
        private MenuItem _mnItemPaste = new MenuItem("Paste(&V)");

        public WFRichTextBoxEx()
        {
            try
            {
                // Picks menu labels by the login's language code. Any exception during setup is
                // logged, and the steps after it, the context menu included, are left undone.
                switch (CysaRex.Info.UserInfo.loginInfo.nativeLangCode)
                {
                    case "kr":
                        _mnItemCopy.Text = "복사(&C)";
                        _mnItemCut.Text = "잘라내기(&X)";
                        _mnItemPaste.Text = "붙여넣기(&V)";
                        break;
                    case "en":
                        _mnItemCopy.Text = "Copy(&C)";
                        _mnItemCut.Text = "Cut(&X)";
                        _mnItemPaste.Text = "Paste(&V)";
                        break;
                    case "cn":
                        _mnItemCopy.Text = "辐射(&C)";
                        _mnItemCut.Text = "切(&X)";
                        _mnItemPaste.Text = "膏(&V)";
                        break;
                    case "jp":
                        _mnItemCopy.Text = "コピー(&C)";
                        _mnItemCut.Text = "カット(&X)";
                        _mnItemPaste.Text = "貼り付け(&V)";
                        break;
                    default:
                        break;
                }
                
                ContextMenu cm = new ContextMenu();

                _mnItemCopy.Click += MnItemCopy_Click;
                _mnItemCopy.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
                _mnItemCopy.ShowShortcut = true;

                _mnItemCut.Click += MnItemCut_Click;
                _mnItemCut.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
                _mnItemCut.ShowShortcut = true;

                _mnItemPaste.Click += MnItemPaste_Click;
                _mnItemPaste.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
                _mnItemPaste.ShowShortcut = true;

                cm.MenuItems.Add(_mnItemCopy);
                cm.MenuItems.Add(_mnItemCut);
                cm.MenuItems.Add(_mnItemPaste);

                this.ContextMenu = cm;

                // The IME is set for the input language current when the box is created; a later
                // language switch does not change it.
                var currLang = System.Windows.Forms.Application.CurrentInputLanguage;

                if (currLang.Culture.Name == "ja-JP")
                    this.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
                else if (currLang.Culture.Name == "ko-KR")
                    this.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }

        /// <summary>
        /// Same order as the keyboard paste in OnKeyDown: text, image, file list, metafile. Each
        /// branch returns once it has fired its event, so only one kind is passed on, and empty
        /// text falls through to the image check.
        /// </summary>
        private void MnItemPaste_Click(object sender, EventArgs e)
        {
            try
            {
                if (System.Windows.Clipboard.ContainsText())
                {
                    var copiedText = System.Windows.Clipboard.GetText();

                    if (!string.IsNullOrEmpty(copiedText))
                    {
                        FireStringEvent(copiedText);
                        return;
                    }
                }
                if (System.Windows.Clipboard.ContainsImage())
                {
                    BitmapSource image = System.Windows.Clipboard.GetImage();

                    string userTempPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    "BizboxATest", "Temp");

                    if (!Directory.Exists(userTempPath))
                    {
                        Directory.CreateDirectory(userTempPath);
                    }
                    // The name is stamped to the millisecond, and FileMode.Create overwrites an
                    // existing file of the same name, e.g. from two pastes in the same
                    // millisecond.
                    string savePath = Path.Combine(userTempPath, string.Format("clipboardImage_{0}.jpeg", DateTime.Now.ToString("yy_MMdd_HHmmss_fff")));
                    using (FileStream stream = new FileStream(savePath, FileMode.Create))
                    {
                        JpegBitmapEncoder encoder = new JpegBitmapEncoder();
                        // BitmapFrame wraps the clipboard image so the JPEG encoder can take it as
                        // a frame.
                        encoder.Frames.Add(BitmapFrame.Create(image));
                        encoder.Save(stream);
                    }

                    FireEvent(new string[] { savePath });
                    return;
                }
                if (System.Windows.Forms.Clipboard.ContainsFileDropList())
                {
                    // Only paths that exist as files are passed, so folders and missing files are
                    // dropped and the array may be empty; the event still fires.
                    FireEvent(System.Windows.Forms.Clipboard.GetFileDropList().OfType<string>()
                        .Where(f => File.Exists(f)).ToArray());
                    return;
                }
                {
                    // Fallback: the picture from Win32Utils.GetMetaFile, when there is one, is
                    // drawn onto a new bitmap of its size and saved as a JPEG in the same way as a
                    // clipboard image.
                    var meta = CysaRex.Info.Win32Utils.GetMetaFile();
                    if (meta != null)
                    {
                        using (Graphics g = Graphics.FromImage(
                        new System.Drawing.Bitmap(meta.Width, meta.Height, meta.PixelFormat)))
                        {
                            // GetHdc locks g until ReleaseHdc, which the finally guarantees even
                            // if saving fails.
                            System.IntPtr metaFileDC = g.GetHdc();
                            try
                            {
                                Bitmap img = new Bitmap(meta.Width, meta.Height);
                                using (var r = Graphics.FromImage(img))
                                {
                                    r.DrawImage(meta, 0, 0, meta.Width, meta.Height);
                                    r.Flush();
                                }

                                string userTempPath = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                                       "BizboxATest", "Temp");

                                if (!Directory.Exists(userTempPath))
                                {
                                    Directory.CreateDirectory(userTempPath);
                                }
                                string savePath = Path.Combine(userTempPath,
                                    string.Format("clipboardImage_{0}.jpeg", DateTime.Now.ToString("yy_MMdd_HHmmss_fff")));
                                if (img != null)
                                {
                                    img.Save(savePath, System.Drawing.Imaging.ImageFormat.Jpeg);
                                    FireEvent(new string[] { savePath });
                                }
                            }
                            finally
                            {
                                g.ReleaseHdc(metaFileDC);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog($"WFRichTextEx Clipboard event(Paste)",GetType().Name, ex);
            }
        }

        private void MnItemCut_Click(object sender, EventArgs e)
        {
            this.Cut();
        }

        private void MnItemCopy_Click(object sender, EventArgs e)
        {
            this.Copy();
        }

        /// <summary>
        /// Both raisers do nothing when no handler is attached.
        /// </summary>
        private void FireEvent(string[] filePath)
        {
            if (ClipboardFileEvent != null)
            {
                ClipboardFileEvent.Invoke(filePath);
            }
        }
        private void FireStringEvent(string str)
        {
            if (ClipboardStringEvent != null)
            {
                ClipboardStringEvent.Invoke(str);
            }
        }
        /// <summary>
        /// base.WndProc runs first, so the control applies its own Ctrl+wheel zoom, which the
        /// message below then switches off again.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            if (m.Msg == WM_MOUSEWHEEL && ModifierKeys == Keys.Control)
            {
                SendMessage(this.Handle, EM_SETZOOM, IntPtr.Zero, IntPtr.Zero);
            }
        }

        /// <summary>
        /// Runs before the base handler, so the menu a right-click opens shows Copy and Cut enabled
        /// only when text is selected; Paste stays enabled.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                _mnItemCopy.Enabled = _mnItemCut.Enabled = !string.IsNullOrEmpty(SelectedText);
            }

            base.OnMouseDown(e);
        }
        /// <summary>
        /// Raised at the end of OnKeyDown, before the standard KeyDown event that base.OnKeyDown
        /// raises.
        /// </summary>
        public event Action<KeyEventArgs> KeyDownEvent;
        protected override void OnKeyDown(KeyEventArgs e)
        {
            try
            {
                // Exact modifier match: Ctrl+Shift+V is not treated as a paste here.
                bool IsCtrl_V = e.Modifiers == Keys.Control && e.KeyCode == Keys.V;
                bool IsShiftIns = e.Modifiers == Keys.Shift && e.KeyCode == Keys.Insert;

                if (IsCtrl_V || IsShiftIns)
                {
                    try
                    {
                        if (System.Windows.Clipboard.ContainsText())
                        {
                            // Handled is set as soon as text is present, even if it then turns out
                            // empty and the image check runs.
                            e.Handled = true;

                            var copiedText = System.Windows.Clipboard.GetText();

                            if (!string.IsNullOrEmpty(copiedText))
                            {
                                FireStringEvent(copiedText);
                                // These returns leave OnKeyDown entirely, so KeyDownEvent and
                                // base.OnKeyDown are skipped when text, an image or files were
                                // passed on.
                                return;
                            }
                        }
                        if (System.Windows.Clipboard.ContainsImage())
                        {
                            e.Handled = true;
                            BitmapSource image = System.Windows.Clipboard.GetImage();

                            string userTempPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                            "BizboxATest", "Temp");

                            if (!Directory.Exists(userTempPath))
                            {
                                Directory.CreateDirectory(userTempPath);
                            }
                            string savePath = Path.Combine(userTempPath,
                                string.Format("clipboardImage_{0}.jpeg", DateTime.Now.ToString("yy_MMdd_HHmmss_fff")));
                            using (FileStream stream = new FileStream(savePath, FileMode.Create))
                            {
                                JpegBitmapEncoder encoder = new JpegBitmapEncoder();
                                encoder.Frames.Add(BitmapFrame.Create(image));
                                encoder.Save(stream);
                            }

                            FireEvent(new string[] { savePath });
                            return;
                        }
                        if (System.Windows.Forms.Clipboard.ContainsFileDropList())
                        {
                            e.Handled = true;
                            FireEvent(System.Windows.Forms.Clipboard.GetFileDropList().OfType<string>()
                                .Where(f => File.Exists(f)).ToArray());
                            return;
                        }
                        // Unlike the branches above, the metafile path sets no Handled and does
                        // not return, so the key still goes on to KeyDownEvent and the base
                        // handler.
                        var meta = CysaRex.Info.Win32Utils.GetMetaFile();

                        if (meta != null)
                        {
                            using (Graphics g = Graphics.FromImage(
                            new System.Drawing.Bitmap(meta.Width, meta.Height, meta.PixelFormat)))
                            {
                                System.IntPtr metaFileDC = g.GetHdc();
                                try
                                {
                                    Bitmap img = new Bitmap(meta.Width, meta.Height);
                                    using (var r = Graphics.FromImage(img))
                                    {
                                        r.DrawImage(meta, 0, 0, meta.Width, meta.Height);
                                        r.Flush();
                                    }

                                    string userTempPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                                    "BizboxATest", "Temp");

                                    if (!Directory.Exists(userTempPath))
                                    {
                                        Directory.CreateDirectory(userTempPath);
                                    }
                                    string savePath = Path.Combine(userTempPath,
                                        string.Format("clipboardImage_{0}.jpeg", DateTime.Now.ToString("yy_MMdd_HHmmss_fff")));
                                    if (img != null)
                                    {
                                        img.Save(savePath, System.Drawing.Imaging.ImageFormat.Jpeg);
                                        FireEvent(new string[] { savePath });
                                    }
                                }
                                finally
                                {
                                    g.ReleaseHdc(metaFileDC);
                                }
                            }
                        }

                        
                    }
                    catch (Exception ex)
                    {
                        Common.WriteErrorLog($"WFRichTextEx Clipboard event", GetType().Name, ex);
                    }
                }
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog($"WFRichTextEx Clipboard event", GetType().Name, ex);
            }

            // Also reached for keys that are not a paste, and for a paste that found nothing to
            // pass on.
            if (KeyDownEvent != null)
                KeyDownEvent(e);

            base.OnKeyDown(e);
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace CysaRex.Win_Emoticon
{
    /// <summary>
    /// Emoticon picker of a chat room. A click closes it with OK (the emoticon goes to the input),
    /// a double click with Yes (the emoticon is sent at once); EmoticonKey holds the choice.
    /// </summary>
    public class EmoticonForm : Form
    {
        public event EventHandler EmoticonFormClosedEvt;

        public string EmoticonKey { get; private set; }

        public EmoticonForm()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 320);

            var model = new EmoticonViewModel();
            model.Send_EmoKEY += key => Choose(key, DialogResult.OK);
            model.Send_EmoKEY_Double += key => Choose(key, DialogResult.Yes);
            Controls.Add(new ElementHost { Dock = DockStyle.Fill, Child = new EmoticonView { DataContext = model } });
        }

        private void Choose(string key, DialogResult result)
        {
            EmoticonKey = key;
            DialogResult = result;
            Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            EmoticonFormClosedEvt?.Invoke(this, EventArgs.Empty);
        }
    }
}

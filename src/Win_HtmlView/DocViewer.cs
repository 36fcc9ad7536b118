using System.Drawing;
using System.Windows.Forms;

namespace CysaRex.Win_HtmlView
{
    /// <summary>
    /// Shows a document's HTML view, the address the server gives for an attached office file.
    /// </summary>
    public class DocViewer : Form
    {
        private readonly WebBrowser browser = new WebBrowser { Dock = DockStyle.Fill };

        public DocViewer(string url)
        {
            ClientSize = new Size(900, 700);
            Controls.Add(browser);
            browser.Navigate(url);
        }
    }
}

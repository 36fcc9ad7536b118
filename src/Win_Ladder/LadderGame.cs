using CysaRex.Info;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CysaRex.Win_Ladder
{
    /// <summary>
    /// A participant of a ladder game, as the game page takes it.
    /// </summary>
    public class LadderUser
    {
        public string owner { get; set; }
        public string code { get; set; }
        public string name { get; set; }
        public string position { get; set; }
        public string photo { get; set; }
    }

    /// <summary>
    /// The ladder game window: it hosts the server's game page (P396, given the participants) or
    /// the page of a played game's result (P397, given the result's file name). The page hands the
    /// result back through LadderResult.
    /// </summary>
    public class LadderGame : Form
    {
        public delegate void LadderResult(string resultData, string gameName, string gameType);
        public event LadderResult LadderResultEvt;

        private readonly WebBrowser m_browser = new WebBrowser { Dock = DockStyle.Fill, ScriptErrorsSuppressed = true };

        private LadderGame()
        {
            Text = Properties.Resources.LadderGame;
            ClientSize = new System.Drawing.Size(600, 640);
            StartPosition = FormStartPosition.CenterParent;
            m_browser.ObjectForScripting = new ScriptBridge(this);
            Controls.Add(m_browser);
        }

        public LadderGame(List<LadderUser> users) : this()
        {
            string url = ProtocolInfo.GetProtocolUrl("P396");
            string body = "users=" + Uri.EscapeDataString(JsonConvert.SerializeObject(users));
            m_browser.Navigate(url, string.Empty, System.Text.Encoding.UTF8.GetBytes(body), "Content-Type: application/x-www-form-urlencoded\r\n");
        }

        public LadderGame(string fileName) : this()
        {
            m_browser.Navigate(ProtocolInfo.GetProtocolUrl("P397") + "?fileName=" + Uri.EscapeDataString(fileName ?? string.Empty));
        }

        [ComVisible(true)]
        public class ScriptBridge
        {
            private readonly LadderGame m_game;

            public ScriptBridge(LadderGame game)
            {
                m_game = game;
            }

            public void LadderResult(string resultData, string gameName, string gameType)
            {
                m_game.BeginInvoke(new Action(() => m_game.LadderResultEvt?.Invoke(resultData, gameName, gameType)));
            }
        }
    }
}

/*
 * Text button whose ChangeTheme ignores IsTheme and the theme name, applying fixed white, gray and
 * light-gray colours whenever settings are loaded.
 */
using System;
using CysaRex.DB;
using System.Drawing;

namespace CysaRex.ButtonControl
{
    class LoginTxtBtn : TextButton
    {
        public override void ChangeTheme()
        {
            if (SettingInfo.AppSettingInfo != null)
            {
                try
                {
                    // The text colour stays NormalTxt as set by the host; only background and
                    // border change here.
                    NormalBg = NormalBd = Color.FromArgb(255, 255, 255);
                    OverBg = OverBd = Color.FromArgb(255, 255, 255);
                    DownBg = DownBd = Color.FromArgb(127, 127, 127);
                    DisBg = DisBd = Color.FromArgb(235, 235, 235);
                    this.SetColor(NormalBg, NormalBd, NormalTxt);
                }
                catch (Exception e) { throw e; }
            }
        }
    }
}

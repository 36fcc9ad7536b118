/*
 * An exception that carries a server result code and an optional company domain. When it is built
 * with either login-elsewhere code, the constructor runs the static ShowLoginForm callback if one
 * is set. It then shows the message in a box owned by the open MainForm.
 */
using System;
using System.Linq;
using CysaRex.Main;
using CysaRex.ObjData;
using CysaRex.Properties;
using CysaRex.Service.Http;
using CysaRex.Win_MsgBox;

namespace CysaRex.Service
{
  internal class DefaultServiceException : Exception
  {
    public DefaultServiceException(string message) : base(message)
    {
    }

    public static TrayIcon.Logout ShowLoginForm;

    public DefaultServiceException(string message, string resultCode) : base(message)
    {
      ResultCode = resultCode;
      if (ResultCode == ERROR.LOGIN_OTHER_DEVICE || resultCode == ERROR.LOGIN_OTHER_DEVICE_OLD)
      {
        if (ShowLoginForm != null)
        {
          ShowLoginForm();
        }

        // mainForm is null when no MainForm is open.
        MainForm mainForm = System.Windows.Forms.Application.OpenForms.OfType<MainForm>().FirstOrDefault();
        MsgBox.Show(string.Empty, message, MsgBoxForm.MsgShow.Ok, mainForm);
      }
    }

    /// <summary>
    /// Chains to the two-argument constructor, so the login handling runs before CompDomain is set.
    /// </summary>
    public DefaultServiceException(string message, string resultCode, string compDomain) : this(message, resultCode)
    {
      CompDomain = compDomain;
    }

    public string ResultCode { set; get; }
    public string CompDomain { set; get; }
  }
}

/*
 * Sends the login request, checks the server's reply and, on success, copies the session, the
 * server's options and the logo files into the app's static state. SetLogin runs on one lazily
 * created instance: it forces the request id through AddBaseParam and calls DoService. DoService
 * posts the request, checks the result code and password status, collects cookies and passes
 * everything to SetRepository. SetRepository fills UserInfo first, because the helpers after it
 * read UserInfo.loginInfo. It then applies server options, function flags, logos and the permit
 * check. Errors on the request path are logged and rethrown, while bad options and logo download
 * errors are logged and swallowed.
 */
using CysaRex.DB;
using CysaRex.Info;
using CysaRex.PopupWin;
using CysaRex.Service.Http;
using CysaRex.Service.ResponseService;
using NLog;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using FileInfo = System.IO.FileInfo;

namespace CysaRex.Service.RequestService
{
  public class LoginRequest : BaseRequest
  {
    /// <summary>
    /// Shared instance, created on first access through Instance and never cleared in this class.
    /// </summary>
    private static LoginRequest login = null;
    /// <summary>
    /// NLog logger used by DistributionOpt for unrecognized option ids and for JSON option errors.
    /// </summary>
    private static Logger logger = LogManager.GetCurrentClassLogger();

    private static LoginRequest Instance
    {
      get
      {
        if (LoginRequest.login == null)
          LoginRequest.login = new LoginRequest();
        return LoginRequest.login;
      }
    }

    /// <summary>
    /// paramDictionary must hold "loginId" and "passwd". It is changed in place (pId is set), and
    /// exceptions from DoService reach the caller.
    /// </summary>
    public static void SetLogin(Dictionary<string, string> paramDictionary)
    {
      LoginRequest instance = LoginRequest.Instance;
      instance.AddBaseParam(paramDictionary);
      instance.DoService(paramDictionary, null);
    }

    public override void AddBaseParam(Dictionary<string, string> paramDictionary)
    {
      // Removing first lets Add succeed when the caller already supplied a pId, so the entry ends
      // up as the fixed login id.
      if (paramDictionary.ContainsKey("pId"))
        paramDictionary.Remove("pId");
      paramDictionary.Add("pId", "P076");
    }

    public override string GetUrl()
    {
      return ProtocolInfo.GetProtocolUrl("P076");
    }

    /// <summary>
    /// A missing loginId or passwd key throws KeyNotFoundException here, which is logged and
    /// rethrown. The other values come from the AppInfo config section and local machine helpers.
    /// </summary>
    public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
    {
      Dictionary<string, object> dictionary = new Dictionary<string, object>();
      NameValueCollection configSection = Common.GetConfigSection("AppInfo");
      try
      {
        dictionary["mobileId"] = UserInfo.GroupId;
        dictionary["loginId"] = paramDictionary["loginId"];
        dictionary["passwd"] = paramDictionary["passwd"];
        dictionary["appType"] = configSection["appType"];
        dictionary["osType"] = configSection["osType"];
        dictionary["deviceId"] = Common.MacAddress;
        dictionary["ipAddress"] = CommonUtils.GetLocalIP();
        dictionary["appVer"] = Program.MsgVer;
        return dictionary;
      }
      catch (Exception ex)
      {
        Common.WriteErrorLog(nameof(makeServiceRequsetBody), this.GetType().Name, ex);
        throw ex;
      }
    }

    public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
    {
      HttpContext httpContext = null;
      try
      {
        httpContext = this.MakeHttpContext(paramDictionary, null);
        LoginResponse loginResponse = this.DoPost<LoginResponse>(httpContext);
        // A non-success code becomes a DefaultServiceException carrying the server's message and
        // code. The first catch logs it and rethrows it unchanged.
        if (loginResponse.resultCode != ERROR.SUCCESS)
          throw new DefaultServiceException(loginResponse.resultMessage, loginResponse.resultCode);
        string passwdStatusCode = loginResponse.result.passwdStatusCode;
        Dictionary<string, object> passwdStatus = loginResponse.result.passwdStatus;
        string companyDomain = loginResponse.result.compDomain;
        // A password-status code other than "P" blocks login only when a message comes with it.
        // For example, code "P" or an empty code passes, and a non-P code with no "message" entry
        // also passes. The thrown exception carries "PASSWD_POLICY" and the company domain.
        if (!string.IsNullOrEmpty(passwdStatusCode) && passwdStatusCode != "P" && (passwdStatus != null && passwdStatus.ContainsKey("message")))
          throw new DefaultServiceException(passwdStatus["message"] as string, "PASSWD_POLICY", companyDomain);
        // The incoming objDictionary is replaced, and cookies from the HTTP exchange are handed to
        // SetRepository as a Cookie array.
        objDictionary = new Dictionary<string, object>();
        if (httpContext.Cookie != null)
          objDictionary["Cookies"] = httpContext.Cookie.Cast<Cookie>().ToArray();
        this.SetRepository(loginResponse, paramDictionary, objDictionary);
      }
      catch (DefaultServiceException ex)
      {
        Common.WriteErrorLog("DoService(Default)", this.GetType().Name, ex);
        throw ex;
      }
      catch (Exception ex)
      {
        Common.WriteErrorLog("DoService", this.GetType().Name, ex);
        // Any other failure is rethrown as a new exception with the "(PMS002)" prefix. Only the
        // message is kept, not the original exception object.
        throw new Exception(string.Format("(PMS002) - {0}", ex.Message));
      }
      finally
      {
        // Runs on every path, including when MakeHttpContext throws and httpContext is still null.
        httpContext?.Dispose();
      }
    }

    /// <summary>
    /// Does nothing unless it receives a LoginResponse. It reads paramDictionary["passwd"] and
    /// objDictionary, both of which DoService supplies.
    /// </summary>
    public override void SetRepository(CommonResponse serviceObject, Dictionary<string, string> paramDictionary = null, Dictionary<string, object> objDictionary = null)
    {
      LoginResponse loginResponse = serviceObject as LoginResponse;
      if (loginResponse == null)
        return;
      LoginResult result = loginResponse.result;
      // When the server names no current company, the first listed company becomes current. For
      // example, an empty compSeq with companyList[0].compSeq "C1" gives result.compSeq "C1". With
      // an empty list the fields stay empty.
      if (string.IsNullOrEmpty(result.compSeq) && result.companyList.Count > 0)
      {
        Company company = result.companyList[0];
        result.compSeq = company.compSeq;
        result.compName = company.compName;
        result.bizSeq = company.bizSeq;
        result.bizName = company.bizName;
        result.deptSeq = company.deptSeq;
        result.deptName = company.deptName;
      }
      // Must come before the Check helpers below, because they read UserInfo.loginInfo rather than
      // result.
      UserInfo.loginInfo = result;
      if (objDictionary.ContainsKey("Cookies"))
      {
        Cookie[] cookies = objDictionary["Cookies"] as Cookie[];
        UserInfo.SeesionCookies = cookies;
        // The whole array is stored, and its first cookie is also stored on its own.
        UserInfo.SeesionCookie = cookies[0];
      }

      UserInfo.ENCRYPTED_PWD = PopupPw.SHA256Hash(paramDictionary["passwd"]);

      // Only an exact "Y" turns rolling on. "y", "N", null and empty all turn it off.
      OptionInfo.UseBDRolling = !string.IsNullOrEmpty(UserInfo.loginInfo.bdRollingYn) && UserInfo.loginInfo.bdRollingYn.Equals("Y");
      this.CheckCommonModuleOptions();
      this.CheckFunctionList();
      this.SetLogoData(result);
      this.CheckTestUser();
    }

    /// <summary>
    /// Any value other than exactly "N" turns a feature on, so "Y", "n" and "" all enable it. A
    /// missing key leaves the current setting, and a null funcDic changes nothing.
    /// </summary>
    private void CheckFunctionList()
    {
      if (UserInfo.loginInfo.funcDic == null)
        return;
      if (UserInfo.loginInfo.funcDic.ContainsKey("MESSAGE"))
        OptionInfo.UseMessage = !(UserInfo.loginInfo.funcDic["MESSAGE"] == "N");
      if (!UserInfo.loginInfo.funcDic.ContainsKey("TALK"))
        return;
      OptionInfo.UseChat = !(UserInfo.loginInfo.funcDic["TALK"] == "N");
    }

    private void CheckTestUser()
    {
      // IsPermitUser is only ever set to true here. That happens when groupSeq equals this value
      // and CommonUtils.IsVirtual returns false; otherwise the flag keeps its earlier value.
      if (!(UserInfo.loginInfo.groupSeq == "melralia") || CommonUtils.IsVirtual())
        return;
      OptionInfo.IsPermitUser = true;
    }

    /// <summary>
    /// Calls InitCommonOptions and turns the basic profile on before applying the server's list. A
    /// null list marks common options unused, while an empty list still marks them used.
    /// </summary>
    private void CheckCommonModuleOptions()
    {
      OptionInfo.InitCommonOptions();
      SettingInfo.AppSettingInfo.BASIC_PROFILE_ACTIVE = true;
      if (UserInfo.loginInfo.optionList == null)
      {
        OptionInfo.UseCommonOpt = false;
      }
      else
      {
        OptionInfo.UseCommonOpt = true;
        foreach (OptionObj opt in UserInfo.loginInfo.optionList)
          this.DistributionOpt(opt);
      }
    }

    /// <summary>
    /// Applies one server option, chosen by its id, to OptionInfo and often to the saved app
    /// settings. The outer catch handles any parse or null error by logging the option's name, id
    /// and value. The caller then goes on to the next option, so one bad value skips only that
    /// option.
    /// </summary>
    private void DistributionOpt(OptionObj opt)
    {
        try
        {
          switch (opt.optionId)
          {
            case "msg1700":
              OptionInfo.UsePwdSave = BoolParser.GetValue(opt.optionValue.ToString());
              SettingInfo.AppSettingInfo.USE_MSG_PW_SAVE_YN = OptionInfo.UsePwdSave;
              // Turning password saving off also forces auto login off. Options are applied in
              // list order, so a later msg100 entry can turn auto login back on.
              if (OptionInfo.UsePwdSave)
                break;
              OptionInfo.UseAutoLogin = false;
              SettingInfo.AppSettingInfo.USE_MSG_AUTO_LOGIN_YN = false;
              break;
            case "msg100":
              OptionInfo.UseAutoLogin = BoolParser.GetValue(opt.optionValue.ToString());
              SettingInfo.AppSettingInfo.USE_MSG_AUTO_LOGIN_YN = OptionInfo.UseAutoLogin;
              break;
            case "msg1000":
              OptionInfo.AutoHideMsgAlarm = int.Parse(opt.optionValue.ToString());
              // 1 enables post alarms, 2 enables them and auto-hides them, 3 enables them without
              // auto-hide, and 4 disables them. Case 1 leaves auto-hide as it was, and other
              // values change only OptionInfo.
              switch (OptionInfo.AutoHideMsgAlarm)
              {
                case 1:
                  SettingInfo.AppSettingInfo.ALARM_ENABLE_POST = true;
                  break;
                case 2:
                  SettingInfo.AppSettingInfo.ALARM_ENABLE_POST = true;
                  SettingInfo.AppSettingInfo.ALARM_AUTO_HIDE_POST = true;
                  break;
                case 3:
                  SettingInfo.AppSettingInfo.ALARM_ENABLE_POST = true;
                  SettingInfo.AppSettingInfo.ALARM_AUTO_HIDE_POST = false;
                  break;
                case 4:
                  SettingInfo.AppSettingInfo.ALARM_ENABLE_POST = false;
                  break;
              }
              break;
            case "msg1100":
              OptionInfo.AutoHideSayAlarm = int.Parse(opt.optionValue.ToString());
              // Same mapping as msg1000, applied to chat alarms.
              switch (OptionInfo.AutoHideSayAlarm)
              {
                case 1:
                  SettingInfo.AppSettingInfo.ALARM_ENABLE_CHAT = true;
                  break;
                case 2:
                  SettingInfo.AppSettingInfo.ALARM_ENABLE_CHAT = true;
                  SettingInfo.AppSettingInfo.ALARM_AUTO_HIDE_CHAT = true;
                  break;
                case 3:
                  SettingInfo.AppSettingInfo.ALARM_ENABLE_CHAT = true;
                  SettingInfo.AppSettingInfo.ALARM_AUTO_HIDE_CHAT = false;
                  break;
                case 4:
                  SettingInfo.AppSettingInfo.ALARM_ENABLE_CHAT = false;
                  break;
              }
              break;
            case "msg1200":
              OptionInfo.OrgUserShowType1 = int.Parse(opt.optionValue.ToString());
              // Maps 1 to 1, 2 to 2, 3 to 0 and 4 to 3. Zero, negative values and values above 4
              // leave MEMBER_VIEW_MODE_1 unchanged.
              if (OptionInfo.OrgUserShowType1 <= 0)
                break;
              if (OptionInfo.OrgUserShowType1 == 1)
              {
                SettingInfo.AppSettingInfo.MEMBER_VIEW_MODE_1 = 1;
                break;
              }
              if (OptionInfo.OrgUserShowType1 == 2)
              {
                SettingInfo.AppSettingInfo.MEMBER_VIEW_MODE_1 = 2;
                break;
              }
              if (OptionInfo.OrgUserShowType1 == 3)
              {
                SettingInfo.AppSettingInfo.MEMBER_VIEW_MODE_1 = 0;
                break;
              }
              if (OptionInfo.OrgUserShowType1 != 4)
                break;
              SettingInfo.AppSettingInfo.MEMBER_VIEW_MODE_1 = 3;
              break;
            case "msg1300":
              OptionInfo.OrgUserShowType2 = int.Parse(opt.optionValue.ToString());
              // Server values are one-based and the setting is zero-based, so 1 becomes 0 and 3
              // becomes 2. Zero or less is ignored.
              if (OptionInfo.OrgUserShowType2 <= 0)
                break;
              SettingInfo.AppSettingInfo.MEMBER_VIEW_MODE_2 = OptionInfo.OrgUserShowType2 - 1;
              break;
            case "msg1400":
              OptionInfo.OrgUserDoubleClickAction = int.Parse(opt.optionValue.ToString());
              // Same one-based to zero-based shift as msg1300.
              if (OptionInfo.OrgUserDoubleClickAction <= 0)
                break;
              SettingInfo.AppSettingInfo.ORG_MOUSE_DOUBLE_CLICK = OptionInfo.OrgUserDoubleClickAction - 1;
              break;
            case "msg1500":
              OptionInfo.SetSkinColor = int.Parse(opt.optionValue.ToString());
              // Values 1 to 5 pick a theme name. Any other value is stored in SetSkinColor but
              // leaves SELECT_THEME as it was.
              switch (OptionInfo.SetSkinColor)
              {
                case 1:
                  SettingInfo.AppSettingInfo.SELECT_THEME = "blue";
                  break;
                case 2:
                  SettingInfo.AppSettingInfo.SELECT_THEME = "gray";
                  break;
                case 3:
                  SettingInfo.AppSettingInfo.SELECT_THEME = "brown";
                  break;
                case 4:
                  SettingInfo.AppSettingInfo.SELECT_THEME = "green";
                  break;
                case 5:
                  SettingInfo.AppSettingInfo.SELECT_THEME = "orange";
                  break;
              }
              break;
            case "msg200":
              OptionInfo.UseAutoAttend = BoolParser.GetValue(opt.optionValue.ToString());
              break;
            case "msg300":
              OptionInfo.UseGWLinkPassword = BoolParser.GetValue(opt.optionValue.ToString());
              break;
            case "msg400":
              OptionInfo.UseNewSessionIE8 = int.Parse(opt.optionValue.ToString());
              if (OptionInfo.UseNewSessionIE8 <= 0)
                break;
              // Only a server value of 1 gives "Y"; 2 or more gives "N".
              SettingInfo.AppSettingInfo.LINK_OPEN_NEW = OptionInfo.UseNewSessionIE8 == 1 ? "Y" : "N";
              break;
            case "msg500":
              OptionInfo.ShowTypeDeptUser = int.Parse(opt.optionValue.ToString());
              if (OptionInfo.ShowTypeDeptUser <= 0)
                break;
              SettingInfo.AppSettingInfo.ORG_SHOW_TYPE = OptionInfo.ShowTypeDeptUser - 1;
              break;
            case "msg600":
              OptionInfo.UseReservationMsg = BoolParser.GetValue(opt.optionValue.ToString());
              break;
            case "msg800":
              OptionInfo.UseMsgUpload = BoolParser.GetValue(opt.optionValue.ToString());
              break;
            case "msg810":
              OptionInfo.MsgLimitedTotalSize = int.Parse(opt.optionValue.ToString());
              break;
            case "msg820":
              OptionInfo.MsgLimitedTotalCnt = int.Parse(opt.optionValue.ToString());
              break;
            case "msg830":
              OptionInfo.MsgLimitedSizePerUnit = int.Parse(opt.optionValue.ToString());
              break;
            case "msg900":
              OptionInfo.UseSayUpload = BoolParser.GetValue(opt.optionValue.ToString());
              break;
            case "msg910":
              OptionInfo.SayLimitedSizePerUnit = int.Parse(opt.optionValue.ToString());
              break;
            case "msg920":
              int count = int.Parse(opt.optionValue.ToString());
              // Clamps to at least 1: 0 or -3 gives 1, and 5 stays 5.
              if (count <= 0)
                count = 1;
              OptionInfo.SayDetailPopupCount = count;
              break;
            case "cm2200":
              OptionInfo.ProfileShowType = int.Parse(opt.optionValue.ToString());
              break;
            case "msg1600":
              // The value is a JSON list of objects. moduleCode "800" sets the Say file flags,
              // "810" sets the Msg flags, and other codes are ignored. Bad JSON or a missing key
              // is logged here, and entries handled before the error keep their values.
              try
              {
                foreach (Dictionary<string, string> dictionary in Newtonsoft.Json.JsonConvert.DeserializeObject<List<Dictionary<string, string>>>(opt.optionValue.ToString()))
                {
                  if (dictionary["moduleCode"] == "800")
                  {
                    OptionInfo.UseSayFileDown = BoolParser.GetValue(dictionary["fileDown"]);
                    OptionInfo.UseSayFileViewer = BoolParser.GetValue(dictionary["docViewer"]);
                  }
                  else if (dictionary["moduleCode"] == "810")
                  {
                    OptionInfo.UseMsgFileDown = BoolParser.GetValue(dictionary["fileDown"]);
                    OptionInfo.UseMsgFileViewer = BoolParser.GetValue(dictionary["docViewer"]);
                  }
                }
                break;
              }
              catch (Exception ex)
              {
                logger.Error<Exception>(ex);
                break;
              }
            case "msg1610":
              try
              {
                // Both lists are emptied first, so afterwards they hold only the extensions from
                // this option, even for a module with no entry.
                OptionInfo.MsgExtensionList.Clear();
                OptionInfo.SayExtensionList.Clear();
                foreach (Dictionary<string, string> dictionary in Newtonsoft.Json.JsonConvert.DeserializeObject<List<Dictionary<string, string>>>(opt.optionValue.ToString()))
                {
                  if (dictionary["moduleCode"] == "800")
                  {
                    string type = dictionary["type"];
                    string extStr = dictionary["extStr"];
                    // A rule is on only when type and extStr are both non-empty. Type "limit", in
                    // any letter case, sets limit mode, and extStr is split on '|', so "exe|bat"
                    // gives two entries. The 810 branch below follows the same rules.
                    OptionInfo.UseSayExtensionRule = !string.IsNullOrEmpty(type) && !string.IsNullOrEmpty(extStr);
                    if (OptionInfo.UseSayExtensionRule)
                    {
                      OptionInfo.IsSayExtLimit = type.ToLower() == "limit";
                      OptionInfo.SayExtensionList.AddRange(extStr.Split('|'));
                    }
                  }
                  else if (dictionary["moduleCode"] == "810")
                  {
                    string type = dictionary["type"];
                    string extStr = dictionary["extStr"];
                    OptionInfo.UseMsgExtensionRule = !string.IsNullOrEmpty(type) && !string.IsNullOrEmpty(extStr);
                    if (OptionInfo.UseMsgExtensionRule)
                    {
                      OptionInfo.IsMsgExtLimit = type.ToLower() == "limit";
                      OptionInfo.MsgExtensionList.AddRange(extStr.Split('|'));
                    }
                  }
                }
                break;
              }
              catch (Exception ex)
              {
                logger.Error<Exception>(ex);
                break;
              }
            case "com600":
              // A null value falls back to "0".
              OptionInfo.chatCollectType = opt.optionValue != null ? opt.optionValue.ToString() : "0";
              break;
            default:
              // Unrecognized ids are only logged, at Info level.
              logger.Info(string.Format("code: {0}, name: {1}, value: {2}", opt.optionId, opt.optionNm, opt.optionValue));
              break;
          }
        }
        catch (Exception)
        {
            logger.Error(string.Format("[공통옵션 오류] {0}, {1}, {2}", opt.optionNm, opt.optionId, opt.optionValue));
        }
    }

    /// <summary>
    /// Keeps the local logo folder in step with the current company. With no matching company that
    /// has logos, the folder is deleted recursively. Otherwise the folder is created if needed, and
    /// logos are downloaded unless it already holds exactly the expected files.
    /// </summary>
    private void SetLogoData(LoginResult result)
    {
      string logoDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Constant.LOGO_PATH);

      Company company = result.companyList.FirstOrDefault(c => c.compSeq == result.compSeq && c.logoData.Count > 0);
      if (company == null)
      {
        if (Directory.Exists(logoDir))
          Directory.Delete(logoDir, true);
      }
      else
      {
        if (!Directory.Exists(logoDir))
          Directory.CreateDirectory(logoDir);
        try
        {
          // Compares sorted file names. For example, logos with imgType A and fileId 10 and
          // imgType B and fileId 20 expect exactly A^10.jpg and B^20.jpg, and any extra, missing
          // or differently named file leads to DownloadLogo.
          if (Directory.GetFiles(logoDir).Select(l => new FileInfo(l).Name).OrderBy(l => l).SequenceEqual(company.logoData.Select(c => string.Format("{0}^{1}.jpg", c.imgType, c.fileId)).OrderBy(l => l)))
            return;
          this.DownloadLogo(company, logoDir);
        }
        catch (Exception ex)
        {
          // Errors from the comparison or the download stop here, so a logo failure does not fail
          // the login.
          Common.WriteErrorLog(nameof(SetLogoData), this.GetType().Name, ex);
        }
      }
    }

    /// <summary>
    /// Fetches each logo of comp that is not yet on disk by posting the attachment request's form
    /// values and writing the reply bytes to a file. The first error is logged and rethrown, which
    /// ends the loop, and the WebClient is disposed either way.
    /// </summary>
    private void DownloadLogo(Company comp, string logoDir)
    {
      WebClient webClient = null;
      Dictionary<string, string> paramDictionary = null;
      try
      {
        foreach (LogoData logoData in comp.logoData)
        {
          string fileName = string.Format("{0}^{1}.jpg", logoData.imgType, logoData.fileId);
          // Names containing characters not allowed in file names are skipped.
          if (fileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            continue;
          string path = string.Format("{0}{1}", logoDir, fileName);
          // Files already on disk are not fetched again.
          if (System.IO.File.Exists(path))
            continue;
          // The client and parameter dictionary are created on first need and reused for later
          // logos, with each key overwritten per logo.
          if (webClient == null)
            webClient = new WebClient();
          if (paramDictionary == null)
            paramDictionary = new Dictionary<string, string>();
          paramDictionary["fileId"] = logoData.fileId;
          paramDictionary["fileSn"] = "0";
          paramDictionary["chatId"] = string.Empty;
          paramDictionary["pathSeq"] = "900";
          paramDictionary["imgSizeType"] = string.Empty;
          AttachFileDownloadRequest downloadRequest = new AttachFileDownloadRequest();
          // The request's _nameValueColl is posted as the form body once GetAttachFile has run
          // with these parameters.
          downloadRequest.GetAttachFile(paramDictionary);
          string uriString = downloadRequest.GetAttachFileDownloadUrl();
          // With a null proxy WebClient connects directly, and the current Windows user's default
          // credentials are sent.
          webClient.Proxy = null;
          webClient.Headers.Add("user-agent", "Zalvinor ICT Group PC Messenger");
          webClient.Credentials = CredentialCache.DefaultCredentials;
          byte[] bytes = webClient.UploadValues(uriString, downloadRequest._nameValueColl);
          System.IO.File.WriteAllBytes(path, bytes);
          FileInfo fileInfo = new FileInfo(path);
          // A non-empty file triggers DeleteOldLogo. An empty reply leaves no file behind, so the
          // next login tries that logo again.
          if (fileInfo.Exists && fileInfo.Length > 0L)
            this.DeleteOldLogo(logoDir, path);
          else if (fileInfo.Exists)
            fileInfo.Delete();
        }
      }
      catch (Exception ex)
      {
        Common.WriteErrorLog(nameof(DownloadLogo), this.GetType().Name, ex);
        throw ex;
      }
      finally
      {
        webClient?.Dispose();
      }
    }

    /// <summary>
    /// Takes the part of imgNm before its first '^'. It then deletes the first file in logoDir
    /// whose path contains that part and is not imgNm itself. At most one file is removed per call,
    /// and none if nothing matches.
    /// </summary>
    private void DeleteOldLogo(string logoDir, string imgNm)
    {
      string searchPath = imgNm.Split('^')[0];
      string path = Directory.GetFiles(logoDir).FirstOrDefault(f =>
      {
        if (f.Contains(searchPath))
          return f != imgNm;
        return false;
      });
      if (path == null)
        return;
      File.Delete(path);
    }
  }
}

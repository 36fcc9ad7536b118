/*
 * Builds the query string for a P084 attachment download and hands the finished download URL back
 * through the caller's dictionary. No HTTP request is sent. GetAttachFile stamps the protocol id.
 * DoService then calls makeServiceRequsetBody, which fills RequestParam and _nameValueColl, and
 * only after that reads GetUrl, which appends RequestParam to the protocol URL. Callers read the
 * result from paramDictionary["getUrl"].
 */
using CysaRex.Info;
using CysaRex.Service.Http;
using CysaRex.Service.ResponseService;
using NLog;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text;

namespace CysaRex.Service.RequestService
{
    public class AttachFileDownloadRequest : BaseRequest
    {
        private static NLog.Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Holds the same parameters as RequestParam, as name/value pairs. NameValueCollection.Add
        /// appends to an existing key instead of replacing it, so each build on the same instance
        /// adds its values beside those of earlier builds.
        /// </summary>
        public NameValueCollection _nameValueColl = new NameValueCollection();

        /// <summary>
        /// Written by makeServiceRequsetBody and read by GetUrl; it stays null until a build
        /// succeeds.
        /// </summary>
        private string RequestParam
        {
            get;
            set;
        }

        private static AttachFileDownloadRequest Instance
        {
            get { return lazy.Value; }
        }
        private static readonly Lazy<AttachFileDownloadRequest> lazy = new Lazy<AttachFileDownloadRequest>(() => new AttachFileDownloadRequest());

        public void GetAttachFile(Dictionary<string, string> paramDictionary)
        {
            logger.Info(this.GetType().Name);

            this.AddBaseParam(paramDictionary);
            this.DoService(paramDictionary);
        }


        /// <summary>
        /// Removing before adding keeps exactly one pId entry, because Dictionary.Add throws on a
        /// key that already exists.
        /// </summary>
        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            if (paramDictionary.ContainsKey("pId"))
            {
                paramDictionary.Remove("pId");
            }
            paramDictionary.Add("pId", "P084");
        }

        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            try
            {
                makeServiceRequsetBody(paramDictionary, null);
                // Must come after the body build, since GetUrl reads RequestParam. If the build
                // throws, this line is skipped and getUrl is never set.
                paramDictionary["getUrl"] = this.GetUrl();
            }
            catch (DefaultServiceException defEx)
            {
                // The two login-on-another-device codes are not rethrown: DoService returns
                // normally with getUrl unset. Every other failure is logged and rethrown.
                if (defEx.ResultCode != ERROR.LOGIN_OTHER_DEVICE && defEx.ResultCode != ERROR.LOGIN_OTHER_DEVICE_OLD)
                {
                    logger.Error(defEx);
                    throw defEx;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                throw ex;
            }
        }

        /// <summary>
        /// OUTLINK URL
        /// </summary>
        /// <returns></returns>
        public string GetAttachFileDownloadUrl()
        {
            return ProtocolInfo.GetProtocolUrl("P084");
        }

        public override string GetUrl()
        {
            return ProtocolInfo.GetProtocolUrl("P084") + "?" + this.RequestParam;
        }

        /// <summary>
        /// Returns null; its output is RequestParam. Values are joined as given, without URL
        /// encoding, in this order: fileId, fileSn, pathSeq, mobileId, optional chatId and
        /// imgSizeType, token, optional htmlView. Example: fileId=F1, fileSn=2, pathSeq=3 with no
        /// optional keys gives
        /// "fileId=F1&amp;fileSn=2&amp;pathSeq=3&amp;mobileId=&lt;GroupId&gt;&amp;token=&lt;token&gt;".
        /// </summary>
        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            StringBuilder paramValue = new StringBuilder();
            Common.GetConfigSection("AppInfo");
            try
            {
                // A missing fileId, fileSn or pathSeq key throws KeyNotFoundException. The catch
                // logs and rethrows it, and RequestParam keeps its previous value.
                string fileId = paramDictionary["fileId"];
                string fileSn = paramDictionary["fileSn"];
                string pathSeq = paramDictionary["pathSeq"];
                // With no login info the token is null, and string concatenation turns it into an
                // empty "token=" value.
                string token = UserInfo.loginInfo != null ? UserInfo.loginInfo.token : null;
                paramValue.Append("fileId=" + fileId);
                paramValue.Append("&fileSn=" + fileSn);
                paramValue.Append("&pathSeq=" + pathSeq);
                paramValue.Append("&mobileId=" + UserInfo.GroupId);
                _nameValueColl.Add("fileId" , fileId);
                _nameValueColl.Add("fileSn" , fileSn);
                _nameValueColl.Add("pathSeq" , pathSeq);
                _nameValueColl.Add("mobileId" , UserInfo.GroupId);
                if (paramDictionary.ContainsKey("chatId"))
                {
                    paramValue.Append("&chatId=" + paramDictionary["chatId"]);
                    _nameValueColl.Add("chatId" , paramDictionary["chatId"]);
                }
                if (paramDictionary.ContainsKey("imgSizeType"))
                {
                    paramValue.Append("&imgSizeType=" + paramDictionary["imgSizeType"]);
                    _nameValueColl.Add("imgSizeType" , paramDictionary["imgSizeType"]);
                }

                paramValue.Append("&token=" + token);
                _nameValueColl.Add("token", token);

                if (paramDictionary.ContainsKey("htmlView")) {
                    paramValue.Append("&htmlView=" + paramDictionary["htmlView"]);
                    _nameValueColl.Add("htmlView" , paramDictionary["htmlView"]);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                throw ex;
            }
            
            RequestParam = paramValue.ToString();
            return null;
        }

        public override void SetRepository(CommonResponse serviceObject, Dictionary<string, string> paramDictionary = null, Dictionary<string, object> objDictionary = null)
        {
        }
    }

}

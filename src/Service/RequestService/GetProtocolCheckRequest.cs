/*
 * Requests the protocol list and app version with a GET and stores them in ProtocolInfo.
 * GetProtoclCheck runs on one shared instance: AddBaseParam sets an empty pId, then DoService
 * sends the request and checks the result code. makeServiceRequsetBody writes the parameters into
 * RequestParam and returns null, and GetUrl appends that string as the query. The body must
 * therefore be built before the URL is read, and on success SetRepository replaces the protocol
 * table.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections.Specialized;
using CysaRex;
using CysaRex.Info;
using CysaRex.Service.ResponseService;
using System.Web.Script.Serialization;
using CysaRex.Service.Http;
using System.Xml.Linq;

namespace CysaRex.Service.RequestService
{
    public class GetProtocolCheckRequest : BaseRequest
    {
        private static NLog.ILogger logger = LogManager.GetCurrentClassLogger();
        private static GetProtocolCheckRequest protocol = null;

        /// <summary>
        /// Read from baseinfo.xml on the first GetUrl call and reused afterwards; it is reread only
        /// while it is null or empty.
        /// </summary>
        private static string protocolcheckUrl = null;
        private static GetProtocolCheckRequest Instance
        {
            get
            {
                if (protocol == null)
                {
                    protocol = new GetProtocolCheckRequest();
                }
                return protocol;
            }

        }

        public static void GetProtoclCheck(Dictionary<string, string> paramDictionary)
        {
            GetProtocolCheckRequest request = Instance;

            request.AddBaseParam(paramDictionary);
            request.DoService(paramDictionary);
            
        }
        /// <summary>
        /// Built by makeServiceRequsetBody and read by GetUrl; it is null until the first build,
        /// which makes GetUrl end in a bare "?".
        /// </summary>
        private string RequestParam { get; set; }

        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            // Removes any caller-supplied pId first, because Add throws on an existing key.
            if (paramDictionary.ContainsKey("pId"))
            {
                paramDictionary.Remove("pId");
            }
            paramDictionary.Add("pId", "");
        }

        public override string GetUrl()
        {
            if (string.IsNullOrEmpty(protocolcheckUrl))
            {
                // protocolcheck must be a direct child of the root element; if it is missing,
                // Element returns null and reading Value throws.
                protocolcheckUrl = XElement.Load(Program.Dir + "\\baseinfo.xml").Element("protocolcheck").Value;
            }

            return protocolcheckUrl + "?" + RequestParam;
        }

        /// <summary>
        /// appVer, osVer and model are sent empty, and only loginId is URL-escaped; a missing
        /// loginId key throws, and the exception is logged and rethrown.
        /// </summary>
        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            StringBuilder requestString = new StringBuilder();
            NameValueCollection appInfo = Common.GetConfigSection("AppInfo");
            try
            {
                string mobileId = UserInfo.GroupId;
                string loginId = paramDictionary["loginId"];
                string appType = appInfo["appType"];
                string appVer = string.Empty;

                string osVer = string.Empty;
                string model = string.Empty;
                string osType = appInfo["osType"];


                requestString.Append("mobileId=" + mobileId);
                // Example: loginId "a b" is sent as "a%20b".
                requestString.Append("&loginId=" + Uri.EscapeDataString(loginId));
                requestString.Append("&appType=" + appType);
                requestString.Append("&appVer=" + appVer);
                requestString.Append("&osType=" + osType);
                requestString.Append("&osVer=" + osVer);
                requestString.Append("&model=" + model);

                requestString.Append("&serviceType=alpha");
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                throw ex;
            }
            // Set after the try, so a failed build leaves the previous query in place.
            RequestParam = requestString.ToString();
            return null;
        }

        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            Service.Http.HttpContext client = null;

            try
            {
                client = MakeHttpContext(paramDictionary);

                GetProtocolResponse response
                        = DoGet<GetProtocolResponse>(client);

                // A null response is raised as a connection failure with no result code.
                if (response == null)
                {
                    throw new DefaultServiceException("원격 서버에 연결할 수 없습니다.", null);
                }
                string resultCode = response.resultCode;
                string resultMessage = response.resultMessage;



                if (resultCode != ERROR.SUCCESS)
                {
                    // Code "147" with a non-empty resultMsg, a field separate from resultMessage,
                    // swaps in a service-ended notice; virtualYn "Y" in baseinfo.xml picks a
                    // variant that gives a download address instead.
                    if (resultCode == "147" && !String.IsNullOrEmpty(response.resultMsg))
                    {
                        resultMessage = "Bizbox Alpha 서비스가 종료되었습니다.\n [확인] 버튼 클릭시, Amarant10 메신저\n다운로드가 진행됩니다.";
                        if (CysaRex.Info.CommonUtils.GetElementInXml("baseinfo.xml", "virtualYn") == "Y") resultMessage = "Bizbox Alpha 서비스가 종료되었습니다.\nhttps://download.example\n위 URL을 통해 신규 설치 후\n사용 가능합니다.";
                    }
                    throw new DefaultServiceException(resultMessage, resultCode);
                }

                SetRepository(response);
            }
            catch (DefaultServiceException ex)
            {
                // Either other-device login code is swallowed without logging, so the caller
                // returns normally and SetRepository has not run.
                if (ex.ResultCode != ERROR.LOGIN_OTHER_DEVICE && ex.ResultCode != ERROR.LOGIN_OTHER_DEVICE_OLD)
                {
                    logger.Error(ex);
                    throw ex;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                // Other failures are rewrapped with a PMS001 prefix and without the original as
                // inner exception: "timeout" becomes "(PMS001) - timeout".
                throw new Exception(string.Format("(PMS001) - {0}", ex.Message));
            }
            finally
            {
                client?.Dispose();
            }
        }
        public override void SetRepository(CommonResponse serviceObject, Dictionary<string, string> paramDictionary = null, Dictionary<string, object> objDictionary = null)
        {
            var so = serviceObject as GetProtocolResponse;
            if (so == null) { return; }

            GetProtocolResult result = so.result;

            if (result != null)
            {
                ProtocolInfo.AppInfo = result.appVer;
                // Replaces the whole table; ToDictionary throws on a duplicate protocolId, and a
                // null result leaves both values as they were.
                ProtocolInfo.Protocol
                    = result.protocolList.ToDictionary(x => x.protocolId, x => x);
            }
        }
    }
}

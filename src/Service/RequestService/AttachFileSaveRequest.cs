/*
 * Posts a P085 request carrying source and target path sequences, a room id, a content type and a
 * file list, and hands the server's result back through the caller's object dictionary.
 * SetAttachFile works on one shared instance. AddBaseParam stamps the protocol id. DoService
 * builds an HttpContext, posts it, checks the result code, refreshes the session cookies and then
 * calls SetRepository.
 */
using CysaRex.Info;
using CysaRex.Service.Http;
using CysaRex.Service.ResponseService;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace CysaRex.Service.RequestService
{
    public class AttachFileSaveRequest : BaseRequest
    {
        private static NLog.Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Lazy&lt;T&gt; creates the single instance on first use, so every SetAttachFile call
        /// shares it.
        /// </summary>
        private static AttachFileSaveRequest Instance
        {
            get { return lazy.Value; }
        }
        private static readonly Lazy<AttachFileSaveRequest> lazy = new Lazy<AttachFileSaveRequest>(() => new AttachFileSaveRequest());

        public static void SetAttachFile(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            AttachFileSaveRequest Instance = AttachFileSaveRequest.Instance;

            Instance.AddBaseParam(paramDictionary);
            // objDictionary must be non-null when the call succeeds, because SetRepository writes
            // into it.
            Instance.DoService(paramDictionary, objDictionary);
        }

        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            if (paramDictionary.ContainsKey("pId"))
            {
                paramDictionary.Remove("pId");
            }
            paramDictionary.Add("pId", "P085");
        }

        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            HttpContext context = null;

            try
            {
                // Unlike the chat-delete and room-search requests, this one passes objDictionary
                // on to MakeHttpContext as well.
                context = this.MakeHttpContext(paramDictionary, objDictionary);
                var response = this.DoPost<AttachFileSaveResponse>(context);


                string resultCode = response.resultCode;
                string resultMessage = response.resultMessage;

                // Any code other than SUCCESS becomes a DefaultServiceException carrying the
                // server's message and code, which the catch below handles.
                if (resultCode != ERROR.SUCCESS)
                {
                    throw new DefaultServiceException(resultMessage, resultCode);
                }
                else
                {
                    // Cookies are replaced only on success, and only when the context holds some.
                    // A response without cookies keeps the previous session cookies.
                    if (context.Cookie != null)
                    {
                        UserInfo.SeesionCookies = context.Cookie.Cast<Cookie>().ToArray();
                    }

                    this.SetRepository(response, paramDictionary, objDictionary);
                }
            }
            catch (DefaultServiceException defEx)
            {
                // The two login-on-another-device codes are not rethrown: the method returns
                // normally and stores no result. Every other failure is logged and rethrown.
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
            finally
            {
                // Runs on every path, including the ignored login codes. context is null only if
                // MakeHttpContext itself threw.
                context?.Dispose();
            }
        }

        /// <summary>
        /// BizMob URL
        /// </summary>
        /// <returns></returns>
        public override string GetUrl()
        {
            return ProtocolInfo.GetProtocolUrl("P085");
        }

        /// <summary>
        /// 요청 패킷.
        /// </summary>
        /// <param name="paramDictionary"></param>
        /// <param name="objDictionary"></param>
        /// <returns></returns>
        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            Dictionary<string, object> requestBody = new Dictionary<string, object>();
            try
            {
                // fileList is taken as an object from objDictionary and the other four values as
                // strings. Any missing key throws KeyNotFoundException, which is written with
                // Common.WriteErrorLog and rethrown.
                requestBody["fromPathSeq"] = paramDictionary["fromPathSeq"];
                requestBody["toPathSeq"] = paramDictionary["toPathSeq"];
                requestBody["roomId"] = paramDictionary["roomId"];
                requestBody["contentType"] = paramDictionary["contentType"];
                requestBody["fileList"] = objDictionary["fileList"];

            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("makeServiceRequsetBody", this.GetType().Name, ex);
                throw ex;
            }
            return requestBody;
        }

        public override void SetRepository(CommonResponse serviceObject, Dictionary<string, string> paramDictionary = null, Dictionary<string, object> objDictionary = null)
        {
            // A response of another type leaves objDictionary untouched. Otherwise the result,
            // which may be null, is stored under "attachFileSaveResult".
            AttachFileSaveResponse getResponse = serviceObject as AttachFileSaveResponse;
            if (getResponse == null)
            {
                return;
            }
            AttachFileSaveResult result = getResponse.result;
            objDictionary["attachFileSaveResult"] = result;
        }
    }

}

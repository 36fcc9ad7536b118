/*
 * Sends a message with a P247 request and returns the server's result through the caller's object
 * dictionary. SetSendMessage works on one shared instance. AddBaseParam stamps the protocol id.
 * DoService builds an HttpContext from both dictionaries, posts it, checks the result code,
 * refreshes session cookies and stores the result. Errors go through Common.WriteErrorLog, since
 * this class has no NLog logger.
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
    public class SendMessageRequest : BaseRequest
    {
        private static SendMessageRequest Instance
        {
            get { return lazy.Value; }
        }
        private static readonly Lazy<SendMessageRequest> lazy = new Lazy<SendMessageRequest>(() => new SendMessageRequest());

        public static void SetSendMessage(Dictionary<string, string> paramDictionary, Dictionary<string, object> objectDictionary)
        {
            SendMessageRequest Instance = SendMessageRequest.Instance;
            // objectDictionary must be non-null, because recvEmpSeq is read from it and the result
            // is written back into it.
            Instance.AddBaseParam(paramDictionary);
            Instance.DoService(paramDictionary, objectDictionary);
        }

        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            if (paramDictionary.ContainsKey("pId"))
            {
                paramDictionary.Remove("pId");
            }
            paramDictionary.Add("pId", "P247");
        }

        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            HttpContext context = null;

            try
            {
                context = this.MakeHttpContext(paramDictionary, objDictionary);
                var response = this.DoPost<SendMessageResponse>(context);


                string resultCode = response.resultCode;
                string resultMessage = response.resultMessage;

                // Any code other than SUCCESS becomes a DefaultServiceException carrying the
                // server's message and code.
                if (resultCode != ERROR.SUCCESS)
                {
                    throw new DefaultServiceException(resultMessage, resultCode);
                }
                else
                {
                    if (context.Cookie != null)
                    {
                        UserInfo.SeesionCookies = context.Cookie.Cast<Cookie>().ToArray();
                    }

                    this.SetRepository(response, paramDictionary, objDictionary);
                }
            }
            catch (DefaultServiceException defEx)
            {
                // The two login-on-another-device codes are not rethrown and store nothing. Other
                // service errors are written under the "DoService(Default)" tag and rethrown.
                if (defEx.ResultCode != ERROR.LOGIN_OTHER_DEVICE && defEx.ResultCode != ERROR.LOGIN_OTHER_DEVICE_OLD)
                {
                    Common.WriteErrorLog("DoService(Default)", this.GetType().Name, defEx);
                    throw defEx;
                }
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("DoService", this.GetType().Name, ex);
                throw ex;
            }
            finally
            {
                // Disposes the context on every path once one has been created.
                context?.Dispose();
            }
        }

        /// <summary>
        /// BizMob URL
        /// </summary>
        /// <returns></returns>
        public override string GetUrl()
        {
            return ProtocolInfo.GetProtocolUrl("P247");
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
                Company company = UserInfo.loginInfo.companyList.Where(c => c.bizSeq == UserInfo.loginInfo.bizSeq && c.compSeq == UserInfo.loginInfo.compSeq && c.deptSeq == UserInfo.loginInfo.deptSeq).FirstOrDefault();
                requestBody["companyInfo"] = company;

                string msgId = string.Empty;

                // Passed through as whatever object the caller stored, with no conversion.
                requestBody["recvEmpSeq"] = objDictionary["recvEmpSeq"];
                // Null or empty content both become string.Empty, but the content key itself must
                // exist.
                requestBody["content"] = string.IsNullOrEmpty(paramDictionary["content"]) ? string.Empty : paramDictionary["content"];
                // contentType through linkMsgId are required keys. A missing one throws
                // KeyNotFoundException, which is written with Common.WriteErrorLog and rethrown.
                requestBody["contentType"] = paramDictionary["contentType"];
                requestBody["secuYn"] = paramDictionary["secuYn"];
                requestBody["receiptYn"] = paramDictionary["receiptYn"];
                requestBody["reserveDate"] = paramDictionary["reserveDate"];
                requestBody["fileId"] = paramDictionary["fileId"];
                requestBody["linkMsgId"] = paramDictionary["linkMsgId"];
                // encryptionYn goes into the body only when the caller supplied it. Otherwise the
                // key is absent rather than empty.
                if (paramDictionary.ContainsKey("encryptionYn"))
                {
                    requestBody["encryptionYn"] = paramDictionary["encryptionYn"];
                }

                if (paramDictionary.ContainsKey("msgId"))
                {
                    msgId = paramDictionary["msgId"];
                }

                // msgId is always in the body: the supplied value when present, otherwise an empty
                // string. Example: no msgId key gives msgId = "".
                requestBody["msgId"] = msgId;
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
            SendMessageResponse getResponse = serviceObject as SendMessageResponse;
            if (getResponse == null)
            {
                return;
            }
            // Stored under "SendMessageResult", with a capital S, even when the result itself is
            // null.
            objDictionary["SendMessageResult"] = getResponse.result;

        }

    }
}

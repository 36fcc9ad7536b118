/*
 * Sends a P091 request that deletes a comma-separated list of chats and returns the server's
 * result through the caller's object dictionary. There is no shared instance: callers create one
 * and call SetChatDelList. SetChatDelList stamps the protocol id and runs DoService, which builds
 * a context, posts it, checks the code, refreshes cookies and stores the result.
 */
using CysaRex.Info;
using CysaRex.Service.Http;
using CysaRex.Service.RequestService;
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
    public class ChatDeleteRequest : BaseRequest
    {
        private static NLog.Logger logger = LogManager.GetCurrentClassLogger();
        public void SetChatDelList(Dictionary<string, string> paramDictionary, Dictionary<string, object> objectDictionary)
        {
            this.AddBaseParam(paramDictionary);
            this.DoService(paramDictionary, objectDictionary);
        }

        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            if (paramDictionary.ContainsKey("pId"))
            {
                paramDictionary.Remove("pId");
            }
            paramDictionary.Add("pId", "P091");
        }

        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary =null)
        {
            HttpContext context = null;

            try
            {
                // Passes null rather than objDictionary; makeServiceRequsetBody here reads only
                // paramDictionary and UserInfo.
                context = this.MakeHttpContext(paramDictionary, null);
                var response = this.DoPost<ChatDeleteResponse>(context);

                string resultCode = response.resultCode;
                string resultMessage = response.resultMessage;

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
                // The two login-on-another-device codes are not rethrown and store nothing. Every
                // other failure is logged and rethrown.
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
                // Disposes the context on every path once one has been created.
                context?.Dispose();
            }
        }

        /// <summary>
        /// One entry of delList, wrapping a single chat id.
        /// </summary>
        private struct DelChat
        {
            public string chatId
            {
                set;
                get;
            }
        }

        /// <summary>
        /// BizMob URL
        /// </summary>
        /// <returns></returns>
        public override string GetUrl()
        {
            return ProtocolInfo.GetProtocolUrl("P091");
        }

        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            Dictionary<string, object> requestBody = new Dictionary<string, object>();
            try
            {
                // FirstOrDefault yields null when no company matches the logged-in business,
                // company and department seqs, and null is then sent as companyInfo. A null
                // loginInfo or companyList throws instead.
                Company company = UserInfo.loginInfo.companyList.Where(c => c.bizSeq == UserInfo.loginInfo.bizSeq && c.compSeq == UserInfo.loginInfo.compSeq && c.deptSeq == UserInfo.loginInfo.deptSeq).FirstOrDefault();
                requestBody["companyInfo"] = company;
                // 삭제 리스트
                IEnumerable<DelChat> delList = paramDictionary["delStr"].Split(',').Select((s) => new DelChat { chatId = s });
                requestBody["delList"] = delList;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                throw ex;
            }
            return requestBody;
        }

        public override void SetRepository(CommonResponse serviceObject, Dictionary<string, string> paramDictionary = null, Dictionary<string, object> objDictionary = null)
        {
            ChatDeleteResponse getResponse = serviceObject as ChatDeleteResponse;
            if (getResponse == null)
            {
                return;
            }
            ChatDeleteResult result = getResponse.result;

            // Stored under "chatDeleteListResult". objDictionary must be non-null here despite its
            // default.
            objDictionary["chatDeleteListResult"] = result;
        }
    }
}

/*
 * Sends a P402 request that changes a reserved message's status, optionally with a reserve date,
 * and signals success only by returning. SetReservedMsgCancel sets pId in the caller's parameters
 * and runs DoService. DoService builds the HTTP context, posts, checks the result code and
 * refreshes UserInfo.SeesionCookies. The body holds the current user's company entry plus msgId,
 * status and reserveDate from the parameters. No response data is kept. Errors are logged and
 * rethrown, except the two other-device login codes, which end the call silently.
 */
using CysaRex.Info;
using CysaRex.Service.Http;
using CysaRex.Service.ResponseService;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaRex.Service.RequestService
{
    public class ReserveMessageStatusRequest : BaseRequest
    {

        /// <summary>
        /// 예약 전송 메시지 취소 (상태 변경, 예약 일자 변경)
        /// </summary>
        /// <param name="paramDic"></param>
        public void SetReservedMsgCancel(Dictionary<string, string> paramDic)
        {
            // paramDic is changed in place. DoService is called without an object dictionary, so
            // its objDictionary stays null and only paramDic carries request values.
            AddBaseParam(paramDic);
            DoService(paramDic);
        }

        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            // Removing the key first lets Add succeed even when the caller already set pId. The
            // result is the same P402 identifier GetUrl uses.
            if (paramDictionary.ContainsKey("pId"))
            {
                paramDictionary.Remove("pId");
            }

            paramDictionary.Add("pId", "P402");
        }

        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            HttpContext httpContext = null;
            try
            {
                httpContext = MakeHttpContext(paramDictionary, objDictionary);

                var response = DoPost<ReserveMessageStatusResponse>(httpContext);
                var resultCode = response.resultCode;
                var resultMessage = response.resultMessage;
                // A non-success code becomes a DefaultServiceException carrying the server's
                // message and code. It goes to the filtered catch below and skips the cookie
                // refresh.
                if (resultCode != ERROR.SUCCESS)
                {
                    throw new DefaultServiceException(resultMessage, resultCode);
                }
                //upateSessionCookies
                if (httpContext.Cookie != null)
                {
                    // Replaces the whole cookie array in UserInfo with the cookies from this
                    // exchange.
                    UserInfo.SeesionCookies = httpContext.Cookie.Cast<System.Net.Cookie>().ToArray();
                }
            }
            catch (DefaultServiceException ex)
            {
                //위변조 등의 부정로그인 에러가 아니면 오류패킷을 띄운다.
                if (ex.ResultCode != ERROR.LOGIN_OTHER_DEVICE && ex.ResultCode != ERROR.LOGIN_OTHER_DEVICE_OLD)
                {
                    Common.WriteErrorLog("DoService(Default)", GetType().Name, ex);
                    throw ex;
                }
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("DoService", GetType().Name, ex);
                throw ex;
            }
            finally
            {
                // Disposes the context on both success and failure. The null check covers a
                // failure inside MakeHttpContext.
                httpContext?.Dispose();
            }
        }


        public override string GetUrl()
        {
            return ProtocolInfo.GetProtocolUrl("P402");
        }

        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            Dictionary<string, object> paramObjDic = new Dictionary<string, object>();
            try
            {
                // Defaults to an empty string, so the body holds a reserveDate key even when the
                // caller gives none, as for a status change with no new date.
                string reserveDate = string.Empty;
                // FirstOrDefault gives null when no company matches the current bizSeq, compSeq
                // and deptSeq, and that null is sent as companyInfo.
                var company = UserInfo.loginInfo.companyList.Where(c => c.bizSeq == UserInfo.loginInfo.bizSeq && c.compSeq == UserInfo.loginInfo.compSeq && c.deptSeq == UserInfo.loginInfo.deptSeq).FirstOrDefault();
                paramObjDic["companyInfo"] = company;
                // msgId and status are required. They are read by indexer, so a missing key throws
                // KeyNotFoundException, which the catch below logs and rethrows.
                paramObjDic["msgId"] = paramDictionary["msgId"];
                paramObjDic["status"] = paramDictionary["status"];

                if (paramDictionary.ContainsKey("reserveDate"))
                {
                    reserveDate = paramDictionary["reserveDate"];
                }

                paramObjDic["reserveDate"] = reserveDate;
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("makeServiceRequsetBody", GetType().Name, ex);
                throw ex;
            }

            return paramObjDic;
        }

        public override void SetRepository(CommonResponse serviceObject, Dictionary<string, string> paramDictionary = null, Dictionary<string, object> objDictionary = null)
        {

        }
    }
}

/*
 * Renames a chat room through protocol P089 using one shared instance that is created on first
 * use. The static SetRoomTitle writes pId into the caller's dictionary and runs DoService on that
 * instance. DoService posts the request, turns a non-success code into DefaultServiceException,
 * saves the session cookies and disposes the HTTP context. The body combines roomId, roomTitle and
 * roomType from the caller with the login's matching company record. Errors are logged through
 * Common.WriteErrorLog rather than an NLog logger.
 */
using CysaRex.Info;
using CysaRex.Service.Http;
using CysaRex.Service.ResponseService;
using Newtonsoft.Json;
using NLog;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace CysaRex.Service.RequestService
{
    public class RoomTitleUpdateRequest : BaseRequest
    {
        /// <summary>
        /// Lazy&lt;T&gt; in its default mode builds the instance once, on first use, even when
        /// callers arrive at the same time. Every later SetRoomTitle call reuses it.
        /// </summary>
        private static readonly Lazy<RoomTitleUpdateRequest> lazy = new Lazy<RoomTitleUpdateRequest>(() => new RoomTitleUpdateRequest());

        private static RoomTitleUpdateRequest Instance { get { return lazy.Value; } }
        /// <summary>
        /// objDic is passed along, but nothing in this class writes to it. The only outcome is a
        /// normal return or an exception.
        /// </summary>
        public static void SetRoomTitle(Dictionary<string, string> paramDic, Dictionary<string, object> objDic)
        {
            RoomTitleUpdateRequest instance = RoomTitleUpdateRequest.Instance;
            instance.AddBaseParam(paramDic);
            instance.DoService(paramDic, objDic);
        }

        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            // Removing and then adding works like assigning through the indexer: any earlier pId
            // is replaced by P089.
            if (paramDictionary.ContainsKey("pId"))
            {
                paramDictionary.Remove("pId");
            }
            paramDictionary.Add("pId", "P089");
        }
        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            HttpContext httpContext = null;
            try
            {
                httpContext = MakeHttpContext(paramDictionary, objDictionary);
                RoomTitleUpdateResponse response = DoPost<RoomTitleUpdateResponse>(httpContext);
                string resultCode = response.resultCode;
                string resultMessage = response.resultMessage;
                if (resultCode != ERROR.SUCCESS)
                {
                    throw new DefaultServiceException(resultMessage, resultCode);

                }

                if (httpContext.Cookie != null)
                {
                    UserInfo.SeesionCookies = httpContext.Cookie.Cast<Cookie>().ToArray();
                }
            }
            catch (DefaultServiceException defaultServiceException)
            {
                // The two login-other-device codes end the call silently. Every other code is
                // logged with the tag "DoService(Default)" and rethrown.
                if (defaultServiceException.ResultCode != ERROR.LOGIN_OTHER_DEVICE &&
                    defaultServiceException.ResultCode != ERROR.LOGIN_OTHER_DEVICE_OLD)
                {
                    Common.WriteErrorLog("DoService(Default)", GetType().Name, defaultServiceException);
                    throw defaultServiceException;
                }

            }
            catch(Exception e)
            {
                Common.WriteErrorLog("DoService", GetType().Name, e);
                throw e;
            }
            finally
            {
                httpContext?.Dispose();
            }
        }

        public override string GetUrl()
        {
            return ProtocolInfo.GetProtocolUrl("P089");
        }

        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            Dictionary<string, object> reqeustBody = new Dictionary<string, object>();
            try
            {
                // Picks the first company whose bizSeq, compSeq and deptSeq all equal the login's
                // own values. When none match, FirstOrDefault yields null and companyInfo is sent
                // as null.
                Company targetCompany = UserInfo.loginInfo.companyList.Where(c => c.bizSeq == UserInfo.loginInfo.bizSeq && c.compSeq == UserInfo.loginInfo.compSeq && c.deptSeq == UserInfo.loginInfo.deptSeq).FirstOrDefault(); // 타겟 회사 정보 추출

                reqeustBody["companyInfo"] = targetCompany;
                // These three keys are read without a check, so a missing one raises
                // KeyNotFoundException, which is logged and rethrown below.
                reqeustBody["roomId"] = paramDictionary["roomId"];
                reqeustBody["roomTitle"] = paramDictionary["roomTitle"];
                reqeustBody["roomType"] = paramDictionary["roomType"];
            }
            catch (Exception e)
            {
                Common.WriteErrorLog("makeServiceRequsetBody", GetType().Name, e);
                throw e;
            }
            return reqeustBody;
        }

        public override void SetRepository(CommonResponse serviceObject, Dictionary<string, string> paramDictionary = null, Dictionary<string, object> objDictionary = null)
        {
        }
    }
}

/*
 * Sets the alarm flag for a room on the server. The static entry point stamps the request id into
 * the string parameters and runs DoService on one shared lazily created instance, which builds the
 * HTTP context from the string parameters only, posts it, raises on a non-success code and
 * refreshes the session cookies on success. The body holds the company entry matching the login's
 * business, company and department, plus the room id and flag taken from the string parameters.
 * SetRepository is empty, so objectDictionary is never read or written.
 */
using CysaRex.Info;
using CysaRex.Service.Http;
using CysaRex.Service.ResponseService;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaRex.Service.RequestService
{
    public class RoomAlarmRequest : BaseRequest
    {
        private static ILogger logger = LogManager.GetCurrentClassLogger();

        private static RoomAlarmRequest Instance
        {
            get { return lazy.Value; }
        }

        private static readonly Lazy<RoomAlarmRequest> lazy = new Lazy<RoomAlarmRequest>(delegate
        {
            return new RoomAlarmRequest();
        });

        /// <summary>
        /// paramDictionary must hold roomId and roomAlarmYn and gains a pId entry; objectDictionary
        /// goes to SetRepository, which ignores it.
        /// </summary>
        public static void SetAlarm(Dictionary<string, string> paramDictionary, Dictionary<string, object> objectDictionary)
        {
            var service = Instance;

            service.AddBaseParam(paramDictionary);
            service.DoService(paramDictionary, objectDictionary);
        }

        /// <summary>
        /// 기본 번들 파라메터 세팅
        /// </summary>
        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            // Replacing rather than adding pId avoids ArgumentException when the key is already
            // present.
            if (paramDictionary.ContainsKey("pId"))
                paramDictionary.Remove("pId");

            paramDictionary.Add("pId", "P090");
        }

        /// <summary>
        /// 서비스 요청
        /// </summary>
        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            HttpContext httpContext = null;

            try
            {
                // Null is passed in place of objDictionary, so only the string parameters feed the
                // request.
                httpContext = MakeHttpContext(paramDictionary, null);

                RoomAlarmResponse response = DoPost<RoomAlarmResponse>(httpContext);
                string resultCode = response.resultCode;
                string resultMessage = response.resultMessage;
                // A rejected code skips the cookie refresh and goes to the handler below.
                if (resultCode != ERROR.SUCCESS) throw new DefaultServiceException(resultMessage, resultCode);

                if (httpContext.Cookie != null)
                    UserInfo.SeesionCookies = httpContext.Cookie.Cast<System.Net.Cookie>().ToArray();

                SetRepository(response, paramDictionary, objDictionary);
            }
            catch (DefaultServiceException de)
            {
                // The other-device login codes are swallowed; every other service code is logged
                // and rethrown.
                if (de.ResultCode != ERROR.LOGIN_OTHER_DEVICE && de.ResultCode != ERROR.LOGIN_OTHER_DEVICE_OLD)
                {
                    logger.Error(de);
                    throw de;
                }
            }
            catch (Exception e)
            {
                logger.Error(e);
                throw e;
            }
            finally
            {
                httpContext?.Dispose();
            }
        }
        /// <summary>
        /// URL 반환
        /// </summary>
        public override string GetUrl()
        {
            return ProtocolInfo.GetProtocolUrl("P090");
        }

        /// <summary>
        /// body 만들기
        /// </summary>
        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            Dictionary<string, object> bodyData = new Dictionary<string, object>();
            try
            {
                // Matches the login's business, company and department seqs together; with no
                // match companyInfo is null.
                var company = UserInfo.loginInfo.companyList.Where
                    (c => c.bizSeq == UserInfo.loginInfo.bizSeq
                    && c.compSeq == UserInfo.loginInfo.compSeq
                    && c.deptSeq == UserInfo.loginInfo.deptSeq).FirstOrDefault();

                // Both keys must be present, or KeyNotFoundException is logged and rethrown; the
                // values are sent as given, with no check on what roomAlarmYn holds.
                var roomId = paramDictionary["roomId"];
                var roomAlarmYn = paramDictionary["roomAlarmYn"];

                bodyData["companyInfo"] = company;
                bodyData["roomId"] = roomId;
                bodyData["roomAlarmYn"] = roomAlarmYn;
            }
            catch (Exception e)
            {
                logger.Error(e);
                throw e;
            }

            return bodyData;
        }

        /// <summary>
        /// response 받는 부분
        /// </summary>
        public override void SetRepository(CommonResponse serviceObject, Dictionary<string, string> paramDictionary = null, Dictionary<string, object> objDictionary = null)
        {
        }


    }
}

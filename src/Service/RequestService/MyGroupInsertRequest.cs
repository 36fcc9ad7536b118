/*
 * Creates a new personal group on the server under a caller-supplied name and returns the server's
 * result through the caller's object dictionary. The static entry point writes the request id into
 * the string parameters, then runs DoService on one lazily built instance. DoService builds the
 * HTTP context from both dictionaries, posts it, rejects a non-success code, copies any returned
 * cookies into UserInfo, and finally stores the result. The body pairs the company entry that
 * matches the login's business, company and department with the group name.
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
    public class MyGroupInsertRequest : BaseRequest
    {
        private static ILogger logger = LogManager.GetCurrentClassLogger();

        private static MyGroupInsertRequest Instance
        {
            get { return lazy.Value; }
        }

        /// <summary>
        /// Lazy&lt;T&gt; built from a delegate defaults to thread-safe creation, so concurrent
        /// first calls still share one instance; this class declares no instance fields of its own.
        /// </summary>
        private static readonly Lazy<MyGroupInsertRequest> lazy = new Lazy<MyGroupInsertRequest>(delegate
        {
            return new MyGroupInsertRequest();
        });

        /// <summary>
        /// Mutates paramDictionary by setting its pId entry; objectDictionary must be non-null for
        /// a successful call, since SetRepository writes into it.
        /// </summary>
        public static void SetMyGorupInsert(Dictionary<string, string> paramDictionary, Dictionary<string, object> objectDictionary)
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
            // Removing first lets the Add below succeed even when the caller already set pId,
            // which Add would reject with ArgumentException; the value always matches the id
            // GetUrl uses.
            if (paramDictionary.ContainsKey("pId"))
                paramDictionary.Remove("pId");

            paramDictionary.Add("pId", "P093");
        }

        /// <summary>
        /// 서비스 요청
        /// </summary>
        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            HttpContext httpContext = null;

            try
            {
                httpContext = MakeHttpContext(paramDictionary, objDictionary);

                MyGroupInsertResponse response = DoPost<MyGroupInsertResponse>(httpContext);
                string resultCode = response.resultCode;
                string resultMessage = response.resultMessage;
                // A failed code turns into an exception here, so cookies are not refreshed and
                // nothing is stored for that call.
                if (resultCode != ERROR.SUCCESS) throw new DefaultServiceException(resultMessage, resultCode);

                // Replaces the shared session cookies with a new array copied from this context's
                // cookies.
                if (httpContext.Cookie != null)
                    UserInfo.SeesionCookies = httpContext.Cookie.Cast<System.Net.Cookie>().ToArray();

                SetRepository(response, paramDictionary, objDictionary);
            }
            catch (DefaultServiceException de)
            {
                // The two other-device login codes are swallowed without logging or rethrow, so
                // the call returns normally but leaves no myGroupInsertResult in objDictionary.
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
                // Runs on every path, including the swallowed one; the null check covers a failure
                // inside MakeHttpContext before httpContext is assigned.
                httpContext?.Dispose();
            }
        }

        /// <summary>
        /// URL 반환
        /// </summary>
        public override string GetUrl()
        {
            return ProtocolInfo.GetProtocolUrl("P093");
        }

        /// <summary>
        /// body 만들기
        /// </summary>
        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            Dictionary<string, object> bodyData = new Dictionary<string, object>();
            try
            {
                // Takes the first companyList entry whose business, company and department all
                // equal the login's current ones; with no match FirstOrDefault yields null and
                // companyInfo is sent as null.
                var company = UserInfo.loginInfo.companyList.Where
                    (c => c.bizSeq == UserInfo.loginInfo.bizSeq
                    && c.compSeq == UserInfo.loginInfo.compSeq
                    && c.deptSeq == UserInfo.loginInfo.deptSeq).FirstOrDefault();

                bodyData["companyInfo"] = company;

                // A missing myGroupName key throws KeyNotFoundException, which the catch logs and
                // rethrows into DoService, where it is logged again.
                bodyData["myGroupName"] = paramDictionary["myGroupName"];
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
            // A response of any other type is ignored and nothing is stored.
            MyGroupInsertResponse response = serviceObject as MyGroupInsertResponse;
            if (response == null) return;

            objDictionary["myGroupInsertResult"] = response.result;
        }
    }
}

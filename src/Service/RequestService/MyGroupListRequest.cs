/*
 * Fetches the user's personal groups from the server and rebuilds the client-side group cache in
 * UserInfo from them. The static entry point sets the request id, then DoService on one shared
 * instance builds and posts the request, refreshes session cookies on success and hands the
 * response to SetRepository. The body carries only the company entry matching the login's
 * business, company and department. SetRepository publishes the raw result under myGroupListResult
 * and turns each group's members into organisation employee records by matching them against
 * UserInfo.OrgEmpList.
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
    public class MyGroupListRequest : BaseRequest
    {
        private static ILogger logger = LogManager.GetCurrentClassLogger();

        private static MyGroupListRequest Instance
        {
            get { return lazy.Value; }
        }


        private static readonly Lazy<MyGroupListRequest> lazy = new Lazy<MyGroupListRequest>(delegate
        {
            return new MyGroupListRequest();
        });


        /// <summary>
        /// paramDictionary gains a pId entry; objectDictionary receives myGroupListResult and must
        /// not be null when the call succeeds.
        /// </summary>
        public static void SetMyGorupList(Dictionary<string, string> paramDictionary, Dictionary<string, object> objectDictionary)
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
            if (paramDictionary.ContainsKey("pId"))
                paramDictionary.Remove("pId");

            paramDictionary.Add("pId", "P092");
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

                MyGroupListResponse response = DoPost<MyGroupListResponse>(httpContext);
                string resultCode = response.resultCode;
                string resultMessage = response.resultMessage;
                if (resultCode != ERROR.SUCCESS) throw new DefaultServiceException(resultMessage, resultCode);

                if (httpContext.Cookie != null)
                    UserInfo.SeesionCookies = httpContext.Cookie.Cast<System.Net.Cookie>().ToArray();

                SetRepository(response, paramDictionary, objDictionary);
            }
            catch (DefaultServiceException de)
            {
                // Other-device login codes end the call quietly: myGroupListResult is not set and
                // UserInfo.MyGrpList keeps its previous contents.
                if (de.ResultCode != ERROR.LOGIN_OTHER_DEVICE && de.ResultCode != ERROR.LOGIN_OTHER_DEVICE_OLD)
                {
                    logger.Error(de);
                    throw de;
                }
            }
            catch (Exception e)
            {
                // Any non-service failure is replaced by a new Exception whose message is the
                // original prefixed with "(PMS005) - "; the original is logged here but not
                // attached as the inner exception.
                logger.Error(e);
                throw new Exception($"(PMS005) - {e.Message}");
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
            return ProtocolInfo.GetProtocolUrl("P092");
        }

        /// <summary>
        /// body 만들기
        /// </summary>
        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            Dictionary<string, object> bodyData = new Dictionary<string, object>();
            try
            {
                var company = UserInfo.loginInfo.companyList.Where
                    (c => c.bizSeq == UserInfo.loginInfo.bizSeq
                    && c.compSeq == UserInfo.loginInfo.compSeq
                    && c.deptSeq == UserInfo.loginInfo.deptSeq).FirstOrDefault();

                bodyData["companyInfo"] = company;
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
            MyGroupListResponse response = serviceObject as MyGroupListResponse;
            if (response == null) return;

            // The raw result is published before the cache rebuild, so callers see it even when
            // myGroupList is null.
            objDictionary["myGroupListResult"] = response.result;

            // A null list leaves the cached groups as they were, whereas an empty list clears
            // them.
            if(response.result.myGroupList != null)
            {
                List<MyGroup> MyGroupList = response.result.myGroupList;

                // Creating the list on first use keeps the Clear below from hitting a null
                // reference.
                if (UserInfo.MyGrpList == null)
                    UserInfo.MyGrpList = new List<MyGrpData>();

                // Clearing before refilling drops groups the server no longer returns, so the
                // cache mirrors the latest response.
                UserInfo.MyGrpList.Clear();

                foreach (MyGroup group in MyGroupList)
                {
                    // Members join UserInfo.OrgEmpList on employee seq and are kept only where the
                    // department also matches; the org record is kept, not the member. Example:
                    // member (emp 10, dept 2) against org rows (10, dept 2) and (10, dept 5) gives
                    // two pairs, and the filter keeps the dept 2 row. Members with no org row are
                    // dropped.
                    UserInfo.MyGrpList.Add(new MyGrpData()
                    {
                        myGrpId = group.myGroupId,
                        myGrpName = group.myGroupName,
                        empList = (
                                from m in @group.members
                                join o in UserInfo.OrgEmpList on m.empSeq equals o.EmpSeq
                                select new { mInfo = m, oInfo = o }
                           ).Where(r => r.mInfo.deptSeq == r.oInfo.DeptSeq).Select(r => r.oInfo).ToList()


                    });
                }
            }
        }
    }
}

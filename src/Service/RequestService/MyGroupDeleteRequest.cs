/*
 * Asks the server to delete one or more of the user's groups. The static SetMyGorupDelete runs
 * every call through one lazily created instance: it stamps the protocol id and calls DoService.
 * DoService posts the request, raises a failing result code as an exception and refreshes the
 * shared session cookies. Nothing from the response is stored, so the caller sees success only as
 * the call returning without an exception.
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
    /// <summary>
    /// 그룹 삭제 요청 서비스
    /// </summary>
    public class MyGroupDeleteRequest : BaseRequest
    {
        private static ILogger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Created on first access by the Lazy below and reused by every later call.
        /// </summary>
        static MyGroupDeleteRequest Instance
        {
            get
            {
                return lazy.Value;
            }
        }

        //Singleton obj 선언
        private static readonly Lazy<MyGroupDeleteRequest> lazy = new Lazy<MyGroupDeleteRequest>(() => new MyGroupDeleteRequest());

        /// <summary>
        /// 그룹 삭제 서비스를 호출합니다
        /// </summary>
        /// <param name="paramDictionary">Service 요청에 필요한 Request Param 값을 담은 Dictionary</param>
        /// <param name="objectDictionary">Service 의 Response 을 가지고 있는 Repository 으로 부터 받아와 전역 변수 설정에 필요한 Response Value 값들을 담은 Dictionary</param>
        public static void SetMyGorupDelete(Dictionary<string, string> paramDictionary, Dictionary<string, object> objectDictionary)
        {
            // The local variable hides the static property but holds the same shared instance.
            MyGroupDeleteRequest Instance = MyGroupDeleteRequest.Instance;
            Instance.AddBaseParam(paramDictionary);
            Instance.DoService(paramDictionary, objectDictionary);
        }

        // paramDictionary에 기본 Parameter 추가
        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            //Add proto-id paramater        
            if(paramDictionary.ContainsKey("pId"))
            {
                // Dictionary.Add rejects duplicate keys, so an earlier pId is removed before
                // adding this one.
                paramDictionary.Remove("pId");
            }
            paramDictionary.Add("pId", "P095");
        }
        
        // 서비스 호출
        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            HttpContext context = null;
            try
            {
                // objDictionary is passed through because the body takes delList from it.
                context = MakeHttpContext(paramDictionary, objDictionary);
                MyGroupDeleteResponse response = DoPost<MyGroupDeleteResponse>(context);

                string resultCode = response.resultCode;
                string resultMessage = response.resultMessage;
                
                // A non-success code is raised as DefaultServiceException; the cookie update and
                // SetRepository are then skipped.
                if (resultCode != ERROR.SUCCESS)
                {
                    throw new DefaultServiceException(resultMessage, resultCode);
                }

                if(context.Cookie != null)
                {
                    UserInfo.SeesionCookies = context.Cookie.Cast<System.Net.Cookie>().ToArray();
                }
                
                //데이터 Set
                SetRepository(response, paramDictionary, objDictionary);                
            }
            catch (DefaultServiceException e)
            {
                // Other-device login codes are dropped without logging, so the call returns as if
                // it had succeeded.
                if(e.ResultCode == ERROR.LOGIN_OTHER_DEVICE || e.ResultCode == ERROR.LOGIN_OTHER_DEVICE_OLD)
                {

                }
                else
                {
                    logger.Error(e);
                    throw e;
                }
            }
            catch (Exception e)
            {
                //throw에서 프로세스 처리
                logger.Error(e);
                throw e;
            }
            finally
            {
                // Disposes the context on every path; it is null if MakeHttpContext threw.
                context?.Dispose();
            }
        }

        //ProtocolInfo에서 Url정보를 가져옴
        public override string GetUrl()
        {
            // Same protocol id as set in AddBaseParam.
            return ProtocolInfo.GetProtocolUrl("P095");
        }

        //web-server로 요청하는 json body 생성
        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            Dictionary<string, object> makeServiceRequestBodyResult = new Dictionary<string, object>();

            try
            {
                //user info중 회사정보 get
                Company companyInfo = UserInfo.loginInfo.companyList.Where(c => c.bizSeq == UserInfo.loginInfo.bizSeq && c.compSeq == UserInfo.loginInfo.compSeq && c.deptSeq == UserInfo.loginInfo.deptSeq).FirstOrDefault();
                

                // Null when no company in the login's list matches its biz, company and department
                // sequence.
                makeServiceRequestBodyResult["companyInfo"] = companyInfo;

                // delList goes to the server exactly as the caller supplied it; a missing key
                // throws KeyNotFoundException, which is logged and rethrown.
                makeServiceRequestBodyResult["delList"] = objDictionary["delList"];
            }
            catch (Exception e)
            {
                //throw에서 프로세스 처리
                logger.Error(e);
                throw e;
            }

            return makeServiceRequestBodyResult;
        }

        //공통의 리턴값을 파라미터로 받아 서비스에 따른 전역변수 셋
        public override void SetRepository(CommonResponse serviceObject, Dictionary<string, string> paramDictionary = null, Dictionary<string, object> objDictionary = null)
        {
            
        }
    }
}

/*
 * Base for protocol request classes: a subclass supplies the URL, its base parameters, the request
 * body and how a response is stored, while this class builds the shared header from the logged-in
 * user's info and app settings. The header and body are wrapped in a CommonRequest, serialized to
 * JSON and paired with the URL in an HttpContext. The Do methods send that context through
 * HttpClient and deserialize the response text into the requested type. The expected order is
 * AddBaseParam, so that pId is present, then MakeHttpContext, then a Do method, then SetRepository
 * with the parsed response. Errors are logged at each stage.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using CysaRex.Service.Http;
using CysaRex.Service.ResponseService;

using Newtonsoft.Json;

using NLog;

namespace CysaRex.Service.RequestService
{
    public abstract class BaseRequest
    {
        /// <summary>
        /// Shared by every subclass instance; the Do methods log failures here together with the
        /// request URL.
        /// </summary>
        private static ILogger logger = LogManager.GetCurrentClassLogger();        
        public delegate void ChangeDelegate(object obj);

        #region 1. URL

        #region 추상 화 메서드
        /// <summary>
        /// 기본 파라메터를 추가합니다.
        /// </summary>
        /// <param name="paramDictionary"></param>
        public abstract void AddBaseParam(Dictionary<string, string> paramDictionary);

        /// <summary>
        /// URL을 출력합니다.
        /// </summary>
        /// <returns></returns>
        public abstract string GetUrl();
        #endregion

        #endregion


        #region 2. Request Object

        /// <summary>
        /// 가장 기본적으로 파라메터를 가공합니다.
        /// </summary>
        /// <param name="paramDictionary"></param>
        /// <returns></returns>
        public Dictionary<string, string> makeServiceRequestHeader(Dictionary<string, string> paramDictionary)
        {
            // The header combines per-call values with static user state: pId must already be in
            // paramDictionary, which AddBaseParam does, or the lookup below throws
            // KeyNotFoundException.
            Dictionary<string, string> requestHeader = new Dictionary<string, string>();

            try
            {
                System.Collections.Specialized.NameValueCollection appSetting = Common.GetConfigSection("AppInfo");

                string pId = paramDictionary["pId"];
                string mobileId = Info.UserInfo.GroupId;
                // When a login exists its id and token are used; before login the id comes from
                // paramDictionary["loginId"] and the token stays null. In both cases the id must
                // be non-null because it is trimmed below.
                string loginId = Info.UserInfo.loginInfo != null ?
                                    Info.UserInfo.loginInfo.loginId : paramDictionary["loginId"];
                string token = Info.UserInfo.loginInfo != null ? Info.UserInfo.loginInfo.token : null;
                // tId is read from Common.GetGuid each time a header is built.
                string tId = Common.GetGuid;
                // osType and appType come from the AppInfo config section; a missing key gives
                // null, which is kept in the header as is.
                string osType = appSetting["osType"];
                string appType = appSetting["appType"];

                requestHeader["pId"] = pId;
                requestHeader["mobileId"] = mobileId;
                requestHeader["loginId"] = loginId.Trim();
                requestHeader["token"] = token;
                requestHeader["tId"] = tId;
                requestHeader["osType"] = osType;
                requestHeader["appType"] = appType;

            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("makeServiceRequestHeader", GetType().Name, ex);
                throw ex;
            }

            return requestHeader;
        }

        /// <summary>
        /// 각 프로토콜에 맞는 Request Body를 조립합니다.
        /// </summary>
        /// <returns></returns>
        public abstract Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary);


        public abstract void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null);

        /// <summary>
        /// Response된 객체를 Repoistory에 입력합니다.
        /// </summary>
        /// <param name="serviceObject"></param>
        public abstract void SetRepository(CommonResponse serviceObject, Dictionary<string, string> paramDictionary = null, Dictionary<string, object> objDictionary = null);

        #endregion

        #region 3. 서버 Request 관련

        public CommonRequest makeServiceRequest(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            // The header is built first, then the subclass body; both must be non-null for
            // ConvertRequestJson to produce any JSON.
            CommonRequest request = new CommonRequest();

            try
            {
                request.header = makeServiceRequestHeader(paramDictionary);
                request.body = makeServiceRequsetBody(paramDictionary, objDictionary);
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("makeServiceRequsetBody", GetType().Name, ex);
                throw ex;
            }

            return request;
        }

        public HttpContext MakeHttpContext(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            // The request object is built outside the try, so its failures reach the caller after
            // being logged inside makeServiceRequest.
            CommonRequest requestObject = makeServiceRequest(paramDictionary, objDictionary);
            string reqeustJson = "";
            try
            {
                reqeustJson = ConvertRequestJson(requestObject);
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("MakeHttpContext", GetType().Name, ex);
                throw ex;
            }

            // If the header or body was null, RequestBody is the empty string returned by
            // ConvertRequestJson rather than JSON.
            return new HttpContext
            {
                URL = GetUrl(),
                RequestBody = reqeustJson
            };
        }

        /// <summary>
        /// PC메신저에서 사용하는 Request 객체를 JSON으로 변환한다.
        /// 쿼리 스트링, 개인정보, 결재(Multipart Upload)를 제외한 모두 이 메서드를 사용해 JSON을 만들어 준다.
        /// </summary>
        /// <param name="requestObject"></param>
        /// <returns></returns>
        public static string ConvertRequestJson(CommonRequest requestObject)
        {
            string requestJson = string.Empty;

            try
            {
                // With either part missing nothing is serialized and the method returns
                // string.Empty instead of throwing.
                if (requestObject.header != null && requestObject.body != null)
                {
                    // Header and body serialize as JSON objects keyed by their dictionary keys, so
                    // a null value such as a missing token appears as null in the output.
                    requestJson = JsonConvert.SerializeObject(requestObject);
                }
            }
            catch (JsonReaderException jsonRead)
            {
                Common.WriteErrorLog("ConvertRequestJson", nameof(BaseRequest) + " JsonRead", jsonRead);
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("ConvertRequestJson", nameof(BaseRequest), ex);
                throw ex;
            }

            return requestJson;
        }
        #endregion


        #region 4. 서버 Response 관련

        /// <summary>
        /// PC메신저에서 사용하는 Response객체로 변환한다.
        /// 쿼리 스트링, 개인정보, 결재(Multipart Upload)를 제외한 모두 이 메서드를 사용해 Response 객체를 만들어 준다.
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        public static T ConvertResponseObject<T>(string response)
        {
            T responseObject = default(T);

            try
            {
                // The Error callback marks each error as handled, so a member that fails to
                // convert is logged and skipped while deserialization continues; the result can
                // then be partly filled instead of causing an exception.
                responseObject = JsonConvert.DeserializeObject<T>(response, new JsonSerializerSettings
                {
                    Error = delegate (object sender, Newtonsoft.Json.Serialization.ErrorEventArgs args)
                    {
                        Common.WriteErrorLog("ConvertResponseObject(Error)", nameof(BaseRequest), args.ErrorContext.Error);
                        args.ErrorContext.Handled = true;
                    }
                });
            }
            catch (JsonSerializationException jsonSer)
            {
                // The raw response text is included in the log entry so the payload that failed
                // can be seen.
                Common.WriteErrorLog("ConvertResponseObject(JsonSerialization)", "[Response : " + response + "]", jsonSer);
                throw jsonSer;
            }
            catch (Exception ex)
            {
                Common.WriteErrorLog("ConvertResponseObject", nameof(BaseRequest), ex);
                throw ex;
            }

            return responseObject;
        }
        #endregion


        #region 5. HttpContext 생성

        /// <summary>
        /// "GET" 요청시
        /// 쿼리 스트링 개인정보를 제외한 PC메신저 대부분의 요청에 사용된다.
        /// </summary>
        /// <param name="httpContext"></param>
        /// <returns></returns>
        public T DoGet<T>(HttpContext httpContext)
        {
            T responseData = default(T);

            try
            {
                // After the call, the reply text is read from httpContext.Response and parsed into
                // T.
                HttpClient.DoGet(httpContext);

                responseData = ConvertResponseObject<T>(httpContext.Response);
            }
            catch (JsonReaderException e)
            {
                logger.Error(e, httpContext.URL);
                throw e;
            }
            catch (Exception ex)
            {
                logger.Error(ex, httpContext.URL);
                throw ex;
            }

            return responseData;
        }

        /// <summary>
        /// PC메신저에서 POST방식으로 Request를 보낼때 사용된다.
        /// </summary>
        /// <param name="httpContext"></param>
        /// <returns></returns>
        public T DoPost<T>(HttpContext httpContext)
        {
            T responseData = default(T);

            try
            {
                // The same HttpContext carries the request in and the response text out: after the
                // call its Response is parsed into T.
                HttpClient.DoPost(httpContext);

                responseData = ConvertResponseObject<T>(httpContext.Response);
            }
            catch (JsonReaderException e)
            {
                logger.Error(e, httpContext.URL);
            }
            catch (Exception ex)
            {
                logger.Error(ex, httpContext.URL);
                throw ex;
            }

            return responseData;
        }

        /// <summary>
        /// PC메신저에서 Multipart Upload(결재파일 업로드)에서 사용한다.
        /// </summary>
        /// <param name="httpContext"></param>
        /// <param name="objDic"></param>
        /// <param name="uploadType"></param>
        /// <returns></returns>
        public T DoMultipart<T>(HttpContext httpContext, Dictionary<string, Object> objDic, String uploadType)
        {
            
            T responseData = default(T);

            try
            {
                // Only the exact, case-sensitive value "CHAT" takes the single-context upload; any
                // other uploadType, including null, uses DoMultiUpload with objDic.
                if (uploadType == "CHAT")
                {
                    HttpClient.DoMultipart(httpContext);
                }
                else
                {
                    HttpClient.DoMultiUpload(httpContext, objDic);
                }

                // After either upload, httpContext.Response is parsed the same way as for GET and
                // POST.
                responseData = ConvertResponseObject<T>(httpContext.Response);
            }
            catch (JsonReaderException e)
            {
                logger.Error(e, httpContext.URL);
            }
            catch (Exception ex)
            {
                logger.Error(ex, httpContext.URL);
                throw ex;
            }

            return responseData;

        }


        #endregion     
    }
}

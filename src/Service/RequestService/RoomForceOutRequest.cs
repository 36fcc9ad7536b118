/*
 * Sends a P593 request naming a room and a target member (outToEmpName, outToEmpSeq), along with
 * the logged-in user's name. SetRoomForceOutRequest sets pId in the caller's parameters and runs
 * DoService. DoService builds the HTTP context, posts, checks the result code and refreshes
 * UserInfo.SeesionCookies. No response data is kept. Errors are logged through NLog and rethrown.
 * The other-device login codes and a ThreadAbortException instead end the call with no rethrow
 * from this code.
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
    public class RoomForceOutRequest : BaseRequest
    {
        private static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();

        public void SetRoomForceOutRequest(Dictionary<string, string> paramDic)
        {
            AddBaseParam(paramDic);
            DoService(paramDic);
        }

        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            // The indexer overwrites any existing pId, so it has the same effect as removing and
            // re-adding the key, without risk of a duplicate-key error.
            paramDictionary["pId"] = "P593";
        }

        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            HttpContext     httpContext = null;
            try
            {
                httpContext = MakeHttpContext(paramDictionary, objDictionary);

                var response = DoPost<RoomForceOutResponse>(httpContext);
                var resultCode = response.resultCode;
                var resultMessage = response.resultMessage;
                // A non-success code becomes a DefaultServiceException and skips the cookie
                // refresh.
                if (resultCode != ERROR.SUCCESS)
                {
                    throw new DefaultServiceException(resultMessage, resultCode);
                }
                //upateSessionCookies
                if (httpContext.Cookie != null)
                {
                    // Replaces the whole cookie array in UserInfo with the cookies from this
                    // response.
                    UserInfo.SeesionCookies = httpContext.Cookie.Cast<System.Net.Cookie>().ToArray();
                }
            }
            catch (DefaultServiceException ex)
            {
                if (ex.ResultCode != ERROR.LOGIN_OTHER_DEVICE && ex.ResultCode != ERROR.LOGIN_OTHER_DEVICE_OLD)
                {
                    logger.Error(ex);
                    throw ex;
                }
            }
            catch (Exception ex)
            {
                // A ThreadAbortException skips both logging and the explicit rethrow, so an
                // aborted request leaves no error entry.
                if (ex is System.Threading.ThreadAbortException)
                {
                    return;
                }
                logger.Error(ex);
                throw ex;
            }
            finally
            {
                // Disposes the context on success and on failure. The null check covers a failure
                // inside MakeHttpContext.
                httpContext?.Dispose();
            }
        }


        public override string GetUrl()
        {
            return ProtocolInfo.GetProtocolUrl("P593");
        }

        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            Dictionary<string, object> paramObjDic = new Dictionary<string, object>();
            try
            {
                // Only roomId and outToEmpSeq are checked here. The Exception thrown is caught by
                // this method's own catch, which logs and rethrows it.
                if (paramDictionary.ContainsKey("roomId") == false || paramDictionary.ContainsKey("outToEmpSeq") == false)
                {
                    throw new Exception("필수 정보가 부족합니다.");
                }

                string roomId = paramDictionary["roomId"];
                // empName comes from the logged-in user, not from the parameters, so
                // UserInfo.loginInfo must already be set.
                string empName = UserInfo.loginInfo.empName;
                // outToEmpName is not in the check above, so if it is absent the indexer throws
                // KeyNotFoundException rather than the missing-information exception.
                string outToEmpName = paramDictionary["outToEmpName"];
                string outToEmpSeq = paramDictionary["outToEmpSeq"];
                // 방장의 정보
                paramObjDic.Add("roomId", roomId);
                paramObjDic.Add("empName", empName);
                // 강퇴 된 사람 정보
                paramObjDic.Add("outToEmpName", outToEmpName);
                paramObjDic.Add("outToEmpSeq", outToEmpSeq);
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                throw ex;
            }

            return paramObjDic;
        }

        public override void SetRepository(CommonResponse serviceObject, Dictionary<string, string> paramDictionary = null, Dictionary<string, object> objDictionary = null)
        {
        }
    }
}

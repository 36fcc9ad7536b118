/*
 * Requests a room's file list with protocol P344 and stores the result for the caller.
 * SetRoomFileList sets pId in the caller's parameters. DoService then builds the HTTP context from
 * both dictionaries, posts, checks the result code and refreshes UserInfo.SeesionCookies. Last, it
 * writes the response result into objDic under "roomFileListResult". The body combines the current
 * user's company entry with five values from the parameters. Errors are logged through NLog and
 * rethrown, except the two other-device login codes, which return quietly with nothing stored.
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
    public class RoomFileListRequest : BaseRequest
    {
        private static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// parmaDic is changed in place. objDic must be non-null for a successful call, because
        /// SetRepository writes the result into it.
        /// </summary>
        public void SetRoomFileList(Dictionary<string, string> parmaDic, Dictionary<string, object> objDic)
        {
            AddBaseParam(parmaDic);
            DoService(parmaDic, objDic);
        }

        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            // Removing the key first keeps the Add below from throwing when pId is already
            // present. The value ends up equal to the identifier in GetUrl.
            if (paramDictionary.ContainsKey("pId"))
            {
                paramDictionary.Remove("pId");
            }

            paramDictionary.Add("pId", "P344");
        }

        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            HttpContext httpContext = null;
            try
            {
                httpContext = MakeHttpContext(paramDictionary, objDictionary);

                var response = DoPost<RoomFileListResponse>(httpContext);
                var resultCode = response.resultCode;
                var resultMessage = response.resultMessage;
                // A non-success code is turned into a DefaultServiceException, which skips the
                // cookie refresh and the result store.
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

                // Runs only after the success check and the cookie refresh, so roomFileListResult
                // is present only after a successful call.
                SetRepository(response, paramDictionary, objDictionary);
                // Returning inside try still runs the finally block, so the context is disposed on
                // this path too.
                return;
            }
            catch (DefaultServiceException ex)
            {
                //위변조 등의 부정로그인 에러가 아니면 오류패킷을 띄운다.
                if (ex.ResultCode != ERROR.LOGIN_OTHER_DEVICE && ex.ResultCode != ERROR.LOGIN_OTHER_DEVICE_OLD)
                {
                    // Reached only for codes other than the two other-device ones. For those two,
                    // the catch falls through, the method returns normally and no
                    // roomFileListResult is written.
                    logger.Error(ex);
                    throw ex;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                throw ex;
            }
            finally
            {
                // The null check covers a failure inside MakeHttpContext, before any context
                // exists.
                httpContext?.Dispose();
            }
        }


        public override string GetUrl()
        {
            return ProtocolInfo.GetProtocolUrl("P344");
        }

        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            Dictionary<string, object> paramObjDic = new Dictionary<string, object>();
            try
            {
                // FirstOrDefault yields null when no company matches the current bizSeq, compSeq
                // and deptSeq, and the body then carries a null companyInfo.
                var company = UserInfo.loginInfo.companyList.Where(c => c.bizSeq == UserInfo.loginInfo.bizSeq && c.compSeq == UserInfo.loginInfo.compSeq && c.deptSeq == UserInfo.loginInfo.deptSeq).FirstOrDefault();
                paramObjDic["companyInfo"] = company;

                // All five keys are read by indexer with no presence check, so roomId, fileType,
                // timeStamp, searchWord and pageSize must all be in the parameters. The string
                // values are copied across as they are.
                paramObjDic["roomId"] = paramDictionary["roomId"];
                paramObjDic["fileType"] = paramDictionary["fileType"];
                paramObjDic["timeStamp"] = paramDictionary["timeStamp"];
                paramObjDic["searchWord"] = paramDictionary["searchWord"];
                paramObjDic["pageSize"] = paramDictionary["pageSize"];
            }
            catch (Exception ex)
            {
                // Unlike DoService, this method logs through Common.WriteErrorLog rather than the
                // NLog logger before rethrowing.
                Common.WriteErrorLog("makeServiceRequsetBody", GetType().Name, ex);
                throw ex;
            }

            return paramObjDic;
        }

        public override void SetRepository(CommonResponse serviceObject, Dictionary<string, string> paramDictionary = null, Dictionary<string, object> objDictionary = null)
        {
            var result = serviceObject as RoomFileListResponse;
            // A response of another type leaves objDictionary untouched.
            if(result == null)
            {
                return;
            }
            objDictionary["roomFileListResult"] = result.result;
        }
    }
}

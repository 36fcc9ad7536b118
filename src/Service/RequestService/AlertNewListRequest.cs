/*
 * Posts a request identified as P356 and stores the typed result under "alertListNewResult". It is
 * used through an instance: SetAlertNewList stamps pId and runs DoService, which posts, rejects
 * non-success codes, refreshes the shared session cookies and calls SetRepository. Unlike
 * AlertListRequest, the caller supplies newYn along with timeStamp, reqType and reqSubType, and
 * pageSize is sent as text.
 */
using CysaRex.Service.Http;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace CysaRex.Service.RequestService
{
    public class AlertNewListRequest : BaseRequest
    {

        #region public
        /// <summary>
        /// Instance method: each caller owns its instance, unlike the singleton AlertListRequest.
        /// </summary>
        public void SetAlertNewList(Dictionary<string, string> paramDic, Dictionary<string, object> objDic)
        {
            AddBaseParam(paramDic);
            DoService(paramDic, objDic);
        }
        #endregion


        #region override

        override public void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            // A caller-supplied pId is replaced with P356, following the same overwrite rule as
            // the other requests.
            if (paramDictionary.ContainsKey("pId"))
            {
                paramDictionary.Remove("pId");
            }
            paramDictionary.Add("pId", "P356");
        }

        override public void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            HttpContext httpContext = null;
            try
            {
                httpContext = MakeHttpContext(paramDictionary, null);

                // The response type AlertListNewResponse differs in word order from the class
                // name; SetRepository casts to the same type, so both must change together.
                Service.ResponseService.AlertListNewResponse serviceResponse = DoPost<Service.ResponseService.AlertListNewResponse>(httpContext);
                string resultCode = serviceResponse.resultCode;
                string resultMsg = serviceResponse.resultMessage;

                if (resultCode != ERROR.SUCCESS)
                {
                    throw new DefaultServiceException(resultMsg, resultCode);
                }

                if (httpContext.Cookie != null)
                {
                    Info.UserInfo.SeesionCookies = httpContext.Cookie.Cast<Cookie>().ToArray();
                }

                SetRepository(serviceResponse, paramDictionary, objDictionary);
            }
            catch (DefaultServiceException defaultEx)
            {
                // Swallowed codes skip both logging and SetRepository, so objDictionary gains no
                // "alertListNewResult" entry.
                if (defaultEx.ResultCode != ERROR.LOGIN_OTHER_DEVICE && defaultEx.ResultCode != ERROR.LOGIN_OTHER_DEVICE_OLD)
                {
                    Common.WriteErrorLog("DoService(Default)", GetType().Name, defaultEx);
                    throw defaultEx;
                }
            }
            catch (Exception e)
            {
                Common.WriteErrorLog("DoService", GetType().Name, e);
                throw e;
            }
            finally
            {
                // Releases the context whether the post succeeded, was swallowed or rethrew.
                httpContext?.Dispose();
            }
        }

        override public string GetUrl()
        {
            return Info.ProtocolInfo.GetProtocolUrl("P356");
        }

        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            Dictionary<string, object> bodyObj = new Dictionary<string, object>();

            try
            {
                // 공통파라미터
                Service.ResponseService.Company companyInfo = Info.UserInfo.loginInfo.companyList.Where(
                    c => c.bizSeq == Info.UserInfo.loginInfo.bizSeq && c.compSeq == Info.UserInfo.loginInfo.compSeq && c.deptSeq == Info.UserInfo.loginInfo.deptSeq).FirstOrDefault();
                // All six parameter keys read here, timeStamp through mentionYn, are required; the
                // first missing one throws KeyNotFoundException, which is logged and rethrown
                // below.
                string timeStamp = paramDictionary["timeStamp"];
                string reqType = paramDictionary["reqType"];
                string reqSubType = paramDictionary["reqSubType"];
                string pageSize = paramDictionary["pageSize"];
                string newYn = paramDictionary["newYn"];
                bodyObj["companyInfo"] = companyInfo;
                bodyObj["timeStamp"] = timeStamp;
                bodyObj["reqType"] = reqType;
                bodyObj["reqSubType"] = reqSubType;
                // pageSize is forwarded as the caller's string, not parsed, so "20" stays the
                // string "20" in the body.
                bodyObj["pageSize"] = pageSize;
                // newYn comes from the caller here, whereas AlertListRequest always sends "N".
                bodyObj["newYn"] = newYn;
                bodyObj["mentionYn"] = paramDictionary["mentionYn"];
            }
            catch (Exception e)
            {
                Common.WriteErrorLog("makeServiceRequsetBody", GetType().Name, e);
                throw e;
            }
            return bodyObj;
        }

        override public void SetRepository(Service.ResponseService.CommonResponse serviceObject, Dictionary<string, string> paramDictionary = null, Dictionary<string, object> objDictionary = null)
        {
            Service.ResponseService.AlertListNewResponse response = serviceObject as Service.ResponseService.AlertListNewResponse;
            // Null for a response of another type; nothing is stored then.
            if (response == null)
            {
                return;
            }
            Service.ResponseService.AlertListNewResult alertListNewResult = response.result;
            // Overwrites any earlier entry under this key.
            objDictionary["alertListNewResult"] = alertListNewResult;
        }


        #endregion
    }
}

using CysaRex.Info;
using CysaRex.Service.Http;
using CysaRex.Service.ResponseService;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaRex.Service.RequestService
{
    /// <summary>
    /// Asks for the number of unread notes; the result goes to "msgUnreadCnt".
    /// </summary>
    public class MessageUnReadCountRequest : BaseRequest
    {
        public void SetMessageUnReadCount(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            AddBaseParam(paramDictionary);
            DoService(paramDictionary, objDictionary);
        }

        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            if (paramDictionary.ContainsKey("pId"))
            {
                paramDictionary.Remove("pId");
            }
            paramDictionary.Add("pId", "P251");
        }

        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            HttpContext httpContext = null;
            try
            {
                httpContext = MakeHttpContext(paramDictionary, objDictionary);
                MessageUnReadCountResponse response = DoPost<MessageUnReadCountResponse>(httpContext);
                if (response.resultCode != ERROR.SUCCESS)
                {
                    throw new DefaultServiceException(response.resultMessage, response.resultCode);
                }
                if (httpContext.Cookie != null)
                {
                    UserInfo.SeesionCookies = httpContext.Cookie.Cast<System.Net.Cookie>().ToArray();
                }
                SetRepository(response, paramDictionary, objDictionary);
            }
            catch (DefaultServiceException de)
            {
                if (de.ResultCode != ERROR.LOGIN_OTHER_DEVICE && de.ResultCode != ERROR.LOGIN_OTHER_DEVICE_OLD)
                {
                    Common.WriteErrorLog("DoService(Default)", GetType().Name, de);
                    throw de;
                }
            }
            catch (Exception e)
            {
                Common.WriteErrorLog("DoService", GetType().Name, e);
                throw e;
            }
            finally
            {
                if (httpContext != null) httpContext.Dispose();
            }
        }

        public override string GetUrl()
        {
            return ProtocolInfo.GetProtocolUrl("P251");
        }

        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            Dictionary<string, object> requestBody = new Dictionary<string, object>();
            try
            {
                requestBody["companyInfo"] = UserInfo.loginInfo.companyList.Where(c => c.bizSeq == UserInfo.loginInfo.bizSeq && c.compSeq == UserInfo.loginInfo.compSeq && c.deptSeq == UserInfo.loginInfo.deptSeq).FirstOrDefault();
            }
            catch (Exception e)
            {
                Common.WriteErrorLog("makeServiceRequsetBody", GetType().Name, e);
                throw e;
            }
            return requestBody;
        }

        public override void SetRepository(CommonResponse serviceObject, Dictionary<string, string> paramDictionary = null, Dictionary<string, object> objDictionary = null)
        {
            MessageUnReadCountResponse response = serviceObject as MessageUnReadCountResponse;
            if (response == null) return;
            objDictionary["msgUnreadCnt"] = response.result;
        }
    }
}

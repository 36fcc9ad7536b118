/*
 * Fetches one message's detail with protocol P246 and hands it back through the caller's object
 * dictionary. SetMessageDetail adds pId to the caller's parameters and calls DoService. DoService
 * posts, throws on a non-SUCCESS code, refreshes the session cookies and then calls SetRepository.
 * SetRepository decrypts the content when the reply marks it encrypted, stores the result under
 * msgDetailResult and sets the sender's profile image from the organisation list. The body needs
 * msgId, msgType, passWord and searchType among the parameters.
 */
using CysaRex.DB.Org;
using CysaRex.Info;
using CysaRex.Service.Http;
using CysaRex.Service.ResponseService;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaRex.Service.RequestService
{
    public class MessageDetailRequest : BaseRequest
    {

        public MessageDetailRequest()
        {
        }

        public void SetMessageDetail(Dictionary<string, string> paramDictionary, Dictionary<string, object> objectDictionary)
        {
            AddBaseParam(paramDictionary);

            DoService(paramDictionary, objectDictionary);

        }

        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            if (paramDictionary.ContainsKey("pId"))
            {
                paramDictionary.Remove("pId");
            }

            paramDictionary.Add("pId", "P246");
        }

        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            HttpContext httpContext = null;

            try
            {
                httpContext = MakeHttpContext(paramDictionary, objDictionary);

                MessageDetailResponse response = DoPost<MessageDetailResponse>(httpContext);

                String resultCode = response.resultCode;
                String resultMessage = response.resultMessage;

                if (resultCode != ERROR.SUCCESS)
                {
                    throw new DefaultServiceException(resultMessage, resultCode);

                }
                

                if (httpContext.Cookie != null)
                {
                    UserInfo.SeesionCookies = httpContext.Cookie.Cast<System.Net.Cookie>().ToArray();
                }

                // Runs only after a SUCCESS code and the cookie update. It writes into
                // objDictionary, so the caller must pass one; otherwise the NullReferenceException
                // is logged and rethrown.
                SetRepository(response, paramDictionary, objDictionary);
            }
            catch (DefaultServiceException de)
            {
                // For the two other-device login codes the call returns quietly, and objDictionary
                // gets no msgDetailResult entry.
                if (de.ResultCode == ERROR.LOGIN_OTHER_DEVICE || de.ResultCode == ERROR.LOGIN_OTHER_DEVICE_OLD) { }
                else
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
                httpContext?.Dispose();
            }
        }

        public override string GetUrl()
        {
            return ProtocolInfo.GetProtocolUrl("P246");
        }

        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {

            Dictionary<string, object> requestBody = new Dictionary<string, object>();

            try
            {
                Company company = UserInfo.loginInfo.companyList.Where(c => c.bizSeq == UserInfo.loginInfo.bizSeq && c.compSeq == UserInfo.loginInfo.compSeq && c.deptSeq == UserInfo.loginInfo.deptSeq).FirstOrDefault();

                requestBody["companyInfo"] = company;

                // All four keys must be present in paramDictionary. A missing one throws
                // KeyNotFoundException, which is logged and rethrown.
                requestBody["msgId"] = paramDictionary["msgId"];
                requestBody["msgType"] = paramDictionary["msgType"];
                requestBody["passWord"] = paramDictionary["passWord"];
                requestBody["searchType"] = paramDictionary["searchType"];
                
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
            // The as-cast yields null for any other response type. The method then returns and
            // leaves objDictionary untouched.
            MessageDetailResponse response = serviceObject as MessageDetailResponse;

            if (response == null)
            {
                return;
            }

            MessageDetailResult messageDetailResult = response.result;


            try
            {
                // Only the exact string "Y" triggers decryption, and the sender's employee
                // sequence is passed in along with the ciphertext.
                if (messageDetailResult.encryptionYn.Equals("Y"))
                {
                    messageDetailResult.content = DZEncrypt.DZAES.DecryptSecuMsg(messageDetailResult.sendEmpSeq, messageDetailResult.content, false);
                }
            }
            catch (Exception e1)
            {
                // A decryption failure, or a null encryptionYn, is only logged. The content then
                // stays as received and the method carries on.
                NLog.LogManager.GetCurrentClassLogger().Error(e1);
            }


            // Overwrites the entry if the key already exists.
            objDictionary["msgDetailResult"] = messageDetailResult;
            setProfileImg(messageDetailResult);
        }

        private void setProfileImg(MessageDetailResult result)
        {
            // Matches the sender's employee sequence against the loaded organisation list, and the
            // first match wins.
            Emp emp = UserInfo.OrgEmpList.Where(o => o.EmpSeq == result.sendEmpSeq).FirstOrDefault();
            // With no matching employee, or when GetPrfImg returns null, senderImg is set to null
            // rather than left as it was.
            String imgPath = emp == null ? null : Common.GetPrfImg(emp.PicFileId, emp.EmpSeq);
            result.senderImg = imgPath == null ? null : Common.ToImage(ImgCachedInfo.GetCachedImg(imgPath, ImgCachedInfo.Type.Profile));

        }
    }
}

/*
 * Fetches the list of users who have read a given chat message. SetReadUserList stamps the
 * protocol id into the caller's parameters and calls DoService. DoService posts the request, turns
 * a failing result code into an exception, refreshes the shared session cookies and hands the
 * response to SetRepository. SetRepository stores the result under chatReadUserListResult in the
 * caller's object dictionary.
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
    public class ChatReadUserListRequest : BaseRequest
    {
        /// <summary>
        /// One logger shared by every instance of this class.
        /// </summary>
        private static ILogger logger = LogManager.GetCurrentClassLogger();

        // 채팅방 읽은 사용자 목록 조회 서비스를 호출합니다..
        public void SetReadUserList(Dictionary<string, string> paramDictionary, Dictionary<string, object> objectDictionary)
        {
            AddBaseParam(paramDictionary);
            DoService(paramDictionary, objectDictionary);
        }

        // paramDictionary에 기본 Parameter 추가
        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            //Add proto-id paramater        
            if(paramDictionary.ContainsKey("pId"))
            {
                // Dictionary.Add throws on a duplicate key, so any earlier pId is removed before
                // this request's id is set.
                paramDictionary.Remove("pId");
            }
            paramDictionary.Add("pId", "P086");
        }
        
        // 서비스 호출
        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            HttpContext context = null;
            try
            {
                // Passes null for the object dictionary because the body needs only roomId and
                // chatId from paramDictionary.
                context = MakeHttpContext(paramDictionary, null);
                ChatReadUserListResponse response = DoPost<ChatReadUserListResponse>(context);

                string resultCode = response.resultCode;
                string resultMessage = response.resultMessage;

                // A failing code is raised as DefaultServiceException and handled by the first
                // catch below, so the cookies and repository are updated only on success.
                if (resultCode != ERROR.SUCCESS)
                {
                    throw new DefaultServiceException(resultMessage, resultCode);
                }

                if(context.Cookie != null)
                {
                    // Overwrites the shared session cookies with those now on this context.
                    UserInfo.SeesionCookies = context.Cookie.Cast<System.Net.Cookie>().ToArray();
                }
                
                //읽은 사용자 목록 데이터를 Set한다.
                SetRepository(response, paramDictionary, objDictionary);                
            }
            catch (DefaultServiceException e)
            {
                // Other-device login codes end the call quietly, with no log, no rethrow and no
                // chatReadUserListResult entry; every other service error is logged and rethrown.
                if (e.ResultCode == ERROR.LOGIN_OTHER_DEVICE || e.ResultCode == ERROR.LOGIN_OTHER_DEVICE_OLD)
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
                // Always disposes the context, even when MakeHttpContext failed and left it null.
                context?.Dispose();
            }
        }

        //ProtocolInfo에서 Url정보를 가져옴
        public override string GetUrl()
        {
            // Must match the protocol id set in AddBaseParam.
            return ProtocolInfo.GetProtocolUrl("P086");
        }

        //web-server로 요청하는 json body 생성
        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            Dictionary<string, object> makeServiceRequestBodyResult = new Dictionary<string, object>();

            try
            {

                //user info중 회사정보 get
                Company companyInfo = UserInfo.loginInfo.companyList.Where(c => c.bizSeq == UserInfo.loginInfo.bizSeq && c.compSeq == UserInfo.loginInfo.compSeq && c.deptSeq == UserInfo.loginInfo.deptSeq).FirstOrDefault();

                // Both keys must be present in paramDictionary; a missing one throws
                // KeyNotFoundException, which is logged and rethrown.
                string roomId = paramDictionary["roomId"];
                string chatId = paramDictionary["chatId"];


                // companyInfo is null when no entry in the login's company list matches all three
                // of its sequence values.
                makeServiceRequestBodyResult["companyInfo"] = companyInfo;
                makeServiceRequestBodyResult["roomId"] = roomId;
                makeServiceRequestBodyResult["chatId"] = chatId;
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
            // Ignores a response of any other type, so the caller's dictionary is left unchanged.
            ChatReadUserListResponse response = serviceObject as ChatReadUserListResponse;
            if (response == null)
            {
                return;
            }
            // objDictionary must be non-null here, although it defaults to null in the signature.
            objDictionary["chatReadUserListResult"] = response.result;
        }
    }
}

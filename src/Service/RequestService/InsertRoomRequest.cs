/*
 * Creates a chat room on the server with a type, title, project and list of receivers. The public
 * entry point is the static SetInsertRoom, which runs every call through one lazily created
 * instance: it stamps the protocol id, then DoService posts the request, raises a failing result
 * code as an exception, refreshes the shared session cookies and stores the created room under
 * insertRoomResult in the caller's object dictionary. makeServiceRequsetBody includes a room
 * leader only for some room types, and only when the room-owner option is on.
 */
using CysaRex.Info;
using CysaRex.Service.Http;
using CysaRex.Service.RequestService.RequestParam;
using CysaRex.Service.ResponseService;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaRex.Service.RequestService
{
    /// <summary>
    /// 채팅방 생성 관련 서비스
    /// </summary>
    public class InsertRoomRequest : BaseRequest
    {
        /// <summary>
        /// Static logger shared by all calls.
        /// </summary>
        private static ILogger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Singleton instance 얻기 
        /// </summary>
        static InsertRoomRequest Instance
        {
            get
            {
                // Lazy<T> builds the instance on first access; every later call reuses that same
                // object.
                return lazy.Value;
            }
        }

        //Singleton obj 선언
        private static readonly Lazy<InsertRoomRequest> lazy = new Lazy<InsertRoomRequest>(() => new InsertRoomRequest());

        /// <summary>
        /// 채팅방 생성 서비스를 호출합니다..
        /// </summary>
        /// <param name="paramDictionary">Service 요청에 필요한 Request Param 값을 담은 Dictionary</param>
        /// <param name="objectDictionary">Service 의 Response 을 가지고 있는 Repository 으로 부터 받아와 전역 변수 설정에 필요한 Response Value 값들을 담은 Dictionary</param>
        public static void SetInsertRoom(Dictionary<string, string> paramDictionary, Dictionary<string, object> objectDictionary)
        {
            
            // The local name hides the static property; both refer to the one shared instance.
            InsertRoomRequest Instance = InsertRoomRequest.Instance;
            Instance.AddBaseParam(paramDictionary);
            Instance.DoService(paramDictionary, objectDictionary);
        }

        // paramDictionary에 기본 Parameter 추가
        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            //Add proto-id paramater        
            if(paramDictionary.ContainsKey("pId"))
            {
                // Clears any caller-supplied pId first, because Dictionary.Add would throw on the
                // duplicate.
                paramDictionary.Remove("pId");
            }
            paramDictionary.Add("pId", "P078");
        }
        
        // 서비스 호출
        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            HttpContext context = null;
            try
            {
                // objDictionary is passed on because the body reads the receiver list from it.
                context = MakeHttpContext(paramDictionary, objDictionary);
                InsertRoomResponse response = DoPost<InsertRoomResponse>(context);

                string resultCode = response.resultCode;
                string resultMessage = response.resultMessage;

                // Turns a failing result code into DefaultServiceException so the handling below
                // applies, and skips the cookie and repository updates.
                if (resultCode != ERROR.SUCCESS)
                {
                    throw new DefaultServiceException(resultMessage, resultCode);
                }

                if(context.Cookie != null)
                {
                    // Replaces the shared session cookies with those now on this context.
                    UserInfo.SeesionCookies = context.Cookie.Cast<System.Net.Cookie>().ToArray();
                }
                                
                //채팅방 생성 결과 데이터를 Set한다.
                SetRepository(response, paramDictionary, objDictionary);                
            }
            catch (DefaultServiceException e)
            {
                // Other-device login codes return quietly, with no log, no rethrow and no
                // insertRoomResult entry.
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
                // Disposal happens on every path, and the null check covers a failed
                // MakeHttpContext.
                context?.Dispose();
            }
        }

        //ProtocolInfo에서 Url정보를 가져옴
        public override string GetUrl()
        {
            // Must stay in step with the pId added in AddBaseParam.
            return ProtocolInfo.GetProtocolUrl("P078");
        }

        //web-server로 요청하는 json body 생성
        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            Dictionary<string, object> makeServiceRequestBodyResult = new Dictionary<string, object>();

            try
            {
                //user info중 회사정보 get
                Company companyInfo = UserInfo.loginInfo.companyList.Where(c => c.bizSeq == UserInfo.loginInfo.bizSeq && c.compSeq == UserInfo.loginInfo.compSeq && c.deptSeq == UserInfo.loginInfo.deptSeq).FirstOrDefault();

                // roomType, projectId and roomTitle are required keys; a missing one throws
                // KeyNotFoundException, which is logged and rethrown.
                string roomType = paramDictionary["roomType"];
                string projectId = paramDictionary["projectId"];
                string roomTitle = paramDictionary["roomTitle"];
                // Optional, with an empty string when the caller gives no leader.
                string roomLeaderEmpSeq = paramDictionary.ContainsKey("roomLeaderEmpSeq") ? paramDictionary["roomLeaderEmpSeq"] : "";
                // receiver must be present in objDictionary, or the indexer throws. A value of
                // another type becomes null through the as cast.
                IEnumerable<InsertRoomReceiver> receiver = objDictionary["receiver"] as IEnumerable<InsertRoomReceiver>;

                makeServiceRequestBodyResult["companyInfo"] = companyInfo;
                makeServiceRequestBodyResult["roomType"] = roomType;
                makeServiceRequestBodyResult["projectId"] = projectId;
                makeServiceRequestBodyResult["roomTitle"] = roomTitle;
                makeServiceRequestBodyResult["receiver"] = receiver;
                // Example: roomType 2 with UseRoomOwner on sends roomLeaderEmpSeq (possibly
                // empty), while roomType 1 or 5, or the option off, leaves the key out of the
                // body.
                if(roomType != "1" && roomType != "5" && OptionInfo.UseRoomOwner)
                {
                    makeServiceRequestBodyResult["roomLeaderEmpSeq"] = roomLeaderEmpSeq;
                }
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
            // Any other response type is ignored and nothing is stored.
            InsertRoomResponse response = serviceObject as InsertRoomResponse;
            if (response == null)
            {
                return;
            }

            InsertRoomResult result = response.result;
            // objDictionary must not be null here, although the parameter defaults to null.
            objDictionary["insertRoomResult"] = result;
        }
    }
}

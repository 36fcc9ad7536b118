using CysaRex.DB;
using CysaRex.Info;
using CysaRex.Service.Http;
using CysaRex.Service.ResponseService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace CysaRex.Service.RequestService
{
    public class RoomInRequest : BaseRequest
    {
        private static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();

        private static readonly Lazy<RoomInRequest> lazy = new Lazy<RoomInRequest>(() => new RoomInRequest());
        private static RoomInRequest Instance { get { return lazy.Value; } }


        public static void SetRoomIn(Dictionary<string, string> paramDictionary, Dictionary<string, object> objectDictionary)
        {
            RoomInRequest roomInRequest = RoomInRequest.Instance;
            roomInRequest.AddBaseParam(paramDictionary);
            roomInRequest.DoService(paramDictionary, objectDictionary);
        }

        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            if (paramDictionary.ContainsKey("pId")) paramDictionary.Remove("pId");
            paramDictionary.Add("pId", "P087");
        }

        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            HttpContext httpContext = null;
            try
            {
                httpContext = MakeHttpContext(paramDictionary, objDictionary);
                RoomInResponse serviceObject = DoPost<RoomInResponse>(httpContext);
                if (serviceObject.resultCode != ERROR.SUCCESS) throw new DefaultServiceException(serviceObject.resultMessage, serviceObject.resultCode);
                if (httpContext.Cookie != null) UserInfo.SeesionCookies = httpContext.Cookie.Cast<Cookie>().ToArray();
                SetRepository(serviceObject, paramDictionary, objDictionary);
            }
            catch (DefaultServiceException ex) {             
                if(ex.ResultCode != ERROR.LOGIN_OTHER_DEVICE && ex.ResultCode != ERROR.LOGIN_OTHER_DEVICE_OLD)
                {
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
                httpContext?.Dispose();
            }
        }

        /// <summary>
        /// 환경별 서비스 주소
        /// </summary>
        /// <returns>전체 서비스 주소</returns>
        public override string GetUrl()
        {
            return ProtocolInfo.GetProtocolUrl("P087");
        }


        /// <summary>
        /// 바디에 사용될 파라메터 구성
        /// </summary>
        /// <param name="paramDictionary">입력 파라메터</param>
        /// <param name="objDictionary">입력 object 파라메터</param>
        /// <returns>바디에 사용될 파라메터</returns>
        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            Dictionary<string, object> dicBody = new Dictionary<string, object>();

            try
            {
                //공통영역
                Company myCompanyInfo = UserInfo.loginInfo.companyList.Where(c => c.bizSeq == UserInfo.loginInfo.bizSeq && c.compSeq == UserInfo.loginInfo.compSeq && c.deptSeq == UserInfo.loginInfo.deptSeq).FirstOrDefault();

                string roomId = paramDictionary["roomId"]; // 서버에서 보내준 방 정보의 roomId (among 전송시 필요)

                string empName = paramDictionary["empName"]; // 초대자 이름

                IEnumerable<Receiver> receiver = objDictionary["receiver"] as IEnumerable<Receiver>; // 초대할(참여할) 상대방 정보


                dicBody["companyInfo"] = myCompanyInfo; // 회사정보

                dicBody["roomId"] = roomId;

                dicBody["empName"] = empName;

                dicBody["receiver"] = receiver;
                
            }
            catch (Exception e) { logger.Error(e);  throw e; }
            return dicBody;
        }

       /// <summary>
        /// 응답값을 통해 셋하는 방법
        /// </summary>
        /// <param name="serviceObject">서비스 응답값</param>
        /// <param name="paramDictionary">입력 파라메터</param>
        /// <param name="objDictionary">입력 object 파라메터</param>
        public override void SetRepository(CommonResponse serviceObject, Dictionary<string, string> paramDictionary = null, Dictionary<string, object> objDictionary = null)
        {

            RoomInResponse roomInResponse = serviceObject as RoomInResponse;

            if (roomInResponse == null) return;

            objDictionary["roomInResult"] = roomInResponse.resultCode == ERROR.SUCCESS;
        }
    }
}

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
    public class RoomDetailRequest : BaseRequest
    {
        private static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();

        private static readonly Lazy<RoomDetailRequest> lazy = new Lazy<RoomDetailRequest>(() => new RoomDetailRequest());
        private static RoomDetailRequest Instance { get { return lazy.Value; } }


        public static void SetRoomDetail(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            RoomDetailRequest roomDetailRequest = RoomDetailRequest.Instance;
            roomDetailRequest.AddBaseParam(paramDictionary);
            roomDetailRequest.DoService(paramDictionary, objDictionary);
        }

        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            if (paramDictionary.ContainsKey("pId")) paramDictionary.Remove("pId");
            paramDictionary.Add("pId", "P080");
        }

        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            HttpContext httpContext = null;
            try
            {
                httpContext = MakeHttpContext(paramDictionary, objDictionary);
                RoomDetailResponse serviceObject = DoPost<RoomDetailResponse>(httpContext);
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
            return ProtocolInfo.GetProtocolUrl("P080");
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

                dicBody["companyInfo"] = myCompanyInfo; // 회사정보

                dicBody["roomId"] = paramDictionary["roomId"]; // 조회할 방 Id

            }
            catch (Exception e) { logger.Error(e);  throw e; }
            return dicBody;
        }

        /// <summary>
        /// 대표(방장)를 설정
        /// </summary>
        /// <param name="r">응답 결과 - 대표가 설정되어 있는 것이 보장되지 않음</param>
        private void CheckRoomLeaderInfo(RoomDetailResult r)
        {
            if (!string.IsNullOrEmpty(r.roomLeaderEmpSeq))
                foreach (var recv in r.receiver) recv.RoomOwner = recv.empSeq == r.roomLeaderEmpSeq;
        }

        /// <summary>
        /// 응답값을 통해 셋하는 방법
        /// </summary>
        /// <param name="serviceObject">서비스 응답값</param>
        /// <param name="paramDictionary">입력 파라메터</param>
        /// <param name="objDictionary">입력 object 파라메터</param>
        public override void SetRepository(CommonResponse serviceObject, Dictionary<string, string> paramDictionary = null, Dictionary<string, object> objDictionary = null)
        {
            RoomDetailResponse roomDetailResponse = serviceObject as RoomDetailResponse;

            if (roomDetailResponse == null) return;

            RoomDetailResult r = roomDetailResponse.result;
            CheckRoomLeaderInfo(r);
            objDictionary["roomDetailResult"] = r;
        }
    }
}

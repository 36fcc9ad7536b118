/*
 * Pins a notice to the top of a room with protocol P599. When the caller supplies an object
 * dictionary, the pinned notice comes back through it. SetRoomNoticeTop writes pId and calls
 * DoService, which posts, checks the result code and saves cookies. DoService then fills objDic
 * directly, without going through SetRepository, which is empty here. The request body carries
 * only roomId.
 */
using CysaRex.Info;
using CysaRex.Service.Http;
using CysaRex.Service.ResponseService;
using Newtonsoft.Json;
using NLog;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace CysaRex.Service.RequestService
{
    public class RoomNoticeTopRequest : BaseRequest
    {
        private static ILogger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// objDic may be null. The notice is then still pinned, but nothing is handed back.
        /// </summary>
        public void SetRoomNoticeTop(Dictionary<string, string> paramDic, Dictionary<string, object> objDic) // 전달사항 고정(P599)
        {
            AddBaseParam(paramDic);
            DoService(paramDic, objDic);
        }
        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            paramDictionary["pId"] = "P599";
        }
        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {

            HttpContext context = null;
            try
            {
                context = MakeHttpContext(paramDictionary, objDictionary);
                RoomNoticeTopResponse response = DoPost<RoomNoticeTopResponse>(context);
                string resultCode = response.resultCode;
                string resultMessage = response.resultMessage;
                if (resultCode != ERROR.SUCCESS)
                {
                    throw new DefaultServiceException(resultMessage, resultCode);
                }

                if (context.Cookie != null)
                {
                    UserInfo.SeesionCookies = context.Cookie.Cast<Cookie>().ToArray();
                }

                // This is done inline after the cookie save, so only a successful response reaches
                // the caller's dictionary.
                if (objDictionary != null)
                {
                    RoomNoticeInfo noticeInfo = response.result;
                    // The note is rewritten in place through CommonUtils.GetAtText, so the object
                    // stored under "result" is the same RoomNoticeInfo carrying the converted
                    // note. A null result would throw here, and the general catch would log and
                    // rethrow it.
                    noticeInfo.note = CommonUtils.GetAtText(noticeInfo.note);
                    objDictionary["result"] = response.result;
                }

            }
            catch (DefaultServiceException e)
            {
                // These two codes end the call without logging or rethrowing, and objDictionary is
                // left without a "result" entry.
                if (e.ResultCode != ERROR.LOGIN_OTHER_DEVICE && e.ResultCode != ERROR.LOGIN_OTHER_DEVICE_OLD)
                {
                    logger.Error(e);
                    throw e;
                }
            }
            catch (Exception e)
            {
                logger.Error(e);
                throw e;
            }
            finally
            {
                context?.Dispose();
            }
        }
        public override string GetUrl()
        {
            return ProtocolInfo.GetProtocolUrl("P599");
        }

        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            Dictionary<string, object> reqeustBody = new Dictionary<string, object>();
            try
            {
                // roomId is the only field checked and the only one sent.
                if (!paramDictionary.ContainsKey("roomId"))
                {
                    throw new Exception("필수 정보가 부족합니다.");
                }
                string roomId = paramDictionary["roomId"];

                reqeustBody.Add("roomId", roomId);
            }
            catch (Exception e)
            {
                logger.Error(e);
                throw e;
            }
            return reqeustBody;
        }

        public override void SetRepository(CommonResponse serviceObject, Dictionary<string, string> paramDictionary = null, Dictionary<string, object> objDictionary = null)
        {
        }
    }
}

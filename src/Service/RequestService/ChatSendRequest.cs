/*
 * Sends one chat message to a room, encrypting its content first when the request was built for a
 * secret room. SetChatSend stamps the protocol id and calls DoService. DoService posts the
 * request, raises a failing result code as an exception, refreshes the shared session cookies and
 * stores the send result under chatSendResult in the caller's object dictionary.
 * makeServiceRequsetBody gathers the message fields, picks link data for certain content types and
 * resolves @-mentions into a list of receiving employees.
 */
using CysaRex.Info;
using CysaRex.ObjData;
using CysaRex.Service.Http;
using CysaRex.Service.ResponseService;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaRex.Service.RequestService
{
    public class ChatSendRequest : BaseRequest
    {
        private static ILogger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Fixed for the life of the instance, so secret and plain rooms need separate instances.
        /// </summary>
        private bool _IsSecret;

        /// <summary>
        /// Defaults to a plain (non-secret) sender.
        /// </summary>
        public ChatSendRequest(bool IsSecret = false)
        {
            _IsSecret = IsSecret;
        }
        
        /// <summary>
        /// Both dictionaries are used: paramDictionary for the text fields and objectDictionary for
        /// link data and for the result.
        /// </summary>
        public void SetChatSend(Dictionary<string, string> paramDictionary, Dictionary<string, object> objectDictionary)
        {
            AddBaseParam(paramDictionary);
            DoService(paramDictionary, objectDictionary);
        }
        
        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            //Add proto-id paramater        
            if (paramDictionary.ContainsKey("pId"))
            {
                // Remove then Add keeps exactly one pId, since Dictionary.Add throws on a
                // duplicate key.
                paramDictionary.Remove("pId");
            }
            paramDictionary.Add("pId", "P079");
        }
        
        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            HttpContext context = null;
            try
            {
                // Unlike the read-only chat requests, this passes objDictionary on, because the
                // body may take its link object from it.
                context = MakeHttpContext(paramDictionary, objDictionary);
                ChatSendResponse response = DoPost<ChatSendResponse>(context);


                string resultCode = response.resultCode;
                string resultMessage = response.resultMessage;
                
                // A non-success code is raised as DefaultServiceException so the first catch
                // decides whether to log and rethrow.
                if (resultCode != ERROR.SUCCESS)
                {
                    throw new DefaultServiceException(resultMessage, resultCode);
                }

                if(context.Cookie != null)
                {
                    UserInfo.SeesionCookies = context.Cookie.Cast<System.Net.Cookie>().ToArray();
                }
                

                //전송 결과 데이터를 Set한다.
                SetRepository(response, paramDictionary, objDictionary);                
            }
            catch (DefaultServiceException e)
            {
                // Other-device login codes are swallowed, so the method returns without
                // chatSendResult being set and without logging.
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
                if (e is System.Threading.ThreadAbortException)
                {
                    //에러 프로세싱 하지 않음.
                    //System.Threading.ThreadAbortException 발생해도 요청 메시지 전송됨. 로거만 남기지 않음.
                    return;
                }
                logger.Error(e);
                throw e;
            }
            finally
            {
                // The context is disposed on every path, including the early return for a thread
                // abort.
                context?.Dispose();
            }
        }
        
        public override string GetUrl()
        {
            // Uses the same protocol id as AddBaseParam.
            return ProtocolInfo.GetProtocolUrl("P079");
        }
        
        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            Dictionary<string, object> makeServiceRequestBodyResult = new Dictionary<string, object>();
            
            try
            {
                //user info중 회사정보 get
                Company companyInfo = UserInfo.loginInfo.companyList.Where(c => c.bizSeq == UserInfo.loginInfo.bizSeq && c.compSeq == UserInfo.loginInfo.compSeq && c.deptSeq == UserInfo.loginInfo.deptSeq).FirstOrDefault();

                // roomId, empName, content and contentType are required keys; a missing one throws
                // and is logged and rethrown by the outer catch.
                string roomId = paramDictionary["roomId"];
                string empName = paramDictionary["empName"];
                string content = paramDictionary["content"];
                string contentType = paramDictionary["contentType"];
                // emoticonId is optional and becomes an empty string when absent.
                string emoticonId = !paramDictionary.ContainsKey("emoticonId") ? string.Empty : paramDictionary["emoticonId"];
                ResponseService.LinkInfo linkInfo = null;

                // For these content types objDictionary must hold a link entry; if the value is
                // not a LinkInfo, the as cast gives null. Every other type sends link as null.
                if("3".Equals(contentType) || "6".Equals(contentType) || "8".Equals(contentType)) //link || 원격요청-투표 || 투표 최종결과
                {
                    linkInfo = objDictionary["link"] as ResponseService.LinkInfo;
                }

                makeServiceRequestBodyResult["companyInfo"] = companyInfo;
                makeServiceRequestBodyResult["roomId"] = roomId;
                makeServiceRequestBodyResult["empName"] = empName;
                // Only the sent content is encrypted, keyed by roomId; the mention lookup below
                // still reads the plaintext.
                makeServiceRequestBodyResult["content"] = _IsSecret ? DZEncrypt.DZAES.EncryptSecuMsg(roomId, content, true) : content;
                makeServiceRequestBodyResult["contentType"] = contentType;
                makeServiceRequestBodyResult["emoticonId"] = emoticonId;
                makeServiceRequestBodyResult["link"] = linkInfo;
                // Tells the server whether the content above is encrypted.
                makeServiceRequestBodyResult["talkSecuYn"] = _IsSecret ? "Y" : "N";
                

                // Mentions are parsed from the plaintext content; with none found, no
                // recvMentionEmpList key is added.
                List<AtObj> listATobj = Common.GetMentionList(content);
                if(listATobj.Count() > 0)
                {
                    try
                    {
                        string[] empList = listATobj.Select(m => m.EmpSeq).ToArray();

                        // An employee can appear in OrgEmpList more than once. Ordering by
                        // MainDeptYn descending and taking the first of each EmpSeq group keeps
                        // one entry per employee, the one with the highest MainDeptYn value.
                        IEnumerable<ObjData.RecvMentionEmpObj> recvMentionEmpList = UserInfo.OrgEmpList.Where(u => empList.Contains(u.EmpSeq)).OrderByDescending(u => u.MainDeptYn).GroupBy(x => x.EmpSeq).
                            Select(g => g.FirstOrDefault()).Select(e => new ObjData.RecvMentionEmpObj() { compSeq = e.CompSeq, deptSeq = e.DeptSeq, empSeq = e.EmpSeq });

                        // Stored as a LINQ query, so it is evaluated when the body is enumerated.
                        makeServiceRequestBodyResult["recvMentionEmpList"] = recvMentionEmpList;
                    }
                    catch (Exception e)
                    {
                        // A failure while resolving mentions is only logged; the message is still
                        // sent without recvMentionEmpList.
                        logger.Error(e);
                    }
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

        public override void SetRepository(CommonResponse serviceObject, Dictionary<string, string> paramDictionary = null, Dictionary<string, object> objDictionary = null)
        {
            ChatSendResponse response = serviceObject as ChatSendResponse;
            if (response == null)
            {
                return;
            }

            ChatSendResult result = response.result;
            // objDictionary must be non-null when the response is stored here.
            objDictionary["chatSendResult"] = result;
        }
    }
}

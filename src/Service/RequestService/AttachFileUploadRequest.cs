/*
 * Uploads one or more local files as a P063 multipart request and returns the server's upload
 * result through the caller's object dictionary. SetAttachFile works on one shared instance.
 * DoService fills the context's FileDictionary with form fields, picks the file source from the
 * UPLOAD_TYPE entry, and sends everything through DoMultipart. An upload counts as successful only
 * when the code is SUCCESS and the result carries a non-empty fileId. Only then are session
 * cookies refreshed and the result stored.
 */
using CysaRex.Info;
using CysaRex.Service.Http;
using System;
using NLog;
using System.Net;
using System.IO;
using CysaRex.Service.ResponseService;
using System.Linq;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace CysaRex.Service.RequestService
{
    public class AttachFileUploadRequest : BaseRequest
    {
        private static NLog.Logger logger = LogManager.GetCurrentClassLogger();
        private static AttachFileUploadRequest FileUploadInstance
        {
            get { return lazy.Value; }
        }
        private static readonly Lazy<AttachFileUploadRequest> lazy = new Lazy<AttachFileUploadRequest>(() => new AttachFileUploadRequest());

        // SETTING
        public const string UPLOAD_TYPE = "UPLOAD_TYPE";
        /// <summary>
        /// UPLOAD_TYPE is the paramDictionary key that holds one of these values. Only CHAT is
        /// tested, so POST and any other value take the multi-file branch. A missing UPLOAD_TYPE
        /// key throws KeyNotFoundException.
        /// </summary>
        public const string UPLOAD_TYPE_POST = "POST";
        public const string UPLOAD_TYPE_CHAT = "CHAT";
        



         /// <summary>
        /// 파일 업로드 (API)
        /// </summary>
        /// <param name="paramDictionary"></param>
        /// <param name="objDictionary"></param>
        public static void SetAttachFile(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            AttachFileUploadRequest fileUploadInstance = AttachFileUploadRequest.FileUploadInstance;
            fileUploadInstance.AddBaseParam(paramDictionary);
            fileUploadInstance.DoService(paramDictionary, objDictionary);
        }


        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            if (paramDictionary.ContainsKey("pId"))
            {
                paramDictionary.Remove("pId");
            }
            paramDictionary.Add("pId", "P063");
        }

        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            HttpContext context = null;
            try
            {
                // Passes null instead of objDictionary; makeServiceRequsetBody returns null for
                // this request, and the form fields are set on FileDictionary below.
                context = this.MakeHttpContext(paramDictionary, null);
                context.FileDictionary = new Dictionary<string, string>();

                // request body Format.
                string pathSeq = paramDictionary["pathSeq"];
                string empSeq = paramDictionary["empSeq"];
                string fileId = paramDictionary["fileId"];
                string roomId = paramDictionary["roomId"];
                // Read without a null check. With no login info this throws
                // NullReferenceException, which the general catch logs and rethrows.
                string token = UserInfo.loginInfo.token;
                string contentType = paramDictionary["contentType"];

                context.FileDictionary["pathSeq"] = pathSeq;
                context.FileDictionary["empSeq"] = empSeq;
                context.FileDictionary["fileId"] = fileId;
                context.FileDictionary["roomId"] = roomId;
                context.FileDictionary["token"] = token;
                context.FileDictionary["contentType"] = contentType;

                // CHAT takes a single path from paramDictionary. The file must exist and is read
                // into FileBuffer before sending; if it is missing, a plain Exception is thrown,
                // logged and rethrown.
                if(paramDictionary[UPLOAD_TYPE] == UPLOAD_TYPE_CHAT)
                {
                    context.LocalFilePath = paramDictionary["attachFileUpload"];
                    if (!File.Exists(context.LocalFilePath))
                    {
                        throw new Exception("파일이 존재하지 않습니다.");
                    }
                    else
                    {
                        context.FileBuffer = Common.GetFileBlockBuffer(context.LocalFilePath);
                    }
                }
                else
                {
                    // Other types take an array of paths from objDictionary. The as-cast yields
                    // null instead of throwing when the stored value is not a string[].
                    context.LocalFilePaths = objDictionary["attachFileUpload"] as string[] ;
                }

                // Both objDictionary and the raw upload type string go through to DoMultipart.
                AttachFileUploadResponse response = this.DoMultipart<AttachFileUploadResponse>(context, objDictionary, paramDictionary[UPLOAD_TYPE]);

                // A null response falls through silently: no exception is thrown and no result is
                // stored.
                if (response != null)
                {
                    string resultCode = response.resultCode;
                    string resultMessage = response.resultMessage;

                    // Example: code SUCCESS with an empty fileId. The inner check writes a
                    // dedicated error line, then a DefaultServiceException carrying the SUCCESS
                    // code is thrown. The catch logs and rethrows it, because it is not a login
                    // code.
                    if (resultCode != ERROR.SUCCESS || response.result == null || string.IsNullOrEmpty(response.result.fileId))
                    {
                        if (resultCode == ERROR.SUCCESS)
                        {
                            if (response.result == null || string.IsNullOrEmpty(response.result.fileId))
                            {
                                Common.WriteErrorLog("AttachFileUpload","Error", "응답이 성공이 떨어졌지만 리절트 값이 Null 또는 FileId값이 비어있음");
                            }
                        }
                        throw new DefaultServiceException(resultMessage, resultCode);
                    }
                    else
                    {
                        if (context.Cookie != null)
                        {
                            UserInfo.SeesionCookies = context.Cookie.Cast<Cookie>().ToArray();
                        }

                        this.SetRepository(response, paramDictionary, objDictionary);
                    }
                }
                
            }
            catch (DefaultServiceException defEx)
            {
                // The two login-on-another-device codes are not rethrown and leave no result.
                // Every other failure is logged and rethrown.
                if (defEx.ResultCode != ERROR.LOGIN_OTHER_DEVICE && defEx.ResultCode != ERROR.LOGIN_OTHER_DEVICE_OLD)
                {
                    logger.Error(defEx);
                    throw defEx;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                throw ex;
            }
            finally
            {
                // Disposes the context on every path once MakeHttpContext has returned one.
                context?.Dispose();
            }
        }

        public override string GetUrl()
        {
            return ProtocolInfo.GetProtocolUrl("P063");
        }

        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            //multi part 시 사용 안함.
            return null;
        }

        public override void SetRepository(CommonResponse serviceObject, Dictionary<string, string> paramDictionary = null, Dictionary<string, object> objDictionary = null)
        {
            AttachFileUploadResponse getResponse = serviceObject as AttachFileUploadResponse;
            if (getResponse == null)
            {
                return;
            }
            AttachFilUploadResult result = getResponse.result;
            // Stored under "attachFileUploadResult". objDictionary must be non-null even though it
            // is optional in the signature.
            objDictionary["attachFileUploadResult"] = result;
        }
    }
}

/*
 * Sends the P062 request that fetches main-screen counts and, when asked, refreshes the local
 * organisation-chart SQLite database from the URLs in the reply. SetMainCount stores the orgDown
 * flag in static state, sets pId on the caller's dictionary and runs DoService on one shared
 * instance. DoService posts the request, checks the result code, keeps the response cookies in
 * UserInfo and hands the response to SetRepository. SetRepository places the result in the
 * caller's objDictionary and, if the flag is set and the server reported an org-chart date, calls
 * UpdateOrg. UpdateOrg downloads the new file, swaps it in with a backup and records the new date,
 * which the next request body sends as orgChartDt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net;
using FileInfo = System.IO.FileInfo;

using CysaRex.Info;
using CysaRex.Service.ResponseService;
using CysaRex.Service.Http;
using CysaRex.DB;
using CysaRex.DB.Org;


namespace CysaRex.Service.RequestService
{
    public class MainCountRequest : BaseRequest
    {
        /// <summary>
        /// Created on first use by Instance and reused for every later call.
        /// </summary>
        private static MainCountRequest protocol = null;
        private static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Set by each SetMainCount call and read later by SetRepository, so the flag of the most
        /// recent call applies.
        /// </summary>
        private static Boolean m_bOrgDown;

        private static MainCountRequest Instance
        {
            get
            {
                if (protocol == null) protocol = new MainCountRequest();
                return protocol;
            }
        }

        public static void SetMainCount(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary, Boolean orgDown)
        {
            // The flag is stored before DoService runs because SetRepository has no parameter for
            // it.
            m_bOrgDown = orgDown;

            MainCountRequest m = Instance;

            m.AddBaseParam(paramDictionary);
            m.DoService(paramDictionary, objDictionary);
        }

        public override void AddBaseParam(Dictionary<string, string> paramDictionary)
        {
            // Any pId the caller put in is replaced, so this request always goes out as P062, the
            // same id GetUrl uses.
            if (paramDictionary.ContainsKey("pId")) paramDictionary.Remove("pId");
            paramDictionary.Add("pId", "P062");
        }

        public override void DoService(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary = null)
        {
            Service.Http.HttpContext httpContext = null;
            try
            {
                // Only paramDictionary is passed, so makeServiceRequsetBody gets a null
                // objDictionary; the body is built entirely from static user, option and org
                // state.
                httpContext = MakeHttpContext(paramDictionary);
                MainCountResponse res = DoPost<MainCountResponse>(httpContext);
                string resultCode = res.resultCode;
                string resultMessage = res.resultMessage;
                // Any result code other than SUCCESS becomes a DefaultServiceException carrying
                // the server's message and code, handled by the first catch below.
                if (resultCode != ERROR.SUCCESS)
                {
                    throw new DefaultServiceException(resultMessage, resultCode);
                }

                // Cookies from this reply are stored as the session cookies that UpdateOrg later
                // sends with its download request.
                if (httpContext.Cookie != null)
                {
                    // Cookie
                    UserInfo.SeesionCookies = httpContext.Cookie.Cast<Cookie>().ToArray();
                }

                logger.Debug($"[MAIN COUNT] eApprovalCnt: {res.result.eApprovalCnt} eApprovalRefCnt: {res.result.eApprovalRefCnt}");

                // objDictionary is passed through to SetRepository, which writes into it, so
                // callers must supply one.
                SetRepository(res, paramDictionary, objDictionary);
            }
            catch (DefaultServiceException ex)
            {
                // For the two other-device login codes the exception is dropped without logging:
                // DoService returns normally, SetRepository has not run, and objDictionary gets no
                // mainCntResult.
                if (ex.ResultCode != ERROR.LOGIN_OTHER_DEVICE && ex.ResultCode != ERROR.LOGIN_OTHER_DEVICE_OLD)
                {
                    logger.Error(ex);
                    throw ex;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                // Other failures are rethrown as a plain Exception whose message is the original
                // one prefixed with (PMS003); the original exception type is not carried over.
                throw new Exception(string.Format("(PMS003) - {0}", ex.Message));
            }
            finally
            {
                // Disposes the context whether the call succeeded, threw, or ended on an ignored
                // login code.
                if (httpContext != null)
                    httpContext.Dispose();
            }
        }

        public override string GetUrl()
        {
            return ProtocolInfo.GetProtocolUrl("P062");
        }

        public override Dictionary<string, object> makeServiceRequsetBody(Dictionary<string, string> paramDictionary, Dictionary<string, object> objDictionary)
        {
            Dictionary<string, object> body = new Dictionary<string, object>();

            try
            {
                var dbPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                        Constant.SQLITE_PATH + "BizBoxAOrg.sqlite");
                // The stored update time is sent only when it is set and the org database file
                // exists; otherwise orgChartDt is an empty string, which also covers a file
                // deleted after the time was recorded.
                var orgChartDt = !String.IsNullOrEmpty(LastOrgInfo.AppOrgInfo.ORG_UPDATE_DATE_TIME) &&
                            File.Exists(dbPath) ? LastOrgInfo.AppOrgInfo.ORG_UPDATE_DATE_TIME : string.Empty;
                
                // Picks the first company entry matching the current biz, comp and dept numbers;
                // if none matches, companyInfo is null and is sent as such. UserInfo.loginInfo
                // must be set here or this line throws.
                var companyInfo = UserInfo.loginInfo.companyList.Where(c =>
                                                                            c.bizSeq == UserInfo.loginInfo.bizSeq &&
                                                                            c.compSeq == UserInfo.loginInfo.compSeq &&
                                                                            c.deptSeq == UserInfo.loginInfo.deptSeq
                                                                    ).FirstOrDefault();

                // Local current date as an eight-digit year, month, day string.
                var startDate = DateTime.Now.ToString("yyyyMMdd");


                body["orgChartDt"] = orgChartDt;
                body["companyInfo"] = companyInfo;
                body["startDate"] = startDate;

                // alertNewYn is added only when the option is on; with it off the key is absent
                // rather than set to another value.
                if (OptionInfo.UseTotalAlertNew)
                {
                    body["alertNewYn"] = "Y";
                } 

            }
            catch (Exception ex)
            {
                logger.Error(ex);
                throw ex;
            }

            return body;
        }


        public override void SetRepository(CommonResponse serviceObject, Dictionary<string, string> paramDictionary = null, Dictionary<string, object> objDictionary = null)
        {
            // A null or differently typed response leaves objDictionary unchanged and skips the
            // org update.
            MainCountResponse res = serviceObject as MainCountResponse;
            if (res == null)
                return;

            MainCountResult result = res.result;
            // The caller reads the counts back from objDictionary under mainCntResult; a null
            // objDictionary makes this line throw.
            objDictionary["mainCntResult"] = result;

            // The org update runs only when SetMainCount asked for it and the server returned a
            // non-empty orgChartDt.
            if (m_bOrgDown && !string.IsNullOrEmpty(result.orgChartDt))
            {
                UpdateOrg(result);
            }
        }

        private void UpdateOrg(MainCountResult result)
        {
            // All paths sit in the same folder under local application data; tempPath is the
            // database path with an underscore appended and receives the new file before it
            // replaces the current one.
            string zipPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                        Constant.SQLITE_PATH + @"BizBoxAOrg.zip");

            string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                        Constant.SQLITE_PATH + @"BizBoxAOrg.sqlite");

            string bakPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                        Constant.SQLITE_PATH + @"BizBoxAOrg_Bak.sqlite");

            string tempPath = path + "_";

            WebClient client = new WebClient();
            // A null Proxy makes WebClient connect directly instead of through the system proxy
            // settings.
            client.Proxy = null;

            try
            {
                client.Headers.Add("user-agent", "Zalvinor ICT Group PC Messenger");
                client.Credentials = CredentialCache.DefaultCredentials;

                // 세션쿠키 포함
                if (UserInfo.SeesionCookies != null)
                {
                    // Cookies are joined into one Cookie header of name=value pairs separated by
                    // semicolons; an empty array gives an empty string and no header is added.
                    string cookieHeader = string.Join("; ", UserInfo.SeesionCookies.Select(c => c.ToString()));
                    if (cookieHeader.Length > 0)
                    {
                        client.Headers.Add(HttpRequestHeader.Cookie, cookieHeader);
                    }
                }

                // With a zip URL the archive is downloaded and decompressed; otherwise the
                // database is downloaded straight to tempPath. Either way, the code below works
                // only from the file at tempPath.
                if(String.IsNullOrEmpty(result.orgChartZipURL) == false)
                {
                    client.DownloadFile(new Uri(result.orgChartZipURL), zipPath);

                    try
                    {
                        Common.DecompressOrgZipFile(new FileInfo(zipPath));
                    }
                    catch(Exception ex)
                    {
                        logger.Error(ex);
                        // After logging, the original exception is replaced by one with a fixed
                        // message.
                        throw new Exception("조직도 다운로드 및 압축해제 실패(zip file)");
                    }
                }
                else
                {
                    client.DownloadFile(new Uri(result.orgChartURL), tempPath);
                }

                // A missing file at tempPath ends the update quietly; an empty one is deleted and
                // reported as a failure.
                FileInfo fileInfo = new FileInfo(tempPath);
                if (fileInfo.Exists && fileInfo.Length > 0)
                {
                    // Favourites and personal groups are kept only in this file: they are read from
                    // the old one here and written into the new one once it reads.
                    List<Fav> favList = Fav.FavInfo(UserInfo.loginInfo.empSeq);
                    List<MyGrp> grpList = MyGrp.AllMyGrpInfo(UserInfo.loginInfo.empSeq);
                    List<MyGrpMap> grpMapList = grpList.Count > 0 ? MyGrpMap.AllMyGrpMapInfo(grpList.Select(g => g.GrpSeq).ToList()) : new List<MyGrpMap>();
                    // The current database is moved to bakPath so it can be restored if the new
                    // file cannot be used; an older backup is removed first because File.Move
                    // fails when the destination exists.
                    if (File.Exists(path))
                    {
                        if (File.Exists(bakPath))
                        {
                            File.Delete(bakPath);
                        }
                        File.Move(path, bakPath);

                    }

                    // tempPath becomes the live database path; from here on, the rollback in the
                    // inner catch applies.
                    File.Move(tempPath, path);

                    try
                    {
                        // sqlite 재설정
                        DB.DataBase.OrgMemSql = null;
                        // Its result is discarded; the query only exercises the new database, so a
                        // file that cannot be read fails here before the saved favourites and
                        // groups are written back.
                        Comp.AllCompInfo().Select(u => u.CompSeq).ToList();
                        Fav.FavCreate(favList);
                        MyGrp.ImportMyGrp(grpList);
                        MyGrpMap.ImportMyGrpMap(grpMapList);
                        
                        // 조직도 데이터 리로드
                        if (UserInfo.OrgEmpList != null)
                            UserInfo.OrgEmpList = null;

                        // 조직도 업데이트 날짜 설정
                        DB.LastOrgInfo.AppOrgInfo.ORG_UPDATE_DATE_TIME = result.orgChartDt;
                        // The recorded date is persisted; makeServiceRequsetBody sends it as
                        // orgChartDt on the next request.
                        DB.DataBase.DbInsert("LAST_ORG_INFO", DB.DbSelect.Setting);

                        // Backup and zip are removed only after every step above succeeded.
                        if (File.Exists(bakPath))
                        {
                            File.Delete(bakPath);
                        }

                        if (File.Exists(zipPath))
                        {
                            File.Delete(zipPath);
                        }
                    }
                    catch(Exception ex)
                    {
                        // 백업파일이 있다면
                        File.Delete(path);

                        // Restores the previous database when a backup exists; if there was none,
                        // no database file remains after the failed update.
                        if (File.Exists(bakPath))
                        {
                            File.Move(bakPath, path);
                        }

                        throw ex;
                    }
                }
                else
                {
                    if (fileInfo.Exists)
                    {
                        fileInfo.Delete();
                        
                        //파일을 받지 못했을때 exception 던져줌 
                        throw new Exception("OrgFile download failed.");
                    }
                }

            }
            catch (Exception ex)
            {
                // 실패했을때 (임시파일이 있을때) 삭제 
                if (File.Exists(tempPath))
                {
                    // A leftover temp download is removed on any failure in the update, including
                    // one rethrown from the rollback above.
                    File.Delete(tempPath);
                }

                logger.Error(ex);
                throw ex;
            }
            finally
            {
                // The client is disposed on every path, including downloads that threw.
                client.Dispose();
            }
        }
    }
}

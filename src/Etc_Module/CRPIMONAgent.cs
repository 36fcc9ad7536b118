using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Timers;
using CysaRex.Info;

namespace CysaRex.Etc_Module
{
    /// <summary>
    /// Sends login, logout, status and file-download notices as UDP datagrams to a monitoring agent
    /// on the loopback address.
    /// </summary>
    public class CRPIMONAgent
    {
        /// <summary>
        /// The numeric values are written as PACKETTYPE, so LOGIN=1 through FILEDOWN=4 must keep
        /// this order.
        /// </summary>
        public enum PackType
        {
            LOGIN = 1,
            LOGOUT,
            STATUS,
            FILEDOWN
        };

        private static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// CRPIMON 모듈 사용 여부
        /// </summary>
        private static bool bUseModule = false;

        /// <summary>
        /// CRPIMON 포트 번호
        /// </summary>
        private static int nPort = 7780;

        /// <summary>
        /// 초기화 파일에서 특정 섹션의 키 값을 읽어 부호 없는 32비트 정수에 복사합니다.
        /// </summary>
        /// <param name="lpAppName">INI 파일에서 검색할 섹션 이름</param>
        /// <param name="lpKeyName">검색할 키 이름</param>
        /// <param name="nDefault">해당하는 키를 찾지 못했을 때 반환될 기본값</param>
        /// <param name="lpFileName">초기화 파일의 이름</param>
        [DllImport("kernel32")]
        public static extern uint GetPrivateProfileInt(string lpAppName, // 초기화 파일 내의 섹션
            string lpKeyName, // 초기화 파일 내의 키
            int nDefault, // 문자열을 찾을 수 없을 때 리턴할 값
            string lpFileName); // 초기화 파일의 이름

        /// <summary>
        /// CRPIMON 모듈 사용 여부 프로퍼티
        /// </summary>
        public static bool UseCRPIMON
        {
            set { bUseModule = value; }
            get { return bUseModule; }
        }


        /// <summary>
        /// CRPIMON 모듈 로그인 여부 프로퍼티
        /// </summary>
        public static bool LOGIN_OK { set; get; }

        /// <summary>
        /// CRPIMON 모듈 포트번호
        /// </summary>
        private static int CRPIMON_PORT
        {
            set { nPort = value; }
            get { return nPort; }
        }

        /// <summary>
        /// 사용자 상태 전송 타이머
        /// </summary>
        public static Timer STATUSTIMER { set; get; }

        /// <summary>
        /// CRPIMON 모듈 유무 체크
        /// </summary>
        public static bool CheckModule()
        {
            //로컬머신 > 모든 사용자가 공유하는 응용 프로그램 데이터가 저장되는 폴더 \ Melralia\\CRPIMON\\agentinfo.ini
            string sPath = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            // When this ini file exists, the agentvport key sets the port, defaulting to 7780.
            // When it is missing, the module is switched off.
            sPath = Path.Combine(sPath, "Melralia\\CRPIMON\\agentinfo.ini");
            if (File.Exists(sPath))
            {
                CRPIMON_PORT = (int)GetPrivateProfileInt("agentinfo", "agentvport", 7780, sPath);
            }
            else
            {
                UseCRPIMON = false;
                return false;
            }

            return true;
        }

        /// <summary>
        /// 메세지 발송
        /// </summary>
        public static void SendMsg(PackType type, string[] sFileList = null)
        {
            try
            {
                //PackType Login : Login 상태로 체크
                //Packtype LoGoout : Logout 상태로 체크
                if (PackType.LOGIN == type)
                {
                    // LOGIN_OK follows the last login or logout packet, even if that send later
                    // fails.
                    LOGIN_OK = true;
                }
                else if (PackType.LOGOUT == type)
                {
                    LOGIN_OK = false;
                }

                byte[] sendByte = new byte[1024];
                IPEndPoint iep1 = new IPEndPoint(IPAddress.Parse("127.0.0.1"), CRPIMON_PORT); //return 값으로 IP 주소 클래스의 instance를 생성함
                Socket sck = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp); //IPv4 인터넷 주소, udp 네트워크 소켓, udp 프로토콜 사용

                int nType =  (int)type; //프로토콜에 따르는 구분자

                //UserInfo.loginInfo null 발생 : 구글 로그인시 AccessToken 만료로 로그인 정보를 불러올 수 없는 상황 이슈수정
                string sUserId = UserInfo.loginInfo != null ? UserInfo.loginInfo.loginId : "";//로그인 아이디
                // Only file-download packets carry a GUID, which also names the file list written
                // below.
                string sGuid = type == PackType.FILEDOWN ? Guid.NewGuid().ToString().ToUpper() : "";//파일 다운로드 Only

                //파일 다운이면 공통 App 폴더에 로긴 아이디에 생성된 별도의 폴더에 CRM 파일을 구성
                if (PackType.FILEDOWN == type)
                {
                    string sFilePath = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                    sFilePath = Path.Combine(sFilePath, string.Format("Melralia\\CRPIMON\\{0}", sUserId));
                    if (!Directory.Exists(sFilePath))
                        Directory.CreateDirectory(sFilePath);

                    // One path per line. A null sFileList throws here; the catch logs it and no
                    // packet is sent.
                    File.WriteAllLines(Path.Combine(sFilePath, sGuid), sFileList);
                }

                //XML 파일 형태의 전송 요청 INFO 구성
                string strUDP_DATA = string.Format("<DATA><INFO PACKETTYPE=\"{0}\" USERID=\"{1}\" VALUE=\"{2}\"/></DATA>", nType, sUserId, sGuid);
                sendByte = Encoding.UTF8.GetBytes(strUDP_DATA);
                // UDP gives no delivery guarantee and no reply, so a missing agent is not
                // detected.
                sck.SendTo(sendByte, sendByte.Length, SocketFlags.None, iep1); //127.0.0.1, 7780 포트로 UDP 데이터그램 전송요청(실제로는 전송보장 안됨, 단방향)

                // Not reached if SendTo throws.
                sck.Close();
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }
    }
}

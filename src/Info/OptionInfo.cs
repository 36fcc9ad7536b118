/*
 * Holds the client's option state as static properties. Some flags are computed on every read from
 * the logged-in user's setupVersionSeq and from whether ProtocolInfo has a URL for a protocol
 * code; the rest are plain settings filled from outside. InitCommonOptions puts the common options
 * back to fixed defaults, CheckOptions derives the protocol-dependent flags and reapplies the
 * saved font size, and CheckProxyInfo reads proxy values from baseinfo.xml in the program folder.
 * GetCheckStatus keeps a toggle between calls so it can answer the notice-window question in
 * pairs. Two WPF converters follow: one refuses both directions, the other composes up to four
 * profile pictures into a 50 by 50 image.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Globalization;
using CysaRex.Properties;
using CysaRex.DB.Org;
using static CysaRex.DB.SettingInfo;

namespace CysaRex.Info
{
    /// <summary>
    /// All members are static, so every window of the process reads and writes the same option
    /// values.
    /// </summary>
    public static class OptionInfo
    {
        // 옵션처리 호환성 관련 
        static int m_1268VersionSeq = 2436;
        /// <summary>
        /// Starts at 12, but CheckOptions replaces it with the saved value when it assigns
        /// MsgFontSize.
        /// </summary>
        static int m_msgFontSize = 12;
        /// <summary>
        /// Computed on every read, so it follows whatever UserInfo.loginInfo holds at that moment;
        /// loginInfo must be set before any of these version checks is read. It is true at 5197 and
        /// above, and UseRoomNotice uses the same threshold.
        /// </summary>
        public static bool UseRoomOwner
        {
            get
            {
                return UserInfo.loginInfo.setupVersionSeq >= 5197;
            }
        }

        public static bool UseRoomNotice
        {
            get
            {
                return UserInfo.loginInfo.setupVersionSeq >= 5197;
            }
        }

        /// <summary>
        /// Same pattern with threshold 223: a setupVersionSeq of 222 reads false and 223 reads
        /// true.
        /// </summary>
        public static bool UseAlphaMension
        {
            get
            {
                return UserInfo.loginInfo.setupVersionSeq >= 223;
            }
        }

        /// <summary>
        /// The threshold comes from the static field m_1268VersionSeq (2436) rather than a literal,
        /// so changing that field moves this check.
        /// </summary>
        public static bool UseNewEmoticons
        {
            get
            {
                return UserInfo.loginInfo.setupVersionSeq >= m_1268VersionSeq;
            }
        }

        /// <summary>
        /// Needs both conditions: a setupVersionSeq of at least 404 and a non-empty URL for
        /// protocol P356. A missing or empty URL turns it off whatever the version.
        /// </summary>
        public static bool UseTotalAlertNew
        {
            get
            {
                return UserInfo.loginInfo.setupVersionSeq >= 404 && !string.IsNullOrEmpty(ProtocolInfo.GetProtocolUrl("P356"));
            }
        }
        // 파일 다운로드 폴더 관련
        public static bool UseFixedFolderPath { get; set; }
        /// <summary>
        /// Paired with UseFixedFolderPath; nothing in this class sets or reads either of them.
        /// </summary>
        public static string FixedFolderPath { get; set; }
        // 메신저 옵션 관련 - 사용기능
        public static bool UseEmail { get; set; }
        /// <summary>
        /// Set from outside this class. MenuLinkInfo has its own UseSMS and UseManual, and nothing
        /// here links the two pairs.
        /// </summary>
        public static bool UseSMS { get; set; }
        /// <summary>
        /// CheckOptions sets this from protocol P331, together with UseChangeRoomTitle.
        /// </summary>
        public static bool UseSayMark { get; set; }
        public static bool UseChangeRoomTitle { get; set; }
        public static bool UseBDRolling { get; set; }
        public static bool UseLadderGame { get; set; }
        public static bool UseManual { get; set; }
        public static bool UseCalCtrl { get; set; }
        public static bool UseModifyReservMsg { get; set; }
        /// <summary>
        /// CheckOptions always sets this to false.
        /// </summary>
        public static bool UseProfilePersonalInfo { get; set; }
        /// <summary>
        /// Setting the size also sets the saved settings' MSG_FONT_SIZE (the pickers then store
        /// ENVIRONMENT_SETTING) and refreshes MsgFontSizeTooltip; only 18, 20, 22 and 24 get a fixed
        /// percentage, any other value gets the custom tooltip resource.
        /// </summary>
        public static int MsgFontSize { get { return m_msgFontSize; } set { m_msgFontSize = AppSettingInfo.MSG_FONT_SIZE = value;
            // Example: assigning 20 stores 20 in both m_msgFontSize and
            // AppSettingInfo.MSG_FONT_SIZE and makes the tooltip 400%; assigning 16 stores 16 and
            // takes the custom tooltip resource.
            switch (value)
            {
                case 18:
                    MsgFontSizeTooltip = "350%"; break;
                case 20:
                    MsgFontSizeTooltip = "400%"; break;
                case 22:
                    MsgFontSizeTooltip = "450%"; break;
                case 24:
                    MsgFontSizeTooltip = "500%"; break;
                default:
                    MsgFontSizeTooltip = Resources.Tooltip_MsgFontSizeCustom; break;
            }
        } }
        /// <summary>
        /// The MsgFontSize setter rewrites it on every assignment, so it follows the last size set
        /// there.
        /// </summary>
        public static string MsgFontSizeTooltip { get; set; }
        public static bool UseDeleteAllChat { get; set; }
        // 메신저 설정 관련 - 메신저 설정
        [System.ComponentModel.DefaultValue(true)]
        public static bool UseMessage { get; set; }
        /// <summary>
        /// DefaultValue only describes a default for designers and serializers and does not assign
        /// the property. UseMessage, UseChat and chatCollectType get their true, true and "0" from
        /// InitCommonOptions.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public static bool UseChat { get; set; }
        [System.ComponentModel.DefaultValue("0")]
        public static string chatCollectType { get; set; }
        // 메신저 설정 관련 - 일반 설정
        public static bool UseCommonOpt { get; set; }
        public static bool UsePwdSave { get; set; }
        public static bool UseAutoLogin { get; set; }
        public static int AutoHideMsgAlarm { get; set; }
        public static int AutoHideSayAlarm { get; set; }
        public static int OrgUserShowType1 { get; set; }
        public static int OrgUserShowType2 { get; set; }
        public static int OrgUserDoubleClickAction { get; set; }
        public static int SetSkinColor { get; set; }
        // 메신저 설정 관련 - 연동 기능
        public static bool UseAutoAttend { get; set; }
        public static bool UseGWLinkPassword { get; set; }
        public static int UseNewSessionIE8 { get; set; }
        // 채팅방 관련 옵션
        public static int ShowTypeDeptUser { get; set; }
        public static bool UseReservationMsg { get; set; }
        // 메신저 설정 관련 - 용량 제한 설정
        public static bool UseMsgUpload { get; set; }
        public static int MsgLimitedTotalSize { get; set; }
        public static int MsgLimitedTotalCnt { get; set; }
        public static int MsgLimitedSizePerUnit { get; set; }
        public static bool UseSayUpload { get; set; }
        public static int SayLimitedSizePerUnit { get; set; }
        /// <summary>
        /// SayDetailPopupCount is the only count InitCommonOptions sets to a non-zero value, 10.
        /// </summary>
        public static int SayDetailPopupCount { get; set; }
        // 프로필 표시 방식
        public static int ProfileShowType { get; set; }
        // 메신저 설정 관련 - 첨부파일 관리
        [System.ComponentModel.DefaultValue(true)]
        public static bool UseMsgFileDown { get; set; }
        /// <summary>
        /// As with UseMessage, these DefaultValue attributes assign nothing. InitCommonOptions sets
        /// the four file download and viewer flags to true and both extension rules to false.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public static bool UseMsgFileViewer { get; set; }
        [System.ComponentModel.DefaultValue(true)]
        public static bool UseSayFileDown { get; set; }
        [System.ComponentModel.DefaultValue(true)]
        public static bool UseSayFileViewer { get; set; }
        [System.ComponentModel.DefaultValue(false)]
        public static bool UseMsgExtensionRule { get; set; }
        [System.ComponentModel.DefaultValue(false)]
        public static bool UseSayExtensionRule { get; set; }
        /// <summary>
        /// InitCommonOptions does not reset IsMsgExtLimit and IsSayExtLimit, unlike the extension
        /// rule flags.
        /// </summary>
        public static bool IsMsgExtLimit { get; set; }
        public static bool IsSayExtLimit { get; set; }

        public static bool IsPermitUser { get; set; }
        /// <summary>
        /// Both lists are created empty when the class initialises and nothing in this class adds
        /// to them, so readers can enumerate them without a null check.
        /// </summary>
        public static List<string> MsgExtensionList = new List<string>();
        public static List<string> SayExtensionList = new List<string>();
        // 회수 메시지 비활성화
        public static bool UseMsgWithDraw { get; set; }

        /// <summary>Profile pictures of a post's sender are kept in the local folder of the user.</summary>
        public static bool UseExtProfileImageLocal { get; set; }

        /// <summary>The folder of the local databases.</summary>
        public static string DefaultDbPath { get { return CysaRex.DB.DataBase.Dir; } }

        /// <summary>
        /// Toggle kept between GetCheckStatus calls. False means the next call with mismatched
        /// states gives the first answer of the pair; true means it gives the second.
        /// </summary>
        private static bool m_macAsked;

        /// <summary>
        /// Which notice window a notice gets: this PC's notice alarm setting (Mac) against the
        /// user's use of notes given by the server (User). MainForm.SetNotify asks twice: where
        /// only one of the two is on, the first answer gives both (MacOFFUserON, MacONUserOFF) and
        /// the second the user's side alone (UserON, UserOFF); both on is MacONUserON each time,
        /// both off UserOFF, which shows nothing.
        /// </summary>
        public static CysaRex.Main.CheckStatus GetCheckStatus()
        {
            bool pc = AppSettingInfo.ALARM_ENABLE_POST;
            // Matching states (both on or both off) reset the toggle, so a later mismatch starts
            // its pair from the first answer again.
            if (pc == UseMessage)
            {
                m_macAsked = false;
                return pc ? CysaRex.Main.CheckStatus.MacONUserON : CysaRex.Main.CheckStatus.UserOFF;
            }
            // Example with the PC alarm on and UseMessage off: the first call flips the toggle to
            // true and returns MacONUserOFF. The second flips it back to false and returns
            // UserOFF, and a third starts over with MacONUserOFF.
            m_macAsked = !m_macAsked;
            if (!m_macAsked)
            {
                return UseMessage ? CysaRex.Main.CheckStatus.UserON : CysaRex.Main.CheckStatus.UserOFF;
            }
            return UseMessage ? CysaRex.Main.CheckStatus.MacOFFUserON : CysaRex.Main.CheckStatus.MacONUserOFF;
        }

        /// <summary>A room's row in the room list is highlighted while its chat window is open.</summary>
        public static bool IsRoomBlink { get; set; } = true;

        /// <summary>The main window opens at its saved bounds rather than at a computed width.</summary>
        public static bool IsFormPosUseSaved { get; set; }
        //ip
        public static string ProxyServerIP { get; set; }
        //port
        public static string ProxyServerPort { get; set; }
        //mqtt port
        public static string ProxyMqttPort { get; set; }
        // ip
        public static string ProxyWeb { get; set; }
        /// <summary>
        /// Each value is read in its own try, loading baseinfo.xml from Program.Dir again every
        /// time. A missing file or element makes .Value throw, because Element returns null, and
        /// that sets only this value to an empty string. Example: a file with proxyIP and proxyPort
        /// but no proxyMqtt or proxyWeb gives empty ProxyMqttPort and ProxyWeb, while the first two
        /// keep their text.
        /// </summary>
        public static void CheckProxyInfo()
        {
            try
            {
               
                ProxyServerIP = XElement.Load(Program.Dir + "\\baseinfo.xml").Element("proxyIP").Value;
                
            }
            catch
            {
                ProxyServerIP = "";
            }
            try
            {
                ProxyServerPort = XElement.Load(Program.Dir + "\\baseinfo.xml").Element("proxyPort").Value;

            }
            catch
            {
                ProxyServerPort = "";
            }
            try
            {
                ProxyMqttPort = XElement.Load(Program.Dir + "\\baseinfo.xml").Element("proxyMqtt").Value;

            }
            catch
            {
                ProxyMqttPort = "";

            }
            try
            {
                ProxyWeb = XElement.Load(Program.Dir + "\\baseinfo.xml").Element("proxyWeb").Value;

            }
            catch
            {
                ProxyWeb = "";
            }
        }
        /// <summary>
        /// Resets the common options to fixed defaults. Every integer it sets becomes 0 except
        /// SayDetailPopupCount, which becomes 10. The upload, auto-login, auto-attend, reservation,
        /// file download and viewer, calendar, message and chat flags become true, while the
        /// extension rules and IsPermitUser become false, and chatCollectType becomes "0".
        /// Properties it does not list keep their current values, including UseEmail, UseSMS,
        /// UsePwdSave, ProfileShowType, the proxy values and MsgFontSize.
        /// </summary>
        public static void InitCommonOptions()
        {
            
            AutoHideMsgAlarm = 0;
            AutoHideSayAlarm = 0;
            MsgLimitedSizePerUnit = 0;
            MsgLimitedTotalCnt = 0;
            MsgLimitedTotalSize = 0;
            OrgUserDoubleClickAction = 0;
            OrgUserShowType1 = 0;
            OrgUserShowType2 = 0;
            SetSkinColor = 0;
            ShowTypeDeptUser = 0;
            SayLimitedSizePerUnit = 0;
            SayDetailPopupCount = 10;
            UseMsgUpload        = true;
            UseSayUpload        = true;
            UseAutoLogin        = true;
            UseAutoAttend       = true;
            UseReservationMsg   = true;
            UseSayFileDown      = true;
            UseSayFileViewer    = true;
            UseMsgFileDown      = true;
            UseMsgFileViewer    = true;
            UseMsgExtensionRule = false;
            UseSayExtensionRule = false;
            UseCalCtrl          = true;
            IsPermitUser        = false;
            UseMessage          = true;
            UseChat             = true;
            chatCollectType     = "0";
        }


        /// <summary>
        /// Recomputes flags that depend on the server's protocol list and the login version, so
        /// ProtocolInfo and UserInfo.loginInfo must already be loaded; calling it again after
        /// either changes refreshes the flags. A protocol counts as present when GetProtocolUrl
        /// returns a non-empty string. It ends by assigning the saved MSG_FONT_SIZE back through
        /// MsgFontSize, which writes the same value to the setting and refreshes
        /// MsgFontSizeTooltip.
        /// </summary>
        public static void CheckOptions()
        {
            // 옵션처리 호환성 관련
            bool uses331 = !string.IsNullOrEmpty(ProtocolInfo.GetProtocolUrl("P331"));

            UseSayMark = uses331;
            UseChangeRoomTitle = uses331;
            // Both P396 and P397 must have URLs; one alone leaves the ladder game off. Below,
            // UseModifyReservMsg also needs P402 and a setupVersionSeq strictly above 924, so 924
            // itself gives false, unlike the at-or-above checks in the properties.
            UseLadderGame = !string.IsNullOrEmpty(ProtocolInfo.GetProtocolUrl("P396")) && !string.IsNullOrEmpty(ProtocolInfo.GetProtocolUrl("P397"));
            // 회수한 메시지 재편집 기능
            UseModifyReservMsg = !string.IsNullOrEmpty(ProtocolInfo.GetProtocolUrl("P402")) && UserInfo.loginInfo.setupVersionSeq > 924;
            // 대화방 전체 삭제 
            UseDeleteAllChat = !string.IsNullOrEmpty(ProtocolInfo.GetProtocolUrl("P408"));
            // 인사정보 퇴직/지정/정지계정 메신저 개인PC정보에서 차단
            UseProfilePersonalInfo = false;

            // 폰트크기 
            MsgFontSize = AppSettingInfo.MSG_FONT_SIZE;
        }
      
    }

    /// <summary>
    /// Both directions throw NotSupportedException, so any binding that uses this converter gets an
    /// exception on every conversion it attempts.
    /// </summary>
    public class OptionsCheckConverter : System.Windows.Data.IValueConverter
    {
        #region IValueConverter 멤버

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }

    /// <summary>
    /// 대화상대초대 - 조직도 영역에서 사원이 선택되어 있을 때 이미지표시
    /// </summary>
    class ProfileImageInCircleConverter : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// A single logger shared by all instances; Convert and ToImage log their exceptions here
        /// instead of passing them to the binding.
        /// </summary>
        static NLog.ILogger _logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Builds a 50 by 50 DrawingImage from a comma-separated string, or a string array, of
        /// employee seq values. It draws a white background, then one picture per employee in a
        /// layout chosen by how many there are, with thin white lines between tiles. A null value
        /// returns null, and so does any exception, which is logged first.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return null;
                }
                // A string array is joined with commas so both input forms go through the same
                // split below.
                if (value is string[])
                {
                    value = string.Join(",", value as string[]);
                }

                // Empty pieces are dropped and at most the first four are kept. Example:
                // "a,,b,c,d,e" gives a, b, c and d, so nCount is 4 and e is not shown.
                IEnumerable<string> arrEmpSeq = (from seq in ((string)value).Split(',')
                                                 where !string.IsNullOrEmpty(seq)
                                                 select seq).Take(4);

                int nCount = arrEmpSeq.Count();

                // Holds one entry per seq in order, with null where no employee matches, so
                // indexes 0 to 3 line up with the tile positions below. ToImage draws the default
                // picture for a null entry.
                List<byte[]> arrImg = new List<byte[]>();
                foreach (string empSeq in arrEmpSeq)
                {
                    // Linear search of UserInfo.OrgEmpList; the first employee with that EmpSeq is
                    // used.
                    Emp findedUser = (from o in UserInfo.OrgEmpList where o.EmpSeq == empSeq select o).FirstOrDefault();
                    if (findedUser != null)
                    {
                        string profileFileId = CysaRex.Service.Common.GetPrfImg(findedUser.PicFileId, findedUser.EmpSeq);
                        arrImg.Add(Service.Common.GetImgBytes(profileFileId));
                    }
                    else
                    {
                        arrImg.Add(null);
                    }
                }

                var result = new System.Windows.Media.DrawingGroup();

                var background = new System.Windows.Media.GeometryDrawing(
                    new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255)),
                    new System.Windows.Media.Pen(System.Windows.Media.Brushes.White, 1),
                    new System.Windows.Media.RectangleGeometry(new System.Windows.Rect(new System.Windows.Point(0, 0), new System.Windows.Size(50, 50))));

                result.Children.Add(background);

                // No seq at all is drawn as one default picture. A null entry is added so
                // arrImg[0] exists and the single-image layout runs.
                if (nCount == 0)
                {
                    arrImg.Add(null);
                    nCount = 1;
                }

                // A single picture fills the whole 50 by 50 square.
                if (nCount == 1)
                {
                    var ground1 = new System.Windows.Media.ImageDrawing();
                    ground1.Rect = new System.Windows.Rect(0, 0, 50, 50);
                    ground1.ImageSource = ToImage(arrImg[0],new System.Drawing.Size(50,50));
                    result.Children.Add(ground1);

                    var result0 = new System.Windows.Media.DrawingImage(result);
                    result0.Freeze();
                    return result0;
                }

                if (nCount == 2)
                {

                    // 좌측
                    var ground1 = new System.Windows.Media.ImageDrawing();
                    ground1.Rect = new System.Windows.Rect(0, 0, 25, 50);
                    System.Windows.Media.Imaging.BitmapImage ground1_img = ToImage(arrImg[0], new System.Drawing.Size(50, 50));
                    // Each side shows the middle half of a 50 by 50 decode, placed in a 25 by 50
                    // slot. With PixelWidth 50 the crop starts at x 12 (50 / 4 in integer
                    // division) and is 25 wide.
                    ground1.ImageSource = new System.Windows.Media.Imaging.CroppedBitmap(ground1_img, new System.Windows.Int32Rect(ground1_img.PixelWidth / 4, 0, ground1_img.PixelWidth / 2, ground1_img.PixelHeight));
                    result.Children.Add(ground1);

                    // 우측
                    var ground2 = new System.Windows.Media.ImageDrawing();
                    ground2.Rect = new System.Windows.Rect(25, 0, 25, 50);
                    System.Windows.Media.Imaging.BitmapImage ground2_img = ToImage(arrImg[1], new System.Drawing.Size(50, 50));
                    ground2.ImageSource = new System.Windows.Media.Imaging.CroppedBitmap(ground2_img, new System.Windows.Int32Rect(ground2_img.PixelWidth / 4, 0, ground2_img.PixelWidth / 2, ground2_img.PixelHeight));
                    result.Children.Add(ground2);

                    // 구분자

                    var separator = new System.Windows.Media.GeometryDrawing(
                        new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255)),
                        new System.Windows.Media.Pen(System.Windows.Media.Brushes.White, 1),
                        new System.Windows.Media.RectangleGeometry(new System.Windows.Rect(new System.Windows.Point(25, 0), new System.Windows.Size(1, 50))));


                    // The separator is added after both halves, so it is drawn over their shared
                    // edge at x 25.
                    result.Children.Add(separator);

                    var result0 = new System.Windows.Media.DrawingImage(result);
                    result0.Freeze();
                    return result0;
                }

                if (nCount == 3)
                {
                    // 상단
                    var ground1 = new System.Windows.Media.ImageDrawing();
                    ground1.Rect = new System.Windows.Rect(0, 0, 50, 25);
                    System.Windows.Media.Imaging.BitmapImage ground1_img = ToImage(arrImg[0], new System.Drawing.Size(50, 50));
                    // The top picture keeps the middle band of its height to fill the 50 by 25 top
                    // half; for a 50-pixel decode that is rows 12 to 36. The two bottom pictures
                    // are decoded straight to 25 by 25.
                    ground1.ImageSource = new System.Windows.Media.Imaging.CroppedBitmap(ground1_img, new System.Windows.Int32Rect(0, ground1_img.PixelHeight / 4, ground1_img.PixelWidth, ground1_img.PixelHeight / 2));
                    result.Children.Add(ground1);

                    // 좌측하단
                    var ground2 = new System.Windows.Media.ImageDrawing();
                    ground2.Rect = new System.Windows.Rect(0, 25, 25, 25);
                    ground2.ImageSource = ToImage(arrImg[1], new System.Drawing.Size(25, 25));
                    result.Children.Add(ground2);

                    // 우측하단
                    var ground3 = new System.Windows.Media.ImageDrawing();
                    ground3.Rect = new System.Windows.Rect(25, 25, 25, 25);
                    ground3.ImageSource = ToImage(arrImg[2], new System.Drawing.Size(25, 25));
                    result.Children.Add(ground3);

                    // 구분자
                    var separator1 = new System.Windows.Media.GeometryDrawing(
                        new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255)),
                        new System.Windows.Media.Pen(System.Windows.Media.Brushes.White, 1),
                        new System.Windows.Media.RectangleGeometry(new System.Windows.Rect(new System.Windows.Point(25, 25), new System.Windows.Size(1, 25))));


                    // 구분자
                    var separator2 = new System.Windows.Media.GeometryDrawing(
                        new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255)),
                        new System.Windows.Media.Pen(System.Windows.Media.Brushes.White, 1),
                        new System.Windows.Media.RectangleGeometry(new System.Windows.Rect(new System.Windows.Point(0, 25), new System.Windows.Size(50, 1))));

                    // The vertical line covers only the bottom half and the horizontal one spans
                    // the full width, matching one top tile over two bottom tiles.
                    result.Children.Add(separator1);
                    result.Children.Add(separator2);

                    var result0 = new System.Windows.Media.DrawingImage(result);
                    result0.Freeze();
                    return result0;
                }

                // Take(4) caps the count, so this branch always means exactly four tiles in a 2 by
                // 2 grid, each decoded at 25 by 25.
                if (nCount >= 4)
                {
                    // 좌측상단
                    var ground1 = new System.Windows.Media.ImageDrawing();
                    ground1.Rect = new System.Windows.Rect(0, 0, 25, 25);
                    ground1.ImageSource = ToImage(arrImg[0], new System.Drawing.Size(25, 25));
                    result.Children.Add(ground1);

                    // 우측상단
                    var ground2 = new System.Windows.Media.ImageDrawing();
                    ground2.Rect = new System.Windows.Rect(25, 0, 25, 25);
                    ground2.ImageSource = ToImage(arrImg[1], new System.Drawing.Size(25, 25));
                    result.Children.Add(ground2);

                    // 좌측하단
                    var ground3 = new System.Windows.Media.ImageDrawing();
                    ground3.Rect = new System.Windows.Rect(0, 25, 25, 25);
                    ground3.ImageSource = ToImage(arrImg[2], new System.Drawing.Size(25, 25));
                    result.Children.Add(ground3);

                    // 우측하단
                    var ground4 = new System.Windows.Media.ImageDrawing();
                    ground4.Rect = new System.Windows.Rect(25, 25, 25, 25);
                    ground4.ImageSource = ToImage(arrImg[3], new System.Drawing.Size(25, 25));
                    result.Children.Add(ground4);

                    // 구분자
                    var separator1 = new System.Windows.Media.GeometryDrawing(
                        new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255)),
                        new System.Windows.Media.Pen(System.Windows.Media.Brushes.White, 1),
                        new System.Windows.Media.RectangleGeometry(new System.Windows.Rect(new System.Windows.Point(25, 0), new System.Windows.Size(1, 50))));


                    // 구분자
                    var separator2 = new System.Windows.Media.GeometryDrawing(
                        new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255)),
                        new System.Windows.Media.Pen(System.Windows.Media.Brushes.White, 1),
                        new System.Windows.Media.RectangleGeometry(new System.Windows.Rect(new System.Windows.Point(0, 25), new System.Windows.Size(50, 1))));

                    // A full-height vertical line and a full-width horizontal line split the
                    // square into four quarters.
                    result.Children.Add(separator1);
                    result.Children.Add(separator2);

                    // Freezing makes the finished image read-only and usable from threads other
                    // than the one that built it.
                    var result0 = new System.Windows.Media.DrawingImage(result);
                    result0.Freeze();
                    return result0;
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
            return null;

        }

        /// <summary>
        /// Turns picture bytes into a BitmapImage decoded at the requested pixel size. Null or
        /// empty bytes give the packaged default picture instead, which is not resized here. A
        /// decoding failure is logged and returns null.
        /// </summary>
        private System.Windows.Media.Imaging.BitmapImage ToImage(byte[] arr, System.Drawing.Size sz)
        {
            try
            {
                if (arr == null || arr.Length == 0)
                {
                    return new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/CysaRex;component/Resources/Img/Main/img_mypic_off.png"));
                }
                System.Windows.Media.Imaging.BitmapImage image = new System.Windows.Media.Imaging.BitmapImage();
                using (MemoryStream ms = new MemoryStream(arr))
                {
                    ms.Position = 0;
                    image.BeginInit();
                    image.CreateOptions = System.Windows.Media.Imaging.BitmapCreateOptions.PreservePixelFormat;
                    // OnLoad reads the whole stream during EndInit, so the MemoryStream can be
                    // disposed at the end of the using block while the image stays usable.
                    image.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
                    // With both decode width and height set, the picture is scaled to exactly that
                    // size and its aspect ratio is not kept.
                    image.DecodePixelWidth = sz.Width;
                    image.DecodePixelHeight = sz.Height;
                    image.UriSource = null;
                    image.StreamSource = ms;
                    image.EndInit();
                    if (image.CanFreeze)
                    {
                        image.Freeze();
                    }
                }
                return image;

            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
            return null;
        }

        /// <summary>
        /// Only one-way conversion is supported.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

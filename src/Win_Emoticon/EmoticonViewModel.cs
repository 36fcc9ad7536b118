/*
 * Turns a selected tab into a list of emoticon image paths and turns clicks on an emoticon into
 * key events. Each sent key is recorded in a usage history. ChangeEmoticon builds EmoticonList
 * either from history (the "recent" tab) or from files in Resources\Img\Emoticon selected by their
 * three-character name prefix. A single click stores the path and restarts a 700 ms timer, and the
 * tick raises Send_EmoKEY. A double click stops that timer and raises Send_EmoKEY_Double instead.
 * Both read the path stored by the last single click. Keys use '_' where file names use '-'.
 */
using CysaRex.DB;
using CysaRex.Info;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using System.Windows.Threading;

namespace CysaRex.Win_Emoticon
{
    class EmoticonViewModel : INotifyPropertyChanged
    {
        private static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Created on the constructing thread's dispatcher, so ticks run on that same thread.
        /// </summary>
        DispatcherTimer dbClickWaitTimer;

        /// <summary>
        /// Last path passed to EmoticonClick. The tick and the double-click handler both read it;
        /// neither uses its own argument.
        /// </summary>
        private string EmoticonPath;

        /// <summary>
        /// Raised for a single click after the timer runs out. For example, file 001-05.png gives
        /// the key "001_05".
        /// </summary>
        public event Action<string> Send_EmoKEY;
        public event Action<string> Send_EmoKEY_Double;
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        private List<string> m_emoticonList = new List<string>();
        public List<string> EmoticonList
        {
            get
            {
                return m_emoticonList;
            }

            // The list is replaced rather than edited in place because only this setter raises the
            // change notification that makes bindings reload.
            set
            {
                m_emoticonList = value;
                OnPropertyChanged("EmoticonList");
            }
        }

        public EmoticonViewModel()
        {
            //클릭 시 이벤트를 구분하기 위한 타이머 설정.
            dbClickWaitTimer = new DispatcherTimer(new TimeSpan(0, 0, 0, 0, 700), DispatcherPriority.Background, mouseWaitTimer_Tick, Dispatcher.CurrentDispatcher);

        }

        //탭 클릭해서 이모티콘 바뀌도록하는 커맨드
        private ICommand changeEmoticonCommand;
        public ICommand ChangeEmoticonCommand
        {
            get
            {

                return changeEmoticonCommand ?? (changeEmoticonCommand = new DelegateCommand<object>(ChangeEmoticon));
            }
        }

        //UserControl객체를 추가할 컬렉션용 메서드
        public void ChangeEmoticon(object EmoticonName)
        {
            try
            {
                // A non-string argument throws here, and the outer catch logs it without changing
                // EmoticonList.
                string name = (string)EmoticonName;

                List<string> list = new List<string>();

                if (name == "recent")
                {
                    try
                    {
                        //최근 사용한 이모티콘 처리.
                        foreach (var dt in DataBase.GetAllSHistoryInfo(System.IO.Path.Combine(CysaRex.DB.DataBase.Dir, "BizboxADbVer1_36.sqlite"), SearchHistoryInfo.DSPType.TEMO, SearchHistoryInfo.SCHType.NONE).Reverse())
                        {
                            // History stores keys with '_', so this converts back to the file
                            // name. For example, "001_05" becomes ...\Emoticon\001-05.png.
                            string value = dt.Value.Replace("_", "-");

                            //이모티콘 정적 파일 경로 조합.
                            string filePath = Path.Combine(Path.GetDirectoryName(new Uri(Assembly.GetEntryAssembly().CodeBase).LocalPath), "Resources\\Img\\Emoticon\\" + value + ".png");

                            //파일이 존재하는지 확인해서 저장할 수도 있지만
                            //애초에 없는 파일이 저장되지 않기 때문에 하지 않음.

                            list.Add(filePath);
                        }

                        //이모티콘 순서 및 탭 다시 반영.
                        string[] emoticonArr = list.ToArray();
                        EmoticonList = new List<string>(emoticonArr);

                    }
                    catch (Exception ex)
                    {
                        // A history failure is logged and leaves the previous EmoticonList in
                        // place.
                        logger.Error(ex);
                    }

                }
                else
                {
                    //정적 파일 폴더 경로 생성.
                    DirectoryInfo di = new DirectoryInfo(Path.Combine(Path.GetDirectoryName(new Uri(Assembly.GetEntryAssembly().CodeBase).LocalPath), "Resources\\Img\\Emoticon"));

                    // The "001" tab merges files with prefixes 001, 002 and 003, but skips the two
                    // _en files.
                    if (name == "001")
                    {
                        //기본 1 탭일 때,
                        foreach (var info in di.GetFiles())
                        {
                            if (info.Name.Substring(0, 3) == "001" || info.Name.Substring(0, 3) == "002" || info.Name.Substring(0, 3) == "003")
                                if (info.Name != "001-01_en.png" && info.Name != "001-02_en.png")
                                    list.Add(info.FullName);
                        }

                        // Matches on the full path string, not only on the file name.
                        List<string> list_01 = list.Where(i => i.ToString().Contains("001")).ToList();
                        List<string> list_02 = list.Where(i => i.ToString().Contains("002")).ToList();
                        List<string> list_03 = list.Where(i => i.ToString().Contains("003")).ToList();

                        //001,002 파일 연속 2줄로 출력.
                        list.Clear();
                        // Interleaves rows of five: five from list_01, then five from list_02,
                        // repeated. With 12 files in list_01 there are 12/5 = 2 passes, which emit
                        // items 0–9 of each list. The last two list_01 items are dropped. GetRange
                        // needs list_02 to hold at least as many items as each pass takes.
                        for (int i = 0; i < list_01.Count() / 5; i++)
                        {

                            foreach (var sing in list_01.GetRange(i * 5, 5))
                            {
                                list.Add(sing);
                            }
                            foreach (var sing in list_02.GetRange(i * 5, 5))
                            {
                                list.Add(sing);
                            }
                        }

                        // All 003 files follow the interleaved rows.
                        foreach (var sing in list_03)
                        {
                            list.Add(sing);
                        }
                    }
                    else
                    {
                        //이외에는.
                        foreach (var info in di.GetFiles())
                        {
                            // Any other tab keeps files whose first three characters equal the tab
                            // name exactly.
                            if (info.Name.Substring(0, 3) == name)
                                list.Add(info.FullName);
                        }
                    }

                    string[] array = list.ToArray();
                    EmoticonList = new List<string>(array);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);

            }
        }

        //지속 발신을 방지하기 위해 Push하고 있으면 발송하지 않도록함.
        private ICommand emoticonClickCommand;
        public ICommand EmoticonClickCommand
        {
            get
            {

                return emoticonClickCommand ?? (emoticonClickCommand = new DelegateCommand<object>(EmoticonClick));
            }
        }

        //더블 클릭 처리 지연용 타이머
        private void mouseWaitTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Stopping makes each click fire at most once.
                dbClickWaitTimer.Stop();

                // Null until the first click, so a tick before any click sends nothing.
                if (EmoticonPath != null)
                {
                    //메시지창에 이모티콘 입력 알림.
                    string keyValue = Path.GetFileNameWithoutExtension(EmoticonPath);
                    // History is saved only when a single-click subscriber exists.
                    if (Send_EmoKEY != null)
                    {
                       
                        Send_EmoKEY(keyValue.Replace("-", "_"));


                        SaveEHistory(keyValue.Replace("-", "_"));
                    }

                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        //더블 클릭 처리 지연용 타이머
        private void EmoticonClick(object emoticonPath)
        {
            EmoticonPath = (string)emoticonPath;

            // Stop then Start resets the 700 ms countdown, so a later click restarts the wait.
            dbClickWaitTimer.Stop();
            dbClickWaitTimer.Start();
        }

        //더블 클릭 처리.
        //채팅방 메시지창에 다이렉트로 발신함.
        //하단 타이머에서 누를 경우 발신되게 처리되어있었기 때문에
        //타이머 실행을 중지 시켜줌.
        private ICommand emoticonDoubleClickCommand;
        public ICommand EmoticonDoubleClickCommand
        {
            get
            {

                return emoticonDoubleClickCommand ?? (emoticonDoubleClickCommand = new DelegateCommand<object>(EmoticonDoubleClick));
            }
        }
        private void EmoticonDoubleClick(object emoticonPath)
        {
            try
            {
                // Cancels the pending single-click send, so only the double-click event fires.
                dbClickWaitTimer.Stop();

                if (EmoticonPath != null)
                {
                    string keyValue = Path.GetFileNameWithoutExtension(EmoticonPath);
                    if (Send_EmoKEY_Double != null)
                    {

                        Send_EmoKEY_Double(keyValue.Replace("-", "_"));
                        SaveEHistory(keyValue.Replace("-", "_"));

                    }
                }
            }
            catch (Exception ex)
            {

                logger.Error(ex);
            }
        }

        //이모티콘 History 저장
        //Item 클래스 만들어두었지만, 사용을 안했었고 애초에 이력은 String출력만 하면 되서 Value만 사용함.
        //20개가 넘으면 이전 데이터는 삭제.
        private static void SaveEHistory(string emoticonKey)
        {            
            try
            {

                // An empty key leaves history untouched.
                if (string.IsNullOrEmpty(emoticonKey))
                {
                    return;
                }

                // Used as Date only for a newly created record.
                long tick = DateTime.Now.Ticks;

                //String 값을 Md5로 해시.
                string hashCode = CommonUtils.MakeMd5Hash(string.Format("{0}{1}{2}", (int)SearchHistoryInfo.DSPType.TEMO, (int)SearchHistoryInfo.SCHType.NONE, emoticonKey));

                SearchHistoryInfo searchHistoryInfo = null;

                // 사용된 횟수만 ++
                IEnumerable<SearchHistoryInfo> data = DataBase.GetSHistoryInfoByHashCode(System.IO.Path.Combine(CysaRex.DB.DataBase.Dir, "BizboxADbVer1_36.sqlite"), hashCode);
                // An existing record only has SelCnt raised; its Date is not changed here.
                if (data != null && data.Count() > 0)
                {
                    searchHistoryInfo = data.FirstOrDefault();
                    searchHistoryInfo.SelCnt += 1;
                }

                if (searchHistoryInfo == null)
                {
                    searchHistoryInfo = new SearchHistoryInfo()
                    {
                        DisplayType = (int)SearchHistoryInfo.DSPType.TEMO,
                        SearchType = (int)SearchHistoryInfo.SCHType.NONE,
                        Date = tick,
                        Value = emoticonKey,
                        HashCode = hashCode,
                        SelCnt = 1
                    };
                }

                // insert
                DataBase.InsertSHistory(new List<SearchHistoryInfo>() { searchHistoryInfo });

                //20 개가 넘으면 이전 데이터는 삭제. [Start]
                if (DataBase.GetAllSHistoryInfo(System.IO.Path.Combine(CysaRex.DB.DataBase.Dir, "BizboxADbVer1_36.sqlite"), SearchHistoryInfo.DSPType.TEMO, SearchHistoryInfo.SCHType.NONE).Count() > 20)
                {
                    DataBase.DeleteOldHistoryInfo(System.IO.Path.Combine(CysaRex.DB.DataBase.Dir, "BizboxADbVer1_36.sqlite"), SearchHistoryInfo.DSPType.TEMO, SearchHistoryInfo.SCHType.NONE);
                }
                //20 개가 넘으면 이전 데이터는 삭제. [End]

            }
            catch (Exception ex)
            {

                // Errors are only logged; by this point the key event has already been raised.
                logger.Error(ex);
            }
        }
    }
}

/*
 * Shows board titles one at a time in tbmarquee and rolls each one up out of view with a
 * Canvas.Top animation. SetBoardList loads the list and, when it is not empty, starts the first
 * roll. Each accepted roll completion swaps in the next title and restarts a 3-second pause timer,
 * whose Elapsed starts the next roll: animation, completion, pause, animation. A 5-minute timer or
 * a click on the ticker only raises m_bRefreshBoad, and the reload happens at the next completion.
 * The up and down buttons step through the list by hand, and ClearData tears down the timers and
 * the animation.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace CysaRex.Main.Control
{
    /// <summary>
    /// RollingBoardCtrl.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class RollingBoardCtrl : UserControl
    {
        private static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Position in m_list of the title currently shown; each path that changes it wraps within
        /// 0 to Count - 1, and SetBoardList resets it to 0.
        /// </summary>
        private int m_index = 0;
        private List<Service.RequestService.BoardObject> m_list = new List<Service.RequestService.BoardObject>();

        /// <summary>
        /// One animation instance is reused for every title; its From, To and Duration are set once
        /// in the Loaded handler.
        /// </summary>
        private System.Windows.Media.Animation.DoubleAnimation m_animation = new System.Windows.Media.Animation.DoubleAnimation();
        /// <summary>
        /// Pause timer: each Elapsed stops it, so it fires once per pause and is restarted by the
        /// code that changes the title.
        /// </summary>
        private System.Timers.Timer m_timer = new System.Timers.Timer();
        /// <summary>
        /// Reload period timer; it keeps running and only raises the refresh flag each time it
        /// fires.
        /// </summary>
        private System.Timers.Timer m_refreshT = new System.Timers.Timer();

        /// <summary>
        /// Set by the reload timer or a click; read and cleared by DoubleAnimation_Completed, which
        /// then reloads instead of advancing.
        /// </summary>
        private bool m_bRefreshBoad = false;

        /// <summary>
        /// Ticks of the last accepted roll completion, or 0 when none has been accepted since the
        /// last reload; drives the 5000 ms filter in DoubleAnimation_Completed.
        /// </summary>
        private long m_lCompleteElapse = 0;
        public RollingBoardCtrl()
        {
            InitializeComponent();

            // Set-up waits for Loaded because the roll distance comes from tbmarquee.ActualHeight,
            // which is 0 until layout has run.
            this.Loaded += delegate
            {
                #region 초기 애니매이션 셋팅
                m_animation.From = 0;
                // The title moves up by exactly its rendered height, e.g. from 0 to -16 for a
                // 16-pixel-high block, over 3 seconds.
                m_animation.To = -tbmarquee.ActualHeight;
                m_animation.Duration = TimeSpan.Parse("0:0:3");
                m_animation.Completed += DoubleAnimation_Completed;

                // A 3000 ms pause in which the title sits still before it rolls out.
                m_timer.Interval = 3000;
                m_timer.Elapsed += M_timer_Elapsed;

                // 300000 ms gives a refresh flag every five minutes.
                m_refreshT.Interval = 300000;
                m_refreshT.Elapsed += M_refreshT_Elapsed;
                m_refreshT.Start();
                #endregion 초기 애니매이션 셋팅

                SetBoardList();
                // Cycles from the start, so a failed first load is tried again at the next reload.
                m_timer.Start();
            };
        }
        /// <summary>
        /// 3번째 타원 제거시 호출
        /// </summary>
        public void ClearData()
        {
            // Both timers are stopped and unhooked before disposal; afterwards m_timer, m_refreshT
            // and m_animation are null.
            m_timer.Stop();
            m_refreshT.Stop();
            m_list.Clear();

            m_timer.Elapsed -= M_timer_Elapsed;
            m_refreshT.Elapsed -= M_refreshT_Elapsed;
            m_animation.Completed -= DoubleAnimation_Completed;
            m_timer.Dispose();
            m_timer = null;

            m_refreshT.Dispose();
            m_refreshT = null;

            m_animation = null;
        }

        private void SetBoardList()
        {
            // The request goes through Service.Common.MakeThread, and its result is applied inside
            // Dispatcher.Invoke so that tbmarquee and the list change on the UI thread.
            Service.Common.MakeThread(() =>
            {
                try
                {
                    Service.RequestService.BoardListRequest request = new Service.RequestService.BoardListRequest(string.Format("{0}/gw/msg/MsgBoardList.do", Info.UserInfo.loginInfo.compDomain));
                    Service.RequestService.BoardListResult response = request.SendRequest();

                    // A null response or a null result leaves the old list, the index and the
                    // timers untouched, so the previous titles keep rolling.
                    if (response != null && response.result != null)
                    {
                        this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
                        {
                            // Clearing the stamp lets the first completion after this reload pass
                            // the 5000 ms filter.
                            m_lCompleteElapse = 0;

                            // The null check covers a response that arrives after ClearData has
                            // released the timer.
                            if (m_timer != null)
                            {
                                m_timer.Stop();
                            }
                            
                            m_index = 0;
                            m_list.Clear();
                            // m_list now refers to the response's own list; the Clear above
                            // empties the previous list object before it is dropped.
                            m_list = response.result;
                            // An empty result leaves the ticker blank; the pause timer keeps it cycling.
                            if (m_list.Count > 0)
                            {
                                foreach (var item in m_list)
                                {
                                    logger.Debug(item.artTitle);
                                }

                                tbmarquee.Text = m_list[m_index].artTitle;
                                // The first title rolls out at once, and its completion shows
                                // index 1, or index 0 again when there is only one title.
                                tbmarquee.BeginAnimation(Canvas.TopProperty, m_animation);
                            }
                            else if (m_timer != null)
                            {
                                m_timer.Start();
                            }
                        }));
                    }
                }
                catch (Exception ex)
                {
                    logger.Error(ex);

                    Win_MsgBox.MsgBox.Show(string.Empty, ex.Message, Win_MsgBox.MsgBoxForm.MsgShow.Ok, Info.FormsMgr.MainWindow);
                }
            });
        }

        private void DoubleAnimation_Completed(object sender, EventArgs e)
        {
            try
            {
                // Normal path: advance to the next title. The else branch runs a pending reload
                // instead.
                if (!m_bRefreshBoad)
                {
                    if (m_lCompleteElapse == 0)
                    {
                        m_lCompleteElapse = DateTime.Now.Ticks;
                    }
                    else
                    {
                        // Ticks are 100 ns, so dividing by 10000 gives milliseconds; a completion
                        // 3200 ms after the last accepted one (32,000,000 ticks) returns here
                        // without advancing or restarting the pause timer.
                        if ((DateTime.Now.Ticks - m_lCompleteElapse) / 10000 < 5000)
                        {
                            return;
                        }
                    }

                    // The stamp is refreshed on each accepted completion; the usual 3 s pause plus
                    // 3 s roll puts completions about 6000 ms apart.
                    m_lCompleteElapse = DateTime.Now.Ticks;

                    tbmarquee.Text = string.Empty;
                    // Passing null removes the animation, so Canvas.Top returns to its
                    // non-animated value and the next title appears in place.
                    tbmarquee.BeginAnimation(Canvas.TopProperty, null);

                    if (m_list.Count == 0)
                    {
                        // Nothing to show yet; keep cycling so a later reload is picked up.
                        m_timer.Stop();
                        m_timer.Start();
                        return;
                    }

                    // Wraps from the last title to the first; with 3 titles the index runs 0, 1,
                    // 2, 0.
                    if (m_index >= m_list.Count - 1)
                    {
                        m_index = 0;
                    }
                    else
                    {
                        ++m_index;
                    }

                    tbmarquee.Text = m_list[m_index].artTitle;

                    // Stop then Start restarts the full 3000 ms pause, after which M_timer_Elapsed
                    // rolls this title out.
                    m_timer.Stop();
                    m_timer.Start();
                }
                else
                {
                    // Reload path: the flag is cleared at once, so later completions advance
                    // through the old list until the response replaces it.
                    this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
                    {
                        tbmarquee.BeginAnimation(Canvas.TopProperty, null);
                        tbmarquee.Text = string.Empty;
                        SetBoardList();
                        m_bRefreshBoad = false;
                        // Restarted so scrolling goes on even when no new list arrives.
                        m_timer.Stop();
                        m_timer.Start();
                    }));
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Runs on a timer thread and only sets the flag; the reload waits for the next completion
        /// on the UI thread.
        /// </summary>
        private void M_refreshT_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            m_bRefreshBoad = true;
        }

        private void M_timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            m_timer.Stop();

            // Elapsed arrives off the UI thread, so the roll is started through the Dispatcher.
            this.Dispatcher.Invoke((Action)(() =>
            {
                tbmarquee.BeginAnimation(Canvas.TopProperty, m_animation);
            }));
        }

        private void canMain_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (m_list.Count > 0)
            {
                // Opens the title now shown and flags a reload for the next roll completion;
                // clicks before any title has loaded are ignored.
                SetLink(m_list[m_index]);
                m_bRefreshBoad = true;
            }
        }

        /// <summary>
        /// 바로가기 링크 열기
        /// </summary>
        private void SetLink(Service.RequestService.BoardObject boardObj)
        {
            try
            {
                // header carries the fields for the token request; dic is read back for the result
                // under msgLinkTokenResult.
                Dictionary<string, string> header = new Dictionary<string, string>();
                Dictionary<string, object> dic = new Dictionary<string, object>();

                header["langCode"] = Info.UserInfo.loginInfo.nativeLangCode;
                header["linkType"] = "A";

                header["lSeq"] = boardObj.lSeq;
                header["eventType"] = boardObj.eventType;
                header["eventSubType"] = boardObj.eventSubType;
                header["seq"] = boardObj.seq;
                header["subSeq"] = boardObj.subSeq;
                header["urlPath"] = boardObj.urlPath;

                // When SetMsgLinkToken returns false, nothing is opened and nothing is shown.
                if (Service.RequestService.MsgLinkTokenRequest.SetMsgLinkToken(header, dic))
                {
                    if (dic.ContainsKey("msgLinkTokenResult"))
                    {
                        Service.ResponseService.MsgLinkTokenResult result = dic["msgLinkTokenResult"] as Service.ResponseService.MsgLinkTokenResult;
                        // The opened address is compDomain plus /gw/MsgLogOn.do with linkType A,
                        // the returned ssoToken, the user's groupSeq and msgTargetFlag=Y; the
                        // item's own fields travel only in the token request.
                        Service.Common.SetLink(string.Format("{0}{1}?linkType={2}&ssoToken={3}&groupSeq={4}&msgTargetFlag=Y",
                                                                Info.UserInfo.loginInfo.compDomain,
                                                                "/gw/MsgLogOn.do",
                                                                "A",
                                                                result.ssoToken,
                                                                Info.UserInfo.loginInfo.groupSeq), false);
                    }
                    else
                    {
                        throw new Service.OnlyLogException("SetMsgLinkToken response 데이터가 올바르지 않습니다.");
                    }
                }
            }
            catch (Service.OnlyLogException ex)
            {
                // OnlyLogException is only logged; any other error is logged and its message is
                // also shown to the user.
                Service.Common.WriteErrorLog("SetLink", GetType().Name, ex);
            }
            catch (Exception ex)
            {
                Service.Common.WriteErrorLog("SetLink", GetType().Name, ex);

                Win_MsgBox.MsgBox.Show(string.Empty, ex.Message, Win_MsgBox.MsgBoxForm.MsgShow.Ok, Info.FormsMgr.MainWindow);
            }
        }

        private void btnUp_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (m_list.Count > 0)
                {
                    tbmarquee.Text = string.Empty;
                    tbmarquee.BeginAnimation(Canvas.TopProperty, null);

                    // Steps forward with wrap-around and shows the title still, and the timer
                    // restart below gives it the full 3000 ms before it rolls.
                    if (m_index >= m_list.Count - 1)
                    {
                        m_index = 0;
                    }
                    else
                    {
                        ++m_index;
                    }

                    tbmarquee.Text = m_list[m_index].artTitle;

                    m_timer.Stop();
                    m_timer.Start();
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        private void btnDown_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (m_list.Count > 0)
                {
                    tbmarquee.Text = string.Empty;
                    tbmarquee.BeginAnimation(Canvas.TopProperty, null);

                    // Steps back with wrap-around: with 3 titles, index 0 goes to 2.
                    if (m_index <= 0)
                    {
                        m_index = m_list.Count - 1;
                    }
                    else
                    {
                        --m_index;
                    }

                    tbmarquee.Text = m_list[m_index].artTitle;

                    m_timer.Stop();
                    m_timer.Start();
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }
    }
}

/*
 * Shows an emoticon image in a WPF control and plays it as an animation when the file is an
 * animated PNG. Setting ImgSrc runs OnImgSrcChanged, which resolves the emoticon URL to a file and
 * loads it with LibAPNG. A static image is shown as one bitmap. An animated one has every frame
 * decoded into bmpList, and a DispatcherTimer is started; its ticks step through the list using
 * the shared index, iMaxCnt and iRepeatCnt fields. A mouse press replays a finished animation, and
 * any load failure shows the no_img emoticon.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using LibAPNG;
using System.Reflection;
using NLog;
using System.IO;
using CysaRex.Service;

namespace CysaRex.APNG
{
    /// <summary>
    /// APNGViewer.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class APNGViewer : UserControl
    {
        
        #region private property
        /// <summary>
        /// Directory of the entry assembly, set once in the constructor; paths taken from a
        /// component URL are combined with it.
        /// </summary>
        private string DIR { get; set; }
        #endregion

        #region public property
        /// <summary>
        /// OnImgSrcChanged is the change callback, so every new ImgSrc value, set in code or by
        /// binding, reloads the image.
        /// </summary>
        public static readonly DependencyProperty ImgSrcProperty = DependencyProperty.Register("ImgSrc",
                                                                                typeof(string),
                                                                                typeof(APNGViewer),
                                                                                new FrameworkPropertyMetadata(OnImgSrcChanged));

        public string ImgSrc
        {
            get { return (string)GetValue(ImgSrcProperty); }
            set { SetValue(ImgSrcProperty, value); }
        }
        #endregion

        #region Dependency Property callback

        /// <summary>
        /// ImgSrc 변경되었을때 event handler
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void OnImgSrcChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ad = d as APNGViewer;
            ad.OnImgSrcChanged(e);
        }

        #endregion

        #region private Static fields

        /// <summary>
        /// Number of passes through the frames before the timer stops; iRepeatCnt is reset to it on
        /// each load and replay.
        /// </summary>
        private const int REPEAT_COUNT = 3;
        private static NLog.ILogger logger = LogManager.GetCurrentClassLogger();

        #endregion 

        #region private fields
        int iMaxCnt;
        List<BitmapImage> bmpList = new List<BitmapImage>();
        DispatcherTimer timer = new DispatcherTimer();
        int index = 0;
        int iRepeatCnt = REPEAT_COUNT;
        bool IsAPNG = false;
        #endregion
        #region Constructor
        public APNGViewer()
        {
            InitializeComponent();

            var file = new Uri(Assembly.GetEntryAssembly().CodeBase).LocalPath;
            DIR = System.IO.Path.GetDirectoryName(file);

            // One fixed interval is used for every frame.
            timer.Interval = TimeSpan.FromMilliseconds(100);
            timer.Tick += Timer_Tick;
        }
        #endregion
        #region private event handler

        /// <summary>
        /// 타이머 이벤트 핸들러
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Timer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Example with 4 frames: loading shows frame 0 and leaves index at 1, and ticks
                // show frames 1 to 3. The tick that finds index at 4 wraps it to 0 and counts one
                // pass. After the third wrap iRepeatCnt reaches 0 and the timer stops, but that
                // tick still shows frame 0, so the animation rests on its first frame.
                if (index == iMaxCnt)
                {
                    index = 0;
                    if (--iRepeatCnt == 0)
                    {
                        timer.Stop();
                    }
                }
                Img.Source = bmpList[index++];
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Decodes one APNG frame into a frozen BitmapImage; logs and returns null if decoding
        /// throws.
        /// </summary>
        public BitmapImage MemoryStreamToBitmapImage(LibAPNG.Frame frame)
        {
            try
            {
                var bitImg = new BitmapImage();
                using (var memoryStream = new System.IO.MemoryStream(frame.GetStream().ToArray()))
                {
                    memoryStream.Position = 0;
                    bitImg.BeginInit();
                    bitImg.CreateOptions = BitmapCreateOptions.PreservePixelFormat;
                    // OnLoad makes EndInit read the whole stream now, which is needed because the
                    // MemoryStream is disposed when the using block ends.
                    bitImg.CacheOption = BitmapCacheOption.OnLoad;
                    bitImg.StreamSource = memoryStream;
                    bitImg.UriSource = null;

                    bitImg.EndInit();
                    bitImg.Freeze();
                }

                return bitImg;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return null;
            }
        }
        #endregion

        #region private methods
        private void OnImgSrcChanged(DependencyPropertyChangedEventArgs e)
        {
            try
            {
                var newValue = e.NewValue as string;
                // A null value leaves the current image and animation as they are.
                if (newValue != null)
                {
                    // Reset playback state first, so a running timer cannot index into the new
                    // frame list.
                    timer.Stop();
                    bmpList.Clear();
                    index = 0;
                    iRepeatCnt = REPEAT_COUNT;
                    IsAPNG = false;

                    var url = Common.GetEmoticonImsgUrl(newValue);

                    if (Common.IsNotFoundEmoticonUrl(url))
                    {
                        url = Common.GetEmoticonImsgUrl("no_img");
                    }

                    var path = string.Empty;
                    var uri = new Uri(url);
                    // When component/ appears after the first character, the text after it is
                    // taken as relative to DIR; otherwise the URL's local path is used as it is.
                    if (uri.LocalPath.IndexOf("component/") > 0)
                    {
                        var localPath = uri.LocalPath.Substring(uri.LocalPath.IndexOf("component/") + "component/".Length);
                        path = System.IO.Path.Combine(DIR, localPath);
                    }
                    else
                    {
                        path = uri.LocalPath;
                    }
                    // The file is parsed even for static images, to learn whether its default
                    // image is animated.
                    var apng = new LibAPNG.APNG(path);

                    if (!apng.DefaultImageIsAnimated)
                    {
                        BitmapImage bitmapImage = new BitmapImage();
                        bitmapImage.BeginInit();
                        bitmapImage.UriSource = new Uri(url);
                        bitmapImage.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                        bitmapImage.CacheOption = BitmapCacheOption.None;
                        bitmapImage.EndInit();
                        Img.Source = bitmapImage;
                    }
                    else
                    {
                        IsAPNG = true;
                        foreach (var frame in apng.Frames)
                        {
                            bmpList.Add(MemoryStreamToBitmapImage(frame));
                        }

                        iMaxCnt = apng.Frames.Length;
                        // Frame 0 is shown at once and index moves to 1, so the first tick shows
                        // frame 1.
                        Img.Source = bmpList[index++];
                        timer.Start();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while resolving, parsing or decoding shows the no_img emoticon and
                // then logs the error.
                BitmapImage bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                bitmapImage.UriSource = new Uri(Common.GetEmoticonImsgUrl("no_img"));
                bitmapImage.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                bitmapImage.CacheOption = BitmapCacheOption.None;
                bitmapImage.EndInit();
                Img.Source = bitmapImage;
                Common.WriteErrorLog("APNG Load", "Error", ex);
            }
        }

        private void Img_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Replays only an animation whose timer has stopped; a click during playback or on a
            // static image does nothing.
            if (IsAPNG && !timer.IsEnabled)
            {
                index = 0;
                iRepeatCnt = REPEAT_COUNT;
                timer.Start();
            }
            //replay
        }

        #endregion
    }
}

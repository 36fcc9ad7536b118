/*
 * Wraps this ScrollViewer's content in a grid with a small date tag that follows the vertical
 * scroll thumb while the user scrolls by wheel or by arrow and page keys. Wheel and key input set
 * a flag that a timer clears 1.5 seconds later. A scroll change inside that window moves the tag
 * to the thumb's height, hit-tests the wrapped ListView at that height and takes the Date of the
 * Chat row found there. A second timer hides the tag 1.5 seconds after the last scroll step.
 */
using System;
using System.Collections.Generic;
using System.Security.Principal;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using CysaRex.Service.ResponseService;
using System.Windows.Threading;

namespace CysaRex.Item
{
    public class ScrollTagViewer : ScrollViewer
    {
        Grid _gridMain;
        Label _lblTag;

        Thumb _thumb = null;
        ScrollBar _scrollbar = null;
        ListView _listView = null;
        /// <summary>
        /// Hide timer. It is restarted on every visible scroll step, so the tag disappears 1.5
        /// seconds after the last one.
        /// </summary>
        DispatcherTimer _timer = new DispatcherTimer();
        /// <summary>
        /// Input window timer. It clears _IsMouseWheel 1.5 seconds after the last wheel or key
        /// event, so later scroll changes, such as from dragging the thumb, are ignored by
        /// SetPositionTag.
        /// </summary>
        DispatcherTimer _timerMouse = new DispatcherTimer();
        bool _IsMouseWheel = false;

        public ScrollTagViewer()
        {
            _timer.Interval = TimeSpan.FromSeconds(1.5);
            _timer.Tick += _timer_Tick;

            _timerMouse.Interval = TimeSpan.FromSeconds(1.5);
            _timerMouse.Tick += _timerMouse_Tick;

            // The wrapping waits for Loaded so that Content set in markup is present. It is taken
            // out and Content is set to null so it can be reparented. It is added to the grid
            // first, so the tag, added second, draws on top of it.
            this.Loaded += (s, e) =>
            {
                _gridMain = new Grid();
                _lblTag = new Label();
                _lblTag.Content = string.Empty;
                _lblTag.Width = 100;
                _lblTag.Height = 24;
                _lblTag.Background = new SolidColorBrush(Color.FromRgb(2, 14, 33));
                _lblTag.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);
                _lblTag.VerticalAlignment = VerticalAlignment.Top;
                _lblTag.HorizontalAlignment = HorizontalAlignment.Right;
                _lblTag.HorizontalContentAlignment = HorizontalAlignment.Center;
                _lblTag.VerticalContentAlignment = VerticalAlignment.Center;
                _lblTag.Margin = new Thickness(0, 0, 0, 0);
                _lblTag.Opacity = 0.5;
                // The ellipse is centred on the label's middle (50, 12) with radii 50 and 23,
                // which rounds off its left and right ends.
                _lblTag.Clip = new EllipseGeometry(new System.Windows.Point(50, 12), 50, 23);
                _lblTag.Visibility = System.Windows.Visibility.Collapsed;

                var content = Content;
                Content = null;

                if (content is ListView)
                {
                    _listView = content as ListView;
                }

                _gridMain.Children.Add(content as UIElement);
                _gridMain.Children.Add(_lblTag);

                Content = _gridMain;                
            };
        }

        private void _timerMouse_Tick(object sender, EventArgs e)
        {
            _timerMouse.Stop();
            _IsMouseWheel = false;
        }

        private void _timer_Tick(object sender, EventArgs e)
        {
            _timer.Stop();
            _lblTag.Visibility = Visibility.Collapsed;
        }

        private void SetPositionTag()
        {
            // Scroll changes outside the input window leave the tag untouched.
            if (_IsMouseWheel == false)
                return;

            if (_lblTag == null)
                return;

            // A Maximum of 0 means there is nothing to scroll, and it is also the divisor below.
            if (_scrollbar != null && _scrollbar.Maximum == 0)
                return;

            // The first qualifying scroll only looks up the template's vertical scroll bar and
            // caches its thumb, placing the tag without showing it. Later scrolls take the else
            // branch, which also shows the tag and updates its text.
            if (_thumb == null)
            {
                if (_scrollbar == null)
                {
                    _scrollbar = Template.FindName("PART_VerticalScrollBar", this) as ScrollBar;
                }

                if (_scrollbar.Track != null)
                {
                    _thumb = _scrollbar.Track.Thumb;

                    // Maps Value/Maximum onto the grid height minus the part of the scroll bar
                    // outside the track. For example, grid 600, bar 600, track 568, Value 50 and
                    // Maximum 100 give 568 × 50 / 100 = 284 as the tag's top margin.
                    double value = ((_gridMain.RenderSize.Height - (_scrollbar.ActualHeight - _scrollbar.Track.ActualHeight)) * _scrollbar.Value) / _scrollbar.Maximum;
                    _thumb.TranslatePoint(new Point(0, 0), this);
                    _lblTag.Margin = new Thickness(0, value, 3, 0);
                }
            }
            else
            {
                double value = ((_gridMain.RenderSize.Height - (_scrollbar.ActualHeight - _scrollbar.Track.ActualHeight)) * _scrollbar.Value) / _scrollbar.Maximum;
                _thumb.TranslatePoint(new Point(0, 0), this);
                _lblTag.Margin = new Thickness(0, value, 3, 0);

                // SetVisibleTag runs before ThumbHitTest, so it checks the text left by the
                // previous step. A tag with no date yet stays hidden until the next scroll.
                SetVisibleTag();
                ThumbHitTest(value);
            }
        }

        private void SetVisibleTag()
        {
            if (string.IsNullOrEmpty(_lblTag.Content as string) == true)
                return;

            _lblTag.Visibility = Visibility.Visible;

            // Stop then Start restarts the countdown, so continuous scrolling keeps the tag up.
            _timer.Stop();
            _timer.Start();
        }

        private void CheckMouseWheel()
        {
            _IsMouseWheel = true;
            _timerMouse.Stop();
            _timerMouse.Start();
        }

        //스크롤 썸(인디게이터)의 위치에 대한 객체를 찾아서 태그 표시
        private void ThumbHitTest(double pos)
        {
            List<DependencyObject> selectedElements = new List<DependencyObject>();

            // The probe is a 2-pixel-high strip at y = pos, starting 20 pixels in and as wide as
            // the list, in the ListView's own coordinates.
            GeometryHitTestParameters p = new GeometryHitTestParameters(new RectangleGeometry(new Rect(20, pos, _listView.RenderSize.Width, 2)));
            HitTestResultCallback resultCallback = delegate(HitTestResult result)
            {
                selectedElements.Add(result.VisualHit);
                return HitTestResultBehavior.Continue;
            };

            // run the hit test.
            VisualTreeHelper.HitTest(_listView, null, resultCallback, p);

            // Each hit inside a Chat row calls SetTagContent, so the last one enumerated sets the
            // date shown.
            foreach (var element in selectedElements)
            {
                ListViewItem item = GetListViewItemFromEvent(null, element);
                if (item != null && item.Content != null && item.Content is CysaRex.Service.ResponseService.Chat)
                {
                    SetTagContent((item.Content as CysaRex.Service.ResponseService.Chat).Date);
                }
            }
        }

        //HitTest객체의 리스트뷰아이템 얻기
        private ListViewItem GetListViewItemFromEvent(object sender, object originalSource)
        {
            DependencyObject originalDependencyObject = originalSource as DependencyObject;

            if (originalDependencyObject != null)
            {
                // Walks up the visual tree from the hit and stops at the ListView itself. It
                // returns null when no ListViewItem lies in between.
                for (DependencyObject source = originalDependencyObject; source != null && source != _listView; source = VisualTreeHelper.GetParent(source))
                {
                    ListViewItem item = source as ListViewItem;

                    if (item != null)
                    {
                        return item;
                    }
                }
            }

            return null;
        }

        protected override void OnScrollChanged(ScrollChangedEventArgs e)
        {
            // Any exception while locating the bar, computing the position or hit-testing hides
            // the tag instead of interrupting scrolling. The base handler runs either way.
            try
            {
                SetPositionTag();
            }
            catch (Exception)
            {
                _lblTag.Visibility = Visibility.Collapsed;
            }
            base.OnScrollChanged(e);
        }

        protected override void OnPreviewMouseWheel(MouseWheelEventArgs e)
        {
            CheckMouseWheel();
            base.OnPreviewMouseWheel(e);
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // Key.Next and Key.Prior are Page Down and Page Up.
            if (e.Key == Key.Up || e.Key == Key.Down || e.Key == Key.Next || e.Key == Key.Prior)
            {
                CheckMouseWheel();
            }
            base.OnPreviewKeyDown(e);
        }

        public void SetTagContent(string value)
        {
            _lblTag.Content = value;
        }
    }
}

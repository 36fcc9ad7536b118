/*
 * A ListBox that overlays a small translucent label on its items while the user scrolls with the
 * mouse wheel. On Loaded, the scroll viewer's content is wrapped in a Grid together with the
 * label. A wheel event opens a 1.5 second window in which scroll changes move the label to a
 * height derived from the scrollbar value. A hit test on the items at that height fills the label
 * with the seperateDate of the AlertNew item found there. A second 1.5 second timer hides the
 * label after the last update, and MyUtils supplies the depth-first search that finds the scroll
 * viewer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;

namespace CysaRex.Item
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Media;
    using System.Windows.Threading;
    using System.Windows.Input;

    public class ScrollTagListBox : ListBox
    {
        private Grid _gridMain;
        private Label _lblTag;
        private Thumb _thumb = null;
        private ScrollBar _scrollbar = null;
        private ItemsPresenter _itemPresenter = null;
        private ScrollViewer _scrollviewer = null;
        /// <summary>
        /// True from a wheel event until _timerMouse fires 1.5 s after the last one. Scroll changes
        /// that arrive while it is false are ignored.
        /// </summary>
        private bool _IsMouseWheel = false;

        private DispatcherTimer _timer = new DispatcherTimer();
        private DispatcherTimer _timerMouse = new DispatcherTimer();


        public ScrollTagListBox()
        {
            _timer.Interval = TimeSpan.FromSeconds(1.5);
            _timer.Tick += _timer_Tick;
            _timerMouse.Interval = TimeSpan.FromSeconds(1.5);
            _timerMouse.Tick += _timerMouse_Tick;

            // The null checks stop repeated Loaded events from creating a second grid or label, or
            // from wrapping the viewer content again.
            Loaded += (s, e) =>
            {
                if (_gridMain == null)
                {
                    _gridMain = new Grid();
                }
                if (_lblTag == null)
                {
                    _lblTag = new Label();
                    _lblTag.Content = string.Empty;
                    _lblTag.Width = 100;
                    _lblTag.Height = 24;
                    _lblTag.Background = new SolidColorBrush(Color.FromRgb(2, 14, 33));
                    _lblTag.Foreground = new SolidColorBrush(Colors.White);
                    _lblTag.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                    _lblTag.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                    _lblTag.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                    _lblTag.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
                    _lblTag.Margin = new System.Windows.Thickness(0, 0, 0, 0);
                    _lblTag.Opacity = 0.5;
                    // The ellipse is centred on the 100×24 label with a horizontal radius of half
                    // its width, which rounds the label's ends.
                    var path = new EllipseGeometry(new Point(50, 12), 50, 23);
                    _lblTag.Clip = path;
                    _lblTag.Visibility = System.Windows.Visibility.Hidden;
                }
                if (_scrollviewer == null)
                {
                    // Takes the first ScrollViewer found in the visual tree. If there is none, no
                    // overlay or handlers are set up.
                    _scrollviewer = this.GetChildOfType<ScrollViewer>();
                    if (_scrollviewer != null)
                    {
                        object partContent = _scrollviewer.Content;
                        // The content is detached first because a WPF element can have only one
                        // logical parent. It then goes into the grid, with the label added after
                        // it so the label is drawn on top.
                        _scrollviewer.Content = null;
                        if (partContent is ItemsPresenter)
                        {
                            _itemPresenter = partContent as ItemsPresenter;
                        }
                        _gridMain.Children.Add(partContent as UIElement);
                        _gridMain.Children.Add(_lblTag);
                        _scrollviewer.Content = _gridMain;

                        _scrollviewer.ScrollChanged += new ScrollChangedEventHandler(_scrollviewer_ScrollChanged);
                        _scrollviewer.PreviewMouseWheel += new MouseWheelEventHandler(_scrollviewer_PreviewMouseWheel);
                    }
                }
            };
        }

        void _scrollviewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            CheckMouseWheel();
        }

        void _scrollviewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                SetPositionTag();
            }
            catch (Exception )
            {
                // Any failure while positioning hides the label instead of letting the exception
                // escape the scroll event.
                _lblTag.Visibility = Visibility.Hidden;
                
            }
        }

        void _timerMouse_Tick(object sender, EventArgs e)
        {
            _timerMouse.Stop();
            _IsMouseWheel = false;
        }

        void _timer_Tick(object sender, EventArgs e)
        {
            _timer.Stop();
            this._lblTag.Visibility = Visibility.Hidden;
        }

        private void SetPositionTag()
        {
            if (!_IsMouseWheel)
            {
                return;
            }
            if (_lblTag == null)
            {
                return;
            }

            if (_scrollbar != null)
            {
                // A Maximum of 0 means there is nothing to scroll, and it would also be a zero
                // divisor below.
                if (_scrollbar.Maximum == 0)
                {
                    return;
                }
            }

            // On the first pass the scrollbar and thumb are looked up, and the label is placed but
            // neither shown nor hit tested; later passes do both. If Track is still null, _thumb
            // stays null and the lookup repeats on the next scroll.
            if (_thumb == null)
            {
                if (_scrollbar == null)
                {
                    _scrollbar = _scrollviewer.Template.FindName("PART_VerticalScrollBar", _scrollviewer) as ScrollBar;
                }
                if (_scrollbar.Track != null)
                {
                    _thumb = _scrollbar.Track.Thumb;
                    double resultPos = (_gridMain.RenderSize.Height - (_scrollbar.ActualHeight - _scrollbar.Track.ActualHeight)) * _scrollbar.Value / _scrollbar.Maximum;
                    _thumb.TranslatePoint(new Point(0, 0), _scrollviewer);

                    _lblTag.Margin = new System.Windows.Thickness(0, resultPos, 28, 0);

                }
            }
            else
            {
                // The grid height, minus the part of the scrollbar outside its track, is scaled by
                // Value/Maximum. Example: grid 500, scrollbar 480 and track 440 give 460. A Value
                // of 50 out of a Maximum of 200 then puts the label 115 from the top, 28 in from
                // the right.
                double resultPos = (_gridMain.RenderSize.Height - (_scrollbar.ActualHeight - _scrollbar.Track.ActualHeight)) * _scrollbar.Value / _scrollbar.Maximum;
                _thumb.TranslatePoint(new Point(0, 0), _scrollviewer);

                _lblTag.Margin = new System.Windows.Thickness(0, resultPos, 28, 0);
                // Visibility depends on the label content left by earlier hit tests, because
                // ThumbHitTest updates the content after this call.
                SetVisibleTag();
                ThumbHitTest(resultPos);

            }

        }

        /// <summary>
        /// Empty content keeps the label hidden. Otherwise, restarting the timer means the label
        /// hides 1.5 s after the latest update.
        /// </summary>
        private void SetVisibleTag()
        {
            if (string.IsNullOrEmpty(_lblTag.Content as string))
            {
                return;
            }
            _lblTag.Visibility = Visibility.Visible;
            _timer.Stop();
            _timer.Start();
        }


        private void CheckMouseWheel()
        {
            // Restarting _timerMouse on every wheel event extends the window, so it ends 1.5 s
            // after the last wheel event.
            _IsMouseWheel = true;
            _timerMouse.Stop();
            _timerMouse.Start();
        }

        // HitTest 함수, FrameworkElement 의 y 키 값에 따른 Tag 명 표시
        private void ThumbHitTest(double pos)
        {
            List<DependencyObject> selectedElements = new List<DependencyObject>();

            // Hits a strip 2 pixels high at the label's height, starting 20 pixels in and as wide
            // as the presenter. Every visual hit is collected.
            var r = new RectangleGeometry(new Rect(20, pos, _itemPresenter.RenderSize.Width, 2));
            var p = new GeometryHitTestParameters(r);
            HitTestResultCallback callback = result =>
            {
                selectedElements.Add(result.VisualHit);
                return HitTestResultBehavior.Continue;
            };
            VisualTreeHelper.HitTest(_itemPresenter, null, callback, p);


            // Each hit is mapped to its ListBoxItem. When several AlertNew items are hit, the last
            // one processed sets the label.
            foreach (DependencyObject element in selectedElements)
            {
                var targetObj = this.GetListBoxItemFromEvent(null, element);
                if (targetObj != null)
                {
                    if (targetObj.Content != null)
                    {
                        if (targetObj.Content is ObjData.AlertNew)
                        {
                            SetTagContent((targetObj.Content as ObjData.AlertNew).seperateDate);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks up the visual parents until it finds a ListBoxItem, stopping at the items
        /// presenter and returning null if none lies between.
        /// </summary>
        private ListBoxItem GetListBoxItemFromEvent(object sender, object originalSource)
        {
            DependencyObject depObj = originalSource as DependencyObject;
            if (depObj != null)
            {
                for (DependencyObject vis = depObj; vis != null && vis != _itemPresenter; vis = VisualTreeHelper.GetParent(vis))
                {
                    ListBoxItem item = vis as ListBoxItem;
                    if (item != null) { return item; }
                }
            }
            return null;
        }



        /// <summary>
        /// The label is created on Loaded, so a call made earlier finds _lblTag null.
        /// </summary>
        public void SetTagContent(string value)
        {
            _lblTag.Content = value;
        }
    }

    public static class MyUtils
    {
        /// <summary>
        /// Checks each child before that child's descendants, and those before the next sibling,
        /// returning the first match or null.
        /// </summary>
        public static T GetChildOfType<T>(this DependencyObject depObj)
            where T : DependencyObject
        {
            if (depObj == null) return null;

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
            {
                var child = VisualTreeHelper.GetChild(depObj, i);

                var result = (child as T) ?? GetChildOfType<T>(child);
                if (result != null) return result;
            }
            return null;
        }
    }


}

using CysaRex.APNG;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CysaRex.Win_Emoticon
{
    /// <summary>
    /// The emoticon chosen for the next message, shown above the input: X takes it back, a double
    /// click sends it.
    /// </summary>
    public class EmoticonPreview : Grid
    {
        public event Action CloseEmoticonPreview;
        public event Action Send_EmoKEY_Double;

        public EmoticonPreview(string emoticonKey, double width)
        {
            Width = width;
            var viewer = new APNGViewer { ImgSrc = emoticonKey, Width = 100, Height = 100 };
            viewer.MouseDoubleClick += (s, e) => Send_EmoKEY_Double?.Invoke();
            var close = new Button { Content = "X", HorizontalAlignment = HorizontalAlignment.Right, VerticalAlignment = VerticalAlignment.Top };
            close.Click += (s, e) => CloseEmoticonPreview?.Invoke();
            Children.Add(viewer);
            Children.Add(close);
        }
    }
}

/*
 * Shows the emoticon tray buttons bound to the shared tray list and keeps exactly one of them
 * checked. Clicking a button unchecks every tray button in the visual tree and then checks the
 * clicked one. On load it picks a starting button by its position in the visual tree. It checks
 * that button and runs its command. The first button is the default. The second is used when new
 * emoticons are turned off or the recent-emoticon history is empty.
 */
using CysaRex.DB;
using CysaRex.Info;
using CysaRex.Item;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace CysaRex.Win_Emoticon
{
    /// <summary>
    /// EmoticonView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class EmoticonView : UserControl
    {
        /// <summary>
        /// Holds the same list instance as EmoticonInfo.EmoticonTrayList, so that shared list is
        /// what the ListBox displays.
        /// </summary>
        private List<EmoticonTrayInfo> EmoticonTrayList = EmoticonInfo.EmoticonTrayList;

        public EmoticonView()
        {
            InitializeComponent();

            lbTest.ItemsSource = EmoticonTrayList;
        }

        private void scrollViewerActive_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
        }

        private void EmoticonTrayButton_Click(object sender, RoutedEventArgs e)
        {
            //클릭된 버튼 외에는 Checked false로 처리 (복수 Check 차단)
            foreach (EmoticonTrayButton etb in FindVisualChildren<EmoticonTrayButton>(this))
            {
                // The clicked button is unchecked here too and is checked again right after the
                // loop.
                etb.Checked = false;
            }

            //클릭된 버튼은 체크 처리.
            (sender as EmoticonTrayButton).Checked = true;
        }

        //UserControl 하위 컨트롤을 순회하기 위한 함수
        public static IEnumerable<T> FindVisualChildren<T>(DependencyObject depObj) where T : DependencyObject
        {
            if (depObj != null)
            {
                // Walks the tree depth-first and lazily. Each matching child is yielded before any
                // of its own descendants.
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(depObj, i);

                    if (child != null && child is T)
                    {
                        yield return (T)child;
                    }

                    // Recurses whether or not the child matched, so buttons nested inside other
                    // buttons are found as well.
                    foreach (T childOfChild in FindVisualChildren<T>(child))
                    {
                        yield return childOfChild;
                    }
                }
            }
        }

        //직접 조작 버튼 클릭했음을 지정하는 함수.
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            int cnt = 0;

            int SelectedIndex = 0;

            // Recent-emoticon history rows (TEMO display type, NONE search type) read from the
            // sqlite file in DataBase.Dir.
            IEnumerable<SearchHistoryInfo> searchHistoryInfo = DataBase.GetAllSHistoryInfo(System.IO.Path.Combine(CysaRex.DB.DataBase.Dir, "BizboxADbVer1_36.sqlite"), SearchHistoryInfo.DSPType.TEMO, SearchHistoryInfo.SCHType.NONE);

            if (OptionInfo.UseNewEmoticons == false)
            {
                SelectedIndex = 1;
                // Collapses the row holding the first button, so the second button becomes the
                // starting choice.
                rowActualArea.Height = new GridLength(0);
            }

            //컨트롤이 실행될 때 최근 사용된 이모티콘 내역이 없으면 두 번째 컨트롤을 선택되게 함.
            if (searchHistoryInfo.Count() <= 0 || searchHistoryInfo == null)
            {
                SelectedIndex = 1;
            }

            // cnt counts tray buttons in visual-tree order. With SelectedIndex 1, the second
            // button found is checked and its Command is executed with its CommandParameter, if a
            // command is set.
            foreach (EmoticonTrayButton etb in FindVisualChildren<EmoticonTrayButton>(this))
            {
                if (cnt == SelectedIndex)
                {
                    etb.Checked = true;
                    etb.Command?.Execute(etb.CommandParameter);

                }
                cnt++;
            }
        }
    }
}

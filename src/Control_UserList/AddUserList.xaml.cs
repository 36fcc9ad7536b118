/*
 * A WPF list control that hands selected Emp records to its host in two ways: double-clicking a
 * row raises UserAdd with the selection, and dragging with the left button starts a move drag
 * carrying them as a list under the "EmpList" format. Sorting goes through the default collection
 * view of the grid's items source, so SetSortProperty must run after ItemsSource is assigned and
 * before any ChangeSortProperty call.
 */
using CysaRex.DB.Org;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;

namespace CysaRex.Control_UserList
{
    /// <summary>
    /// AddUserList.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class AddUserList : UserControl, System.ComponentModel.INotifyPropertyChanged
    {
        private static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger(); // NLog

        /// <summary>
        /// Handlers receive a deferred OfType query over the grid's live selection, so they should
        /// enumerate it at once if the selection may change.
        /// </summary>
        public event UpdateEmp UserAdd;
        public delegate Point GetPosition(IInputElement element);
        public delegate void UpdateEmp(IEnumerable<Emp> empList);

        /// <summary>
        /// Set only by SetSortProperty and null until then.
        /// </summary>
        private ICollectionView dataView;
        /// <summary>
        /// SortDescription is a struct, so setting PropertyName edits this field's own copy.
        /// </summary>
        private SortDescription m_sortProperty;
        public AddUserList()
        {
            InitializeComponent();

            m_sortProperty = new SortDescription("PositionOrder", ListSortDirection.Ascending);
            Data.MouseMove += Data_MouseMove;
        }

        private void Row_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (UserAdd != null)
                {
                    UserAdd(Data.SelectedItems.OfType<Emp>());
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        private void DataGridRow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Selecting by index replaces any multi-selection with just the clicked row.
            Data.SelectedIndex = (sender as DataGridRow).GetIndex();
        }

        private void Data_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                // Thumb sources are skipped so that dragging a resize grip or scrollbar thumb does
                // not start a drag.
                if (e.LeftButton == MouseButtonState.Pressed &&
                    !(e.OriginalSource is Thumb) && Data.SelectedItems.Count > 0)
                {
                    DataObject dragData = new DataObject();

                    // ToList takes a snapshot, so the dragged data is fixed even if the selection
                    // changes later.
                    List<Emp> empList = Data.SelectedItems.OfType<Emp>().ToList<Emp>();
                    dragData.SetData("EmpList", empList);

                    DragDrop.DoDragDrop(Data, dragData, DragDropEffects.Move);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        public void SetSortProperty()
        {
            try
            {
                // With no items source the view is null and nothing is cleared.
                dataView = CollectionViewSource.GetDefaultView(Data.ItemsSource);
                if (dataView != null && dataView.CanSort)
                {
                    dataView.SortDescriptions.Clear();
                    dataView.Refresh();
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        public void ChangeSortProperty(bool _bPosition)
        {
            try
            {
                // false sorts ascending by DutyOrder, and true clears sorting back to source
                // order. Before SetSortProperty has run, dataView is null and the resulting
                // exception is only logged.
                if (_bPosition == false)
                {
                    m_sortProperty.PropertyName = "DutyOrder";
                    dataView.SortDescriptions.Clear();
                    dataView.SortDescriptions.Add(m_sortProperty);
                    dataView.Refresh();
                }
                else
                {
                    dataView.SortDescriptions.Clear();
                    dataView.Refresh();
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }
        
        private void Data_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// 바인딩 뷰모델의 프로퍼티 변경을 UI에 알림
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}

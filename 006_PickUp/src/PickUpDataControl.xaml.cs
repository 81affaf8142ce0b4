/*
 * Code-behind for the detail view of one PickUp_Ex, taken from the DataContext, with a separate
 * pickUpSpace dependency property for the space. It shows or hides a device list, filters that
 * list by code and name, and starts dragging a device out of it. It also manages the pick-up's
 * ordered positions: adding, moving up and down, refreshing and deleting them. Each position
 * change calls a PickUp_Ex method on a background task while _LoadingData is true, then updates
 * _MyPositions on the UI thread. Moves renumber _No to match list order and save the numbers, and
 * deletions are followed by a separate reorder call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using BririLor;
using PickUpLib;

namespace PickUp
{
    /// <summary>
    /// Interaction logic for PickUpDataControl.xaml
    /// </summary>
    public partial class PickUpDataControl : UserControl
    {
        public PickUp_Ex PickUp
        {
            get { return this.DataContext as PickUp_Ex; }
        }

        /// <summary>
        /// The registered name matches the CLR wrapper's name, which XAML bindings rely on. No
        /// default value or change callback is registered, so the property starts as null.
        /// </summary>
        public static readonly DependencyProperty SpaceProperty = DependencyProperty.Register("pickUpSpace", typeof(PickUpSpace), typeof(PickUpDataControl));
        public PickUpSpace pickUpSpace
        {
            get { return (PickUpSpace)GetValue(SpaceProperty); }
            set { SetValue(SpaceProperty, value); }
        }

        public PickUpDataControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Toggles the device list and its splitter together. The button image shows expand.png
        /// while the list is visible and collapse.png while it is hidden; both images load from the
        /// PmCommonUtilsWpf assembly.
        /// </summary>
        private void ExpandDevicesBtn_Click(object sender, RoutedEventArgs e)
        {
            if (DevicesList.Visibility == System.Windows.Visibility.Collapsed)
            {
                GridSpliterDevices.Visibility = System.Windows.Visibility.Visible;
                DevicesList.Visibility = System.Windows.Visibility.Visible;

                ExpandDevicesImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/expand.png", UriKind.Relative));
            }
            else
            {
                GridSpliterDevices.Visibility = System.Windows.Visibility.Collapsed;
                DevicesList.Visibility = System.Windows.Visibility.Collapsed;

                ExpandDevicesImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/collapse.png", UriKind.Relative));
            }
        }

        #region Devices For Search

        /// <summary>
        /// Both search boxes install the same DevicesFilter on the DevicesVS view and refresh it,
        /// so typing in either box re-evaluates both texts.
        /// </summary>
        private void SearchDeviceByCodeText_TextChanged(object sender, TextChangedEventArgs e)
        {
            CollectionViewSource viewSource = FindResource("DevicesVS") as CollectionViewSource;
            if (viewSource != null)
            {
                ICollectionView view = viewSource.View;
                if (view != null)
                {
                    if (view.Filter != new Predicate<object>(DevicesFilter))
                    {
                        view.Filter = new Predicate<object>(DevicesFilter);
                    }

                    view.Refresh();
                }
            }
        }

        private void SearchDeviceByNameText_TextChanged(object sender, TextChangedEventArgs e)
        {
            CollectionViewSource viewSource = FindResource("DevicesVS") as CollectionViewSource;
            if (viewSource != null)
            {
                ICollectionView view = viewSource.View;
                if (view != null)
                {
                    if (view.Filter != new Predicate<object>(DevicesFilter))
                    {
                        view.Filter = new Predicate<object>(DevicesFilter);
                    }

                    view.Refresh();
                }
            }
        }

        /// <summary>
        /// With both boxes empty, every device is shown. With only a name, only _Name is matched;
        /// with only a code, only _Code is matched. With both filled, a device passes when either
        /// field matches. For example, name "pump" and code "12" shows "Pump A" with code "99" and
        /// also "Valve" with code "A12". Matching is a case-insensitive substring test, and an
        /// empty device field never matches.
        /// </summary>
        private bool DevicesFilter(object item)
        {
            if (string.IsNullOrEmpty(SearchDeviceByCodeText.Text) && string.IsNullOrEmpty(SearchDeviceByNameText.Text))
            {
                return true;
            }

            Device_Ex device = item as Device_Ex;
            string stringName = SearchDeviceByNameText.Text;
            string stringCode = SearchDeviceByCodeText.Text;

            if (!string.IsNullOrEmpty(stringName) && string.IsNullOrEmpty(stringCode))
            {
                if (!string.IsNullOrEmpty(device._Name) && device._Name.IndexOf(stringName, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return true;
                }
                return false;
            }
            else if (!string.IsNullOrEmpty(stringCode) && string.IsNullOrEmpty(stringName))
            {
                if (!string.IsNullOrEmpty(device._Code) && device._Code.IndexOf(stringCode, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return true;
                }
                return false;
            }
            else if ((!string.IsNullOrEmpty(device._Name) && device._Name.IndexOf(stringName, StringComparison.OrdinalIgnoreCase) >= 0) ||
                    (!string.IsNullOrEmpty(device._Code) && device._Code.IndexOf(stringCode, StringComparison.OrdinalIgnoreCase) >= 0))
            {
                return true;
            }

            return false;
        }

        #endregion

        #region List Drag n Drop

        /// <summary>
        /// Set on each left-button press in the list and read while the mouse moves, to measure how
        /// far the pointer has travelled since the press.
        /// </summary>
        Point startPoint;

        private void DevicesList_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Passing null gives the position relative to the root element, so the press point and
            // later move points share one origin.
            startPoint = e.GetPosition(null);
        }

        private void DevicesList_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // Mouse moves without the left button held never start a drag.
            if (e.LeftButton != MouseButtonState.Pressed)
                return;

            // Get the current mouse position
            Point mousePos = e.GetPosition(null);
            Vector diff = startPoint - mousePos;

            // A drag begins only after the pointer passes the system minimum drag distance on
            // either axis, so ordinary clicks still select items.
            if (e.LeftButton == MouseButtonState.Pressed && (Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance || Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance))
            {
                // Get the dragged ListViewItem
                ListViewItem listViewItem = FindAnchestor<ListViewItem>((DependencyObject)e.OriginalSource);
                // OriginalSource is usually an element inside the row template, which is why the
                // search walks up to the ListViewItem. Moves over empty list space find no item
                // and start nothing.
                if (listViewItem != null)
                {
                    Device_Ex item = (Device_Ex)listViewItem.DataContext;
                    // A drop target must ask for the "Device" format to get the Device_Ex back.
                    // DoDragDrop returns only when the drop completes or is cancelled.
                    DataObject dragData = new DataObject("Device", item);
                    DragDrop.DoDragDrop(listViewItem, dragData, DragDropEffects.Move);
                }
            }

        }

        /// <summary>
        /// Walks up the visual tree, starting with current itself, and returns the first element of
        /// type T, or null once the root is passed.
        /// </summary>
        private static T FindAnchestor<T>(DependencyObject current)
        where T : DependencyObject
        {
            do
            {
                if (current is T)
                {
                    return (T)current;
                }
                current = VisualTreeHelper.GetParent(current);
            }
            while (current != null);
            return null;
        }

        #endregion

        #region My Positions

        private void AddPositionBtn_Click(object sender, RoutedEventArgs e)
        {
            AddPositionAsync(PickUp);
        }

        /// <summary>
        /// AddPosition runs on a background task and returns the new position or null. A new
        /// position is appended at the end of _MyPositions.
        /// </summary>
        public async void AddPositionAsync(PickUp_Ex _pickUp)
        {
            Task<PickUpPosition> task = Task<PickUpPosition>.Factory.StartNew(() =>
            {
                return _pickUp.AddPosition();
            });

            PickUp._LoadingData = true;
            try
            {
                PickUpPosition position = await task;
                if (position != null)
                {
                    PickUp._MyPositions.Add(position);
                }
                else
                {
                    MessageBox.Show("Add position failed. Pleaset try again.", "Add Position", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            finally
            {
                PickUp._LoadingData = false;
            }
        }

        private void UpPositionBtn_Click(object sender, RoutedEventArgs e)
        {
            if (PickUp._SelectedPosition != null)
            {
                // Example: with [A(No 0), B(1), C(2)] and C selected, index 2 moves to 1, giving
                // [A, C, B]. The loop then sets C._No to 1 and B._No to 2 and marks both changed,
                // while A stays as it is. At index 0 nothing moves, but the renumbering and the
                // save still run.
                int index = PickUp._MyPositions.IndexOf(PickUp._SelectedPosition);
                if (index > 0)
                {
                    PickUp._MyPositions.Move(index, index - 1);
                }

                // Renumbering makes each _No equal its list index and sets _HasChanged only on
                // positions whose number actually changed.
                for (int i = 0; i < PickUp._MyPositions.Count; i++)
                {
                    if (PickUp._MyPositions[i]._No != i)
                    {
                        PickUp._MyPositions[i]._No = PickUp._MyPositions.IndexOf(PickUp._MyPositions[i]);
                        PickUp._MyPositions[i]._HasChanged = true;
                    }
                }

                // Called after every click that has a selection, even when nothing moved.
                UpdatePositionNosAsync(PickUp);
            }
        }

        private void DownPositionBtn_Click(object sender, RoutedEventArgs e)
        {
            if (PickUp._SelectedPosition != null)
            {
                int index = PickUp._MyPositions.IndexOf(PickUp._SelectedPosition);
                // Moving down from the last index does nothing. If the selection is not in the
                // list, IndexOf returns -1 and nothing is moved.
                if (index >= 0 && index < PickUp._MyPositions.Count - 1)
                {
                    PickUp._MyPositions.Move(index, index + 1);
                }

                for (int i = 0; i < PickUp._MyPositions.Count; i++)
                {
                    if (PickUp._MyPositions[i]._No != i)
                    {
                        PickUp._MyPositions[i]._No = PickUp._MyPositions.IndexOf(PickUp._MyPositions[i]);
                        PickUp._MyPositions[i]._HasChanged = true;
                    }
                }

                UpdatePositionNosAsync(PickUp);
            }
        }

        /// <summary>
        /// Saves the position numbers on a background task. On failure a message is shown, but the
        /// new order stays in the list.
        /// </summary>
        public async void UpdatePositionNosAsync(PickUp_Ex pickUp)
        {
            Task<bool> t = Task<bool>.Factory.StartNew(() =>
            {
                return pickUp.UpdatePositionNos();
            });

            PickUp._LoadingData = true;
            try
            {
                if (!await t)
                {
                    MessageBox.Show("Move position failed. Pleaset try again.", "Move", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            finally
            {
                PickUp._LoadingData = false;
            }
        }

        private void CntxRefreshPosition_Click(object sender, RoutedEventArgs e)
        {
            PickUpPosition position = (sender as MenuItem).DataContext as PickUpPosition;
            if (position != null)
            {
                // The position reloads its data using the pick-up's ID, and the cast requires _ID
                // to hold a value.
                position.LoadDataAsync((Guid)PickUp._ID);
            }
        }

        private void CntxRemovePositions_Click(object sender, RoutedEventArgs e)
        {
            List<PickUpPosition> list = new List<PickUpPosition>();
            // The selection is copied into a separate list first. Removing items from _MyPositions
            // later changes SelectedItems, and the copy keeps the set being deleted fixed.
            foreach (PickUpPosition position in MyPositionsList.SelectedItems)
            {
                list.Add(position);
            }

            if (list.Count > 0)
            {
                if (MessageBox.Show("Are you sure you want to remove selected Positions?", "Remove", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    DeletePositionsAsync(PickUp, list);
                }
            }
        }

        public async void DeletePositionsAsync(PickUp_Ex pickUp, List<PickUpPosition> list)
        {
            Task<bool> task = Task<bool>.Factory.StartNew(() =>
            {
                return pickUp.DeletePositions(list);
            });

            // Set only after a successful delete, so a failed delete skips the reorder.
            bool mustReorder = false;
            PickUp._LoadingData = true;
            try
            {
                if (!await task)
                {
                    MessageBox.Show("Remove Positions failed. Pleaset try again.", "Remove", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                mustReorder = true;

                foreach (PickUpPosition pos in list)
                {
                    PickUp._MyPositions.Remove(pos);
                }
            }
            finally
            {
                PickUp._LoadingData = false;
                if (mustReorder)
                {
                    // The reorder starts after _LoadingData has been cleared, and
                    // ReorderPositionsAsync raises the flag again for its own wait.
                    ReorderPositionsAsync(PickUp);
                }
            }
        }

        /// <summary>
        /// The result of ReorderPositions is ignored. No message is shown on failure; only the busy
        /// flag is toggled around the wait.
        /// </summary>
        public async void ReorderPositionsAsync(PickUp_Ex pickUp)
        {
            Task<bool> t = Task<bool>.Factory.StartNew(() =>
            {
                return pickUp.ReorderPositions();
            });

            PickUp._LoadingData = true;
            try
            {
                await t;
            }
            finally
            {
                PickUp._LoadingData = false;
            }
        }

        #endregion

    }
}

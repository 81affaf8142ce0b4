/*
 * Manages the devices attached to a Ralleria_Ex app. It offers a searchable catalog of devices
 * that can be dragged into the app's own device list, which can be reordered with up and down
 * buttons and pruned through a context menu, plus an auto-detect setting. Each change follows the
 * same pattern: a Ralleria_Ex method does the database work on a background task, the UI thread
 * sets _LoadingData while awaiting, and _MyDevices is changed in memory only after the task
 * reports success. Moves renumber each entry's _No before saving, and a successful removal chains
 * into a reorder call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using BririLor;
using QuameVio;
using System.Threading.Tasks;

namespace Ralleria
{
    /// <summary>
    /// Interaction logic for DevicesControl.xaml
    /// </summary>
    public partial class DevicesControl : UserControl
    {
        /// <summary>
        /// Mouse position recorded when the left button goes down in the catalog; the move handler
        /// measures drag distance from it.
        /// </summary>
        Point startPoint;

        private Ralleria_Ex Ralleria
        {
            get
            {
                return this.DataContext as Ralleria_Ex;
            }
        }

        public DevicesControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both search boxes install the same filter and refresh the view, so typing in either box
        /// checks every device against both boxes again.
        /// </summary>
        private void SearchDeviceByCodeText_TextChanged(object sender, TextChangedEventArgs e)
        {
            CollectionViewSource viewSource = FindResource("DevicesVS") as CollectionViewSource;

            if (viewSource != null)
            {
                ICollectionView view = viewSource.View;
                if (view != null)
                {
                    // Delegate equality compares target and method, so the filter is assigned only
                    // the first time and kept afterwards.
                    if (view.Filter != new Predicate<object>(DevicesFilter))
                        view.Filter = new Predicate<object>(DevicesFilter);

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
                        view.Filter = new Predicate<object>(DevicesFilter);

                    view.Refresh();
                }
            }
        }

        /// <summary>
        /// Keeps a device when it matches whichever boxes have text, using case-insensitive
        /// substring matching; when both boxes have text, a match on either name or code is enough.
        /// For example, name "lob" with code "7" keeps both a device named Lobby and one coded A7.
        /// </summary>
        private bool DevicesFilter(object item)
        {
            // With both boxes empty every item passes without being cast.
            if (String.IsNullOrEmpty(SearchDeviceByCodeText.Text) && String.IsNullOrEmpty(SearchDeviceByNameText.Text))
                return true;

            Device_Ex device = item as Device_Ex;
            string searchByName = SearchDeviceByNameText.Text;
            string searchByCode = SearchDeviceByCodeText.Text;

            if (!String.IsNullOrEmpty(searchByName) && String.IsNullOrEmpty(searchByCode))
            {
                if (!String.IsNullOrEmpty(device._Name) && device._Name.IndexOf(searchByName, StringComparison.OrdinalIgnoreCase) >= 0)
                    return true;

                return false;
            }
            else if (!String.IsNullOrEmpty(searchByCode) && String.IsNullOrEmpty(searchByName))
            {
                if (!String.IsNullOrEmpty(device._Code) && device._Code.IndexOf(searchByCode, StringComparison.OrdinalIgnoreCase) >= 0)
                    return true;

                return false;
            }
            else
            {
                // A device whose name or code is null or empty cannot match on that field.
                if ((!String.IsNullOrEmpty(device._Name) && device._Name.IndexOf(searchByName, StringComparison.OrdinalIgnoreCase) >= 0) ||
                (!String.IsNullOrEmpty(device._Code) && device._Code.IndexOf(searchByCode, StringComparison.OrdinalIgnoreCase) >= 0))
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Shows or hides the catalog list and its splitter together, and swaps the button image to
        /// match the new state.
        /// </summary>
        private void ExpandDevicesBtn_Click(object sender, RoutedEventArgs e)
        {
            if (DevicesList.Visibility == System.Windows.Visibility.Collapsed)
            {
                GridSpliterDevices.Visibility = Visibility.Visible;
                DevicesList.Visibility = Visibility.Visible;
                ExpandDevicesImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/expand.png", UriKind.Relative));
            }
            else
            {
                GridSpliterDevices.Visibility = Visibility.Collapsed;
                DevicesList.Visibility = Visibility.Collapsed;
                ExpandDevicesImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/collapse.png", UriKind.Relative));
            }
        }

        private void DevicesList_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The position is taken relative to the window (null reference element), the same way
            // the move handler reads it.
            startPoint = e.GetPosition(null);
        }

        private void DevicesList_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton != MouseButtonState.Pressed)
                return;

            Point mousePos = e.GetPosition(null);
            Vector diff = startPoint - mousePos;

            // A drag starts only after the pointer moves farther than the system minimum drag
            // distance on either axis, so ordinary clicks still select items.
            if (e.LeftButton == MouseButtonState.Pressed && (Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance || Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance))
            {
                // The original source is usually an element inside the row, so the visual tree is
                // walked up to the containing ListViewItem; a press outside any row starts no
                // drag.
                ListViewItem itemDrag = FindAnchestor<ListViewItem>((DependencyObject)e.OriginalSource);

                if (itemDrag != null)
                {
                    Device_Ex selectedItem = (Device_Ex)itemDrag.DataContext;
                    // MyDevicesList_Drop looks for this custom "Device" format.
                    DataObject data = new DataObject("Device", selectedItem);
                    DragDrop.DoDragDrop(itemDrag, data, DragDropEffects.Move);
                }
            }
        }

        /// <summary>
        /// Returns the element itself if it is already a T, otherwise its nearest visual ancestor
        /// of that type, or null once the tree root is passed.
        /// </summary>
        private static T FindAnchestor<T>(DependencyObject current) where T : DependencyObject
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

        private void MyDevicesList_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("Device"))
            {
                Device_Ex device = e.Data.GetData("Device") as Device_Ex;
                // Each _MyDevices entry stores the device ID as text in _Value, so the text is
                // parsed back to a Guid to spot a device that was already added.
                PmAppData_Ex existDevice = Ralleria._MyDevices.FirstOrDefault(i => new Guid(i._Value) == device._ID);

                if (existDevice == null)
                {
                    AddDeviceAsync(Ralleria, device);
                }
                else
                {
                    MessageBox.Show("You have already added device '" + device._Name + "'", "Add Device", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        /// <summary>
        /// ralleria.AddDevice runs off the UI thread and returns the created entry or null; the
        /// entry is added to _MyDevices only when it is not null, and _LoadingData is cleared
        /// whatever the outcome.
        /// </summary>
        public async void AddDeviceAsync(Ralleria_Ex ralleria, Device_Ex device)
        {
            Task<PmAppData_Ex> LoadItemsOfListTask = Task<PmAppData_Ex>.Factory.StartNew(() =>
            {
                return ralleria.AddDevice(device);
            });

            Ralleria._LoadingData = true;

            try
            {
                PmAppData_Ex result = await LoadItemsOfListTask;
                if (result != null)
                    Ralleria._MyDevices.Add(result);
                else
                    MessageBox.Show("Add device have failed. Pleaset try again.", "Add Device", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                Ralleria._LoadingData = false;
            }

        }

        /// <summary>
        /// Moves the selected entry one place down, then rewrites _No for each entry whose stored
        /// number no longer equals its index and flags it changed, so only those entries need
        /// saving.
        /// </summary>
        private void DownDeviceBtn_Click(object sender, RoutedEventArgs e)
        {
            if (Ralleria._SelectedDevice != null)
            {
                int moveIndex = Ralleria._MyDevices.IndexOf(Ralleria._SelectedDevice);
                // The last entry cannot move down, but the renumbering and the save still run.
                if (moveIndex < (Ralleria._MyDevices.Count - 1))
                    Ralleria._MyDevices.Move(moveIndex, moveIndex + 1);

                for (int i = 0; i < Ralleria._MyDevices.Count; i++)
                {
                    if (Ralleria._MyDevices[i]._No != i)
                    {
                        // Example: with [A, B, C] and B selected, the move gives [A, C, B]; C goes
                        // from 2 to 1 and B from 1 to 2, while A is untouched.
                        Ralleria._MyDevices[i]._No = Ralleria._MyDevices.IndexOf(Ralleria._MyDevices[i]);
                        Ralleria._MyDevices[i]._HasChanged = true;
                    }
                }

                UpdateDeviceNosAsync(Ralleria);
            }
        }

        /// <summary>
        /// Works like the down button in the other direction: the first entry cannot move up, and
        /// renumbering and saving follow the same way.
        /// </summary>
        private void UpDeviceBtn_Click(object sender, RoutedEventArgs e)
        {

            if (Ralleria._SelectedDevice != null)
            {
                int moveIndex = Ralleria._MyDevices.IndexOf(Ralleria._SelectedDevice);
                if (moveIndex > 0)
                    Ralleria._MyDevices.Move(moveIndex, moveIndex - 1);

                for (int i = 0; i < Ralleria._MyDevices.Count; i++)
                {
                    if (Ralleria._MyDevices[i]._No != i)
                    {
                        Ralleria._MyDevices[i]._No = Ralleria._MyDevices.IndexOf(Ralleria._MyDevices[i]);
                        Ralleria._MyDevices[i]._HasChanged = true;
                    }
                }

                UpdateDeviceNosAsync(Ralleria);
            }
        }

        /// <summary>
        /// Saves the renumbered entries through ralleria.UpdateDeviceNos on a background task; on
        /// failure the in-memory order stays as moved and only a message is shown.
        /// </summary>
        public async void UpdateDeviceNosAsync(Ralleria_Ex ralleria)
        {
            Task<bool> UpdateTask = Task<bool>.Factory.StartNew(() =>
            {
                return ralleria.UpdateDeviceNos();
            });

            Ralleria._LoadingData = true;

            try
            {
                bool Result = await UpdateTask;
                if (!Result)
                {
                    MessageBox.Show("Move Device has failed. Pleaset try again.", "Move down Category", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            finally
            {
                Ralleria._LoadingData = false;
            }
        }

        /// <summary>
        /// The check box has already written the new value to _AutoDetectDevices; it is saved with
        /// the app.
        /// </summary>
        private void AutoDetectCheckBox_Click(object sender, RoutedEventArgs e)
        {
            UpdateAutoDetectDevicesAsync(Ralleria);
        }

        /// <summary>
        /// Saves the whole app record and its last-change timestamp on a background task; a throw
        /// from either call becomes a false result and a message.
        /// </summary>
        public async void UpdateAutoDetectDevicesAsync(Ralleria_Ex ralleria)
        {
            Task<bool> UpdateTask = Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    ralleria.Update();
                    ralleria.UpdateLastChangeTimestamp();
                    return true;
                }
                catch
                {
                    return false;
                }
            });

            Ralleria._LoadingData = true;

            try
            {
                if (!await UpdateTask)
                    MessageBox.Show("Edit auto detect devices failed. Please try again.", "Auto Detect", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                Ralleria._LoadingData = false;
            }
        }

        private void CntxRemoveDevices_Click(object sender, RoutedEventArgs e)
        {

            // Copies the selected items into a separate list, which is handed to the background
            // removal and later used to remove them from _MyDevices.
            List<PmAppData_Ex> list = new List<PmAppData_Ex>();
            foreach (PmAppData_Ex item in MyDevicesList.SelectedItems)
            {
                list.Add(item);
            }

            if (list.Count > 0)
            {
                if (MessageBox.Show("Are you sure you want to remove selected Audio Device?", "Remove", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    RemoveDevicesAsync(Ralleria, list);
                }
            }
        }

        /// <summary>
        /// Deletes the given entries through ralleria.RemoveDevices, removes them from _MyDevices
        /// only on success, and then starts a reorder.
        /// </summary>
        public async void RemoveDevicesAsync(Ralleria_Ex ralleria, List<PmAppData_Ex> list)
        {
            Task<bool> RemoveTask = Task<bool>.Factory.StartNew(() =>
            {
                return ralleria.RemoveDevices(list);
            });

            bool mustReorder = false;
            Ralleria._LoadingData = true;

            try
            {
                bool Result = await RemoveTask;

                if (!Result)
                {
                    MessageBox.Show("Remove Audio Devices have failed. Pleaset try again.", "Remove", MessageBoxButton.OK, MessageBoxImage.Error);

                    return;
                }

                // Set only after success, so the finally block starts ReorderDevicesAsync only
                // when devices were removed; a failed removal returns early with the flag still
                // false.
                mustReorder = true;

                foreach (PmAppData_Ex item in list)
                    Ralleria._MyDevices.Remove(item);
            }
            finally
            {
                Ralleria._LoadingData = false;
                // The reorder starts after _LoadingData has been cleared here, and it sets the
                // flag again for its own run.
                if (mustReorder)
                    ReorderDevicesAsync(Ralleria);
            }
        }

        /// <summary>
        /// Runs ralleria.ReorderDevices on a background task; its result is awaited but not
        /// reported, so a failed reorder shows no message.
        /// </summary>
        public async void ReorderDevicesAsync(Ralleria_Ex ralleria)
        {
            Task<bool> ReorderTask = Task<bool>.Factory.StartNew(() =>
            {
                return ralleria.ReorderDevices();
            });

            Ralleria._LoadingData = true;

            try
            {
                bool Result = await ReorderTask;
            }
            finally
            {
                Ralleria._LoadingData = false;
            }
        }
    }
}

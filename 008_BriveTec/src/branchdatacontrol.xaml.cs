/*
 * Edits a branch's store plan in WPF: its spots, their positions and paired positions, the devices
 * attached to them, and each spot's floor-plan file, which is kept in Azure blob storage and
 * cached under the workspace folder. The branch comes from DataContext and the workspace from the
 * Space dependency property, and most handlers dereference both, so both must be set first.
 * Store-plan edits from buttons, context menus, combo boxes and drag-and-drop go through
 * CheckStorePlanChangeAsync. It refuses an edit when a StorePlan bundle task is running for this
 * branch, when the stored change timestamp no longer matches, or when a device being added is
 * already placed; otherwise it dispatches to one async worker. Each worker runs its database or
 * service call through Task.Factory.StartNew and keeps _ChangingStorePlan set while it runs. Back
 * on the UI thread it patches _Positions, _MyPositions and _SpChangeTimestamp and refreshes the
 * device list, whose filter hides devices that are already placed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using PersistentLib;
using BririLor;
using BririLor.Helpers;
using BririLor.MyServices;
using System.Threading.Tasks;
using System.Windows.Threading;
using System.Data.SqlTypes;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for BranchDataControl.xaml
    /// </summary>
    public partial class BranchDataControl : UserControl
    {

        /// <summary>
        /// Registered with no default metadata, so Space stays null until a binding or caller sets
        /// it. InitStateOfControl, the expand toggle, the floor-plan handlers and every store-plan
        /// dispatch read members of it, so it must be assigned before any of these run.
        /// </summary>
        public static readonly DependencyProperty SpaceProperty = DependencyProperty.Register("Space", typeof(Workspace), typeof(BranchDataControl));
        /// <summary>
        /// Mouse position taken at left-button down in the device list, relative to the window
        /// (GetPosition(null)). DevicesList_PreviewMouseMove compares the current pointer against
        /// it to decide whether the pointer has travelled far enough to start a drag.
        /// </summary>
        private Point startPoint;

        //true if Device change is cancelled
        bool changingDevice = false;


        public BranchDataControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Cast of DataContext, so it is null when DataContext is unset or is not a Branch_Ex. The
        /// async workers read this property again in their continuations instead of using their
        /// Branch_Ex parameter, so those UI updates land on whatever DataContext holds when the
        /// await resumes.
        /// </summary>
        private Branch_Ex branch
        {
            get { return this.DataContext as Branch_Ex; }
        }

        public Workspace Space
        {
            get { return (Workspace)GetValue(SpaceProperty); }
            set { SetValue(SpaceProperty, value); }
        }

        /// <summary>
        /// Passes false and null so the reload leaves the selected spot alone; only
        /// SpotList_PreviewMouseDown asks for a spot switch.
        /// </summary>
        private void CancelChangesBtn_Click(object sender, RoutedEventArgs e)
        {
            CancelChangesAsync(branch, false, null);
        }


        /// <summary>
        /// Discards unsaved position edits by reloading the branch's store plan and change
        /// timestamp on a worker thread, showing a progress indicator in place of the cancel button
        /// meanwhile. It is async void, so callers continue as soon as the reload has started and
        /// cannot observe its outcome. When fromSpotWithChanges is true it also switches the
        /// selection to the spot the user clicked, after the reload.
        /// </summary>
        public async void CancelChangesAsync(Branch_Ex Branch, bool fromSpotWithChanges, Spot_Ex spot)
        {
            // StartNew queues the reload before the button is swapped for the progress indicator,
            // so the reload may already be under way when the indicator appears.
            var task = Task<bool>.Factory.StartNew(() =>
            {
                return Branch.ReloadStorePlanAndTimestamp();
            });
            CancelChangesBtn.Visibility = Visibility.Collapsed;
            CancelChangesProg.Visibility = Visibility.Visible;
            try
            {
                bool res = await task;
                // Set only by SpotList_PreviewMouseDown after the user accepted losing changes.
                // The selected spot is assigned and PropertyChanged is raised by name so bound
                // lists move to it, and _HasPosChanges is cleared so a later spot click does not
                // prompt again.
                if (fromSpotWithChanges)
                {
                    branch._SelectedSpot = spot;
                    branch.SendPropertyChanged("_SelectedSpot");
                    branch._HasPosChanges = false;
                }
            }
            finally
            {
                CancelChangesBtn.Visibility = Visibility.Visible;
                CancelChangesProg.Visibility = Visibility.Collapsed;
                // Runs whether or not the reload succeeded, so the pending-changes flag is cleared
                // and the button restored even on failure. The refresh re-runs deviceFilter
                // against the reloaded positions, so devices freed by the reload reappear.
                branch._HasPosChanges = false;
                CollectionViewSource.GetDefaultView(Devices2AddListView.ItemsSource).Refresh();
            }

        }

        private void CntxSync_Click(object sender, RoutedEventArgs e)
        {
            // The context menu item inherits the row's DataContext; a non-position DataContext
            // gives null and the click does nothing.
            Position_Ex pos = (e.Source as MenuItem).DataContext as Position_Ex;
            if (pos != null)
            {
                SyncPositionAsync(Space, pos);
            }
        }

        /// <summary>
        /// Sends the position's ID as a string to the workspace's SyncPosition on a worker thread.
        /// _SyncingPos stays true from just after the task starts until it finishes, success or
        /// not. A false result shows a warning asking the user to retry; true shows nothing.
        /// </summary>
        public async void SyncPositionAsync(Workspace space, Position_Ex position)
        {
            var task = Task<bool>.Factory.StartNew(() =>
            {
                return space.SyncPosition(position._ID.ToString());
            });
            position._SyncingPos = true;
            try
            {
                bool res = await task;
                if (!res)
                {
                    MessageBox.Show("Synchronization failed. Please try again.", "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            finally
            {
                position._SyncingPos = false;
            }
        }

        /// <summary>
        /// Installs deviceFilter on the default collection view of Devices2AddListView's items
        /// source. GetDefaultView returns one shared view per source collection, so the filter also
        /// applies anywhere else that same view is shown. It must be called after ItemsSource is
        /// assigned, and again if the source collection is replaced.
        /// </summary>
        public void setDeviceListFilter()
        {
            CollectionView dev = (CollectionView)CollectionViewSource.GetDefaultView(Devices2AddListView.ItemsSource);
            dev.Filter = deviceFilter;
            CollectionViewSource.GetDefaultView(Devices2AddListView.ItemsSource).Refresh();
        }

        /// <summary>
        /// Re-runs deviceFilter over the device list without changing the filter; used after
        /// position changes made outside this control.
        /// </summary>
        public void refreshDevicesFilter()
        {
            CollectionViewSource.GetDefaultView(Devices2AddListView.ItemsSource).Refresh();
        }

        /// <summary>
        /// Each keystroke in either search box re-filters the whole device list, since deviceFilter
        /// reads both boxes directly.
        /// </summary>
        private void SearchDeviceByCodeText_TextChanged(object sender, TextChangedEventArgs e)
        {
            CollectionViewSource.GetDefaultView(Devices2AddListView.ItemsSource).Refresh();
        }

        private void SearchDeviceByNameText_TextChanged(object sender, TextChangedEventArgs e)
        {
            CollectionViewSource.GetDefaultView(Devices2AddListView.ItemsSource).Refresh();
        }


        /// <summary>
        /// Keeps a device only when a branch is bound, no entry in branch._MyPositions has that
        /// device's ID as _DeviceID, and the device matches both search boxes. Matching is
        /// case-insensitive containment against the trimmed box text. A device whose _Name or _Code
        /// is null is hidden whenever either box has text. Example: name box "cam ", code box
        /// empty; search "CAM"; "Camera 2" with code "C1" is kept; "Camera 3" with null code is
        /// dropped.
        /// </summary>
        private bool deviceFilter(object item)
        {
            if (branch != null)
            {
                // Assumes every item in the list is a Device_Ex; the ID comparison below reads dev
                // without a null check.
                Device_Ex dev = item as Device_Ex;

                //Device is already associated at any positions at store
                if (branch._MyPositions.FirstOrDefault(i => i._DeviceID == dev._ID) == null)
                {
                    //No search criteria and Device is not associated to any position of the store
                    if (string.IsNullOrEmpty(SearchDeviceByNameText.Text) && String.IsNullOrEmpty(SearchDeviceByCodeText.Text))
                    {
                        // With both boxes empty, every device not yet placed in the branch is
                        // shown.
                        return true;
                    }
                    else
                    {
                        //Contains name or code or no search criteria
                        if ((dev._Name != null && (dev._Name.ToUpper().Contains(SearchDeviceByNameText.Text.Trim().ToUpper()) || SearchDeviceByNameText.Text == "")) &&
                            (dev._Code != null && (dev._Code.ToUpper().Contains(SearchDeviceByCodeText.Text.Trim().ToUpper()) || SearchDeviceByCodeText.Text == "")))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }

                    }
                }
                else
                {
                    return false;
                }
            }
            else
                return false;
        }


        /// <summary>
        /// Handled in the Preview phase so it runs before the spot list changes its selection.
        /// Cancel marks the event handled, which keeps the current spot selected. OK lets the click
        /// through and starts CancelChangesAsync, which reloads the plan and then selects the
        /// clicked spot explicitly. Clicking the already-selected spot, or having no pending
        /// changes, skips the prompt.
        /// </summary>
        private void SpotList_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            FrameworkElement fe = (FrameworkElement)e.OriginalSource;
            Spot_Ex spot = fe.DataContext as Spot_Ex;
            if (spot != null)
            {
                if (branch._SelectedSpot != null)
                {
                    //there are changes. ask user first
                    if (branch._SelectedSpot != spot && branch._HasPosChanges)
                    {
                        if (MessageBox.Show("You have unsaved changes.\n\nPress OK to continue, or Cancel to return. ",
                                 "Store plan - Unsaved data", MessageBoxButton.OKCancel, MessageBoxImage.Warning) == MessageBoxResult.OK)
                        {
                            CancelChangesAsync(branch, true, spot);
                        }
                        else
                        {
                            e.Handled = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Toggles the device panel. Showing it narrows the spot column to a 15:85 star split with
        /// the positions column; hiding it restores 35:65. The choice is also stored in
        /// Space._StorePlanShowDevices, and the icon is swapped between the expand and collapse
        /// images from the PmCommonUtilsWpf assembly.
        /// </summary>
        private void ExpandDevicesBtn_Click(object sender, RoutedEventArgs e)
        {
            if (DevicesList.Visibility == Visibility.Collapsed)
            {
                DevicesList.Visibility = Visibility.Visible;
                ExpandDevicesImg.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/collapse.png", UriKind.Relative));
                Space._StorePlanShowDevices = true;
                SpotColumn.Width = new GridLength(15, GridUnitType.Star);
                PosColumn.Width = new GridLength(85, GridUnitType.Star);
            }
            else
            {
                DevicesList.Visibility = Visibility.Collapsed;
                ExpandDevicesImg.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/expand.png", UriKind.Relative));
                Space._StorePlanShowDevices = false;
                SpotColumn.Width = new GridLength(35, GridUnitType.Star);
                PosColumn.Width = new GridLength(65, GridUnitType.Star);

            }
        }

        /// <summary>
        /// Puts the control into the same collapsed state as the hide branch of
        /// ExpandDevicesBtn_Click, including writing false to Space._StorePlanShowDevices, so Space
        /// must already be set.
        /// </summary>
        public void InitStateOfControl()
        {
            DevicesList.Visibility = Visibility.Collapsed;
            ExpandDevicesImg.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/expand.png", UriKind.Relative));
            Space._StorePlanShowDevices = false;
            SpotColumn.Width = new GridLength(35, GridUnitType.Star);
            PosColumn.Width = new GridLength(65, GridUnitType.Star);
        }

        /// <summary>
        /// Walks up the visual tree from current, testing current itself first, and returns the
        /// first element of type T, or null once GetParent returns null at the root. Used to find
        /// the ListViewItem under the pointer when a drag starts from one of the item's child
        /// elements.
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


        /// <summary>
        /// Rejects the drop when the payload lacks the "Device" format created in
        /// DevicesList_PreviewMouseMove, or when the drag originates from this same combo box.
        /// Otherwise the effect is left as offered, which is Move.
        /// </summary>
        private void PositionDevicesComboBox_DragEnter(object sender, DragEventArgs e)
        {
            if (!e.Data.GetDataPresent("Device") ||
                sender == e.Source)
            {
                e.Effects = DragDropEffects.None;
            }
        }

        private void UploadFloorPlanCntx_Click(object sender, RoutedEventArgs e)
        {
            // The menu item's DataContext is the spot row; non-spot contexts are ignored.
            Spot_Ex spot = (e.Source as MenuItem).DataContext as Spot_Ex;
            if (spot != null)
            {
                // Single-file pick limited to PDF, JPG, JPEG and PNG; the upload starts only when
                // the dialog returns OK.
                System.Windows.Forms.OpenFileDialog saveFileDialog = new System.Windows.Forms.OpenFileDialog();
                saveFileDialog.Multiselect = false;
                saveFileDialog.Filter = "Files (*.PDF;*.JPG;*.JPEG;*.PNG)|*.PDF;*.JPG;*.JPEG;*.PNG";
                saveFileDialog.Title = "File Browser";
                var result = saveFileDialog.ShowDialog();
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    string newFile = saveFileDialog.FileName;
                    UploadFloorPlanAsync(branch, spot, newFile);
                }
            }
        }

        /// <summary>
        /// Uploads the chosen file for the spot on a worker thread through UploadSpotFloorPlan,
        /// which returns the stored blob or null on failure. On success the blob is cached on the
        /// spot, so OpenFloorPlanAsync can skip listing the storage directory. _UploadingFloorPlan
        /// is the same busy flag the delete and open paths use.
        /// </summary>
        public async void UploadFloorPlanAsync(Branch_Ex store, Spot_Ex spot, string filepath)
        {

            var task = Task<Microsoft.WindowsAzure.Storage.Blob.CloudBlockBlob>.Factory.StartNew(() =>
            {
                return store.UploadSpotFloorPlan(filepath, spot);
            });
            spot._UploadingFloorPlan = true;
            try
            {
                Microsoft.WindowsAzure.Storage.Blob.CloudBlockBlob res = await task;
                if (res != null)
                {
                    // Caching the blob reference also lets OpenFloorPlanAsync take the file name
                    // from it.
                    spot._MyFloorPlanBlob = res;
                    spot._HasFloorPlan = true;
                }
                else
                {
                    MessageBox.Show("Upload Attachment has failed. Please try again.", "Upload Attachment", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            finally
            {
                spot._UploadingFloorPlan = false;
            }
        }

        private void DeleteFloorPlanCntx_Click(object sender, RoutedEventArgs e)
        {
            Spot_Ex spot = (e.Source as MenuItem).DataContext as Spot_Ex;
            if (spot != null)
            {
                // The prompt names the spot; the workspace folder is passed on so the delete step
                // has the local cache location.
                if (MessageBox.Show("Delete Attachment file for Spot " + spot._Name + "?", "Delete Attachment", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                {
                    DeleteSpotFloorPlanAsync(branch, spot, Space._WorkFolder);
                }
            }
        }

        /// <summary>
        /// Deletes the spot's floor plan on a worker thread through DeleteSpotFloorPlan, passing
        /// the workspace folder. On true only _HasFloorPlan is cleared; on false an error is shown.
        /// _UploadingFloorPlan is held for the duration.
        /// </summary>
        public async void DeleteSpotFloorPlanAsync(Branch_Ex store, Spot_Ex spot, string workFolder)
        {
            var task = Task<bool>.Factory.StartNew(() =>
            {
                return store.DeleteSpotFloorPlan(workFolder, spot);
            });
            spot._UploadingFloorPlan = true;
            try
            {
                bool res = await task;
                if (res)
                {
                    spot._HasFloorPlan = false;
                }
                else
                {
                    MessageBox.Show("Delete Attachment has failed. Please try again.", "Delete Attachment", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            finally
            {
                spot._UploadingFloorPlan = false;
            }
        }

        #region OpenFloorPlan

        private void OpenFloorPlanBtn_Click(object sender, RoutedEventArgs e)
        {
            // The button's DataContext is the spot row; anything else gives null and nothing
            // opens.
            Spot_Ex spot = (e.Source as Button).DataContext as Spot_Ex;
            if (spot != null)
            {
                OpenFloorPlanAsync(Space, branch, spot);
            }
        }

        public async void OpenFloorPlanAsync(Workspace Space, Branch_Ex store, Spot_Ex spot)
        {
            var task = Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    // Listing happens only when no blob reference is cached, for example before
                    // any upload in this session.
                    if (spot._MyFloorPlanBlob == null)
                    {
                        Microsoft.WindowsAzure.Storage.Blob.CloudBlobDirectory container =
                            store._Container.GetDirectoryReference(store._MyCountry._Name + "/FloorPlans/" + store._ID.ToString() + "-" + spot._ID.ToString());
                        //get the file in this folder
                        Microsoft.WindowsAzure.Storage.Blob.CloudBlockBlob file = null;
                        // Only block blobs are kept, and the loop leaves file set to the last one
                        // listed, which relies on the directory holding a single file.
                        foreach (var blobItem in container.ListBlobs().Where((Microsoft.WindowsAzure.Storage.Blob.IListBlobItem blobItem, int type)
                            => (blobItem is Microsoft.WindowsAzure.Storage.Blob.CloudBlockBlob)))
                        {
                            //one file per folder
                            file = blobItem as Microsoft.WindowsAzure.Storage.Blob.CloudBlockBlob;
                        }
                        // Exists and FetchAttributes each call storage; FetchAttributes is needed
                        // because Metadata is not filled by the listing.
                        if (file != null && file.Exists())
                        {
                            file.FetchAttributes();
                            if (file.Metadata != null)
                            {
                                // Accepts either "Version" or "version" as the key and falls back
                                // to "0". Convert.ToInt16 throws for text that is not a number or
                                // is outside the short range, which ends in the catch and an error
                                // dialog. Example: metadata "12" sets version 12.
                                var version = file.Metadata.ContainsKey("Version") ? file.Metadata["Version"]
                                : file.Metadata.ContainsKey("version") ? file.Metadata["version"] : "0";
                                spot._MyFloorPlanVersion = Convert.ToInt16(version);
                            }
                            spot._MyFloorPlanBlob = file;
                        }
                    }

                    // If no blob was found the task still returns true, so nothing opens and no
                    // error is shown.
                    if (spot._MyFloorPlanBlob != null)
                    {
                        // The blob name holds the full virtual path; only the part after the last
                        // '/' is used as the local file name.
                        var fileName = spot._MyFloorPlanBlob.Name.Split('/').Last();

                        // Process.Start with a file path opens it with the shell's associated
                        // application, so PDF and image files open in the user's default viewer.
                        if (System.IO.File.Exists(Space._WorkFolder + "\\FloorPlans\\" + store._ID.ToString() + "-" + spot._ID.ToString() + "\\" + spot._MyFloorPlanVersion.ToString() + "\\" + fileName))
                            System.Diagnostics.Process.Start(Space._WorkFolder + "\\FloorPlans\\" + store._ID.ToString() + "-" + spot._ID.ToString() + "\\" + spot._MyFloorPlanVersion.ToString() + "\\" + fileName);
                        else
                        {
                            // Removing the whole spot folder discards cached files of earlier
                            // versions before the current version is downloaded into a fresh
                            // folder.
                            if (System.IO.Directory.Exists(Space._WorkFolder + "\\FloorPlans\\" + store._ID.ToString() + "-" + spot._ID.ToString()))
                            {
                                System.IO.Directory.Delete(Space._WorkFolder + "\\FloorPlans\\" + store._ID.ToString() + "-" + spot._ID.ToString(), true);
                            }
                            System.IO.Directory.CreateDirectory(Space._WorkFolder + "\\FloorPlans\\" + store._ID.ToString() + "-" + spot._ID.ToString() + "\\" + spot._MyFloorPlanVersion.ToString());

                            // The download reference is rebuilt from the branch container and the
                            // same directory pattern plus the file name, not taken from
                            // _MyFloorPlanBlob.
                            Microsoft.WindowsAzure.Storage.Blob.CloudBlockBlob blob = store._Container.GetBlockBlobReference(store._MyCountry._Name + "/FloorPlans/" + store._ID.ToString() + "-" + spot._ID.ToString() + "/" + fileName);
                            // FileMode.Create overwrites a partial file left by an earlier failed
                            // download.
                            blob.DownloadToFile(System.IO.Path.Combine(Space._WorkFolder + "\\FloorPlans\\" + store._ID.ToString() + "-" + spot._ID.ToString() + "\\" + spot._MyFloorPlanVersion.ToString() + "\\" + fileName), System.IO.FileMode.Create);
                            System.Diagnostics.Process.Start(Space._WorkFolder + "\\FloorPlans\\" + store._ID.ToString() + "-" + spot._ID.ToString() + "\\" + spot._MyFloorPlanVersion.ToString() + "\\" + fileName);
                        }
                    }
                    return true;
                }
                catch
                {
                    return false;
                }
            });
            // The busy flag is raised after StartNew, so the blob lookup may already be running.
            spot._UploadingFloorPlan = true;
            try
            {
                bool res = await task;
                if (!res)
                {
                    MessageBox.Show("Failed to open PDF file. Please try again.", "Open File", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            finally
            {
                spot._UploadingFloorPlan = false;
            }
        }

        #endregion

        #region Attach Devices, Add or Delete Positions to Store

        #region Device Dragging

        void DevicesList_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Stored for the drag-distance test in DevicesList_PreviewMouseMove.
            startPoint = e.GetPosition(null);
        }

        /// <summary>
        /// Starts a drag once the pointer has moved past the system minimum drag distance
        /// horizontally or vertically with the left button held. Example: with a threshold of 4, a
        /// 5-pixel horizontal move starts the drag and a 3-pixel one does not. The device of the
        /// ListViewItem under the pointer is packed under the "Device" format, which the drop and
        /// drag-enter handlers test for.
        /// </summary>
        void DevicesList_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Released)
                return; //No need to initalize Drag

            Point currentPosition = e.GetPosition(null);
            Vector diff = startPoint - currentPosition;
            //Check the distance mouse has moved before actually commecing the drag
            if ((e.LeftButton == MouseButtonState.Pressed && Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance) ||
                 Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance)
            {
                // OriginalSource is usually a child inside the item template, so the item itself
                // is found by walking up the visual tree.
                ListViewItem draggedItem = FindAnchestor<ListViewItem>
                     ((DependencyObject)e.OriginalSource);
                if (draggedItem != null)
                {
                    Device_Ex deviceToDrag = (Device_Ex)draggedItem.DataContext;
                    DataObject dragData = new DataObject("Device", deviceToDrag);
                    // DoDragDrop does not return until the drop ends or is cancelled, so any
                    // store-plan change started by the drop handler begins before this line
                    // completes.
                    DragDrop.DoDragDrop(draggedItem, dragData, DragDropEffects.Move);
                }

            }
        }

        #endregion


        /// <summary>
        /// Reacts only while the drop-down is open, so selection changes made by bindings (such as
        /// after a reload) are ignored. The previously selected device from RemovedItems is written
        /// back to position._DeviceID, or null when there was none. CheckStorePlanChangeAsync then
        /// copies that value as the device to restore if the add fails. The newly selected device
        /// is sent as an AddDevice change.
        /// </summary>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((sender as ComboBox).IsDropDownOpen)
            {
                if (!changingDevice)
                {
                    changingDevice = true;
                    ComboBox cmb = sender as ComboBox;
                    Device_Ex dev = cmb.SelectedItem as Device_Ex;
                    Position_Ex position = (sender as ComboBox).DataContext as Position_Ex;

                    //se memorizeaza deviceu curent al pozitiei pentru a fi restaurat
                    if (e.RemovedItems.Count > 0)
                    {
                        position._DeviceID = (e.RemovedItems[0] as Device_Ex)._ID;
                    }
                    else
                    {
                        position._DeviceID = null;
                    }

                    // check if there is already a device drop event running
                    CheckStorePlanChangeAsync(StorePlanAction.AddDevice, Space, branch, position, dev, null, null, MoveDirection.None);
                    // CheckStorePlanChangeAsync is async void and returns at its first await, so
                    // the flag is cleared while the check is still running.
                    changingDevice = false;
                }
                else
                {
                    changingDevice = false;
                }
            }
        }

        /// <summary>
        /// The operation CheckStorePlanChangeAsync performs once its checks pass; each value maps
        /// to one worker in its switch.
        /// </summary>
        public enum StorePlanAction
        {
            AddDevice,
            RemoveDevice,
            NewPositions,
            DeletePositions,
            MovePosition,
            AddPair,
            RemovePair,
            CreatePairPosition,
            DeletePairedPosition
        }

        /// <summary>
        /// Only Up and Down reorder positions; None is passed for every non-move action.
        /// MovePositions maps these to Extensions.MoveDirection.
        /// </summary>
        public enum MoveDirection
        {
            Up,
            Down,
            None
        }

        private void MoveUpPosBtn_Click(object sender, RoutedEventArgs e)
        {
            // Selection is copied into a list first, in the order of SelectedItems, so later
            // selection changes do not affect the move.
            if (PositionsList.SelectedItems.Count > 0)
            {
                List<Position_Ex> pos2Move = new List<Position_Ex>();
                foreach (Position_Ex pos in PositionsList.SelectedItems)
                {
                    pos2Move.Add(pos);
                }
                // check if there is already a device drop event running
                CheckStorePlanChangeAsync(StorePlanAction.MovePosition, Space, branch, null, null, null, pos2Move, MoveDirection.Up);
            }
            else
            {
                MessageBox.Show("Please first select positions to move.", "Move positions", MessageBoxButton.OK, MessageBoxImage.Information);
            }

        }

        private void MoveDownPosBtn_Click(object sender, RoutedEventArgs e)
        {
            if (PositionsList.SelectedItems.Count > 0)
            {
                List<Position_Ex> pos2Move = new List<Position_Ex>();
                foreach (Position_Ex pos in PositionsList.SelectedItems)
                {
                    pos2Move.Add(pos);
                }
                // check if there is already a device drop event running
                CheckStorePlanChangeAsync(StorePlanAction.MovePosition, Space, branch, null, null, null, pos2Move, MoveDirection.Down);
            }
            else
            {
                MessageBox.Show("Please first select positions to move.", "Move positions", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Asks for confirmation, then copies the selected positions and sends them as a
        /// DeletePositions change; with nothing selected only an information box appears.
        /// </summary>
        private void CntxDeletePositions_Click(object sender, RoutedEventArgs e)
        {
            if (PositionsList.SelectedItems.Count > 0)
            {
                if (MessageBox.Show("Delete selected positions ?", "Delete positions",
                         MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    List<Position_Ex> pos2Delete = new List<Position_Ex>();
                    foreach (Position_Ex pos in PositionsList.SelectedItems)
                    {
                        pos2Delete.Add(pos);
                    }
                    if (pos2Delete.Count > 0)
                    {
                        // check if there is already a device drop event running
                        CheckStorePlanChangeAsync(StorePlanAction.DeletePositions, Space, branch, null, null, pos2Delete, null, MoveDirection.None);
                    }

                }
            }
            else
            {
                MessageBox.Show("Please first select positions to delete.", "Delete positions", MessageBoxButton.OK, MessageBoxImage.Information);
            }

        }


        /// <summary>
        /// _NumOfPositions is the count of positions to create; zero or a negative value shows a
        /// prompt instead of starting a change.
        /// </summary>
        private void AddPosBtn_Click(object sender, RoutedEventArgs e)
        {
            // check if there is already a device drop event running
            if (branch._NumOfPositions > 0)
                CheckStorePlanChangeAsync(StorePlanAction.NewPositions, Space, branch, null, null, null, null, MoveDirection.None);
            else
                MessageBox.Show("Please first select number of positions to add.", "Add positions", MessageBoxButton.OK, MessageBoxImage.Information);
        }


        /// <summary>
        /// Sends the dropped device as an AddDevice change for the combo's row position. Unlike the
        /// selection path, _DeviceID is not rewritten first, so the device restored on failure is
        /// whatever the position currently holds.
        /// </summary>
        private void PositionDevicesComboBox_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("Device"))
            {
                Device_Ex dev = e.Data.GetData("Device") as Device_Ex;
                ComboBox cmb = sender as ComboBox;
                Position_Ex pos = cmb.DataContext as Position_Ex;

                // check if there is already a device drop event running
                CheckStorePlanChangeAsync(StorePlanAction.AddDevice, Space, branch, pos, dev, null, null, MoveDirection.None);

            }
        }
        /// <summary>
        /// The menu item's DataContext is the position row; the device ID to restore is taken from
        /// it inside the check.
        /// </summary>
        private void CntxRemoveDevice_Click(object sender, RoutedEventArgs e)
        {
            Position_Ex pos = (e.Source as MenuItem).DataContext as Position_Ex;
            if (pos != null)
            {
                // check if there is already a device drop event running
                CheckStorePlanChangeAsync(StorePlanAction.RemoveDevice, Space, branch, pos, null, null, null, MoveDirection.None);
            }
        }

        /// <summary>
        /// Shared gate for every store-plan change, checked on a worker thread in this order:
        /// capture the current device ID for rollback, look for a running StorePlan task on this
        /// branch, compare the branch's stored change timestamp with the local one, and for
        /// AddDevice and AddPair check the device is not already placed in this branch. Any
        /// exception becomes Error. On the UI thread refusals show a message and clear
        /// _ChangingStorePlan. A timestamp mismatch instead starts a reload, and Ok dispatches the
        /// worker with DateTime.UtcNow as the new change timestamp.
        /// </summary>
        public async void CheckStorePlanChangeAsync(StorePlanAction spAction, Workspace Space, Branch_Ex _Branch, Position_Ex position,
            Device_Ex device, List<Position_Ex> pos2Delete, List<Position_Ex> pos2Move, MoveDirection moveDirection)
        {
            var task = Task<CheckAddDeviceResult>.Factory.StartNew(() =>
            {
                // Starts as Error, so any path that does not set a result reports failure.
                CheckAddDeviceResult res = new CheckAddDeviceResult();

                try
                {

                    //check for other running task
                    if (spAction == StorePlanAction.AddDevice || spAction == StorePlanAction.RemoveDevice)
                    {
                        //save deviceID to be used in store plan task
                        if (position._DeviceID != null)
                            res.deviceID = position._DeviceID.ToString();
                    }

                    // Pair actions keep the old ID in pairDeviceID, which AddPairDeviceAsync and
                    // RemovePairDeviceAsync receive for rollback.
                    if (spAction == StorePlanAction.AddPair || spAction == StorePlanAction.RemovePair)
                    {
                        //save deviceID to be used in store plan task
                        if (position._DeviceID != null)
                            res.pairDeviceID = position._DeviceID.ToString();
                    }

                    bool taskRunning = false;
                    // Only running bundle operations of type group StorePlan are
                    // considered; a branch is busy when any such task's "Selected Store" step
                    // lists this branch's ID, compared case-insensitively.
                    List<BundleOperationsLog_Ex> activeTasks = BundleOperationsLog_Ex.FindByTypeGroupActive(Space._SqlFactory, (byte)BundleOperationsLog_Ex.Types.StorePlan, PmHelper.TaskState.Running.ToString());
                    if (activeTasks != null && activeTasks.Count > 0)
                    {
                        foreach (BundleOperationsLog_Ex boLog in activeTasks)
                        {
                            if (!String.IsNullOrEmpty(boLog._Json))
                            {
                                // Each log entry carries its own serializer in _Js; entries with
                                // empty _Json are skipped.
                                BoLog boLogJson = boLog._Js.Deserialize<BoLog>(boLog._Json);
                                BoStep step = boLogJson._BoSteps.FirstOrDefault(i => i._Name.StartsWith("Selected Store"));
                                BoObject obj = step._BoObjects.FirstOrDefault(i => (i._ID.ToLower() == _Branch._ID.ToString().ToLower()));
                                if (obj != null)
                                {
                                    //running store plan task for this branch found
                                    taskRunning = true;
                                    break;
                                }
                            }
                        }
                    }
                    if (!taskRunning)
                    {
                        // Reads the branch again from the database to obtain the change timestamp
                        // saved by the last change from any user.
                        Branch_Ex updatedStore = Branch_Ex.Find(Space._SqlFactory, _Branch._ID.Value);

                        // SqlDateTime rounds to SQL Server datetime precision of 1/300 second, so
                        // a local value with finer ticks can equal the value read back from the
                        // database. Example: 12:00:00.004 becomes about 12:00:00.0033. The cast
                        // fails when the local timestamp is null, which ends in Error.
                        DateTime oldTimestamp = new SqlDateTime((DateTime)_Branch._SpChangeTimestamp).Value;

                        // A differing stored timestamp means another change was saved after this
                        // branch was loaded.
                        if (updatedStore._SpChangeTimestamp != oldTimestamp)
                        {
                            res._AddDeviceResult = AddDeviceResult.DifferentTimestamp;
                            return (res);
                        }

                        // FindByBranchDevice matches the device anywhere in this branch, including
                        // the position being edited, so dropping a device onto the position that
                        // already holds it reports DeviceExist.
                        if (spAction == StorePlanAction.AddDevice || spAction == StorePlanAction.AddPair)
                        {
                            //check if device is aleady attached
                            Position_Ex existingDevPosition = Position_Ex.FindByBranchDevice(Space._SqlFactory, _Branch._ID.Value, device._ID.Value);
                            if (existingDevPosition != null)
                            {
                                res._AddDeviceResult = AddDeviceResult.DeviceExist;
                                return (res);
                            }
                            else
                            {
                                res._AddDeviceResult = AddDeviceResult.Ok;
                                return (res);
                            }
                        }
                        else
                        {
                            // Remove, move, create and delete actions need no device check once
                            // the task and timestamp checks pass.
                            res._AddDeviceResult = AddDeviceResult.Ok;
                            return (res);
                        }                      

                    }
                    else
                    {
                        res._AddDeviceResult = AddDeviceResult.TaskRunning;
                        return (res);
                    }
                }
                catch
                {
                    res._AddDeviceResult = AddDeviceResult.Error;
                    return (res);
                }                               
            });
            // Raised before awaiting the check; each refusal branch lowers it again, and on Ok the
            // dispatched worker raises it anew and lowers it in its own finally.
            _Branch._ChangingStorePlan = true;
            try
            {
                CheckAddDeviceResult res = await task;

                if (res._AddDeviceResult == AddDeviceResult.DeviceExist)
                {
                    MessageBox.Show("Device is already attached at a position for this store", "Warning", MessageBoxButton.OK, MessageBoxImage.Information);
                    _Branch._ChangingStorePlan = false;
                }
                else if (res._AddDeviceResult == AddDeviceResult.TaskRunning)
                {
                    MessageBox.Show("There is a running store plan task for this store. Wait to finish and try again.", "Add device", MessageBoxButton.OK, MessageBoxImage.Information);
                    _Branch._ChangingStorePlan = false;
                }
                else if (res._AddDeviceResult == AddDeviceResult.DifferentTimestamp)
                {
                    MessageBox.Show("Another user has made a change to store plan. Changes will be reloaded.", "Add device", MessageBoxButton.OK, MessageBoxImage.Error);
                    // The flag is left raised here; ReloadStorePlanAsync raises it again and
                    // clears it in its finally when the reload ends.
                    ReloadStorePlanAsync(Space, branch);
                }
                else if (res._AddDeviceResult == AddDeviceResult.Error)
                {
                    _Branch._ChangingStorePlan = false;
                    MessageBox.Show("Add device has failed. Please try again.", "Add device", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else if (res._AddDeviceResult == AddDeviceResult.Ok)
                {
                    // Workers are async void, so the switch returns as soon as each has started
                    // its background task. Each worker is passed the branch property rather than
                    // _Branch.
                    switch (spAction)
                    {
                        case (StorePlanAction.CreatePairPosition):
                            CreatePairPositionAsync(Space, branch, position, DateTime.UtcNow);
                            break;
                        case (StorePlanAction.DeletePairedPosition):
                            DeletePairedPositionAsync(Space, branch, position, DateTime.UtcNow);
                            break;
                        case (StorePlanAction.AddPair):
                            AddPairDeviceAsync(Space, branch, position, device, res.pairDeviceID, DateTime.UtcNow);
                            break;
                        case (StorePlanAction.RemovePair):
                            RemovePairDeviceAsync(Space, branch, position, res.pairDeviceID, DateTime.UtcNow);
                            break;
                        case (StorePlanAction.AddDevice):
                            AddDeviceAsync(Space, branch, position, device, res.deviceID, DateTime.UtcNow);
                            break;
                        case (StorePlanAction.RemoveDevice):
                            RemoveDeviceAsync(Space, branch, position, res.deviceID, DateTime.UtcNow);
                            break;
                        case (StorePlanAction.NewPositions):
                            AddPositionsAsync(Space, branch, DateTime.UtcNow);
                            break;
                        case (StorePlanAction.DeletePositions):
                            DeletePositionsAsync(Space, branch, pos2Delete, DateTime.UtcNow);
                            break;
                        case (StorePlanAction.MovePosition):
                            // MovePositions reorders the on-screen list synchronously before
                            // starting the database update.
                            MovePositions(branch, pos2Move, moveDirection, DateTime.UtcNow);
                            break;
                        default:
                            _Branch._ChangingStorePlan = false;
                            break;
                    }
                }


            }
            finally
            {

            }

        }

        /// <summary>
        /// Reloads the branch's plan and timestamp on a worker thread after a timestamp conflict,
        /// holding _ChangingStorePlan meanwhile. The finally clears the flag and re-filters the
        /// device list whether or not the reload succeeded.
        /// </summary>
        public async void ReloadStorePlanAsync(Workspace Space, Branch_Ex Branch)
        {
            var task = Task<bool>.Factory.StartNew(() =>
            {
                return Branch.ReloadStorePlanAndTimestamp();
            });
            Branch._ChangingStorePlan = true;
            try
            {
                bool res = await task;

            }
            finally
            {

                Branch._ChangingStorePlan = false;
                CollectionViewSource.GetDefaultView(Devices2AddListView.ItemsSource).Refresh();
            }


        }

        /// <summary>
        /// Outcome of CheckStorePlanChangeAsync; only Ok leads to a change being applied.
        /// </summary>
        public enum AddDeviceResult
        {
            DeviceExist, TaskRunning, DifferentTimestamp, Ok, Error
        }

        /// <summary>
        /// Carries the check outcome plus the device IDs captured before the change, stored as Guid
        /// strings and parsed back with new Guid when a worker rolls back.
        /// </summary>
        public class CheckAddDeviceResult
        {
            public CheckAddDeviceResult()
            {
                pairDeviceID = null;
                deviceID = null;
                _AddDeviceResult = AddDeviceResult.Error;
            }
            public string deviceID { get; set; }
            public string pairDeviceID { get; set; }
            public AddDeviceResult _AddDeviceResult { get; set; }
        }

        /// <summary>
        /// Attaches the device through StorePlanHelper.addDevice on a worker thread. On failure the
        /// position's _DeviceID is restored from oldDeviceID, or set to null, both on the passed
        /// object and on the entry with the same ID in _MyPositions. On success the branch keeps
        /// the change timestamp and the device is added to the position lists. The device list is
        /// refreshed in every case, so deviceFilter hides a placed device or shows a device freed
        /// by the rollback.
        /// </summary>
        public async void AddDeviceAsync(Workspace Space, Branch_Ex _Branch, Position_Ex position, Device_Ex device, 
            string oldDeviceID, DateTime timestamp)
        {
            var task = Task<bool>.Factory.StartNew(() =>
            {
                if (StorePlanHelper.addDevice(position, device._ID.Value, _Branch, timestamp, Space._Environment, false))
                    return (true);
                else
                {
                    // restore the device for this position                   
                    if (oldDeviceID != null)
                    {
                        position._DeviceID = new Guid(oldDeviceID);
                        // The passed position may be a different object from the _MyPositions
                        // entry with the same ID, so both are restored.
                        Position_Ex oldPos = _Branch._MyPositions.FirstOrDefault(i => i._ID == position._ID);
                        if (oldPos != null)
                            oldPos._DeviceID = new Guid(oldDeviceID);
                    }
                    else
                    {
                        position._DeviceID = null;
                        Position_Ex oldPos = _Branch._MyPositions.FirstOrDefault(i => i._ID == position._ID);
                        if (oldPos != null)
                            oldPos._DeviceID = null;
                    }

                    return (false);
                }
            });
            _Branch._ChangingStorePlan = true;
            try
            {
                bool res = await task;

                if (!res)
                {
                    MessageBox.Show("Add device has failed. Please try again.", "Add device", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    // Keeping the timestamp this change was made with lets the next
                    // CheckStorePlanChangeAsync compare the database against it rather than
                    // against the pre-change value.
                    branch._SpChangeTimestamp = timestamp;
                    branch.AddDeviceToAllPositionsList(position, device);
                }
            }
            finally
            {
                _Branch._ChangingStorePlan = false;
                CollectionViewSource.GetDefaultView(Devices2AddListView.ItemsSource).Refresh();
            }
        }

        /// <summary>
        /// Detaches the position's device through StorePlanHelper.removeDevice. On failure only the
        /// passed position object gets its old _DeviceID back. On success the timestamp is kept and
        /// the position's device is removed from the branch lists. The device list is refreshed
        /// only on success, when the freed device should reappear.
        /// </summary>
        public async void RemoveDeviceAsync(Workspace Space, Branch_Ex _Branch, Position_Ex position, string oldDeviceID, DateTime timestamp)
        {
            var task = Task<bool>.Factory.StartNew(() =>
            {
                if (StorePlanHelper.removeDevice(position, _Branch, timestamp, Space._Environment, false))
                {
                    return (true);
                }
                else
                {
                    // restore the device for this position
                    if (oldDeviceID != null)
                        position._DeviceID = new Guid(oldDeviceID);
                    else
                        position._DeviceID = null;

                    return (false);
                }
            });
            _Branch._ChangingStorePlan = true;
            try
            {
                bool res = await task;

                if (!res)
                {
                    MessageBox.Show("Remove device has failed. Please try again.", "Remove device", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    branch._SpChangeTimestamp = timestamp;
                    branch.RemovePosDeviceFromLists(position);
                    CollectionViewSource.GetDefaultView(Devices2AddListView.ItemsSource).Refresh();
                }
            }
            finally
            {
                _Branch._ChangingStorePlan = false;
            }
        }

        /// <summary>
        /// Creates new positions through Branch_Ex.AddPositions on a worker thread, turning any
        /// exception into null. Each returned position is appended to both _MyPositions and
        /// _Positions, and the selected spot's _MyPosCount is increased once per position. Example:
        /// 3 returned positions and a count of 10 give 13. A null result shows an error and changes
        /// nothing.
        /// </summary>
        public async void AddPositionsAsync(Workspace Space, Branch_Ex _Branch, DateTime timestamp)
        {
            var task = Task<List<Position_Ex>>.Factory.StartNew(() =>
            {
                try
                {
                    return (_Branch.AddPositions(timestamp, Space._SqlFactory));
                }
                catch
                {
                    return null;
                }
            });
            _Branch._ChangingStorePlan = true;
            try
            {
                List<Position_Ex> res = await task;
                if (res != null)
                {
                    foreach (Position_Ex pos in res)
                    {
                        branch._MyPositions.Add(pos);
                        branch._Positions.Add(pos);
                        branch._SelectedSpot._MyPosCount = branch._SelectedSpot._MyPosCount + 1;
                    }
                }
                else
                {
                    MessageBox.Show("Add positions has failed. Please try again.", "Add positions", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            finally
            {
                _Branch._ChangingStorePlan = false;
            }
        }



        #region DeletePositions

        /// <summary>
        /// Deletes the selected positions through Branch_Ex.DeletePositions, which returns the
        /// positions it could not delete. Every requested position whose ID is absent from that
        /// result is removed from _Positions and _MyPositions, together with its paired position in
        /// _MyPositions. Example: deleting A, B and C with result [B] removes A and C and shows the
        /// partial-failure warning. The finally renumbers positions and refreshes the device list
        /// even when the call throws.
        /// </summary>
        public async void DeletePositionsAsync(Workspace Space, Branch_Ex _Branch, List<Position_Ex> pos2Delete, DateTime timestamp)
        {
            var task = Task<List<Position_Ex>>.Factory.StartNew(() =>
            {
                return _Branch.DeletePositions(pos2Delete, timestamp, Space._Company._ID.ToString(), Space._Environment);
            });
            _Branch._ChangingStorePlan = true;
            try
            {
                List<Position_Ex> res = await task;

                foreach (Position_Ex pos in pos2Delete)
                {
                    // Matching is by _ID, since the returned positions are not necessarily the
                    // objects held in the lists.
                    if (res.FirstOrDefault(i => i._ID == pos._ID) == null)
                    {
                        branch._Positions.Remove(pos);
                        Position_Ex position = branch._MyPositions.FirstOrDefault(i => i._ID == pos._ID);
                        branch._MyPositions.Remove(position);
                        Position_Ex pairedPos = branch._MyPositions.FirstOrDefault(i => i._ID == pos._PairPositionID);
                        if (pairedPos != null)
                            branch._MyPositions.Remove(pairedPos);
                    }
                }
                if (res.Count > 0)
                {
                    MessageBox.Show("Failed to delete some positions.", "Delete positions", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            finally
            {
                //update position numbers async
                UpdatePositionsNoAsync(branch);
                _Branch._ChangingStorePlan = false;
                CollectionViewSource.GetDefaultView(Devices2AddListView.ItemsSource).Refresh();
            }
        }
        //used to reorder the no of positions
        public async void UpdatePositionsNoAsync(Branch_Ex Branch)
        {
            // Renumbers the branch's positions in storage on a worker thread through
            // UpdatePositionsNo, holding _ChangingStorePlan while it runs; the result is not shown
            // to the user.
            var task = Task<bool>.Factory.StartNew(() =>
            {
                return Branch.UpdatePositionsNo();
            });
            Branch._ChangingStorePlan = true;
            try
            {
                bool res = await task;

            }
            finally
            {
                Branch._ChangingStorePlan = false;
            }
        }

        #endregion


        #region Paired Position

        /// <summary>
        /// Reorders the on-screen list first, then persists the new order. Indices come from
        /// PositionsList.Items, so this relies on the list's item order matching Branch._Positions.
        /// Example: selected rows at indices 2 and 5 moved Up pass [2, 5] to MoveAll. A position
        /// not found in the list contributes -1.
        /// </summary>
        public void MovePositions(Branch_Ex Branch, List<Position_Ex> pos2Move, MoveDirection direction, DateTime timestamp)
        {
            // Indices are collected before any move so each move uses the original position of its
            // item.
            if (direction == MoveDirection.Up)
            {
                List<int> positions = new List<int>();
                foreach (Position_Ex pos in pos2Move)
                {
                    positions.Add(PositionsList.Items.IndexOf(pos));
                }
                Branch._Positions.MoveAll(positions, Extensions.MoveDirection.Up);
            }
            else if (direction == MoveDirection.Down)
            {
                List<int> positions = new List<int>();
                foreach (Position_Ex pos in pos2Move)
                {
                    positions.Add(PositionsList.Items.IndexOf(pos));
                }
                Branch._Positions.MoveAll(positions, Extensions.MoveDirection.Down);
            }

            // Persisting is started after the local move, so the list shows the new order while
            // the database update runs.
            MovePositionsAsync(Branch, pos2Move, direction, timestamp);
        }

        /// <summary>
        /// Writes the change timestamp onto the branch, saves it, then renumbers positions in
        /// storage, all on a worker thread; any exception becomes false. No message is shown for
        /// either outcome, since the list was already reordered in memory.
        /// </summary>
        public async void MovePositionsAsync(Branch_Ex Branch, List<Position_Ex> pos2Move, MoveDirection direction, DateTime timestamp)
        {
            var task = Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    //update timestamp at branch level
                    Branch._SpChangeTimestamp = timestamp;
                    Branch.Update();
                    return Branch.UpdatePositionsNo();
                }
                catch
                {
                    return false;
                }
            });
            Branch._ChangingStorePlan = true;
            try
            {
                bool res = await task;

            }
            finally
            {
                //positions reordered in list, no update required
                Branch._ChangingStorePlan = false;
            }
        }


        #region Create Paired Position

        private void AddPairedPositionBtn_Click(object sender, RoutedEventArgs e)
        {
            // data context for button is Position_Ex
            Position_Ex pos = (sender as Button).DataContext as Position_Ex;
            // check if there is already a device drop event running
            CheckStorePlanChangeAsync(StorePlanAction.CreatePairPosition, Space, branch, pos, null, null, null, MoveDirection.None);
        }

        /// <summary>
        /// Re-queries the positions with this position's code in the selected spot. Fewer than two
        /// means no pair exists yet, so StorePlanHelper.createPairedPosition runs. Two or more, or
        /// a null query result, return a blank Position_Ex with no _ID as an "already paired"
        /// marker, which updates only the timestamp and shows nothing. Example: code 7 with one row
        /// creates a pair; with two rows nothing is created. An exception returns null and shows
        /// the error.
        /// </summary>
        public async void CreatePairPositionAsync(Workspace Space, Branch_Ex _Branch, Position_Ex position, DateTime timestamp)
        {
            var task = Task<Position_Ex>.Factory.StartNew(() =>
            {
                try
                {
                    //double check if pair position exists
                    List<Position_Ex> positionsAtCode = Position_Ex.FindByBranchSpotCode(Space._SqlFactory, _Branch._ID.Value, _Branch._SelectedSpot._ID.Value, position._Code.Value);
                    if (positionsAtCode != null && positionsAtCode.Count < 2)
                    {
                        return (StorePlanHelper.createPairedPosition(_Branch, position, timestamp, Space._SqlFactory));
                    }
                    else
                    {
                        return (new Position_Ex());
                    }
                }
                catch
                {
                    return null;
                }
            });
            _Branch._ChangingStorePlan = true;
            try
            {
                Position_Ex createdposition = await task;
                if (createdposition == null)
                {
                    MessageBox.Show("Create paired position has failed. Please try again.", "Create paired position", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    // A real creation is linked into both the _MyPositions and _Positions entries
                    // for the source position and into the passed object, so bindings on any copy
                    // show the pair.
                    if (createdposition._ID != null)
                    {
                        branch._MyPositions.Add(createdposition);
                        Position_Ex oldPos = _Branch._MyPositions.FirstOrDefault(i => i._ID == position._ID);
                        oldPos._PairedPosition = createdposition;
                        oldPos._PairPositionID = createdposition._ID;
                        
                        Position_Ex oldPos1 = _Branch._Positions.FirstOrDefault(i => i._ID == position._ID);
                        oldPos1._PairedPosition = createdposition;
                        oldPos1._PairPositionID = createdposition._ID;
                        position._PairedPosition = createdposition;
                    }
                    // Runs for the "already paired" marker too, so the local timestamp moves
                    // forward even when nothing was created.
                    branch._SpChangeTimestamp = timestamp;                    
                }
            }
            finally
            {
                _Branch._ChangingStorePlan = false;
            }
        }
        #endregion

        #region Delete Paired Position

        private void CntxDeletePairedPosition_Click(object sender, RoutedEventArgs e)
        {
            // The menu item's DataContext is the main position whose pair is to be deleted;
            // confirmation is asked before the change is checked.
            Position_Ex pos = (e.Source as MenuItem).DataContext as Position_Ex;
            if (pos != null)
            {
                if (MessageBox.Show("Are you sure you want to delete paired position?", "Delete paired position",
                         MessageBoxButton.YesNo,MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    CheckStorePlanChangeAsync(StorePlanAction.DeletePairedPosition, Space, branch, pos, null, null, null, MoveDirection.None);
                }   
            }
        }

        /// <summary>
        /// Deletes the pair only when exactly two positions share the code in the selected spot,
        /// taking the one whose ID differs from the given position. It deletes that position and
        /// clears the pair ID on the main position. It then stamps the main position's
        /// _LastChangeTimestamp in milliseconds, passes the same value to
        /// MyServices.UpdateOverlayTimestampByStoreDevice when branch and device IDs are set, and
        /// saves the branch timestamp. Returns the deleted position, a blank Position_Ex when no
        /// pair was found, or null on exception.
        /// </summary>
        public async void DeletePairedPositionAsync(Workspace Space, Branch_Ex _Branch, Position_Ex position, DateTime timestamp)
        {
            var task = Task<Position_Ex>.Factory.StartNew(() =>
            {
                try
                {
                    List<Position_Ex> positionsAtCode = Position_Ex.FindByBranchSpotCode(Space._SqlFactory, _Branch._ID.Value, _Branch._SelectedSpot._ID.Value, position._Code.Value);
                    //check if pair position exists
                    if (positionsAtCode != null && positionsAtCode.Count == 2)
                    {
                        // With exactly two rows for the code, the row that is not the main
                        // position is its pair.
                        Position_Ex pairedPosition = positionsAtCode.Find(i => i._ID != position._ID);

                        if (pairedPosition != null)
                        {
                            //first delete paired position
                            pairedPosition.Delete();

                            //remove id of paired position for existing position
                            position._PairPositionID = null;
                            // Saved before the timestamp step so the cleared pair ID is stored
                            // even if the later update or service call throws.
                            position.Update();

                            if (position != null)
                            {
                                //update last timestamp at device level
                                long lastChangeTimestamp = TimeHelper.TimeInMillis;
                                position._LastChangeTimestamp = lastChangeTimestamp;
                                position.Update();
                                //update war timestamp at devicestandard level
                                if (position._BranchID != null && position._DeviceID != null)
                                {
                                    MyServices ms = new MyServices();
                                    ms.UpdateOverlayTimestampByStoreDevice(position._BranchID.ToString(), position._DeviceID.ToString(), lastChangeTimestamp, Space._Environment);
                                }
                            }

                            //update timestamp at branch level
                            _Branch._SpChangeTimestamp = timestamp;
                            _Branch.Update();
                            return (pairedPosition);
                        }
                        else
                        {
                            return (new Position_Ex());
                        }
                    }
                    else
                    {
                        return (new Position_Ex());
                    }

                }
                catch
                {
                    return null;
                }
            });
            _Branch._ChangingStorePlan = true;
            try
            {
                Position_Ex pairedPos = await task;
                if (pairedPos == null)
                {
                    MessageBox.Show("Create paired position has failed. Please try again.", "Create paired position", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    // The blank marker has no _ID, so only the timestamp is updated when nothing
                    // was deleted.
                    if (pairedPos._ID != null)
                    {
                        //end remove pos
                        branch._MyPositions.Remove(pairedPos);
                        // The _MyPositions entry and the passed object may differ, so the pair
                        // link is cleared on both.
                        Position_Ex oldPos = _Branch._MyPositions.FirstOrDefault(i => i._ID == position._ID);
                        oldPos._PairedPosition = null;
                        oldPos._PairPositionID = null;

                        position._PairedPosition = null;
                        position._PairPositionID = null;

                    }
                    branch._SpChangeTimestamp = timestamp;
                }
            }
            finally
            {
                _Branch._ChangingStorePlan = false;
                CollectionViewSource.GetDefaultView(Devices2AddListView.ItemsSource).Refresh();
            }
        }


        #endregion

        private void PairDevicesComboBox_DragEnter(object sender, DragEventArgs e)
        {
            // Same drag-enter rule as the main device combo: only "Device" payloads from another
            // element are accepted.
            if (!e.Data.GetDataPresent("Device") ||
                sender == e.Source)
            {
                e.Effects = DragDropEffects.None;
            }
        }

        private void PairDevicesComboBox_Drop(object sender, DragEventArgs e)
        {
            // The combo sits on the main position's row, so the dropped device goes to its
            // _PairedPosition. Rows without a pair ID ignore the drop.
            if (e.Data.GetDataPresent("Device"))
            {
                Device_Ex dev = e.Data.GetData("Device") as Device_Ex;
                ComboBox cmb = sender as ComboBox;
                Position_Ex current = cmb.DataContext as Position_Ex;

                if (current != null && current._PairPositionID != null)
                {
                    Position_Ex position = current._PairedPosition;
                    // check if there is already a device drop event running
                    CheckStorePlanChangeAsync(StorePlanAction.AddPair, Space, branch, position, dev, null, null, MoveDirection.None);                    
                }
            }
        }

        /// <summary>
        /// Same open-drop-down and changingDevice rules as ComboBox_SelectionChanged, but the
        /// previous device is written back to the paired position found in _MyPositions through
        /// _PairPositionID. If no paired position is found, null is passed on, and the check ends
        /// as Error with a failure message.
        /// </summary>
        private void PairDevicesComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((sender as ComboBox).IsDropDownOpen)
            {
                if (!changingDevice)
                {
                    changingDevice = true;
                    ComboBox cmb = sender as ComboBox;
                    Device_Ex dev = cmb.SelectedItem as Device_Ex;
                    Position_Ex position = (sender as ComboBox).DataContext as Position_Ex;
                    Position_Ex actualPosition = branch._MyPositions.Find(i => i._ID == position._PairPositionID);

                    //se memorizeaza deviceu curent al pozitiei pentru a fi restaurat
                    if (e.RemovedItems.Count > 0)
                    {
                        if (actualPosition != null)
                        {
                            actualPosition._DeviceID = (e.RemovedItems[0] as Device_Ex)._ID;

                        }
                    }
                    else
                    {
                        if (actualPosition != null)
                        {
                            actualPosition._DeviceID = null;
                        }
                    }

                    // check if there is already a device drop event running
                    CheckStorePlanChangeAsync(StorePlanAction.AddPair, Space, branch, actualPosition, dev, null, null, MoveDirection.None);
                    changingDevice = false;
                }
                else
                {
                    changingDevice = false;
                }
            }
        }

        /// <summary>
        /// Attaches the device to the paired position through StorePlanHelper.addPairedDevice. The
        /// main position is found in _Positions as the one whose _PairPositionID equals this
        /// position's ID. On failure the paired position's _DeviceID is restored on the passed
        /// object and its _MyPositions entry. On success the timestamp is kept, the device is added
        /// to the lists, and the main position's _HasPairedDeviceID is set and announced so its row
        /// updates.
        /// </summary>
        public async void AddPairDeviceAsync(Workspace Space, Branch_Ex _Branch, Position_Ex position, 
            Device_Ex device, string oldPairDeviceID, DateTime timestamp)
        {
            var task = Task<bool>.Factory.StartNew(() =>
            {
                //mainposition
                Position_Ex mainPosition = _Branch._Positions.FirstOrDefault(i => i._PairPositionID == position._ID);
                if (StorePlanHelper.addPairedDevice(position, mainPosition, device._ID.Value, _Branch, timestamp, Space._Environment, false))
                    return (true);
                else
                {
                    // restore the device for this position
                    if (oldPairDeviceID != null)
                    {
                        position._DeviceID = new Guid(oldPairDeviceID);
                        Position_Ex oldPos1 = _Branch._MyPositions.FirstOrDefault(i => i._ID == position._ID);                        
                        // The entry is dereferenced without a null check, so the paired position
                        // must be present in _MyPositions.
                        oldPos1._DeviceID = new Guid(oldPairDeviceID);
                    }
                    else
                    {
                        position._DeviceID = null;
                        Position_Ex oldPos1 = _Branch._MyPositions.FirstOrDefault(i => i._ID == position._ID);                        
                        oldPos1._DeviceID = null;
                    }

                    return (false);
                }
            });
            _Branch._ChangingStorePlan = true;
            try
            {
                bool res = await task;

                if (!res)
                {
                    MessageBox.Show("Add paired device has failed. Please try again.", "Add pair device", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    branch._SpChangeTimestamp = timestamp;
                    branch.AddDeviceToAllPositionsList(position, device);
                    Position_Ex mainPos = branch._Positions.FirstOrDefault(i => i._PairPositionID == position._ID);
                    if (mainPos != null)
                    {
                        mainPos._HasPairedDeviceID = true;
                        mainPos.SendPropertyChanged("_HasPairedDeviceID");
                    }
                }
            }
            finally
            {
                _Branch._ChangingStorePlan = false;
                CollectionViewSource.GetDefaultView(Devices2AddListView.ItemsSource).Refresh();
            }
        }



        private void CntxRemovePairDevice_Click(object sender, RoutedEventArgs e)
        {
            // The menu sits on the main position's row; the paired position is looked up in
            // _MyPositions by _PairPositionID. A confirmation is asked only when that pair
            // actually has a device.
            Position_Ex pos = (e.Source as MenuItem).DataContext as Position_Ex;
            Position_Ex actualPos = branch._MyPositions.Find(i => i._ID == pos._PairPositionID);
            if (actualPos != null && pos != null)
            {
                if (actualPos._DeviceID != null)
                {
                    if (MessageBox.Show("Are you sure you want to remove paired device?", "Remove paired device",
                             MessageBoxButton.YesNo,MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        CheckStorePlanChangeAsync(StorePlanAction.RemovePair, Space, branch, actualPos, null, null, null, MoveDirection.None);
                    }
                }
            }

        }

        /// <summary>
        /// Detaches the paired position's device through StorePlanHelper.removePairedDevice. The
        /// main position is found in _MyPositions here, while AddPairDeviceAsync uses _Positions.
        /// On failure only the passed object's _DeviceID is restored. On success the timestamp is
        /// kept, the device is removed from the lists, and _HasPairedDeviceID is cleared on the
        /// main entry in _Positions.
        /// </summary>
        public async void RemovePairDeviceAsync(Workspace Space, Branch_Ex _Branch, Position_Ex position, string oldPairDeviceID, DateTime timestamp)
        {
            var task = Task<bool>.Factory.StartNew(() =>
            {
                //mainposition
                Position_Ex mainPosition = _Branch._MyPositions.Find(i => i._PairPositionID == position._ID);
                if (StorePlanHelper.removePairedDevice(position, mainPosition, _Branch, timestamp, Space._Environment, false))
                {

                    return (true);
                }
                else
                {
                    // restore the device for this position
                    if (oldPairDeviceID != null)
                        position._DeviceID = new Guid(oldPairDeviceID);
                    else
                        position._DeviceID = null;

                    return (false);
                }
            });
            _Branch._ChangingStorePlan = true;
            try
            {
                bool res = await task;
                if (!res)
                {
                    MessageBox.Show("Remove paired device has failed. Please try again.", "Remove paired device", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    branch._SpChangeTimestamp = timestamp;
                    branch.RemovePosDeviceFromLists(position);
                    Position_Ex mainPos = branch._Positions.FirstOrDefault(i => i._PairPositionID == position._ID);
                    if (mainPos != null)
                    {
                        mainPos._HasPairedDeviceID = false;
                        mainPos.SendPropertyChanged("_HasPairedDeviceID");
                    }
                }
            }
            finally
            {
                _Branch._ChangingStorePlan = false;
                CollectionViewSource.GetDefaultView(Devices2AddListView.ItemsSource).Refresh();
            }
        }


        #endregion #region Paired Position

        #endregion



    }
}

/*
 * Shows a list of branches beside a branch data pane and reacts to workspace property changes by
 * resizing the two columns or refreshing the device filter. The Workspace is read from the
 * DataContext, and its PropertyChanged subscription is made only when the control loads. Button
 * and context-menu handlers take the Branch_Ex from the clicked element's DataContext and pass it
 * to async helpers. Each helper runs the blocking sync, upload, open or delete work on a
 * thread-pool task and shows a message box on failure. A busy flag on the branch is set while the
 * task is awaited and cleared in a finally block. Opened floor plans are cached on disk under the
 * work folder, keyed by branch ID and floor plan version.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using BririLor;
using System.Diagnostics;
using Microsoft.WindowsAzure.Storage.Blob;
using System.IO;
namespace BriveTec
{
    /// <summary>
    /// Interaction logic for BranchesControl.xaml
    /// </summary>
    public partial class BranchesControl : UserControl
    {
        /// <summary>
        /// Null when the DataContext is not a Workspace; the click handlers dereference it without
        /// a check, so the DataContext must be set before they run.
        /// </summary>
        private Workspace Space
        {
            get
            {
                return DataContext as Workspace;
            }
        }

        public BranchesControl()
        {
            InitializeComponent();
            this.Loaded += BranchesControl_Loaded;
        }

        void BranchesControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (Space != null)
            {
                // Removing before adding keeps a single subscription when Loaded fires more than
                // once, for example after the control re-enters the visual tree.
                Space.PropertyChanged -= Space_PropertyChanged;
                Space.PropertyChanged += Space_PropertyChanged;
            }
        }

        void Space_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Property names are matched as literal strings, so they must equal the names the
            // Workspace raises, as SendPropertyChanged("_SelectedBranch") does further down.
            if (e.PropertyName == "_StorePlanShowDevices")
            {
                if (Space._StorePlanShowDevices)
                {
                    // A star width of 0 against 100 collapses the store list and gives the data
                    // pane the full width; the else branch restores a 40/60 split.
                    StoresColumn.Width = new GridLength(0, GridUnitType.Star);
                    StoreDataColumn.Width = new GridLength(100, GridUnitType.Star);
                    MySplitter.Visibility = Visibility.Collapsed;
                }
                else
                {
                    StoresColumn.Width = new GridLength(40, GridUnitType.Star);
                    StoreDataColumn.Width = new GridLength(60, GridUnitType.Star);
                    MySplitter.Visibility = Visibility.Visible;
                }
            }

            if (e.PropertyName == "_SelectedBranch")
            {
                // The device list is filtered again whenever the selected branch or the device
                // search changes.
                branchDataControl.setDeviceListFilter();
            }

            if (e.PropertyName == "_StorePlanSearchedDevices")
            {
                branchDataControl.setDeviceListFilter();
            }
        }

        private void SyncBranchBtn_Click(object sender, RoutedEventArgs e)
        {
            Button sourceButton = sender as Button;
            Branch_Ex store = sourceButton.DataContext as Branch_Ex;
            if (store != null)
            {
                SyncStoreAsync(Space, store);
            }
        }

        /// <summary>
        /// The task is started before the busy flag is set, so the sync may already be running; a
        /// false result from SyncBranch brings up the warning.
        /// </summary>
        public async void SyncStoreAsync(Workspace space, Branch_Ex branch)
        {
            var task = Task<bool>.Factory.StartNew(() =>
            {
                return space.SyncBranch(branch._ID.ToString());
            });

            branch._SyncingBranch = true;
            try
            {
                var result = await task;
                if (result == false)
                {
                    MessageBox.Show("Synchronization failed. Please try again.", "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            finally
            {
                // Clearing the flag in finally keeps the branch from staying busy if awaiting the
                // task throws.
                branch._SyncingBranch = false;
            }
        }

        /// <summary>
        /// Runs before the list handles the click, so it can cancel a change of branch while the
        /// current branch has unsaved position changes.
        /// </summary>
        private void BranchList_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            FrameworkElement elt = (FrameworkElement)e.OriginalSource;
            Branch_Ex newBranch = elt.DataContext as Branch_Ex;

            if (newBranch != null)
            {
                // With no current selection, a click on the same branch, or no pending changes,
                // nothing happens here and the click passes through.
                if (Space._SelectedBranch != null)
                {
                    //2n click on another store
                    if (newBranch != Space._SelectedBranch && Space._SelectedBranch._HasPosChanges == true)
                    {
                        if (MessageBox.Show("You have unsaved changes…\n\nPress OK to continue, or Cancel to return. ",
                                            "Store plan - Unsaved data",
                                            MessageBoxButton.OKCancel,
                                            MessageBoxImage.Warning) == MessageBoxResult.OK)
                        {
                            // Confirming discards the old branch's change flag, makes the clicked
                            // branch current and raises the change, which triggers the filter
                            // refresh in Space_PropertyChanged.
                            Space._SelectedBranch._HasPosChanges = false;
                            Space._SelectedBranch = newBranch;
                            Space.SendPropertyChanged("_SelectedBranch");
                        }
                        else
                        {
                            // Marking the event handled stops the click from reaching the list, so
                            // the current branch stays selected.
                            e.Handled = true;
                        }
                    }
                }
            }
        }

        private void UploadFloorPlanCntx_Click(object sender, RoutedEventArgs e)
        {
            Branch_Ex store = (e.Source as MenuItem).DataContext as Branch_Ex;
            if (store != null)
            {
                var fd = new System.Windows.Forms.OpenFileDialog();
                fd.Multiselect = false;
                // The filter allows the same four extensions that IsFloorPlanFile accepts when a
                // floor plan is opened.
                fd.Filter = "Files (*.PDF;*.JPG;*.JPEG;*.PNG)|*.PDF;*.JPG;*.JPEG;*.PNG";
                fd.Title = "File Browser";
                var result = fd.ShowDialog();
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    var filepath = fd.FileName;
                    UploadFloorPlanAsync(store, filepath);
                }
            }
        }

        /// <summary>
        /// A null blob from UploadFloorPlan counts as failure; a non-null blob is stored so that a
        /// later open uses it without listing the container.
        /// </summary>
        public async void UploadFloorPlanAsync(Branch_Ex store, String filepath)
        {
            var task = Task<CloudBlockBlob>.Factory.StartNew(() =>
            {
                return store.UploadFloorPlan(filepath);
            });

            store._UploadingFloorPlan = true;
            try
            {
                var result = await task;
                if (result != null)
                {
                    store._MyFloorPlanBlob = result;
                }
                else
                {
                    MessageBox.Show("Upload Attachment has failed. Please try again.", "Upload Attachment", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            finally
            {
                store._UploadingFloorPlan = false;
            }
        }

        private void OpenFloorPlanBtn_Click(object sender, RoutedEventArgs e)
        {
            Branch_Ex store = (e.Source as Button).DataContext as Branch_Ex;
            if (store != null)
            {
                OpenFloorPlanAsync(Space, store);
            }
        }

        /// <summary>
        /// The Space parameter hides the Space property, so the path is built from the workspace
        /// passed in by the caller.
        /// </summary>
        public async void OpenFloorPlanAsync(Workspace Space, Branch_Ex store)
        {
            var task = Task<Boolean>.Factory.StartNew(() =>
            {
                try
                {
                    // With no blob known yet, it looks under the "<country
                    // name>/FloorPlans/<branch ID>" prefix in the branch's container.
                    if (store._MyFloorPlanBlob == null)
                    {
                        var subdirectory = store._Container.GetDirectoryReference(store._MyCountry._Name + "/FloorPlans/" + store._ID.ToString());
                        CloudBlockBlob myFloorPlanBlob = null;
                        // A non-flat listing returns only direct children; virtual subdirectories
                        // are removed by the CloudBlockBlob filter, and if several blobs match,
                        // the last one listed wins.
                        foreach (var BlobItem in subdirectory.ListBlobs(false, BlobListingDetails.None).Where(blobItem => blobItem is CloudBlockBlob))
                        {
                            myFloorPlanBlob = BlobItem as CloudBlockBlob;
                        }
                        if (myFloorPlanBlob != null)
                        {
                            if (myFloorPlanBlob.Exists())
                            {
                                // Metadata is filled only by FetchAttributes. The version comes
                                // from the "Version" key, then "version", then "0". A non-numeric
                                // or out-of-range value makes Convert.ToInt16 throw, which the
                                // catch turns into false.
                                myFloorPlanBlob.FetchAttributes();
                                if (myFloorPlanBlob.Metadata != null)
                                {
                                    var version = myFloorPlanBlob.Metadata.ContainsKey("Version") ? myFloorPlanBlob.Metadata["Version"] : (myFloorPlanBlob.Metadata.ContainsKey("version") ? myFloorPlanBlob.Metadata["version"] : "0");
                                    store._MyFloorPlanVersion = Convert.ToInt16(version);
                                }
                                store._MyFloorPlanBlob = myFloorPlanBlob;
                            }
                        }
                    }
                    if (store._MyFloorPlanBlob != null)
                    {
                        // Takes the last path segment of the blob name, e.g.
                        // "X/FloorPlans/7/plan.pdf" becomes "plan.pdf".
                        string fileName = Path.GetFileName(store._MyFloorPlanBlob.Name.Split('/').Last());
                        if (!IsFloorPlanFile(fileName))
                        {
                            return false;
                        }
                        if (File.Exists(Space._WorkFolder + @"\FloorPlans\" + store._ID.ToString() + @"\" + store._MyFloorPlanVersion.ToString() + @"\" + fileName))
                        {
                            Process.Start(Space._WorkFolder + @"\FloorPlans\" + store._ID.ToString() + @"\" + store._MyFloorPlanVersion.ToString() + @"\" + fileName);
                        }
                        else
                        {
                            if (Directory.Exists(Space._WorkFolder + @"\FloorPlans\" + store._ID.ToString()))
                            {
                                // Deleting the whole branch folder drops older version folders,
                                // e.g. the folder for version 2 when version 3 is downloaded, so
                                // only the current version stays cached.
                                Directory.Delete(Space._WorkFolder + @"\FloorPlans\" + store._ID.ToString(), true);
                            }
                            Directory.CreateDirectory(Space._WorkFolder + @"\FloorPlans\" + store._ID.ToString() + @"\" + store._MyFloorPlanVersion.ToString());
                            store._MyFloorPlanBlob.DownloadToFile(Path.Combine(Space._WorkFolder + @"\FloorPlans\" + store._ID.ToString() + @"\" + store._MyFloorPlanVersion.ToString() + @"\" + fileName), FileMode.Create);
                            Process.Start(Space._WorkFolder + @"\FloorPlans\" + store._ID.ToString() + @"\" + store._MyFloorPlanVersion.ToString() + @"\" + fileName);
                        }
                    }
                    // When no blob is found, nothing is opened and true is returned, so no message
                    // appears.
                    return true;
                }
                catch
                {
                    // Any storage, file or conversion exception ends as false and produces the
                    // generic error message.
                    return false;
                }
            });

            // The upload flag also serves as the busy flag while a floor plan is being opened.
            store._UploadingFloorPlan = true;
            try
            {
                var result = await task;
                if (result == false)
                {
                    MessageBox.Show("Failed to open PDF file. Please try again.", "Open File", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            finally
            {
                store._UploadingFloorPlan = false;
            }
        }

        /// <summary>
        /// The check ignores case, so "Plan.PDF" passes; a name with no extension yields "" and
        /// fails.
        /// </summary>
        private static bool IsFloorPlanFile(string fileName)
        {
            if (String.IsNullOrEmpty(fileName))
            {
                return false;
            }
            string extension = Path.GetExtension(fileName);
            return new[] { ".pdf", ".jpg", ".jpeg", ".png" }.Contains(extension, StringComparer.OrdinalIgnoreCase);
        }

        private void DeleteFloorPlanCntx_Click(object sender, RoutedEventArgs e)
        {
            Branch_Ex store = (e.Source as MenuItem).DataContext as Branch_Ex;
            if (store != null)
            {
                if (MessageBox.Show("Delete Attachment file for Store " + store._Name + "?",
                                   "Delete Attachment",
                                   MessageBoxButton.YesNo,
                                   MessageBoxImage.Warning) == MessageBoxResult.Yes)
                {
                    DeleteFloorPlanAsync(store, Space._WorkFolder);
                }
            }
        }

        /// <summary>
        /// True from DeleteFloorPlan means success; the workspace's work folder is passed through
        /// to it unchanged.
        /// </summary>
        public async void DeleteFloorPlanAsync(Branch_Ex store, String workFolder)
        {
            var task = Task<Boolean>.Factory.StartNew(() =>
            {
                return store.DeleteFloorPlan(workFolder);
            });

            store._UploadingFloorPlan = true;
            try
            {
                var result = await task;
                if (result == true)
                {
                    // Clearing the cached blob makes the next open list the container again
                    // instead of using the deleted blob.
                    store._MyFloorPlanBlob = null;
                }
                else
                {
                    MessageBox.Show("Delete Attachment has failed. Please try again.", "Delete Attachment", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            finally
            {
                store._UploadingFloorPlan = false;
            }
        }
    }
}

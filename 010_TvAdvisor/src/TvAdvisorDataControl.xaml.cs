/*
 * A WPF user control that lets the user add, delete, rename, filter and reorder the video
 * categories held in the bound advisor's _VideoCategs collection. Button and context-menu handlers
 * check input on the UI thread, then pass the storage work to an async method that runs it on a
 * background task through Task.Factory.StartNew. While that task runs, a busy flag on the advisor
 * (or _Deleting on the category) is set, and a finally block clears it. After the await, the
 * result is applied to the collection or reported in a MessageBox. Background tasks report their
 * outcome through return values rather than exceptions: null or false means failure, and for add
 * and rename an empty PmAppData_Ex means the name is a duplicate.
 */
using BririLor;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using TvAdvisorLib;

namespace TvAdvisor
{
    /// <summary>
    /// Interaction logic for TvAdvisorDataControl.xaml
    /// </summary>
    public partial class TvAdvisorDataControl : UserControl
    {
        /// <summary>
        /// Backs the tvAdvSpace property and is registered under that same name with no default
        /// metadata, so the value stays null until something sets it.
        /// </summary>
        public static readonly DependencyProperty SpaceProperty = DependencyProperty.Register("tvAdvSpace", typeof(TvAdvisorSpace), typeof(TvAdvisorDataControl));

        /// <summary>
        /// Uses an `as` cast, so this is null when DataContext is not a TvAdvisor_Ex; every handler
        /// below expects a TvAdvisor_Ex DataContext.
        /// </summary>
        public TvAdvisorLib.TvAdvisor_Ex TvAdvisor { get { return DataContext as TvAdvisorLib.TvAdvisor_Ex; } }

        public TvAdvisorLib.TvAdvisorSpace tvAdvSpace
        {
            get { return (TvAdvisorLib.TvAdvisorSpace)GetValue(SpaceProperty); }
            set { SetValue(SpaceProperty, value); }
        }

        public TvAdvisorDataControl()
        {
            InitializeComponent();
        }

        private void SaveNewVideoCategBtn_Click(object sender, RoutedEventArgs e)
        {
            // The null-coalesce turns a null name into a blank one; whitespace-only input trims to
            // "" and shows the prompt instead of saving.
            if (!string.IsNullOrEmpty((TvAdvisor._NewVideoCategName ?? string.Empty).Trim()))
            {
                // The call is not awaited, so the click handler returns at once while the save
                // continues.
                SaveNewVideoCategAsync(TvAdvisor, TvAdvisor._NewVideoCategName.Trim());
            }
            else
            {
                MessageBox.Show("Please fill Name first", "Save", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// The background task returns one of three results: the inserted row on success, an empty
        /// PmAppData_Ex when the name is taken, or null when an exception occurred.
        /// </summary>
        public async void SaveNewVideoCategAsync(TvAdvisorLib.TvAdvisor_Ex tvAdvisor, string name)
        {
            var task = Task.Factory.StartNew(() =>
                {
                    try
                    {
                        var storage = tvAdvisor.tvAdvisorSpace.PmSpace._SqlFactory;
                        // Loads every data row of this advisor's packet so that the new name can
                        // be compared with the existing categories; the comparison is an exact,
                        // case-sensitive match on the trimmed name.
                        var l = PmAppData_Ex.FindByAppPacket(storage, tvAdvisor._ID.Value);
                        if (l != null && l.Count > 0)
                        {
                            if (l.Where(i => i._Type == TvAdvisorLib.TvAdvisor_Ex.DataObjectType.VIDEO_CATEG && i._Name == name).FirstOrDefault() != null)
                            {
                                // This marker leaves _ID unset, and the continuation tells it
                                // apart from a real insert by checking _ID.
                                return new PmAppData_Ex();
                            }
                        }
                        var appData = new PmAppData_Ex();
                        appData._ID = Guid.NewGuid();
                        // The new row is linked to the advisor through both _AppContentID and
                        // _AppObjectID.
                        appData._AppContentID = tvAdvisor._ID;

                        appData._Type = TvAdvisorLib.TvAdvisor_Ex.DataObjectType.VIDEO_CATEG;
                        appData._Value = name;
                        appData._AppObjectID = tvAdvisor._ID;
                        appData._IsFile = false;
                        appData._Name = name;
                        appData._Hash = null;
                        // Numbering starts at zero, so with 3 categories the new one gets _No 3,
                        // which is the index it takes after the Add below.
                        appData._No = tvAdvisor._VideoCategs.Count;
                        appData._IsPacketMedia = false;
                        // The insert goes through the advisor's SqlFactory, while the duplicate
                        // lookup above used the space's _SqlFactory.
                        appData.SqlFactory = tvAdvisor.SqlFactory;
                        appData.Insert();
                        return appData;
                    }
                    catch
                    {
                        // Any exception is swallowed here and becomes null, which shows the
                        // generic failure message.
                        return null;
                    }
                }
                );
            // The flag is raised on the UI thread after the task has started; the finally block
            // clears it whatever the outcome.
            TvAdvisor._SavingNewVideoCateg = true;
            try
            {
                var newPmAppData = await task;
                if (newPmAppData != null)
                {
                    // A real _ID means the row was inserted; an unset or empty one is the
                    // duplicate marker.
                    if (newPmAppData._ID != null && newPmAppData._ID != Guid.Empty)
                    {
                        tvAdvisor._VideoCategs.Add(newPmAppData);
                        // The input is cleared only on success, so after a duplicate or a failure
                        // the user keeps the typed name.
                        tvAdvisor._NewVideoCategName = null;
                    }
                    else
                    {
                        MessageBox.Show("Category with same name already exist", "Save", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                }
                else
                {
                    MessageBox.Show("Create Category failed. Please try again", "Save", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
            finally
            {
                TvAdvisor._SavingNewVideoCateg = false;
            }
        }

        private void VideoCategCntxDelete_Click(object sender, RoutedEventArgs e)
        {
            var result = MessageBox.Show("Are you sure you want to delete Video Category?", "Delete", MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.Yes)
            {
                // The category comes from the MenuItem's DataContext, meaning the list item whose
                // context menu was opened.
                var videoCateg = (sender as MenuItem).DataContext as PmAppData_Ex;
                DeleteVideoCategAsync(TvAdvisor, videoCateg);
            }
        }

        /// <summary>
        /// Runs in the background and deletes the category's child rows first, then the category
        /// row; it returns true on success and false on any exception.
        /// </summary>
        public async void DeleteVideoCategAsync(TvAdvisorLib.TvAdvisor_Ex tvAdvisor, PmAppData_Ex videoCateg)
        {
            var task = Task.Factory.StartNew(() =>
            {
                try
                {
                    var storage = tvAdvisor.tvAdvisorSpace.PmSpace._SqlFactory;
                    // Loads the rows whose object is this category, such as its videos and its
                    // icon.
                    var l = PmAppData_Ex.FindByAppPacketObject(storage, tvAdvisor._ID.Value, videoCateg._ID.Value);
                    if (l != null && l.Count > 0)
                    {
                        var delVs = l.FindAll(i => i._Type == TvAdvisorLib.TvAdvisor_Ex.DataObjectType.VIDEO);
                        if (delVs != null && delVs.Count > 0)
                        {
                            // Videos are removed as one batch through the advisor, while the icon
                            // row is deleted directly.
                            tvAdvisor.RemoveVideos(delVs);
                        }
                        var delVi = l.Find(i => i._Type == TvAdvisorLib.TvAdvisor_Ex.DataObjectType.VIDEO_CATEG_ICON);
                        if (delVi != null)
                        {
                            delVi.Delete();
                        }
                    }
                    // The category row is deleted even when no child rows were found.
                    videoCateg.Delete();

                    var services = new BririLor.MyServices.MyServices();
                    // The result of this call is not inspected, so true is returned based only on
                    // the deletes above.
                    services.UpdatePositionsLastSyncTimestampFromAppPacketAsync(tvAdvisor._ID.ToString(), tvAdvisor.tvAdvisorSpace.PmSpace._Environment);

                    return true;
                }
                catch
                {
                    return false;
                }
            });
            videoCateg._Deleting = true;
            try
            {
                if (await task)
                {
                    // The item leaves the in-memory list only after the storage delete has
                    // succeeded.
                    tvAdvisor._VideoCategs.Remove(videoCateg);
                }
                else
                {
                    MessageBox.Show("Delete Category failed. Please try again", "Save", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
            finally
            {
                videoCateg._Deleting = false;
            }

        }

        private void VideoCategCntxRefresh_Click(object sender, RoutedEventArgs e)
        {
            // Clears the selected category's videos and icon, then reloads them; it works on the
            // current selection, not on the item the menu was opened on.
            if (TvAdvisor._SelectedVideoCateg != null)
            {
                TvAdvisor._CategVideos = new ObservableCollection<PmAppData_Ex>();
                TvAdvisor._CategIcon = null;
                TvAdvisor.LoadVideoCategDataAsync(TvAdvisor._SelectedVideoCateg._ID.Value);
            }
        }

        /// <summary>
        /// Holds the category chosen from the rename menu between opening the popup and confirming;
        /// it is cleared when the popup closes or a rename succeeds.
        /// </summary>
        PmAppData_Ex videoCateg2Rename;
        private void VideoCategCntxRename_Click(object sender, RoutedEventArgs e)
        {
            var videoCateg = (sender as MenuItem).DataContext as PmAppData_Ex;
            videoCateg2Rename = videoCateg; 
            renameVideoCategTxtBox.Text = videoCateg._Name;
            renameVideoCategPopup.Visibility = System.Windows.Visibility.Visible;
        }

        private void CloseRenameVideoCategPopup_Click(object sender, RoutedEventArgs e)
        {
            renameVideoCategTxtBox.Text = null;
            videoCateg2Rename = null;
            renameVideoCategPopup.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void RenameVideoCategBtn_Click(object sender, RoutedEventArgs e)
        {
            // Whitespace-only text trims to empty and shows the prompt.
            if (!string.IsNullOrEmpty(renameVideoCategTxtBox.Text.Trim()))
            {
                RenameVideoCategAsync(TvAdvisor, videoCateg2Rename, renameVideoCategTxtBox.Text.Trim());
            }
            else
            {
                MessageBox.Show("Please fill Name first", "Save", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Same three-way result as the add: the renamed category, an empty marker for a duplicate
        /// name, or null on an exception.
        /// </summary>
        public async void RenameVideoCategAsync(TvAdvisorLib.TvAdvisor_Ex tvAdvisor, PmAppData_Ex videoCateg, string name)
        {
            var task = Task.Factory.StartNew(() =>
                {
                    try
                    {
                        var storage = tvAdvisor.tvAdvisorSpace.PmSpace._SqlFactory;
                        var l = PmAppData_Ex.FindByAppPacket(storage, tvAdvisor._ID.Value);
                        if (l != null && l.Count > 0)
                        {
                            // The category being renamed is itself in this list, so renaming
                            // "News" to "News" also counts as a duplicate.
                            if (l.Where(i => i._Type == TvAdvisorLib.TvAdvisor_Ex.DataObjectType.VIDEO_CATEG && i._Name == name).FirstOrDefault() != null)
                            {
                                return new PmAppData_Ex();
                            }
                        }

                        // Fetched before the update and used only to decide whether to call the
                        // sync-timestamp service, which happens only when the category has child
                        // rows.
                        var l1 = PmAppData_Ex.FindByAppPacketObject(tvAdvisor.tvAdvisorSpace.PmSpace._SqlFactory, tvAdvisor._ID.Value, videoCateg._ID.Value);

                        videoCateg._Value = name;
                        videoCateg._Name = name;
                        // The name is changed in place on the same instance that the UI list
                        // holds, so the list shows the new name without any re-add.
                        videoCateg.Update();

                        if (l1 != null && l1.Count > 0)
                        {
                            var services = new BririLor.MyServices.MyServices();
                            services.UpdatePositionsLastSyncTimestampFromAppPacketAsync(tvAdvisor._ID.ToString(), tvAdvisor.tvAdvisorSpace.PmSpace._Environment);
                        }
                        // Returning the category, which carries its real _ID, signals success to
                        // the continuation.
                        return videoCateg;
                    }
                    catch
                    {
                        return null;
                    }
                }
                );
            TvAdvisor._RenamingVideoCateg = true;
            try
            {
                var newPmAppData = await task;
                if (newPmAppData != null)
                {
                    if (newPmAppData._ID != null && newPmAppData._ID != Guid.Empty)
                    {
                        TvAdvisor._RenamingVideoCateg = false;
                        renameVideoCategTxtBox.Text = null;
                        videoCateg2Rename = null;
                        // The popup closes only on success; after a duplicate or a failure it
                        // stays open with the text still in it.
                        renameVideoCategPopup.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        MessageBox.Show("Category with same name already exist", "Save", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                }
                else
                {
                    MessageBox.Show("Rename Category failed. Please try again", "Save", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
            finally
            {
                TvAdvisor._RenamingVideoCateg = false;
            }
        }

        private void SearchVideoCategListTxt_TextChanged(object sender, TextChangedEventArgs e)
        {
            // If the "VideoCategsVS" resource is missing or has no View, typing has no effect.
            var videoCategsViewSource = FindResource("VideoCategsVS") as CollectionViewSource;
            if (videoCategsViewSource != null)
            {
                var videoCategsCollectionView = videoCategsViewSource.View;
                if (videoCategsCollectionView != null)
                {
                    if (videoCategsCollectionView.Filter != new Predicate<object>(VideoCategsListFilter))
                    {
                        videoCategsCollectionView.Filter = new Predicate<object>(VideoCategsListFilter);
                    }
                    // Refresh runs the filter again over every item on each keystroke.
                    videoCategsCollectionView.Refresh();
                }
            }
        }

        /// <summary>
        /// An empty search shows every item; otherwise an item shows when its _Name contains the
        /// text, ignoring case, so "new" matches "Breaking News", and items with an empty name are
        /// hidden.
        /// </summary>
        private bool VideoCategsListFilter(object item)
        {
            if (string.IsNullOrEmpty(searchVideoCategListTxt.Text) && string.IsNullOrEmpty(searchVideoCategListTxt.Text))
                return true;

            // Expects every item in the view to be a PmAppData_Ex.
            PmAppData_Ex videoCateg = item as PmAppData_Ex;
            string filter = searchVideoCategListTxt.Text.ToString();

            if (!string.IsNullOrEmpty(videoCateg._Name) && videoCateg._Name.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return true;
            }

            return false;

        }

        private void MoveVideoCategDown_Click(object sender, RoutedEventArgs e)
        {
            if (TvAdvisor._SelectedVideoCateg != null)
            {
                // When the last item is selected the order does not change, but the renumbering
                // and the save still run.
                var index = TvAdvisor._VideoCategs.IndexOf(TvAdvisor._SelectedVideoCateg);
                if (index < TvAdvisor._VideoCategs.Count - 1)
                {
                    TvAdvisor._VideoCategs.Move(index, index + 1);
                }
                // Sets _No to the list position and flags changed items; moving index 1 down swaps
                // items 1 and 2, so only those two get a new _No and _HasChanged.
                for (int i = 0; i < TvAdvisor._VideoCategs.Count; i++)
                {
                    if (TvAdvisor._VideoCategs[i]._No != i)
                    {
                        TvAdvisor._VideoCategs[i]._No = TvAdvisor._VideoCategs.IndexOf(TvAdvisor._VideoCategs[i]);
                        TvAdvisor._VideoCategs[i]._HasChanged = true;
                    }
                }
                // Saves the flagged numbers in the background.
                UpdateCategNosAsync(TvAdvisor);
            }
        }

        private void MoveVideoCategUp_Click(object sender, RoutedEventArgs e)
        {
            if (TvAdvisor._SelectedVideoCateg != null)
            {
                var index = TvAdvisor._VideoCategs.IndexOf(TvAdvisor._SelectedVideoCateg);
                // The first item cannot move further up.
                if (index > 0)
                {
                    TvAdvisor._VideoCategs.Move(index, index - 1);
                }
                // Uses the same renumbering as the move-down handler.
                for (int i = 0; i < TvAdvisor._VideoCategs.Count; i++)
                {
                    if (TvAdvisor._VideoCategs[i]._No != i)
                    {
                        TvAdvisor._VideoCategs[i]._No = TvAdvisor._VideoCategs.IndexOf(TvAdvisor._VideoCategs[i]);
                        TvAdvisor._VideoCategs[i]._HasChanged = true;
                    }
                }
                UpdateCategNosAsync(TvAdvisor);
            }
        }
        /// <summary>
        /// Runs UpdateVideoCategNos on a background task and holds _LoadingData while it runs; a
        /// false result shows an error message.
        /// </summary>
        public async void UpdateCategNosAsync(TvAdvisorLib.TvAdvisor_Ex tvAdvisor)
        {
            var task = Task.Factory.StartNew(() =>
            {
                return tvAdvisor.UpdateVideoCategNos();
            });
            TvAdvisor._LoadingData = true;
            try
            {
                if (!await task)
                {
                    MessageBox.Show("Move category down has failed. Pleaset try again.", "Move", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
            finally
            {
                TvAdvisor._LoadingData = false;
            }
        }

}
}

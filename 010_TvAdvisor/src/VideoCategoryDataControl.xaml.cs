/*
 * Edits the icon and the ordered video list of the selected video category of the TvAdvisor_Ex
 * bound as DataContext. Drops that carry a List<LibraryMedia_Ex> under the FileDrop format feed
 * either the icon or the media list, and buttons save, remove, reorder or reload the videos.
 * Database work runs in a thread-pool task started by an async void method. While that task runs,
 * a busy flag on the TvAdvisor is set, and the flag is cleared in finally by every operation
 * except the icon save. Results are applied after the await on the UI thread's context, followed
 * by SendPropertyChanged calls so bindings refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.IO;
using BririLor.MyServices;
using System.Security.Cryptography;
using BririLor;
using PersistentLib;
using TvAdvisorLib;

namespace TvAdvisor
{
    /// <summary>
    /// Interaction logic for VideoCategoryDataControl.xaml
    /// </summary>
    public partial class VideoCategoryDataControl : UserControl
    {
        /// <summary>
        /// Returns null when DataContext is anything other than a TvAdvisor_Ex; the members below
        /// read through it without checking for null.
        /// </summary>
        public TvAdvisor_Ex TvAdvisor { get { return DataContext as TvAdvisor_Ex; } }

        public VideoCategoryDataControl()
        {
            InitializeComponent();
        }
        #region Category Icon
        private void CategIconBorder_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // Only a List<LibraryMedia_Ex> under the FileDrop format is taken; a file list
                // dropped from outside is ignored.
                List<LibraryMedia_Ex> lmf = e.Data.GetData(DataFormats.FileDrop) as List<LibraryMedia_Ex>;
                // Only the first dropped item is used as the icon, even when several are dropped.
                if (lmf != null && lmf.Count > 0)
                {
                    var file = lmf.First();
                    // The extension is compared in upper case, so "logo.Png" passes and "logo.jpg"
                    // is rejected; the 50-character name limit is checked only after that.
                    if( Path.GetExtension(file._Name).ToUpper() != ".PNG" )
                    {
                        MessageBox.Show("You can add only .png for Category Icon", "Category Icon", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return;
                    }
                    if( file._Name.Length > 50 )
                    {
                        MessageBox.Show("File name length can not be more than 50 characters.", "Category Icon", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return;
                    }
                    AddCategoryIcon(file);
                }
            }
        }
        /// <summary>
        /// An existing icon record keeps its _ID and _IsNew state, so the save below becomes an
        /// Update. Without one, a new record is built with _IsNew set so the save Inserts it; that
        /// path needs _SelectedVideoCateg to be non-null. In both paths _Value is the library path
        /// without leading slashes ("/media/a.png" becomes "media/a.png") and _Name keeps only the
        /// file-name part.
        /// </summary>
        private void AddCategoryIcon(LibraryMedia_Ex file)
        {
            if (TvAdvisor._CategIcon != null)
            {
                TvAdvisor._CategIcon._Value = file._Path.TrimStart(new char[] { '/' });
                TvAdvisor._CategIcon._Name = Path.GetFileName(file._Name);
                TvAdvisor._CategIcon._Hash = file._Hash;
                TvAdvisor._CategIcon._HasChanged = true;
                // Raised before saving so the bound view shows the new icon while the store is
                // still running.
                TvAdvisor.SendPropertyChanged("_CategIcon");
                AddCategIconAsync(TvAdvisor, TvAdvisor._CategIcon);
            }
            else
            {
                TvAdvisor._CategIcon = new PmAppData_Ex()
                {
                    _ID = Guid.NewGuid(),
                    _AppContentID = TvAdvisor._ID,
                    _Type = TvAdvisor_Ex.DataObjectType.VIDEO_CATEG_ICON,
                    _Value = file._Path.TrimStart(new char[] { '/' }),
                    _AppObjectID = TvAdvisor._SelectedVideoCateg._ID,
                    _IsFile = true,
                    _Name = Path.GetFileName(file._Name),
                    _Hash = file._Hash,
                    _No = null,
                    _IsPacketMedia = true,
                    _IsNew = true,
                    _HasChanged = true,
                    SqlFactory = TvAdvisor.SqlFactory
                };
                TvAdvisor.SendPropertyChanged("_CategIcon");
                AddCategIconAsync(TvAdvisor, TvAdvisor._CategIcon);
            }
        }
        /// <summary>
        /// The task Inserts or Updates depending on _IsNew, then asks MyServices to update the
        /// packet's sync timestamp. Any exception in either step makes the task return false, which
        /// leads to the failure message below. The method is async void, so callers cannot await
        /// it; the user learns of a failure only through the message box.
        /// </summary>
        public async void AddCategIconAsync(TvAdvisor_Ex tvAdvisor, PmAppData_Ex categIcon )
        {
            Task<bool> t = Task<bool>.Factory.StartNew(() => 
            {
                try
                {
                    if( categIcon._IsNew )
                    {
                        categIcon.Insert();
                        categIcon._IsNew = false;
                    }
                    else
                    {
                        categIcon.Update();
                    }
                    MyServices ms = new MyServices();
                    ms.UpdatePositionsLastSyncTimestampFromTvAdvisorPacketAsync(tvAdvisor._ID.ToString(), tvAdvisor._Environment );
                    return true;
                }
                catch
                {
                    return false;
                }
            });
            // The flag is set on whatever record _CategIcon holds when this line runs. It is
            // cleared here on failure, or on success if the icon was removed meanwhile. On success
            // with an icon still present, it stays set while _BlobeResolved is reset and a _Blob
            // change is raised.
            TvAdvisor._CategIcon._ResolvingBlob = true;
            try
            {
                if (await t == false)
                {
                    categIcon._ResolvingBlob = false;
                    MessageBox.Show("Save Category Icon failed. Please try again", "Save", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                else
                {
                    // _HasChanged is cleared only after a successful store; _IsNew is cleared once
                    // the insert has gone through, so a retry updates the row instead.
                    categIcon._IsNew = false;
                    categIcon._HasChanged = false;
                    tvAdvisor.SendPropertyChanged("_CategIcon");

                    // _CategIcon can have been replaced or removed during the await, so it is read
                    // again rather than reusing categIcon.
                    if (tvAdvisor._CategIcon != null)
                    {
                        tvAdvisor._CategIcon._BlobeResolved = false;
                        tvAdvisor._CategIcon.SendPropertyChanged("_Blob");
                    }
                    else
                        categIcon._ResolvingBlob = false;
                }
            }
            catch 
            {
                // Reached only if the code after the await throws, since the task catches its own
                // exceptions.
                categIcon._BlobeResolved = false;
            }
        }
        private void RemoveCategIconBtn_Click(object sender, RoutedEventArgs e)
        {
            // Deletion happens only after an explicit Yes; any other answer leaves the icon
            // untouched.
            MessageBoxResult r = MessageBox.Show("Are you sure you want to remove Category Icon?", "Category Icon", MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (r == MessageBoxResult.Yes)
            {
                RemoveCategIconAsync( TvAdvisor );
            }
        }
        /// <summary>
        /// Delete and UpdateLastChangeTimestampOnlyAndroid share one try, so a failure in either
        /// returns false, shows the message and keeps _CategIcon set. With no icon present, the
        /// null dereference inside the task is caught the same way. _CategIcon is nulled only on
        /// success, and _RemovingCategIcon is cleared in finally on both paths.
        /// </summary>
        public async void RemoveCategIconAsync(TvAdvisor_Ex tvAdvisor)
        {
            Task<bool> t = Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    tvAdvisor._CategIcon.Delete();
                    tvAdvisor.UpdateLastChangeTimestampOnlyAndroid();
                    return true;
                }
                catch
                {
                    return false;
                }
            });
            TvAdvisor._RemovingCategIcon = true;
            try
            {
                if (await t == false)
                {
                    MessageBox.Show("Remove Category Icon failed. Please try again", "Delete", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                else
                {
                    TvAdvisor._CategIcon = null;
                    TvAdvisor.SendPropertyChanged("_CategIcon");
                }
            }
            finally
            {
                TvAdvisor._RemovingCategIcon = false;
            }
        }
        #endregion

        #region Media
        private void MediaList_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // Unlike the icon drop, every dropped item is passed on to the existence check.
                List<LibraryMedia_Ex> lmf = e.Data.GetData(DataFormats.FileDrop) as List<LibraryMedia_Ex>;
                if (lmf != null && lmf.Count > 0)
                {
                    CheckFilesExistAsync(TvAdvisor, lmf);
                }
            }
        }
        /// <summary>
        /// CheckFilesExist returns two lists: index 0 holds files missing from the library and
        /// index 1 holds files that exist. For example, with three files dropped and one missing,
        /// one warning names the missing file and the other two go to AddMedia. _AddingVideos is
        /// cleared in finally even if CheckFilesExist throws.
        /// </summary>
        public async void CheckFilesExistAsync(TvAdvisor_Ex tvAdvisor, List<LibraryMedia_Ex> files)
        {
            Task<List<List<LibraryMedia_Ex>>> t = Task<List<List<LibraryMedia_Ex>>>.Factory.StartNew(() =>
            {
                return tvAdvisor.CheckFilesExist(files);
            });
            TvAdvisor._AddingVideos = true;
            try
            {
                List<List<LibraryMedia_Ex>> flist = await t;
                List<LibraryMedia_Ex> notExistsFiles = flist[0];
                List<LibraryMedia_Ex> existsFiles = flist[1];
                if (notExistsFiles != null && notExistsFiles.Count > 0)
                {
                    string err = "";
                    foreach (LibraryMedia_Ex f in notExistsFiles)
                    {
                        err += f._Name + "\n";
                    }
                    MessageBox.Show("Below files missing data from Library. Please upload again.\n\n" + err, "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                if (existsFiles != null && existsFiles.Count > 0)
                {
                    AddMedia(existsFiles);
                }
            }
            finally
            {
                TvAdvisor._AddingVideos = false;
            }
        }

        /// <summary>
        /// The duplicate test compares the part after the last backslash of the dropped name with
        /// the _Name of each category video, so "clips\intro.mp4" matches an existing "intro.mp4".
        /// Each new record is added before the next file is checked, so a name repeated within one
        /// drop is also reported as existing. Duplicates get one message each and are not added.
        /// </summary>
        private void AddMedia(List<LibraryMedia_Ex> files)
        {
            foreach (LibraryMedia_Ex f in files)
            {
                string fileName = f._Name;
                bool exists = false;
                if (TvAdvisor._CategVideos != null)
                {
                    foreach (PmAppData_Ex pm in TvAdvisor._CategVideos)
                    {
                        if (pm._Name == fileName.Split(new char[] { '\\' }).Last())
                        {
                            exists = true;
                            break;
                        }
                    }
                }
                if (!exists)
                {
                    // long.Parse throws if _Size is not an integer string, and the files that
                    // follow in this drop are then not added. The record is only held in memory as
                    // new and changed until SaveMediaAsync stores it.
                    var m = new PmAppData_Ex()
                    {
                        _ID = Guid.NewGuid(),
                        _AppContentID = TvAdvisor._ID,
                        _AppObjectID = TvAdvisor._SelectedVideoCateg._ID,
                        _Type = TvAdvisor_Ex.DataObjectType.VIDEO,
                        _Value = f._Path.TrimStart(new char[] { '/' }),
                        _Name = Path.GetFileName(f._Name),
                        _IsFile = true,
                        _IsPacketMedia = true,
                        _IsNew = true,
                        _HasChanged = true,
                        _BlobSize = long.Parse(f._Size),
                        SqlFactory = TvAdvisor.SqlFactory
                    };
                    TvAdvisor._CategVideos.Add(m);
                    TvAdvisor.SendPropertyChanged("_CategVideos");
                    TvAdvisor.SendPropertyChanged("_SelectedCategHasVideos");

                    // The running size total is kept in step with the list here; RevertVideosAsync
                    // recomputes it from scratch.
                    TvAdvisor._VideosSize = TvAdvisor._VideosSize + m._BlobSize;
                }
                else
                    MessageBox.Show("File " + fileName.Split(new char[] { '\\' }).Last() + " already exists.", "Add files", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }
        private void SaveMediaBtn_Click(object sender, RoutedEventArgs e)
        {
            SaveMediaAsync( TvAdvisor);
        }
        /// <summary>
        /// SaveVideos returns the records it could not store, and their _FileName values are listed
        /// in one warning. A null or empty result shows nothing, and this method refreshes no
        /// bindings.
        /// </summary>
        public async void SaveMediaAsync(TvAdvisor_Ex tvAdvisor)
        {
            Task<List<PmAppData_Ex>> t = Task<List<PmAppData_Ex>>.Factory.StartNew(() =>
            {
                return tvAdvisor.SaveVideos();
            });
            TvAdvisor._SavingVideos = true;
            try
            {
                List<PmAppData_Ex> fileNotSaved = await t;
                if (fileNotSaved != null && fileNotSaved.Count > 0)
                {
                    string err = "";
                    foreach (PmAppData_Ex pm in fileNotSaved)
                    {
                        err += pm._FileName + "\n";
                    }
                    MessageBox.Show("Saving below media failed. Please try again.\n\n" + err, "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            finally
            {
                TvAdvisor._SavingVideos = false;
            }
        }
        private void RemoveMediaBtn_Click(object sender, RoutedEventArgs e)
        {
            if (MediaList.SelectedItems.Count > 0)
            {
                // The selection is copied so the list handed to the background task does not
                // change as items later leave _CategVideos and the selection.
                List<PmAppData_Ex> items = new List<PmAppData_Ex>();
                foreach (PmAppData_Ex pm in MediaList.SelectedItems)
                {
                    items.Add(pm);
                }
                if (items.Count > 0)
                {
                    RemoveSelectedVideosAsync(TvAdvisor, items);
                }
            }
            else
                MessageBox.Show("Please select videos and try again.", "Removing Videos", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }
        /// <summary>
        /// Items whose _ID appears in the list returned by RemoveVideos are treated as failures:
        /// they stay in _CategVideos and are named in the warning. Every other item is removed and
        /// its _BlobSize is subtracted. For example, removing three items when the returned list
        /// holds one removes two and reports one.
        /// </summary>
        public async void RemoveSelectedVideosAsync(TvAdvisor_Ex tvAdvisor, List<PmAppData_Ex> items)
        {
            Task<List<PmAppData_Ex>> t = Task<List<PmAppData_Ex>>.Factory.StartNew(() =>
            {
                return tvAdvisor.RemoveVideos(items);
            });
            TvAdvisor._RemovingVideos = true;
            try
            {
                List<PmAppData_Ex> deletedItems = await t;
                string err = "";
                foreach (PmAppData_Ex item in items)
                {
                    if (deletedItems.Exists((PmAppData_Ex i) => i._ID == item._ID) == false)
                    {
                        TvAdvisor._CategVideos.Remove(item);
                        TvAdvisor._VideosSize = TvAdvisor._VideosSize - item._BlobSize;
                    }
                    else
                        err += item._FileName + "\n";
                }
                TvAdvisor.SendPropertyChanged("_CategVideos");
                TvAdvisor.SendPropertyChanged("_SelectedCategHasVideos");

                if (err != "")
                {
                    MessageBox.Show("Removing below videos failed. Please try again.\n\n" + err, "Removing Videos", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            finally
            {
                TvAdvisor._RemovingVideos = false;
            }
        }
        /// <summary>
        /// Moves the selected video one place down, unless it is last or not found (IndexOf gives
        /// -1). Every item's _HasChanged is then recomputed. An item whose stored _No differs from
        /// its new index becomes dirty, and a matching item becomes clean unless it is still new.
        /// Example: swapping items whose _No values are 1 and 2 marks both dirty, and moving them
        /// back marks both clean again.
        /// </summary>
        private void DownMediaBtn_Click(object sender, RoutedEventArgs e)
        {
            if (TvAdvisor._CategVideos != null)
            {
                int ix = TvAdvisor._CategVideos.IndexOf(TvAdvisor._SelectedVideo);
                if (ix >= 0 && ix < TvAdvisor._CategVideos.Count - 1)
                {
                    TvAdvisor._CategVideos.Move(ix, ix + 1);
                }
                for (int i = 0; i < TvAdvisor._CategVideos.Count; i++)
                {
                    if (TvAdvisor._CategVideos[i]._No != i)
                    {
                        TvAdvisor._CategVideos[i]._HasChanged = true;
                    }
                    else
                    {
                        if (TvAdvisor._CategVideos[i]._IsNew == false)
                        {
                            TvAdvisor._CategVideos[i]._HasChanged = false;
                        }
                    }
                }
            }
        }
        private void UpMediaBtn_Click(object sender, RoutedEventArgs e)
        {
            if (TvAdvisor._CategVideos != null)
            {
                int ix = TvAdvisor._CategVideos.IndexOf(TvAdvisor._SelectedVideo);
                // ix > 0 excludes both the first item and a selection that was not found (-1); the
                // dirty-flag pass below matches the one in DownMediaBtn_Click.
                if (ix > 0)
                {
                    TvAdvisor._CategVideos.Move(ix, ix - 1);
                }
                for (int i = 0; i < TvAdvisor._CategVideos.Count; i++)
                {
                    if (TvAdvisor._CategVideos[i]._No != i)
                    {
                        TvAdvisor._CategVideos[i]._HasChanged = true;
                    }
                    else
                    {
                        if (TvAdvisor._CategVideos[i]._IsNew == false)
                        {
                            TvAdvisor._CategVideos[i]._HasChanged = false;
                        }
                    }
                }
            }
        }
        private void RevertMediaBtn_Click(object sender, RoutedEventArgs e)
        {
            RevertVideosAsync(TvAdvisor);
        }
        /// <summary>
        /// Reloads the stored rows for this TvAdvisor and the selected category, which discards
        /// unsaved additions, removals and moves. Any exception yields an empty list, which clears
        /// the video list and sets the size to 0. Only VIDEO-type rows are kept, ordered by _No,
        /// and the size total is recomputed as the sum of their _BlobSize values.
        /// </summary>
        public async void RevertVideosAsync(TvAdvisor_Ex tvAdvisor)
        {
            Task<List<PmAppData_Ex>> t = Task<List<PmAppData_Ex>>.Factory.StartNew(() =>
            {
                try
                {
                    return PmAppData_Ex.FindByAppPacketObject(tvAdvisor.SqlFactory, (Guid)tvAdvisor._ID, (Guid)tvAdvisor._SelectedVideoCateg._ID);
                }
                catch
                {
                    return new List<PmAppData_Ex>();
                }
            });
            TvAdvisor._RevertingVideos = true;
            try
            {
                List<PmAppData_Ex> l = await t;
                TvAdvisor._CategVideos = new ObservableCollection<PmAppData_Ex>(l.FindAll((PmAppData_Ex i) => i._Type == TvAdvisor_Ex.DataObjectType.VIDEO).OrderBy(i => i._No));
                TvAdvisor._VideosSize = TvAdvisor._CategVideos.Sum(i => i._BlobSize);
                TvAdvisor.SendPropertyChanged("_CategVideos");
                TvAdvisor.SendPropertyChanged("_SelectedCategHasVideos");
            }
            finally
            {
                TvAdvisor._RevertingVideos = false;
            }
        }
        #endregion
    }
}

/*
 * Lets a user edit one music category of the Ralleria_Ex bound as DataContext. A PNG dropped onto
 * the icon area sets or replaces the category icon, and MP3 or FLAC library media dropped onto the
 * list are added as songs, which can then be reordered, removed, saved or reverted. Drop and click
 * handlers check input on the UI thread, hand database work to a Task and await it, so the rest of
 * each method runs back on the UI thread and can update the view model. Most async methods raise a
 * busy flag on the view model before awaiting and lower it in finally. AddMedia only puts new
 * records into _CategSongs marked new and changed, and leaves writing them to SaveSongs.
 */
using BririLor;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using QuameVio;

namespace Ralleria
{
    /// <summary>
    /// Interaction logic for MusicCategoryDataControl.xaml
    /// </summary>
    public partial class MusicCategoryDataControl : UserControl
    {
        
        /// <summary>
        /// Every handler reads this property, so the DataContext must be a Ralleria_Ex; otherwise it
        /// returns null.
        /// </summary>
        public Ralleria_Ex Ralleria
        {
            get { return DataContext as Ralleria_Ex; }
        }

        public MusicCategoryDataControl()
        {
            InitializeComponent();
        }

        #region Category Icon

        /// <summary>
        /// Only the first dropped item is used. Its extension is upper-cased, so the check ignores
        /// case: "logo.Png" passes and "logo.jpg" is refused. Its name may have at most 50
        /// characters. Drop data that is not a List&lt;LibraryMedia_Ex&gt; makes files null, and
        /// the drop is ignored.
        /// </summary>
        private void CategIconBorder_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                List<LibraryMedia_Ex> files = e.Data.GetData(DataFormats.FileDrop) as List<LibraryMedia_Ex>;
                if (files != null && files.Count > 0)
                {
                    LibraryMedia_Ex file = files.First();
                    if (Path.GetExtension(file._Name).ToUpper() != ".PNG")
                    {
                        MessageBox.Show("You can add only .png for Category Icon", "Category Icon", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return;
                    }
                    if (file._Name.Length > 50)
                    {
                        MessageBox.Show("File name length can not be more than 50 characters.", "Category Icon", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return;
                    }
                    AddCategoryIcon(file);
                }
            }
        }

        /// <summary>
        /// Updates the existing icon record in place, or builds a new one linked to the packet
        /// (_AppContentID) and the selected category (_AppObjectID). Both branches raise _CategIcon
        /// and then start the save, where _IsNew decides between insert and update. A leading '/'
        /// is trimmed from the library path, so "/media/a.png" is stored as "media/a.png".
        /// </summary>
        private void AddCategoryIcon(LibraryMedia_Ex file)
        {
            if (Ralleria._CategIcon != null)
            {
                Ralleria._CategIcon._Value = file._Path.TrimStart('/');
                Ralleria._CategIcon._Name = Path.GetFileName(file._Name);
                Ralleria._CategIcon._Hash = file._Hash;
                Ralleria._CategIcon._HasChanged = true;
                Ralleria.SendPropertyChanged("_CategIcon");
                AddCategIconAsync(Ralleria, Ralleria._CategIcon);
            }
            else
            {
                Ralleria._CategIcon = new BririLor.PmAppData_Ex()
                {
                    _ID = Guid.NewGuid(),
                    _AppContentID = Ralleria._ID,
                    _Type = Ralleria_Ex.DataObjectType.MUSIC_CATEG_ICON,
                    _Value = file._Path.TrimStart('/'),
                    _AppObjectID = Ralleria._SelectedMusicCateg._ID,
                    _IsFile = true,
                    _Name = Path.GetFileName( file._Name),
                    _Hash = file._Hash,
                    _No = null,
                    _IsPacketMedia = true,
                    
                    _IsNew = true,
                    _HasChanged = true,
                    SqlFactory = Ralleria.SqlFactory
                };
                Ralleria.SendPropertyChanged("_CategIcon");
                AddCategIconAsync(Ralleria, Ralleria._CategIcon);
            }
        }

        /// <summary>
        /// Writes the record and then the packet's sync timestamp on a pool thread, and any
        /// exception there turns into false. Back on the UI thread, a failure clears _ResolvingBlob
        /// and shows a message. Success clears the dirty flags, resets _BlobeResolved and raises
        /// _Blob, so views bound to the icon read its blob again.
        /// </summary>
        public async void AddCategIconAsync(Ralleria_Ex ralleria, PmAppData_Ex categIcon)
        {
            var t = Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    // _IsNew chooses between Insert and Update; it is cleared once the insert has
                    // gone through, so a retry after a failed timestamp update updates the row.
                    if( categIcon._IsNew)
                    {
                        categIcon.Insert();
                        categIcon._IsNew = false;
                    }
                    else
                        categIcon.Update();
                    // Runs only after the record write succeeded, so if this call throws, the task
                    // returns false even though the row was already written.
                    new BririLor.MyServices.MyServices().UpdatePositionsLastSyncTimestampFromAppPacket(ralleria._ID.ToString(), ralleria._Environment);
                    return true;
                }
                catch
                {
                    return false;
                }
            });

            // The flag is set on the DataContext's current icon. When this method is called from
            // AddCategoryIcon, that icon is the same object as categIcon.
            Ralleria._CategIcon._ResolvingBlob = true;
            try
            {
                if (!await t)
                {
                    categIcon._ResolvingBlob = false;
                    MessageBox.Show("Save Category Icon failed. Please try again", "Save", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                categIcon._IsNew = false;
                categIcon._HasChanged = false;
                ralleria.SendPropertyChanged("_CategIcon");
                if (ralleria._CategIcon != null)
                {
                    ralleria._CategIcon._BlobeResolved = false;
                    ralleria._CategIcon.SendPropertyChanged("_Blob");
                }
                else
                    categIcon._ResolvingBlob = false;
            }
            catch
            {
                // Reached only if something after the await throws. It resets the resolved flag on
                // the icon that was passed in.
                categIcon._BlobeResolved = false;
            }
        }

        private void RemoveCategIconBtn_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to remove Category Icon?", "Category Icon", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                RemoveCategIconAsync(Ralleria);
            }
        }

        /// <summary>
        /// Deletes the icon record and then updates the packet's last-change timestamp off the UI
        /// thread. The view model's icon is set to null only when both steps succeed, so after a
        /// failure the icon stays in place and the user can retry. _RemovingCategIcon is cleared in
        /// finally on every path.
        /// </summary>
        public async void RemoveCategIconAsync(Ralleria_Ex ralleria)
        {
            var t = Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    ralleria._CategIcon.Delete();
                    ralleria.UpdateLastChangeTimestamp();
                    return true;
                }
                catch
                {
                    return false;
                }
            });

            Ralleria._RemovingCategIcon = true;
            try
            {
                if (!await t)
                {
                    MessageBox.Show("Remove Category Icon failed. Please try again", "Delete", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                Ralleria._CategIcon = null;
                Ralleria.SendPropertyChanged("_CategIcon");
            }
            finally
            {
                Ralleria._RemovingCategIcon = false;
            }
        }

        #endregion

        #region Media
        /// <summary>
        /// Every dropped item must have _Type MP3 or FLAC, compared upper-cased. A single other
        /// type, such as "wav", rejects the whole drop with one warning and nothing is added. An
        /// empty list, or data that is not a list, does nothing.
        /// </summary>
        private void MediaList_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                List<LibraryMedia_Ex> files = e.Data.GetData(DataFormats.FileDrop) as List<LibraryMedia_Ex>;
                List<LibraryMedia_Ex> invalidmedia_Exs = new List<LibraryMedia_Ex>();
                if (files != null)
                {
                    foreach (LibraryMedia_Ex file in files)
                    {
                        if (file._Type.ToUpper() != "MP3" && file._Type.ToUpper() != "FLAC")
                        {
                            invalidmedia_Exs.Add(file);
                        }
                    }
                }
                if (files != null && files.Count > 0 && invalidmedia_Exs.Count == 0)
                {
                    CheckFilesExistAsync(Ralleria, files);
                }
                else if (invalidmedia_Exs.Count > 0)
                {
                    MessageBox.Show("You can add only sound files", "Add songs", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }

        /// <summary>
        /// CheckFilesExist runs on a pool thread and returns two lists: index 0 holds files whose
        /// library data is missing, and index 1 holds files that can be added. The missing files
        /// are named in one warning, and the rest still go to AddMedia, so a partly valid drop adds
        /// what it can.
        /// </summary>
        public async void CheckFilesExistAsync(Ralleria_Ex ralleria, List<LibraryMedia_Ex> files)
        {
            var t = Task<List<List<LibraryMedia_Ex>>>.Factory.StartNew(() =>
            {
                return ralleria.CheckFilesExist(files);
            });

            Ralleria._AddingSong = true;
            try
            {
                var result = await t;
                List<LibraryMedia_Ex> missingMedia_Exs = result[0];
                List<LibraryMedia_Ex> m_ExsToAdd = result[1];

                // Show warning if there are missing files
                if (missingMedia_Exs != null && missingMedia_Exs.Count > 0)
                {
                    string m_ExNames = "";
                    foreach (LibraryMedia_Ex video in missingMedia_Exs)
                    {
                        m_ExNames += video._Name + "\n";
                    }

                    MessageBox.Show("Below files missing data from Library. Please upload again.\n\n" + m_ExNames, "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                }

                if (m_ExsToAdd != null && m_ExsToAdd.Count > 0)
                    AddMedia(m_ExsToAdd);
            }
            finally
            {
                Ralleria._AddingSong = false;
            }
        }

        /// <summary>
        /// Skips a file when a category song already has the name found after the last backslash of
        /// the dropped name; for example, "C:\music\a.mp3" matches a song named "a.mp3". Otherwise
        /// it builds a song record marked new and changed and adds its size to _MusicSize. Nothing
        /// is written to the database here.
        /// </summary>
        void AddMedia(List<LibraryMedia_Ex> files)
        {
            foreach (var _media in files)
            {
                string fileName = _media._Name;

                bool exists = false;
                if (Ralleria._CategSongs != null)
                {
                    foreach (var item in Ralleria._CategSongs)
                    {
                        if (item._Name == fileName.Split('\\').Last())
                        { 
                            exists = true;
                            break;
                        }
                    }
                }

                if (!exists)
                {
                    BririLor.PmAppData_Ex item = new BririLor.PmAppData_Ex();
                    item._ID = Guid.NewGuid() ;
                    item._AppContentID = Ralleria._ID;
                    item._AppObjectID = Ralleria._SelectedMusicCateg._ID;
                    item._Type = Ralleria_Ex.DataObjectType.SONG;
                    item._Value = _media._Path.TrimStart('/');
                    item._Name = Path.GetFileName(_media._Name);
                    item._IsFile = true;
                    item._IsPacketMedia = true;
                    item._IsNew = true;
                    item._HasChanged = true;
                    // _Size must parse as a whole number. If it does not, long.Parse throws, and
                    // the remaining files of this drop are not added, while those already added
                    // stay in the list.
                    item._BlobSize = long.Parse( _media._Size);
                    item.SqlFactory = Ralleria.SqlFactory;
                    Ralleria._CategSongs.Add(item);
                    Ralleria.SendPropertyChanged("_CategVideos");
                    Ralleria.SendPropertyChanged("_SelectedCategHasSongs");

                    // Keeps a running byte total for the category: 5,000,000 plus a 3,000,000-byte
                    // file gives 8,000,000. RemoveSelectedVideosAsync subtracts the same _BlobSize
                    // when a song is removed.
                    Ralleria._MusicSize = Ralleria._MusicSize + item._BlobSize;
                }
                else
                {
                    MessageBox.Show("File " + fileName.Split('\\').Last() + " already exists.", "Add files", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        private void SaveMediaBtn_Click(object sender, RoutedEventArgs e)
        {
            SaveMediaAsync(Ralleria);
        }

        /// <summary>
        /// SaveSongs returns the records it could not save, and each one's _FileName is listed in a
        /// single warning. A null or empty result shows nothing.
        /// </summary>
        public async void SaveMediaAsync(Ralleria_Ex ralleria)
        {
            var t = Task<List<PmAppData_Ex>>.Factory.StartNew(() =>
            {
                return ralleria.SaveSongs();
            });

            Ralleria._SavingSongs = true;
            try
            {
                var failList = await t;
                if (failList != null && failList.Count > 0)
                {
                    string fileNames = "";
                    foreach (PmAppData_Ex file in failList)
                    {
                        fileNames += file._FileName + "\n";
                    }

                    MessageBox.Show("Saving below media failed. Please try again.\n\n" + fileNames, "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            finally
            {
                Ralleria._SavingSongs = false;
            }
        }

        /// <summary>
        /// SelectedItems is copied into its own list so that later removals from _CategSongs, which
        /// change the selection, do not alter the items handed to the removal.
        /// </summary>
        private void RemoveMediaBtn_Click(object sender, RoutedEventArgs e)
        {
            if (MediaList.SelectedItems.Count > 0)
            {
                List<BririLor.PmAppData_Ex> removeList = new List<BririLor.PmAppData_Ex>();
                foreach (BririLor.PmAppData_Ex item in MediaList.SelectedItems)
                {
                    removeList.Add(item);
                }

                if (removeList.Count > 0)
                {
                    RemoveSelectedVideosAsync(Ralleria, removeList);
                }
            }
            else
            {
                MessageBox.Show("Please select songs and try again.", "Removing Videos", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// RemoveSongs returns the items that failed. Each requested item whose _ID is not among
        /// them is dropped from _CategSongs and has its size subtracted. For example, removing
        /// three songs with one failure removes two and names the third in the warning. fails must
        /// not be null, because Exists is called on it.
        /// </summary>
        public async void RemoveSelectedVideosAsync(Ralleria_Ex ralleria, List<PmAppData_Ex> items)
        {
            var t = Task<List<PmAppData_Ex>>.Factory.StartNew(() =>
            {
                return ralleria.RemoveSongs(items);
            });

            Ralleria._RemovingSongs = true;

            try
            {
                var fails = await t;
                string failedMedia_Exs = "";
                foreach (var item in items)
                {
                    if (!fails.Exists(i => i._ID == item._ID))
                    {
                        Ralleria._CategSongs.Remove(item);
                        Ralleria._MusicSize = Ralleria._MusicSize - item._BlobSize;
                    }
                    else
                        failedMedia_Exs += item._FileName + "\n";
                }
                Ralleria.SendPropertyChanged("_CategSongs");
                Ralleria.SendPropertyChanged("_SelectedCategHasSongs");

                if (failedMedia_Exs != "")
                {
                    MessageBox.Show("Removing below songs failed. Please try again.\n\n" + failedMedia_Exs, "Removing Songs", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            finally
            {
                Ralleria._RemovingSongs = false;
            }
        }

        /// <summary>
        /// Moves the selected song one place later, unless it is last or not found (IndexOf gives
        /// -1). It then resets the dirty flags by comparing each song's stored _No with its new
        /// index. With _No 0, 1, 2 and song 0 moved down, positions 0 and 1 hold _No 1 and 0 and
        /// become changed. Position 2 still matches, so its flag is cleared unless the song is new.
        /// Songs that were never saved keep _HasChanged true.
        /// </summary>
        private void DownMediaBtn_Click(object sender, RoutedEventArgs e)
        {
            if (Ralleria._CategSongs != null)
            {
                int index = Ralleria._CategSongs.IndexOf(Ralleria._SelectedSong);
                if (index >= 0 && index < Ralleria._CategSongs.Count - 1)
                {
                    Ralleria._CategSongs.Move(index, index + 1);
                }
                for (int i = 0; i < Ralleria._CategSongs.Count; i++)
                {
                    if (Ralleria._CategSongs[i]._No != i)
                        Ralleria._CategSongs[i]._HasChanged = true;
                    else if (!Ralleria._CategSongs[i]._IsNew)
                        Ralleria._CategSongs[i]._HasChanged = false;
                }
            }
        }

        /// <summary>
        /// Works like the down button but moves the song one place earlier. At index 0, or with no
        /// selection found, the order stays the same, yet the flags are still recomputed, so a song
        /// moved back to its stored position loses its changed flag.
        /// </summary>
        private void UpMediaBtn_Click(object sender, RoutedEventArgs e)
        {
            if (Ralleria._CategSongs != null)
            {
                int index = Ralleria._CategSongs.IndexOf(Ralleria._SelectedSong);
                if (index > 0)
                {
                    Ralleria._CategSongs.Move(index, index - 1);
                }
                for (int i = 0; i < Ralleria._CategSongs.Count; i++)
                {
                    if (Ralleria._CategSongs[i]._No != i)
                        Ralleria._CategSongs[i]._HasChanged = true;
                    else if (!Ralleria._CategSongs[i]._IsNew)
                        Ralleria._CategSongs[i]._HasChanged = false;
                }
            }
        }

        private void RevertMediaBtn_Click(object sender, RoutedEventArgs e)
        {
            RevertSongsAsync(Ralleria);
        }

        /// <summary>
        /// Reloads every data record of the packet and the selected category off the UI thread. It
        /// keeps only SONG records, ordered by _No, and replaces _CategSongs with them, which drops
        /// unsaved additions, moves and flags. If the lookup throws, the task yields an empty list,
        /// and the category then shows no songs.
        /// </summary>
        public async void RevertSongsAsync(Ralleria_Ex ralleria)
        {
            var t = Task<List<PmAppData_Ex>>.Factory.StartNew(() =>
            {
                try
                {
                    return PmAppData_Ex.FindByAppPacketObject(ralleria.SqlFactory, ralleria._ID.Value, ralleria._SelectedMusicCateg._ID.Value);
                }
                catch
                {
                    return new List<PmAppData_Ex>();
                }
            });

            Ralleria._RevertingSongs = true;
            try
            {
                var items = await t;
                Ralleria._CategSongs = new ObservableCollection<PmAppData_Ex>(items.FindAll(i => i._Type == Ralleria_Ex.DataObjectType.SONG).OrderBy(i => i._No));

                Ralleria.SendPropertyChanged("_CategSongs");
                Ralleria.SendPropertyChanged("_SelectedCategHasSongs");
            }
            finally
            { 
                Ralleria._RevertingSongs = false; 
            }
        }
        #endregion
    }
}

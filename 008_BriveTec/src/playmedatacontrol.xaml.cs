/*
 * Code-behind for a WPF control that edits the PlayMe_Ex object set as its DataContext. It manages
 * ordered audio categories and their .mp3 media, up to twelve devices with per-device description,
 * button text, media file and button icon, square category icons, and .mp4 videos. Each UI handler
 * checks the input first, then calls an async void helper that runs the model call on the thread
 * pool with Task.Factory.StartNew, raises a busy flag on the model while awaiting, and back on the
 * UI thread updates the observable collections or shows a message box. The playMe property, the
 * selected category, device, media and video, the Space property and the drag start point are the
 * state the handlers share. Added media and videos stay in memory until their save button is
 * pressed, while category icons are written as soon as they are accepted.
 */
using BririLor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Threading.Tasks;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for PlayMeDataControl.xaml
    /// </summary>
    public partial class PlayMeDataControl : UserControl
    {
        public PlayMeDataControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Registered without default metadata, so Space is null until the host sets or binds it.
        /// AddMedia and AddVideos take _SqlFactory from it, and the save and remove helpers pass
        /// its _Container to the model.
        /// </summary>
        public static readonly DependencyProperty SpaceProperty = DependencyProperty.Register("Space", typeof(Workspace), typeof(PlayMeDataControl));

        public Workspace Space
        {
            get { return (Workspace)GetValue(SpaceProperty); }
            set { SetValue(SpaceProperty, value); }
        }

        /// <summary>
        /// Reads DataContext on every access, so it is null when the context is not a PlayMe_Ex.
        /// Code that runs after an await sees whatever context is current at that moment, not the
        /// one that was current when the handler started.
        /// </summary>
        public PlayMe_Ex playMe
        {
            get { return DataContext as PlayMe_Ex; }
        }

        #region AUDIO CATEGORIES

        /// <summary>
        /// Double-clicking a category in the available list links it to this PlayMe. The sender is
        /// cast straight to ListViewItem, and nothing happens when its DataContext is not a
        /// PlayMeCateg_Ex.
        /// </summary>
        protected void HandleDoubleClick(object sender, MouseButtonEventArgs e)
        {
            PlayMeCateg_Ex categ = (sender as ListViewItem).DataContext as PlayMeCateg_Ex;
            if (categ != null)
            {
                // Duplicates are found by matching _ID against the categories already linked, so
                // the same category is refused before any work starts.
                PlayMeCateg_Ex contained = playMe._MyCategories.FirstOrDefault(i => i._ID == categ._ID);
                if (contained == null)
                    AddCategAsync(playMe, categ);
                else
                    MessageBox.Show("Category has already been added.", "Add", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Runs _playMe.AddCategory off the UI thread, then updates the linked list on the UI
        /// thread. The work runs on the argument that was passed in, but the busy flag and the list
        /// insert go to the current DataContext.
        /// </summary>
        public async void AddCategAsync(PlayMe_Ex _playMe, PlayMeCateg_Ex categ)
        {
            // StartNew begins the work at once, so the work can start before _LoadingData is
            // raised on the next line.
            Task<PlayMeCategPlayMe_Ex> task = Task<PlayMeCategPlayMe_Ex>.Factory.StartNew(() =>
            {
                return _playMe.AddCategory(categ);
            });

            playMe._LoadingData = true;
            try
            {
                // The await resumes on the UI thread's context, which is why the collection and
                // message boxes below can be touched directly.
                PlayMeCategPlayMe_Ex pcp = await task;

                // A null result means the add failed. A result whose _PlayMeID is null is reported
                // as a category that was already linked.
                if (pcp != null)
                {
                    if (pcp._PlayMeID != null)
                    {
                        // Copies the stored position onto the category before inserting it, so its
                        // _No matches the order the model assigned.
                        categ._No = pcp._No;
                        playMe._MyCategories.Add(categ);
                    }
                    else
                        MessageBox.Show("Category has already been added.", "Add", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                else
                    MessageBox.Show("Changes have failed. Pleaset try again.", "Add", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                playMe._LoadingData = false;
            }
        }

        /// <summary>
        /// Moves the selected category one place down, renumbers the whole list, then saves the
        /// numbers. If the selection is already last, Move is skipped, but the renumber and save
        /// still run.
        /// </summary>
        private void DownCategBtn_Click(object sender, RoutedEventArgs e)
        {
            if (playMe._SelectedCateg != null)
            {
                int index = playMe._MyCategories.IndexOf(playMe._SelectedCateg);
                if (index < playMe._MyCategories.Count - 1)
                    playMe._MyCategories.Move(index, index + 1);

                // Every item whose _No differs from its new position gets that position and is
                // flagged changed. For example, with A0, B1, C2 and A selected, after the move the
                // order is B, A, C: B goes from 1 to 0, A goes from 0 to 1, and C is left alone.
                for (int i = 0; i < playMe._MyCategories.Count; i++)
                {
                    if (playMe._MyCategories[i]._No != i)
                    {
                        playMe._MyCategories[i]._No = playMe._MyCategories.IndexOf(playMe._MyCategories[i]);
                        playMe._MyCategories[i]._HasChanged = true;
                    }
                }

                // Persists the new numbers. This is an async void call, so the click handler
                // returns before the save finishes.
                UpdateCategNosAsync(playMe);
            }
        }

        /// <summary>
        /// Mirror of DownCategBtn_Click. The first item cannot move up, but the renumber pass still
        /// fixes any _No that is out of step with the list.
        /// </summary>
        private void UpCategBtn_Click(object sender, RoutedEventArgs e)
        {
            if (playMe._SelectedCateg != null)
            {
                int index = playMe._MyCategories.IndexOf(playMe._SelectedCateg);
                if (index > 0)
                    playMe._MyCategories.Move(index, index - 1);

                for (int i = 0; i < playMe._MyCategories.Count; i++)
                {
                    if (playMe._MyCategories[i]._No != i)
                    {
                        playMe._MyCategories[i]._No = playMe._MyCategories.IndexOf(playMe._MyCategories[i]);
                        playMe._MyCategories[i]._HasChanged = true;
                    }
                }

                UpdateCategNosAsync(playMe);
            }
        }

        /// <summary>
        /// Runs _playMe.UpdateCategNos off the UI thread. A false result only produces a message;
        /// the in-memory order already changed by the caller is not rolled back.
        /// </summary>
        public async void UpdateCategNosAsync(PlayMe_Ex _playMe)
        {
            Task<bool> task = Task<bool>.Factory.StartNew(() =>
            {
                return _playMe.UpdateCategNos();
            });

            playMe._LoadingData = true;
            try
            {
                bool result = await task;
                if (!result)
                    MessageBox.Show("Move category down has failed. Pleaset try again.", "Move", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                playMe._LoadingData = false;
            }
        }

        /// <summary>
        /// The selection is copied into a new list before the async call, because removing items
        /// from _MyCategories later also changes SelectedItems.
        /// </summary>
        private void CntxRemove_Click(object sender, RoutedEventArgs e)
        {
            List<PlayMeCateg_Ex> list = new List<PlayMeCateg_Ex>();

            foreach (PlayMeCateg_Ex categ in MyCategoriesList.SelectedItems)
                list.Add(categ);

            if (list.Count > 0)
            {
                // Nothing is removed unless the user answers Yes. An empty selection shows no
                // prompt at all.
                MessageBoxResult mr = MessageBox.Show("Are you sure you want to remove selected Category?", "Remove", MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (mr == MessageBoxResult.Yes)
                {
                    RemoveCategsAsync(playMe, list);
                }
            }
        }

        /// <summary>
        /// Removes the categories through the model and, only if that succeeds, drops them from the
        /// in-memory list and has the model renumber what remains.
        /// </summary>
        public async void RemoveCategsAsync(PlayMe_Ex _playMe, List<PlayMeCateg_Ex> list)
        {
            Task<bool> task = Task<bool>.Factory.StartNew(() =>
            {
                return _playMe.RemoveCategories(list);
            });

            // Records success so the reorder can start from finally, after the busy flag has been
            // cleared.
            bool mustReorder = false;
            _playMe._LoadingData = true;
            try
            {
                bool result = await task;
                if (!result)
                    MessageBox.Show("Remove Category have failed. Pleaset try again.", "Remove Categories", MessageBoxButton.OK, MessageBoxImage.Error);
                else
                {
                    mustReorder = true;
                    // Local removal happens only after the model reports success, so a failed
                    // remove leaves the list as it was.
                    foreach (PlayMeCateg_Ex item in list)
                        _playMe._MyCategories.Remove(item);
                }
            }
            finally
            {
                _playMe._LoadingData = false;
                // ReorderCategsAsync sets _LoadingData again before its first await, so the flag
                // goes false and then straight back to true.
                if (mustReorder)
                    ReorderCategsAsync(playMe);
            }
        }

        /// <summary>
        /// Asks the model to renumber the remaining categories. The boolean result is awaited and
        /// then ignored, so a failure here produces no message.
        /// </summary>
        public async void ReorderCategsAsync(PlayMe_Ex _playMe)
        {
            Task<bool> task = Task<bool>.Factory.StartNew(() =>
            {
                return _playMe.ReorderCategories();
            });

            playMe._LoadingData = true;
            try
            {
                bool result = await task;
            }
            finally
            {
                playMe._LoadingData = false;
            }
        }
        #endregion

        #region AUDIO CATEGORIES MEDIA

        /// <summary>
        /// Accepts a drop onto the media list of the selected category. The payload must be a
        /// List&lt;LibraryMedia_Ex&gt; stored under the FileDrop format; the as cast gives null for
        /// any other payload, and the drop is then ignored.
        /// </summary>
        private void MediaList_Drop(object sender, System.Windows.DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                List<LibraryMedia_Ex> files = e.Data.GetData(DataFormats.FileDrop) as List<LibraryMedia_Ex>;
                if (files != null && files.Count > 0)
                {
                    List<string> wrongFiles = new List<string>();
                    foreach (LibraryMedia_Ex file in files)
                    {
                        // ToUpper makes the extension check case-insensitive: "song.Mp3" becomes
                        // ".MP3" and is accepted.
                        string ext = System.IO.Path.GetExtension(file._Name).ToUpper();
                        if (ext != ".MP3")
                            wrongFiles.Add(file._Name);
                    }

                    // A single file with the wrong type rejects the whole drop; no file is added.
                    if (wrongFiles.Count > 0)
                        MessageBox.Show("You can add only .mp3 files", "Add Files", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    else
                    {
                        bool canAdd = true;
                        foreach (LibraryMedia_Ex file in files)
                        {
                            // The 50-character limit is checked against _Name as given, and the
                            // first name that is too long rejects the whole drop.
                            if (file._Name.Length > 50)
                            {
                                canAdd = false;
                                break;
                            }
                        }
                        if (canAdd)
                            CheckFilesExistAsync(playMe._SelectedCateg, files);
                        else
                            MessageBox.Show("File name length can not be more than 50 characters.", "Add Files", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                }
            }
        }

        /// <summary>
        /// Asks the category which dropped files have library data, warns about those that do not,
        /// and adds those that do.
        /// </summary>
        public async void CheckFilesExistAsync(PlayMeCateg_Ex categ, List<LibraryMedia_Ex> files)
        {
            Task<List<List<LibraryMedia_Ex>>> task = Task<List<List<LibraryMedia_Ex>>>.Factory.StartNew(() =>
            {
                return categ.CheckFilesExist(files);
            });

            categ._AddingMedia = true;
            try
            {
                List<List<LibraryMedia_Ex>> result = await task;

                // The model returns two lists: index 0 holds the files with no library data, and
                // index 1 holds the files that can be added.
                List<LibraryMedia_Ex> notExist = result[0];
                List<LibraryMedia_Ex> exist = result[1];

                if (notExist != null && notExist.Count > 0)
                {
                    string msg = "";
                    foreach (LibraryMedia_Ex item in notExist)
                        msg += item._Name + "\n";
                    MessageBox.Show("Below files missing data from Library. Please upload again.\n\n" + msg, "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                }

                // Files are added only if the same category is still selected, because AddMedia
                // always writes into playMe._SelectedCateg. If the user switched category while
                // the check ran, the files are dropped without a message.
                if (exist != null && exist.Count > 0 && categ == playMe._SelectedCateg)
                    AddMedia(exist);
            }
            finally
            {
                categ._AddingMedia = false;
            }
        }

        /// <summary>
        /// Builds an in-memory PmAppData_Ex for each file and appends it to the selected category's
        /// media. Nothing is persisted here; that waits for SaveMediaAsync.
        /// </summary>
        private void AddMedia(List<LibraryMedia_Ex> files)
        {
            foreach (LibraryMedia_Ex file in files)
            {
                string path = file._Name;
                bool exists = false;

                if (playMe._SelectedCateg._MyMedia != null)
                {
                    foreach (PmAppData_Ex item in playMe._SelectedCateg._MyMedia)
                    {
                        // A file counts as a duplicate when an existing item's _Name equals the
                        // part of the file's name after the last backslash. For example,
                        // "Music\song.mp3" is compared as "song.mp3". Each duplicate gets its own
                        // message, and the other files in the drop are still added.
                        if (item._Name == path.Split('\\').Last())
                        { exists = true; break; }
                    }
                }

                if (!exists)
                {
                    PmAppData_Ex data = new PmAppData_Ex();
                    // A fresh Guid is given to the item before it is saved, so it can be matched
                    // by _ID later, for example in RemoveSelectedMediaAsync.
                    data._ID = Guid.NewGuid();
                    // The item belongs to this PlayMe through _AppContentID and to the selected
                    // category through _AppObjectID.
                    data._AppContentID = playMe._ID;
                    data._AppObjectID = playMe._SelectedCateg._ID;
                    data._Type = PlayMe_Ex.DataObjectType.MUSIC_FILES;
                    // Leading slashes are removed from the library path: "/lib/a.mp3" is stored as
                    // "lib/a.mp3".
                    data._Value = file._Path.TrimStart('/');
                    data._Name = System.IO.Path.GetFileName(file._Name);
                    data._IsFile = true;
                    data._IsPacketMedia = true;
                    // _IsNew and _HasChanged together mark the item as not yet saved.
                    data._IsNew = true;
                    data._HasChanged = true;
                    data.SqlFactory = Space._SqlFactory;

                    playMe._SelectedCateg._MyMedia.Add(data);
                    // Both notifications are raised by hand so that bindings on the media list and
                    // on the has-media state refresh.
                    playMe._SelectedCateg.SendPropertyChanged("_MyMedia");
                    playMe._SelectedCateg.SendPropertyChanged("_HasMedia");
                }
                else
                {
                    MessageBox.Show("File " + path.Split('\\').Last() + " already exists.", "Add files", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
        }

        /// <summary>
        /// Saves the selected category's media, using the workspace container.
        /// </summary>
        private void SaveMediaBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            SaveMediaAsync(Space, playMe._SelectedCateg);
        }

        /// <summary>
        /// The model returns the items it could not save. A null or empty list counts as success,
        /// and each failed item is listed by its _FileName.
        /// </summary>
        public async void SaveMediaAsync(Workspace _Space, PlayMeCateg_Ex categ)
        {
            Task<List<PmAppData_Ex>> task = Task<List<PmAppData_Ex>>.Factory.StartNew(() =>
            {
                return categ.SaveMedia(_Space._Container);
            });

            categ._SavingMedia = true;
            try
            {
                List<PmAppData_Ex> result = await task;
                if (result != null && result.Count > 0)
                {
                    string msg = "";
                    foreach (PmAppData_Ex item in result)
                        msg += item._FileName + "\n";

                    MessageBox.Show("Saving below media failed. Please try again.\n\n" + msg, "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            finally
            {
                categ._SavingMedia = false;
            }
        }

        /// <summary>
        /// The selection is copied into a list so the async removal is not affected by later
        /// changes to SelectedItems. With nothing selected, the user is asked to select media.
        /// </summary>
        private void RemoveMediaBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (MediaList.SelectedItems.Count > 0)
            {
                List<PmAppData_Ex> list = new List<PmAppData_Ex>();

                foreach (PmAppData_Ex item in MediaList.SelectedItems)
                    list.Add(item);

                if (list.Count > 0)
                    RemoveSelectedMediaAsync(Space, playMe._SelectedCateg, list);
            }
            else
                MessageBox.Show("Please select media and try again.", "Removing media", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        /// <summary>
        /// The model returns the items it failed to remove. Every other requested item is taken out
        /// of the category's media, so a partial failure still removes the items that succeeded.
        /// </summary>
        public async void RemoveSelectedMediaAsync(Workspace _Space, PlayMeCateg_Ex categ, List<PmAppData_Ex> items)
        {
            Task<List<PmAppData_Ex>> task = Task<List<PmAppData_Ex>>.Factory.StartNew(() =>
            {
                return categ.RemoveMedia(items, _Space._Container);
            });

            categ._RemovingMedia = true;
            try
            {
                List<PmAppData_Ex> result = await task;

                string msg = "";
                foreach (PmAppData_Ex item in items)
                {
                    // Items are matched by _ID, so the failure list does not have to contain the
                    // same object instances.
                    if (!result.Exists(i => i._ID == item._ID))
                        categ._MyMedia.Remove(item);
                    else
                        msg += item._FileName + "\n";
                }

                // The notifications are raised even when nothing was removed, so the bindings
                // always refresh after the call.
                categ.SendPropertyChanged("_MyMedia");
                categ.SendPropertyChanged("_HasMedia");

                if (msg != "")
                    MessageBox.Show("Removing below files failed. Please try again.\n\n" + msg, "Removing media", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            finally
            {
                categ._RemovingMedia = false;
            }
        }

        /// <summary>
        /// Moves the selected media item one place down. IndexOf returns -1 when nothing is
        /// selected, and the index &gt;= 0 check then skips the move.
        /// </summary>
        private void DownMediaBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (playMe._SelectedCateg._MyMedia != null)
            {
                int index = playMe._SelectedCateg._MyMedia.IndexOf(playMe._SelectedCateg._SelectedMedia);
                if (index >= 0 && index < playMe._SelectedCateg._MyMedia.Count - 1)
                    playMe._SelectedCateg._MyMedia.Move(index, index + 1);

                // Unlike categories, media positions are not renumbered or saved here. The loop
                // only marks whether an item sits away from its stored _No. For example, moving an
                // item from 2 to 3 and back to 2 clears its flag again, unless the item is new.
                for (int i = 0; i < playMe._SelectedCateg._MyMedia.Count; i++)
                {
                    if (playMe._SelectedCateg._MyMedia[i]._No != i)
                        playMe._SelectedCateg._MyMedia[i]._HasChanged = true;
                    else
                    {
                        // New items stay flagged changed, so returning one to its original slot
                        // does not hide that it is unsaved.
                        if (!playMe._SelectedCateg._MyMedia[i]._IsNew)
                            playMe._SelectedCateg._MyMedia[i]._HasChanged = false;
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of DownMediaBtn_Click. The first item cannot move up, and the flag pass runs
        /// either way.
        /// </summary>
        private void UpMediaBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (playMe._SelectedCateg._MyMedia != null)
            {
                int index = playMe._SelectedCateg._MyMedia.IndexOf(playMe._SelectedCateg._SelectedMedia);
                if (index > 0)
                    playMe._SelectedCateg._MyMedia.Move(index, index - 1);

                for (int i = 0; i < playMe._SelectedCateg._MyMedia.Count; i++)
                {
                    if (playMe._SelectedCateg._MyMedia[i]._No != i)
                        playMe._SelectedCateg._MyMedia[i]._HasChanged = true;
                    else
                    {
                        if (!playMe._SelectedCateg._MyMedia[i]._IsNew)
                            playMe._SelectedCateg._MyMedia[i]._HasChanged = false;
                    }
                }
            }
        }

        private void RevertMediaBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            RevertMediaAsync(playMe._SelectedCateg);
        }

        /// <summary>
        /// Runs categ.RevertMedia off the UI thread, turning any exception into false. The result
        /// is not checked, so a failed revert produces no message; the only visible effect here is
        /// the _RevertingMedia busy flag.
        /// </summary>
        public async void RevertMediaAsync(PlayMeCateg_Ex categ)
        {
            Task<bool> task = Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    categ.RevertMedia();
                    return true;
                }
                catch
                { return false; }
            });

            categ._RevertingMedia = true;
            try
            {
                bool result = await task;
            }
            finally
            {
                categ._RevertingMedia = false;
            }
        }

        #endregion

        /// <summary>
        /// Records where the left button went down, relative to the window root, so the mouse-move
        /// handler can measure how far the pointer has travelled.
        /// </summary>
        private void DevicesList_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            startPoint = e.GetPosition(null);
        }

        /// <summary>
        /// Toggles the device list and its splitter together and swaps the button image to match
        /// the new state.
        /// </summary>
        private void ExpandDevicesBtn_Click(object sender, RoutedEventArgs e)
        {
            if (DevicesList.Visibility == System.Windows.Visibility.Collapsed)
            {
                GridSpliterDevices.Visibility = System.Windows.Visibility.Visible;
                DevicesList.Visibility = System.Windows.Visibility.Visible;
                ExpandDevicesImg.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/expand.png", UriKind.Relative));
            }
            else
            {
                GridSpliterDevices.Visibility = System.Windows.Visibility.Collapsed;
                DevicesList.Visibility = System.Windows.Visibility.Collapsed;
                ExpandDevicesImg.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/collapse.png", UriKind.Relative));
            }
        }

        /// <summary>
        /// Shared between the preview mouse-down and mouse-move handlers; it holds the position of
        /// the last left-button press.
        /// </summary>
        Point startPoint;

        /// <summary>
        /// Starts dragging a device out of the device list once the pointer has moved far enough
        /// with the left button held down.
        /// </summary>
        private void DevicesList_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Released)
                return;

            Point position = e.GetPosition(null);

            Vector diff = this.startPoint - position;

            // Because && binds tighter than ||, the pressed check applies only to the horizontal
            // test. The early return above already guarantees the button is down, so in effect a
            // move past the system minimum on either axis starts the drag.
            if ((e.LeftButton == MouseButtonState.Pressed &&
                Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance) ||
                Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance)
            {
                // The element under the pointer may be a child inside the row, so the visual tree
                // is walked up to the ListViewItem. A drag that begins outside any row does
                // nothing.
                ListViewItem lvi = FindAnchestor<ListViewItem>((DependencyObject)e.OriginalSource);
                if (lvi != null)
                {
                    Device_Ex dev = (Device_Ex)lvi.DataContext;
                    // Stores the device under the custom "Device" format that MyDevicesList_Drop
                    // reads back. DoDragDrop blocks until the drop finishes.
                    DataObject data = new DataObject("Device", dev);
                    DragDrop.DoDragDrop(lvi, data, DragDropEffects.Move);
                }
            }
        }

        /// <summary>
        /// Returns the element itself, or the nearest visual ancestor, that is of type T, and null
        /// if the walk reaches the root without finding one.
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

        /// <summary>
        /// Accepts a device dragged in from the device list and links it to this PlayMe.
        /// </summary>
        private void MyDevicesList_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("Device"))
            {
                Device_Ex device = e.Data.GetData("Device") as Device_Ex;
                ListView li = sender as ListView;

                // At most twelve devices can be linked: the drop is allowed while fewer than
                // twelve are present, so the twelfth device is still accepted.
                if (playMe._MyDevices.Count < 12)
                {
                    // Duplicates are found by comparing each linked item's _DeviceID with the
                    // dragged device's _ID.
                    PlayMeDevice_Ex contained = playMe._MyDevices.FirstOrDefault(i => i._DeviceID == device._ID);
                    if (contained == null)
                        AddDeviceAsync(playMe, device);
                    else
                        MessageBox.Show("You have already added device '" + device._Name + "'", "Add Device", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                else
                    MessageBox.Show("You can add 1 to 12 devices only", "Add", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Runs _playMe.AddDevice off the UI thread. A null result means failure; otherwise the
        /// PlayMeDevice_Ex returned by the model, not the dragged Device_Ex, goes into the list.
        /// </summary>
        public async void AddDeviceAsync(PlayMe_Ex _playMe, Device_Ex device)
        {
            Task<PlayMeDevice_Ex> task = Task<PlayMeDevice_Ex>.Factory.StartNew(() =>
            {
                return _playMe.AddDevice(device);
            });

            playMe._LoadingData = true;
            try
            {
                PlayMeDevice_Ex result = await task;

                if (result != null)
                {
                    playMe._MyDevices.Add(result);
                }
                else
                    MessageBox.Show("Add device have failed. Pleaset try again.", "Add Device", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                playMe._LoadingData = false;
            }
        }

        /// <summary>
        /// Same move, renumber and save sequence as DownCategBtn_Click, applied to the linked
        /// devices.
        /// </summary>
        private void DownDeviceBtn_Click(object sender, RoutedEventArgs e)
        {
            if (playMe._SelectedDevice != null)
            {
                int index = playMe._MyDevices.IndexOf(playMe._SelectedDevice);
                if (index < playMe._MyDevices.Count - 1)
                    playMe._MyDevices.Move(index, index + 1);

                // Each device whose _No differs from its position is renumbered and flagged
                // changed. For example, moving the first of three devices down swaps the numbers 0
                // and 1 and leaves the third device untouched.
                for (int i = 0; i < playMe._MyDevices.Count; i++)
                {
                    if (playMe._MyDevices[i]._No != i)
                    {
                        playMe._MyDevices[i]._No = playMe._MyDevices.IndexOf(playMe._MyDevices[i]);
                        playMe._MyDevices[i]._HasChanged = true;
                    }
                }

                UpdateDeviceNosAsync(playMe);
            }
        }

        /// <summary>
        /// Mirror of DownDeviceBtn_Click. The first device stays where it is, but renumbering and
        /// saving still run.
        /// </summary>
        private void UpDeviceBtn_Click(object sender, RoutedEventArgs e)
        {
            if (playMe._SelectedDevice != null)
            {
                int index = playMe._MyDevices.IndexOf(playMe._SelectedDevice);
                if (index > 0)
                    playMe._MyDevices.Move(index, index - 1);

                for (int i = 0; i < playMe._MyDevices.Count; i++)
                {
                    if (playMe._MyDevices[i]._No != i)
                    {
                        playMe._MyDevices[i]._No = playMe._MyDevices.IndexOf(playMe._MyDevices[i]);
                        playMe._MyDevices[i]._HasChanged = true;
                    }
                }

                UpdateDeviceNosAsync(playMe);
            }
        }

        /// <summary>
        /// Runs _playMe.UpdateDeviceNos off the UI thread. A false result shows a message but
        /// leaves the moved list as it is.
        /// </summary>
        public async void UpdateDeviceNosAsync(PlayMe_Ex _playMe)
        {
            Task<bool> task = Task<bool>.Factory.StartNew(() =>
            {
                return _playMe.UpdateDeviceNos();
            });

            playMe._LoadingData = true;
            try
            {
                bool result = await task;
                if (!result)
                    MessageBox.Show("Move device has failed. Pleaset try again.", "Move down Category", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                playMe._LoadingData = false;
            }
        }

        /// <summary>
        /// Copies the selected devices before the async call and removes them only if the user
        /// confirms.
        /// </summary>
        private void CntxRemoveDevices_Click(object sender, RoutedEventArgs e)
        {
            List<PlayMeDevice_Ex> list = new List<PlayMeDevice_Ex>();

            foreach (PlayMeDevice_Ex device in MyDevicesList.SelectedItems)
                list.Add(device);

            if (list.Count > 0)
            {
                MessageBoxResult mr = MessageBox.Show("Are you sure you want to remove selected Audio Device?", "Remove", MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (mr == MessageBoxResult.Yes)
                {
                    RemoveDevicesAsync(playMe, list);
                }
            }
        }

        /// <summary>
        /// Same pattern as RemoveCategsAsync: the local list is changed only after the model
        /// succeeds, then the remaining devices are renumbered.
        /// </summary>
        public async void RemoveDevicesAsync(PlayMe_Ex _playMe, List<PlayMeDevice_Ex> list)
        {
            Task<bool> task = Task<bool>.Factory.StartNew(() =>
            {
                return _playMe.RemoveDevices(list);
            });

            bool mustReorder = false;
            _playMe._LoadingData = true;
            try
            {
                bool result = await task;
                if (!result)
                    MessageBox.Show("Remove Audio Devices have failed. Pleaset try again.", "Remove", MessageBoxButton.OK, MessageBoxImage.Error);
                else
                {
                    mustReorder = true;
                    foreach (PlayMeDevice_Ex item in list)
                        _playMe._MyDevices.Remove(item);
                }
            }
            finally
            {
                _playMe._LoadingData = false;
                // Runs from finally after the flag is cleared; ReorderDevicesAsync raises
                // _LoadingData again before its first await.
                if (mustReorder)
                    ReorderDevicesAsync(playMe);
            }
        }

        /// <summary>
        /// Asks the model to renumber the devices. The result is ignored, so a failure shows
        /// nothing.
        /// </summary>
        public async void ReorderDevicesAsync(PlayMe_Ex _playMe)
        {
            Task<bool> task = Task<bool>.Factory.StartNew(() =>
            {
                return _playMe.ReorderDevices();
            });

            playMe._LoadingData = true;
            try
            {
                bool result = await task;
            }
            finally
            {
                playMe._LoadingData = false;
            }
        }

        #region PLAY ME DEVICE

        /// <summary>
        /// Sets the media file of the selected device. Only the first file of the drop is used; any
        /// other files are ignored.
        /// </summary>
        private void MediaFileBorder_Drop(object sender, System.Windows.DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                List<LibraryMedia_Ex> files = e.Data.GetData(DataFormats.FileDrop) as List<LibraryMedia_Ex>;
                if (files != null && files.Count > 0)
                {
                    LibraryMedia_Ex file = files.First();
                    string ext = System.IO.Path.GetExtension(file._Name).ToUpper();
                    // Only .png and .mp4 are accepted, compared without regard to case.
                    if (ext != ".PNG" && ext != ".MP4")
                        MessageBox.Show("You can add only .png or .mp4 media file", "Media File", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    else
                    {
                        // Names of up to 50 characters are accepted; a name of 51 or more is
                        // refused.
                        if (file._Name.Length <= 50)
                            AddMediaFile(file);
                        else
                            MessageBox.Show("File name length can not be more than 50 characters.", "Media File", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                }
            }
        }

        /// <summary>
        /// Updates the selected device's media file in memory or creates it. It is saved only when
        /// SaveDeviceDataBtn_Click runs.
        /// </summary>
        private void AddMediaFile(LibraryMedia_Ex file)
        {
            if (playMe._SelectedDevice == null)
                return;

            // An existing record keeps its _ID and _IsNew state; only its value, name, hash, type
            // and changed flag are replaced.
            if (playMe._SelectedDevice._MediaFile != null)
            {
                playMe._SelectedDevice._MediaFile._Value = file._Path.TrimStart('/');
                playMe._SelectedDevice._MediaFile._Name = System.IO.Path.GetFileName(file._Name);
                playMe._SelectedDevice._MediaFile._Hash = file._Hash;
                // The type comes from the text after the last dot of the file name. For example,
                // "clip.v2.png" gives "PNG" and becomes MEDIA_IMAGE; since the drop check allows
                // only .png and .mp4, anything else is the video case.
                if (System.IO.Path.GetFileName(file._Name).Split('.').Last().ToUpper() == "PNG")
                    playMe._SelectedDevice._MediaFile._Type = PlayMe_Ex.DataObjectType.MEDIA_IMAGE;
                else
                    playMe._SelectedDevice._MediaFile._Type = PlayMe_Ex.DataObjectType.MEDIA_VIDEO;
                playMe._SelectedDevice._MediaFile._HasChanged = true;
                // _AllPath is raised on the record and _MediaFile on the device, so bindings to
                // the path and to the record both refresh.
                playMe._SelectedDevice._MediaFile.SendPropertyChanged("_AllPath");
                playMe._SelectedDevice.SendPropertyChanged("_MediaFile");
            }
            else
            {
                // A new record is tied to this PlayMe and to the selected device, has no position
                // (_No is null), and is marked new and changed.
                playMe._SelectedDevice._MediaFile = new PmAppData_Ex();
                playMe._SelectedDevice._MediaFile._ID = Guid.NewGuid();
                playMe._SelectedDevice._MediaFile._AppContentID = playMe._ID;
                if (System.IO.Path.GetFileName(file._Name).Split('.').Last().ToUpper() == "PNG")
                    playMe._SelectedDevice._MediaFile._Type = PlayMe_Ex.DataObjectType.MEDIA_IMAGE;
                else
                    playMe._SelectedDevice._MediaFile._Type = PlayMe_Ex.DataObjectType.MEDIA_VIDEO;
                playMe._SelectedDevice._MediaFile._Value = file._Path.TrimStart('/');
                playMe._SelectedDevice._MediaFile._AppObjectID = playMe._SelectedDevice._ID;
                playMe._SelectedDevice._MediaFile._IsFile = true;
                playMe._SelectedDevice._MediaFile._Name = System.IO.Path.GetFileName(file._Name);
                playMe._SelectedDevice._MediaFile._Hash = file._Hash;
                playMe._SelectedDevice._MediaFile._No = null;
                playMe._SelectedDevice._MediaFile._IsPacketMedia = false;
                playMe._SelectedDevice._MediaFile._IsNew = true;
                playMe._SelectedDevice._MediaFile._HasChanged = true;

                playMe._SelectedDevice._MediaFile.SendPropertyChanged("_AllPath");
                playMe._SelectedDevice.SendPropertyChanged("_MediaFile");
            }
        }

        /// <summary>
        /// Sets the button icon of the selected device from the first dropped file, which must be a
        /// .png with a name of at most 50 characters.
        /// </summary>
        private void ButtonIconBorder_Drop(object sender, System.Windows.DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                List<LibraryMedia_Ex> files = e.Data.GetData(DataFormats.FileDrop) as List<LibraryMedia_Ex>;
                if (files != null && files.Count > 0)
                {
                    LibraryMedia_Ex file = files.First();
                    string ext = System.IO.Path.GetExtension(file._Name).ToUpper();
                    if (ext != ".PNG")
                        MessageBox.Show("You can add only .png for Button Icon", "Button Icon", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    else
                    {
                        if (file._Name.Length <= 50)
                            AddButtonIcon(file);
                        else
                            MessageBox.Show("File name length can not be more than 50 characters.", "Button Icon", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                }
            }
        }

        /// <summary>
        /// Asks the device model to check the icon's dimensions. The result strings "ok" and
        /// "dimensions" select the add or the size warning, and any other string is reported as a
        /// failure. The busy flag is raised on the currently selected device, not on the device
        /// argument.
        /// </summary>
        public async void CheckIconDimensionsAsync(PlayMeDevice_Ex device, LibraryMedia_Ex file)
        {
            Task<string> task = Task<string>.Factory.StartNew(() =>
            {
                return device.CheckIconDimensions(file);
            });

            playMe._SelectedDevice._LoadingData = true;
            try
            {
                string result = await task;
                if (result == "ok")
                    AddButtonIcon(file);
                else if (result == "dimensions")
                    MessageBox.Show("Icon width and height must be equals.", "Button Icon", MessageBoxButton.OK, MessageBoxImage.Warning);
                else
                    MessageBox.Show("Add icon failed. Please try again", "Button Icon", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                playMe._SelectedDevice._LoadingData = false;
            }
        }

        /// <summary>
        /// Updates the selected device's button icon in memory or creates it. As with the media
        /// file, it is saved only by the device save button.
        /// </summary>
        private void AddButtonIcon(LibraryMedia_Ex file)
        {
            if (playMe._SelectedDevice == null)
                return;

            // The existing branch keeps the record's _ID, _IsNew and type, and replaces only the
            // file details.
            if (playMe._SelectedDevice._ButtonIcon != null)
            {
                playMe._SelectedDevice._ButtonIcon._Value = file._Path.TrimStart('/');
                playMe._SelectedDevice._ButtonIcon._Name = System.IO.Path.GetFileName(file._Name);
                playMe._SelectedDevice._ButtonIcon._Hash = file._Hash;
                playMe._SelectedDevice._ButtonIcon._HasChanged = true;
                playMe._SelectedDevice._ButtonIcon.SendPropertyChanged("_AllPath");
                playMe._SelectedDevice.SendPropertyChanged("_ButtonIcon");
            }
            else
            {
                // A new icon is typed BUTTON_ICON, tied to this PlayMe and the selected device,
                // has no position, and is marked new and changed.
                playMe._SelectedDevice._ButtonIcon = new PmAppData_Ex();
                playMe._SelectedDevice._ButtonIcon._ID = Guid.NewGuid();
                playMe._SelectedDevice._ButtonIcon._AppContentID = playMe._ID;
                playMe._SelectedDevice._ButtonIcon._Type = PlayMe_Ex.DataObjectType.BUTTON_ICON;
                playMe._SelectedDevice._ButtonIcon._Value = file._Path.TrimStart('/');
                playMe._SelectedDevice._ButtonIcon._AppObjectID = playMe._SelectedDevice._ID;
                playMe._SelectedDevice._ButtonIcon._IsFile = true;
                playMe._SelectedDevice._ButtonIcon._Name = System.IO.Path.GetFileName(file._Name);
                playMe._SelectedDevice._ButtonIcon._Hash = file._Hash;
                playMe._SelectedDevice._ButtonIcon._No = null;
                playMe._SelectedDevice._ButtonIcon._IsPacketMedia = false;
                playMe._SelectedDevice._ButtonIcon._IsNew = true;
                playMe._SelectedDevice._ButtonIcon._HasChanged = true;

                playMe._SelectedDevice._ButtonIcon.SendPropertyChanged("_AllPath");
                playMe._SelectedDevice.SendPropertyChanged("_ButtonIcon");
            }
        }

        /// <summary>
        /// Recomputes whether the selected device's description differs from its stored value after
        /// each edit of the text box.
        /// </summary>
        private void DescriptionTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (playMe._SelectedDevice == null)
                return;

            if (playMe._SelectedDevice._Description != null)
            {
                // An empty text is turned into null, so clearing the box matches a stored null.
                // For example, with _Value null, typing "a" and then deleting it gives "" and then
                // null, which compares equal and so counts as unchanged.
                if (playMe._SelectedDevice._Description._NewValue == "")
                    playMe._SelectedDevice._Description._NewValue = null;
                if (playMe._SelectedDevice._Description._Value != playMe._SelectedDevice._Description._NewValue)
                    playMe._SelectedDevice._Description._HasChanged = true;
                else
                    playMe._SelectedDevice._Description._HasChanged = false;

                // _HasChanged is raised by hand so that bindings on the changed state update.
                playMe._SelectedDevice._Description.SendPropertyChanged("_HasChanged");
            }
        }

        /// <summary>
        /// Same rule as DescriptionTextBox_TextChanged, applied to the button text.
        /// </summary>
        private void ButtonIconTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (playMe._SelectedDevice == null)
                return;

            if (playMe._SelectedDevice._ButtonText != null)
            {
                if (playMe._SelectedDevice._ButtonText._NewValue == "")
                    playMe._SelectedDevice._ButtonText._NewValue = null;
                if (playMe._SelectedDevice._ButtonText._Value != playMe._SelectedDevice._ButtonText._NewValue)
                    playMe._SelectedDevice._ButtonText._HasChanged = true;
                else
                    playMe._SelectedDevice._ButtonText._HasChanged = false;

                playMe._SelectedDevice._ButtonText.SendPropertyChanged("_HasChanged");
            }
        }

        /// <summary>
        /// Saves the selected device's data only if at least one of the four parts is new or
        /// changed; otherwise the click does nothing and shows no message.
        /// </summary>
        private void SaveDeviceDataBtn_Click(object sender, RoutedEventArgs e)
        {
            bool changed = false;
            if (playMe._SelectedDevice == null)
                return;

            if (playMe._SelectedDevice._Description != null && (playMe._SelectedDevice._Description._IsNew || playMe._SelectedDevice._Description._HasChanged))
                changed = true;
            if (playMe._SelectedDevice._MediaFile != null && (playMe._SelectedDevice._MediaFile._IsNew || playMe._SelectedDevice._MediaFile._HasChanged))
                changed = true;
            if (playMe._SelectedDevice._ButtonIcon != null && (playMe._SelectedDevice._ButtonIcon._IsNew || playMe._SelectedDevice._ButtonIcon._HasChanged))
                changed = true;
            if (playMe._SelectedDevice._ButtonText != null && (playMe._SelectedDevice._ButtonText._IsNew || playMe._SelectedDevice._ButtonText._HasChanged))
                changed = true;

            if (changed)
            {
                // The 200-character limit applies only to a non-null new description. A null
                // description, or a device with no description object, is saved without the check.
                if (playMe._SelectedDevice._Description != null && playMe._SelectedDevice._Description._NewValue != null)
                {
                    if (playMe._SelectedDevice._Description._NewValue.Length <= 200)
                        SaveDeviceDataAsync(playMe._SelectedDevice);
                    else
                        MessageBox.Show("Maximum characters of description is 200.", "Save", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                    SaveDeviceDataAsync(playMe._SelectedDevice);
            }
        }

        /// <summary>
        /// Runs device.SaveData off the UI thread, with _SavingData raised on that device while it
        /// runs.
        /// </summary>
        public async void SaveDeviceDataAsync(PlayMeDevice_Ex device)
        {
            Task<bool> task = Task<bool>.Factory.StartNew(() =>
            {
                return device.SaveData();
            });

            device._SavingData = true;
            try
            {
                bool result = await task;
                if (!result)
                    MessageBox.Show("Save data failed. Please try again", "Save", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                device._SavingData = false;
            }
        }

        private void RevertDeviceDataBtn_Click(object sender, RoutedEventArgs e)
        {
            // Reloads the selected device's data from storage, dropping the unsaved edits.
            // playMe._ID must have a value, because .Value is read directly.
            playMe._SelectedDevice.LoadDataAsync(playMe._ID.Value);
        }

        /// <summary>
        /// Removes the selected device's button icon after the user confirms.
        /// </summary>
        private void DeleteButtonIconBtn_Click(object sender, RoutedEventArgs e)
        {
            if (playMe._SelectedDevice == null)
                return;

            MessageBoxResult mr = MessageBox.Show("Are you sure you want to remove Button Icon?", "Button Icon", MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (mr == MessageBoxResult.Yes)
            {
                if (playMe._SelectedDevice._ButtonIcon != null)
                {
                    // An icon that was never saved (_IsNew) is just dropped from memory. A saved
                    // icon is deleted through the model.
                    if (playMe._SelectedDevice._ButtonIcon._IsNew)
                        playMe._SelectedDevice._ButtonIcon = null;
                    else
                        DeleteButtonIconAsync(playMe._SelectedDevice);
                }
            }
        }

        public async void DeleteButtonIconAsync(PlayMeDevice_Ex device)
        {
            Task<bool> task = Task<bool>.Factory.StartNew(() =>
            {
                return device.DeleteButtonIcon();
            });

            // The busy flag and the final null assignment go to the device passed in.
            device._DeletingButtonIcon = true;
            try
            {
                // The in-memory icon is cleared only after the model reports a successful delete.
                bool result = await task;
                if (!result)
                    MessageBox.Show("Delete Button Icon failed. Please try again", "Delete", MessageBoxButton.OK, MessageBoxImage.Error);
                else
                    device._ButtonIcon = null;
            }
            finally
            {
                device._DeletingButtonIcon = false;
            }
        }

        /// <summary>
        /// Same flow as DeleteButtonIconBtn_Click, applied to the device's media file.
        /// </summary>
        private void DeleteMediaFileBtn_Click(object sender, RoutedEventArgs e)
        {
            if (playMe._SelectedDevice == null)
                return;

            MessageBoxResult mr = MessageBox.Show("Are you sure you want to remove Media File?", "Button Icon", MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (mr == MessageBoxResult.Yes)
            {
                if (playMe._SelectedDevice._MediaFile != null)
                {
                    // An unsaved media file is discarded locally; a saved one is deleted through
                    // DeleteMediaFileAsync.
                    if (playMe._SelectedDevice._MediaFile._IsNew)
                        playMe._SelectedDevice._MediaFile = null;
                    else
                        DeleteMediaFileAsync(playMe._SelectedDevice);
                }
            }
        }

        /// <summary>
        /// Runs device.DeleteMediaFile off the UI thread and clears _MediaFile only on success. The
        /// busy flag belongs to the device that was passed in.
        /// </summary>
        public async void DeleteMediaFileAsync(PlayMeDevice_Ex device)
        {
            Task<bool> task = Task<bool>.Factory.StartNew(() =>
            {
                return device.DeleteMediaFile();
            });

            device._DeletingMediaFile = true;
            try
            {
                bool result = await task;
                if (!result)
                    MessageBox.Show("Delete Media File failed. Please try again", "Delete", MessageBoxButton.OK, MessageBoxImage.Error);
                else
                    device._MediaFile = null;
            }
            finally
            {
                device._DeletingMediaFile = false;
            }
        }

        #endregion

        /// <summary>
        /// Shows the device data grid and hides the PlayMe device grid. The null check covers the
        /// event firing before both named grids exist, such as during InitializeComponent.
        /// </summary>
        private void deviceDataRadioBtn_Checked(object sender, RoutedEventArgs e)
        {
            if (deviceDataGrid != null && playMeDeviceDataGrid != null)
            {
                deviceDataGrid.Visibility = System.Windows.Visibility.Visible;
                playMeDeviceDataGrid.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// The reverse of deviceDataRadioBtn_Checked, with the same guard against the grids not
        /// existing yet.
        /// </summary>
        private void playMeDeviceDataRadioBtn_Checked(object sender, RoutedEventArgs e)
        {
            if (deviceDataGrid != null && playMeDeviceDataGrid != null)
            {
                playMeDeviceDataGrid.Visibility = System.Windows.Visibility.Visible;
                deviceDataGrid.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        #region PLAY ME CATEGORY

        /// <summary>
        /// Sets the selected category's icon from the first dropped file. It must be a .png with a
        /// name of at most 50 characters, and it must also pass the square check.
        /// </summary>
        private void MusicCateIconBorder_Drop(object sender, System.Windows.DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                List<LibraryMedia_Ex> files = e.Data.GetData(DataFormats.FileDrop) as List<LibraryMedia_Ex>;
                if (files != null && files.Count > 0)
                {
                    LibraryMedia_Ex file = files.First();
                    string ext = System.IO.Path.GetExtension(file._Name).ToUpper();
                    if (ext != ".PNG")
                        MessageBox.Show("You can add only .png for Category Icon", "Category Icon", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    else
                    {
                        if (file._Name.Length <= 50)
                            CheckIconDimensionsAsync(file);
                        else
                            MessageBox.Show("File name length can not be more than 50 characters.", "Category Icon", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                }
            }
        }

        /// <summary>
        /// Downloads the image bytes from blob storage, using the file's container, container name
        /// and storage path, and classifies the image by its size.
        /// </summary>
        public async void CheckIconDimensionsAsync(LibraryMedia_Ex file)
        {
            Task<string> task = Task<string>.Factory.StartNew(() =>
            {
                try
                {
                    BririLor.Helpers.AzureStorageHelper blobStorage = new BririLor.Helpers.AzureStorageHelper();
                    // GET THE BLOB CONTENT 
                    byte[] content = blobStorage.GetBlob(file._MyContainer, file._ContainerName, file._StoragePath);
                    // Wraps the downloaded bytes in a memory stream so System.Drawing can decode
                    // them without a temporary file.
                    using (System.IO.Stream mem = new System.IO.MemoryStream(content))
                    {
                        System.Drawing.Image img = System.Drawing.Image.FromStream(mem);
                        // Only square images pass: 64×64 returns "ok", while 64×32 returns
                        // "dimensions". Any exception, whether from the download or the decode,
                        // returns "failed".
                        if (img.Height == img.Width)
                            return "ok";
                        else
                            return "dimensions";
                    }
                }
                catch
                { return "failed"; }
            });

            // _RemovingButtonIcon on the selected category serves as the busy flag while the check
            // runs.
            playMe._SelectedCateg._RemovingButtonIcon = true;
            try
            {
                string result = await task;
                if (result == "ok")
                    AddMusicCategIcon(file);
                else if (result == "dimensions")
                    MessageBox.Show("Icon height and width must be equals.", "Icon", MessageBoxButton.OK, MessageBoxImage.Warning);
                else
                    MessageBox.Show("Add Icon failed. Please try again", "Icon", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                playMe._SelectedCateg._RemovingButtonIcon = false;
            }
        }

        /// <summary>
        /// Updates or creates the selected category's icon and then saves it at once, unlike device
        /// icons, which wait for a save button.
        /// </summary>
        private void AddMusicCategIcon(LibraryMedia_Ex file)
        {
            if (playMe._SelectedCateg._ButtonIcon != null)
            {
                playMe._SelectedCateg._ButtonIcon._Value = file._Path.TrimStart('/');
                playMe._SelectedCateg._ButtonIcon._Name = System.IO.Path.GetFileName(file._Name);
                playMe._SelectedCateg._ButtonIcon._Hash = file._Hash;
                playMe._SelectedCateg._ButtonIcon._HasChanged = true;
                playMe._SelectedCateg.SendPropertyChanged("_ButtonIcon");

                // The existing record keeps its _IsNew value, so AddMusicCategIconAsync chooses
                // Update for a saved icon.
                AddMusicCategIconAsync(playMe._SelectedCateg, playMe._SelectedCateg._ButtonIcon);
            }
            else
            {
                // A new icon is typed MUSIC_CATEG_ICON, tied to this PlayMe and to the category,
                // marked new, and given the PlayMe's SqlFactory for its database calls.
                playMe._SelectedCateg._ButtonIcon = new PmAppData_Ex();
                playMe._SelectedCateg._ButtonIcon._ID = Guid.NewGuid();
                playMe._SelectedCateg._ButtonIcon._AppContentID = playMe._ID;
                playMe._SelectedCateg._ButtonIcon._Type = PlayMe_Ex.DataObjectType.MUSIC_CATEG_ICON;
                playMe._SelectedCateg._ButtonIcon._Value = file._Path.TrimStart('/');
                playMe._SelectedCateg._ButtonIcon._AppObjectID = playMe._SelectedCateg._ID;
                playMe._SelectedCateg._ButtonIcon._IsFile = true;
                playMe._SelectedCateg._ButtonIcon._Name = System.IO.Path.GetFileName(file._Name);
                playMe._SelectedCateg._ButtonIcon._Hash = file._Hash;
                playMe._SelectedCateg._ButtonIcon._No = null;
                playMe._SelectedCateg._ButtonIcon._IsPacketMedia = false;
                playMe._SelectedCateg._ButtonIcon._IsNew = true;
                playMe._SelectedCateg._ButtonIcon._HasChanged = true;
                playMe._SelectedCateg._ButtonIcon.SqlFactory = playMe.SqlFactory;

                playMe._SelectedCateg.SendPropertyChanged("_ButtonIcon");

                AddMusicCategIconAsync(playMe._SelectedCateg, playMe._SelectedCateg._ButtonIcon);
            }
        }

        /// <summary>
        /// Insert or update selected icon and then resolve the binary content to be shown in the datascreen.
        /// </summary>
        public async void AddMusicCategIconAsync(PlayMeCateg_Ex _categ, PmAppData_Ex icon)
        {
            // Any exception thrown by Insert, Update or the timestamp call becomes false, so the
            // await below receives false rather than an exception.
            Task<bool> task = Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    // _IsNew chooses between Insert and Update, which is why the success branch
                    // clears it: a later icon change on the same record then goes through Update.
                    if (icon._IsNew)
                        icon.Insert();
                    else
                        icon.Update();

                    // The owning PlayMe's last-change timestamp is updated after the icon is
                    // written, and only if that write did not throw.
                    _categ._MyPlayMe.UpdateLastChangeTimestamp();
                    return true;
                }
                catch
                { return false; }
            });

            // _ResolvingBlob stays true until one of the branches below clears it.
            icon._ResolvingBlob = true;
            try
            {
                bool result = await task;
                if (!result)
                {
                    // On failure the flag is cleared here; the record keeps _IsNew and
                    // _HasChanged, so a later attempt uses the same insert-or-update choice.
                    icon._ResolvingBlob = false;
                    MessageBox.Show("Save Icon failed. Please try again", "Save", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    // The record now matches storage, so both pending-change flags are cleared.
                    icon._IsNew = false;
                    icon._HasChanged = false;
                    _categ.SendPropertyChanged("_ButtonIcon");

                    if (_categ._ButtonIcon != null)
                    {
                        // Resets the resolved state and raises _Blob so that bindings fetch the
                        // image again. This method does not clear _ResolvingBlob on this path.
                        icon._BlobeResolved = false;
                        icon.SendPropertyChanged("_Blob");
                    }
                    else
                        icon._ResolvingBlob = false;
                }
            }
            catch
            {
                // Exceptions from the code after the await only reset _BlobeResolved;
                // _ResolvingBlob is left as it was.
                icon._BlobeResolved = false;
            }
        }

        /// <summary>
        /// Removes the selected category's icon after the user confirms.
        /// </summary>
        private void RemoveMusicCategIconBtn_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult mr = MessageBox.Show("Are you sure you want to remove Category Icon?", "Category Icon", MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (mr == MessageBoxResult.Yes)
                RemoveCategoryIconAsync(playMe._SelectedCateg);
        }

        /// <summary>
        /// Deletes the category's icon record and updates the owning PlayMe's timestamp off the UI
        /// thread.
        /// </summary>
        public async void RemoveCategoryIconAsync(PlayMeCateg_Ex _categ)
        {
            Task<bool> task = Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    // If the category has no icon, the null dereference is caught below and
                    // reported as a failed removal.
                    _categ._ButtonIcon.Delete();
                    _categ._MyPlayMe.UpdateLastChangeTimestamp();
                    return true;
                }
                catch
                { return false; }
            });

            _categ._RemovingButtonIcon = true;
            try
            {
                bool result = await task;
                if (!result)
                    MessageBox.Show("Remove Category Icon failed. Please try again", "Delete", MessageBoxButton.OK, MessageBoxImage.Error);
                else
                {
                    // The icon is cleared and the notification raised only after a successful
                    // delete.
                    _categ._ButtonIcon = null;
                    _categ.SendPropertyChanged("_ButtonIcon");
                }
            }
            finally
            {
                _categ._RemovingButtonIcon = false;
            }
        }

        #endregion

        #region PLAY ME

        /// <summary>
        /// Accepts a drop of .mp4 files onto the PlayMe's video list. The whole drop is rejected if
        /// any file has another extension or a name longer than 50 characters.
        /// </summary>
        private void VideosList_Drop(object sender, System.Windows.DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                List<LibraryMedia_Ex> files = e.Data.GetData(DataFormats.FileDrop) as List<LibraryMedia_Ex>;
                if (files != null && files.Count > 0)
                {
                    List<string> wrongFiles = new List<string>();
                    foreach (LibraryMedia_Ex file in files)
                    {
                        string ext = System.IO.Path.GetExtension(file._Name).ToUpper();
                        if (ext != ".MP4")
                            wrongFiles.Add(file._Name);
                    }

                    if (wrongFiles.Count > 0)
                        MessageBox.Show("You can add only .mp4 files", "Add Files", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    else
                    {
                        bool canAdd = true;
                        foreach (LibraryMedia_Ex file in files)
                        {
                            if (file._Name.Length > 50)
                            {
                                canAdd = false;
                                break;
                            }
                        }
                        if (canAdd)
                            CheckVideosExistAsync(playMe, files);
                        else
                            MessageBox.Show("File name length can not be more than 50 characters.", "Add Files", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                }
            }
        }

        /// <summary>
        /// Asks the PlayMe model which dropped videos have library data. Missing ones are listed in
        /// a warning, and the rest are added. Index 0 holds the missing files and index 1 the
        /// present ones, as in CheckFilesExistAsync.
        /// </summary>
        public async void CheckVideosExistAsync(PlayMe_Ex _playMe, List<LibraryMedia_Ex> files)
        {
            Task<List<List<LibraryMedia_Ex>>> task = Task<List<List<LibraryMedia_Ex>>>.Factory.StartNew(() =>
            {
                return _playMe.CheckFilesExist(files);
            });

            playMe._AddingVideos = true;
            try
            {
                List<List<LibraryMedia_Ex>> result = await task;

                List<LibraryMedia_Ex> notExist = result[0];
                List<LibraryMedia_Ex> exist = result[1];

                if (notExist != null && notExist.Count > 0)
                {
                    string msg = "";
                    foreach (LibraryMedia_Ex item in notExist)
                        msg += item._Name + "\n";
                    MessageBox.Show("Below files missing data from Library. Please upload again.\n\n" + msg, "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                }

                // Unlike media, there is no selection to re-check, because videos belong to the
                // PlayMe itself.
                if (exist != null && exist.Count > 0)
                    AddVideos(exist);
            }
            finally
            {
                playMe._AddingVideos = false;
            }
        }

        /// <summary>
        /// Builds an in-memory video record for each file that is not already listed by name, and
        /// leaves saving to SaveVideosAsync.
        /// </summary>
        private void AddVideos(List<LibraryMedia_Ex> files)
        {
            foreach (LibraryMedia_Ex file in files)
            {
                string path = file._Name;
                bool exists = false;

                if (playMe._MyVideos != null)
                {
                    foreach (PmAppData_Ex item in playMe._MyVideos)
                    {
                        // Duplicates are found by name, using the part after the last backslash,
                        // as in AddMedia.
                        if (item._Name == path.Split('\\').Last())
                        { exists = true; break; }
                    }
                }

                if (!exists)
                {
                    PmAppData_Ex data = new PmAppData_Ex();
                    data._ID = Guid.NewGuid();
                    data._AppContentID = playMe._ID;
                    // Videos have no category, so both _AppContentID and _AppObjectID are the
                    // PlayMe's own _ID.
                    data._AppObjectID = playMe._ID;
                    data._Type = PlayMe_Ex.DataObjectType.VIDEO_FILE;
                    data._Value = file._Path.TrimStart('/');
                    data._Name = System.IO.Path.GetFileName(file._Name);
                    data._IsFile = true;
                    data._IsPacketMedia = false;
                    data._IsNew = true;
                    data._HasChanged = true;
                    data.SqlFactory = Space._SqlFactory;

                    playMe._MyVideos.Add(data);
                    // Raised by hand so that bindings on the video list and on the has-videos
                    // state refresh.
                    playMe.SendPropertyChanged("_MyVideos");
                    playMe.SendPropertyChanged("_HasVideos");
                }
                else
                {
                    MessageBox.Show("File " + path.Split('\\').Last() + " already exists.", "Add files", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
        }

        private void SaveVideosBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Saves the PlayMe's videos, using the workspace container.
            SaveVideosAsync(Space, playMe);
        }

        /// <summary>
        /// The model returns the videos it could not save. A null or empty list is success, and
        /// each failed item is listed by _FileName.
        /// </summary>
        public async void SaveVideosAsync(Workspace _Space, PlayMe_Ex _playme)
        {
            Task<List<PmAppData_Ex>> task = Task<List<PmAppData_Ex>>.Factory.StartNew(() =>
            {
                return _playme.SaveVideos(_Space._Container);
            });

            _playme._SavingVideos = true;
            try
            {
                List<PmAppData_Ex> result = await task;
                if (result != null && result.Count > 0)
                {
                    string msg = "";
                    foreach (PmAppData_Ex item in result)
                        msg += item._FileName + "\n";

                    MessageBox.Show("Saving below media failed. Please try again.\n\n" + msg, "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            finally
            {
                _playme._SavingVideos = false;
            }
        }

        /// <summary>
        /// Copies the selected videos and removes them through the model; with nothing selected,
        /// the user is asked to select videos.
        /// </summary>
        private void RemoveVideosBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (VideosList.SelectedItems.Count > 0)
            {
                List<PmAppData_Ex> list = new List<PmAppData_Ex>();

                foreach (PmAppData_Ex item in VideosList.SelectedItems)
                    list.Add(item);

                if (list.Count > 0)
                    RemoveSelectedVideosAsync(Space, playMe, list);
            }
            else
                MessageBox.Show("Please select videos and try again.", "Removing videos", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        /// <summary>
        /// Removes every requested video that is not in the model's failure list, matched by _ID,
        /// and names the failed ones in a warning.
        /// </summary>
        public async void RemoveSelectedVideosAsync(Workspace _Space, PlayMe_Ex _playme, List<PmAppData_Ex> items)
        {
            Task<List<PmAppData_Ex>> task = Task<List<PmAppData_Ex>>.Factory.StartNew(() =>
            {
                return _playme.RemoveVideos(items, _Space._Container);
            });

            _playme._RemovingVideos = true;
            try
            {
                List<PmAppData_Ex> result = await task;

                string msg = "";
                foreach (PmAppData_Ex item in items)
                {
                    if (!result.Exists(i => i._ID == item._ID))
                        _playme._MyVideos.Remove(item);
                    else
                        msg += item._FileName + "\n";
                }

                _playme.SendPropertyChanged("_MyVideos");
                _playme.SendPropertyChanged("_HasVideos");

                if (msg != "")
                    MessageBox.Show("Removing below files failed. Please try again.\n\n" + msg, "Removing videos", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            finally
            {
                _playme._RemovingVideos = false;
            }
        }

        private void RevertVideosBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            RevertVideosAsync(playMe);
        }

        /// <summary>
        /// Runs _playme.RevertVideos off the UI thread with any exception turned into false. The
        /// result is ignored, so only the _RevertingVideos flag shows that the call ran.
        /// </summary>
        public async void RevertVideosAsync(PlayMe_Ex _playme)
        {
            Task<bool> task = Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    _playme.RevertVideos();
                    return true;
                }
                catch
                { return false; }
            });

            _playme._RevertingVideos = true;
            try
            {
                bool result = await task;
            }
            finally
            {
                _playme._RevertingVideos = false;
            }
        }

        /// <summary>
        /// Moves the selected video one place down; the index &gt;= 0 check skips the move when
        /// nothing is selected.
        /// </summary>
        private void DownVideoBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (playMe._MyVideos != null)
            {
                int index = playMe._MyVideos.IndexOf(playMe._SelectedVideo);
                if (index >= 0 && index < playMe._MyVideos.Count - 1)
                    playMe._MyVideos.Move(index, index + 1);

                // As with media, positions are not renumbered here. A video away from its stored
                // _No is flagged changed, and a saved video back at its stored _No is unflagged.
                for (int i = 0; i < playMe._MyVideos.Count; i++)
                {
                    if (playMe._MyVideos[i]._No != i)
                        playMe._MyVideos[i]._HasChanged = true;
                    else
                    {
                        if (!playMe._MyVideos[i]._IsNew)
                            playMe._MyVideos[i]._HasChanged = false;
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of DownVideoBtn_Click. The first video cannot move up, and the flag pass runs
        /// either way.
        /// </summary>
        private void UpVideoBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (playMe._MyVideos != null)
            {
                int index = playMe._MyVideos.IndexOf(playMe._SelectedVideo);
                if (index > 0)
                    playMe._MyVideos.Move(index, index - 1);

                for (int i = 0; i < playMe._MyVideos.Count; i++)
                {
                    if (playMe._MyVideos[i]._No != i)
                        playMe._MyVideos[i]._HasChanged = true;
                    else
                    {
                        if (!playMe._MyVideos[i]._IsNew)
                            playMe._MyVideos[i]._HasChanged = false;
                    }
                }
            }
        }

        #endregion
    }
}

/*
 * Lets the user set a style's button icon, logo icon and default music file by dropping library
 * media onto the control, remove each one after a confirmation, and save the default music volume
 * and idle time. Each drop handler checks the extension and name length, builds or updates a
 * record on the PlayMe_Ex found in the DataContext, then calls an async-void method. That method
 * runs the database write on a thread-pool task, raises a busy flag on the UI thread, awaits the
 * task and shows the outcome. Every background write ends with UpdateLastChangeTimestamp inside
 * the same try, so a failure in either call is reported as a failed save.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BririLor;
using PersistentLib;
using System.Threading.Tasks;
using System.Drawing;
using BririLor.Helpers;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for PlayMeStyleControl.xaml
    /// </summary>
    public partial class PlayMeStyleControl : UserControl
    {
        /// <summary>
        /// Reads the DataContext again on every access and returns null when it is not a PlayMe_Ex;
        /// each handler below dereferences it without a check, so the control must have its
        /// DataContext set before any drop or click.
        /// </summary>
        private PlayMe_Ex playMe
        {
            get { return this.DataContext as PlayMe_Ex; }
        }

        public PlayMeStyleControl()
        {
            InitializeComponent();           
        }

        /// <summary>
        /// The drag source is expected to place a List&lt;LibraryMedia_Ex&gt; under the FileDrop
        /// format; any other payload gives null through the as-cast and the drop is ignored. Only
        /// the first item of the list is used.
        /// </summary>
        private void ButtonIconBorder_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                List<LibraryMedia_Ex> dropFiles = e.Data.GetData(DataFormats.FileDrop) as List<LibraryMedia_Ex>;
                if (dropFiles != null && dropFiles.Count > 0)
                {
                    LibraryMedia_Ex file = dropFiles.First();
                    // The extension is upper-cased before the comparison, so "icon.png" and
                    // "icon.PNG" both pass, while "icon.png.txt" yields ".TXT" and is rejected.
                    if (Path.GetExtension(file._Name).ToUpper() != ".PNG")
                        MessageBox.Show("You can add only .png for Button Icon", "Button Icon", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    else
                    {
                        // The limit covers the whole name including the extension: a 50-character
                        // name is accepted and a 51-character name is rejected.
                        if (file._Name.Length > 50)
                            MessageBox.Show("File name length can not be more than 50 characters.", "Button Icon", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        else
                        {
                            // The button icon may not share its name with the logo. The comparison
                            // is ordinal and case-sensitive, so "a.png" and "A.png" count as
                            // different names. When no logo or no logo name exists, the file goes
                            // straight to the size check.
                            if (playMe._Logo != null && !string.IsNullOrEmpty(playMe._Logo._Name))
                            {
                                if (playMe._Logo._Name != file._Name)
                                    CheckIconDimensionsAsync(file);
                                else MessageBox.Show("You cannot add file with same name as Logo Icon ("+ file._Name + ")", "Button Icon", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            }
                            else { 
                                CheckIconDimensionsAsync(file);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Size check for a button icon: downloads the blob and decodes it off the UI thread, and
        /// only a successful result leads to AddButtonIcon.
        /// </summary>
        public async void CheckIconDimensionsAsync(LibraryMedia_Ex file)
        {
            // Task.Factory.StartNew runs the download and the decoding on the thread pool, so the
            // UI thread stays free while the blob is fetched.
            Task<string> t = Task<string>.Factory.StartNew(() =>
            {
                try
                {
                    byte[] b  = new AzureStorageHelper().GetBlob(file._MyContainer, file._ContainerName, file._StoragePath);

                    using (Stream stream = new MemoryStream(b))
                    {
                        // The decoded image is only read while the stream's using block is still
                        // open. The result is a plain string so the UI thread can choose the
                        // message after the await.
                        System.Drawing.Image img = System.Drawing.Image.FromStream(stream);
                        // Only an exact 512 by 512 image passes: 512x512 gives "ok", 512x256 gives
                        // "dimensions", and any exception from the download or the decoding gives
                        // "failed".
                        if (img.Height == 512 && img.Width == 512)
                            return "ok";
                        return "dimensions";
                    }
                }
                catch
                {
                    return "failed";
                }
            });

            // The loading flag is raised after the task has already started and is cleared in the
            // finally block whichever branch runs.
            playMe._LoadingData = true;
            try
            {
                // The await resumes on the WPF dispatcher, so AddButtonIcon and the message boxes
                // run on the UI thread.
                string result = await t;
                if (result == "ok")
                    AddButtonIcon(file);
                else if(result == "dimensions")
                    MessageBox.Show("Icon size must be 512x512 pixels.", "Icon", MessageBoxButton.OK, MessageBoxImage.Warning);
                else MessageBox.Show("Add icon failed. Please try again", "Icon", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                playMe._LoadingData = false;
            }
        }

        /// <summary>
        /// An existing record is recognised by a non-null _CompanyID rather than by a null
        /// reference, so _ButtonIcon must already hold an object when this runs.
        /// </summary>
        private void AddButtonIcon(LibraryMedia_Ex file)
        {           
            if (playMe._ButtonIcon._CompanyID != null)
            {
                // TrimStart removes every leading slash, so "/media/icon.png" is stored as
                // "media/icon.png".
                playMe._ButtonIcon._Path = file._Path.TrimStart('/');
                playMe._ButtonIcon._Name = Path.GetFileName(file._Name);
                playMe._ButtonIcon._Hash = file._Hash;
                playMe._ButtonIcon._HasChanged = true;

                // The call is fire-and-forget: AddButtonIcon returns before the save has finished.
                AddButtonIconAsync(playMe, playMe._ButtonIcon);
            }
            else
            {
                // A fresh record gets a new Guid and copies its app, company and content ids from
                // playMe. The SqlFactory is copied as well so that Insert has a database to write
                // to.
                playMe._ButtonIcon = new PmAppBtnIcon_Ex();
                playMe._ButtonIcon._ID = Guid.NewGuid();
                playMe._ButtonIcon._AppID = playMe._AppID;
                playMe._ButtonIcon._CompanyID = playMe._CompanyID;
                playMe._ButtonIcon._AppContentID = playMe._ID;
                playMe._ButtonIcon._Name = Path.GetFileName(file._Name);
                playMe._ButtonIcon._Hash = file._Hash;
                playMe._ButtonIcon._Path = file._Path.TrimStart('/');

                // _IsNew makes the background task call Insert rather than Update. Both flags are
                // cleared once the save succeeds.
                playMe._ButtonIcon._IsNew = true;
                playMe._ButtonIcon._HasChanged = true;
                playMe._ButtonIcon.SqlFactory = playMe.SqlFactory;
                AddButtonIconAsync(playMe, playMe._ButtonIcon);
            }
        }

        /// <summary>
        /// The background work uses the passed _playMe and btnIcon, while the flags and
        /// notifications after the await read playMe from the DataContext again.
        /// </summary>
        public async void AddButtonIconAsync(PlayMe_Ex _playMe, PmAppBtnIcon_Ex btnIcon)
        {
            Task<bool> t = Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    if (btnIcon._IsNew)
                        btnIcon.Insert();
                    else btnIcon.Update();
                    _playMe.UpdateLastChangeTimestamp();
                    return true;
                }
                catch
                {
                    return false;
                }
            });

            // _ResolvingBlob is reset only on the failure path. On success it stays set,
            // _BlobeResolved is cleared and a _Blob change is raised so that bindings fetch the
            // image again.
            playMe._ButtonIcon._ResolvingBlob = true;
            try
            {
                bool result = await t;

                if (!result)
                {
                    playMe._ButtonIcon._ResolvingBlob = false;
                    MessageBox.Show("Save Button Icon failed. Please try again", "Save", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    playMe._ButtonIcon._IsNew = false;
                    playMe._ButtonIcon._HasChanged = false;

                    // Raising _ButtonIcon on the parent makes bindings re-read the whole icon
                    // object before its own _Blob and _CompanyID notifications are sent.
                    playMe.SendPropertyChanged("_ButtonIcon");
                    if (playMe._ButtonIcon != null)
                    {
                        playMe._ButtonIcon._BlobeResolved = false;
                        playMe._ButtonIcon.SendPropertyChanged("_Blob");
                        playMe._ButtonIcon.SendPropertyChanged("_CompanyID");
                    }
                    else
                    {
                        playMe._ButtonIcon._ResolvingBlob = false;
                    }
                }
            }
            catch
            {
                // Any exception thrown after the await is swallowed here, and the only step taken
                // is clearing _BlobeResolved.
                playMe._ButtonIcon._BlobeResolved = false;
            }
        }

        private void RemoveButtonIconBtn_Click(object sender, RoutedEventArgs e)
        {
            // The removal starts only when the user answers Yes; No or closing the dialog does
            // nothing.
            if (MessageBox.Show("Are you sure you want to remove Button Icon?", "Button Icon", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                RemoveButtonIconAsync(playMe);
        }

        public async void RemoveButtonIconAsync(PlayMe_Ex _playMe)
        {
            // Success is taken from the bool that RmoveButtonIcon returns. This task has no catch
            // of its own, so an exception from it surfaces at the await, and the finally block
            // still clears the flag.
            Task<bool> t = Task<bool>.Factory.StartNew(() =>
           {
               return _playMe.RmoveButtonIcon();
           });

            playMe._RemovingButtonIcon = true;
            try
            {
                bool result = await t;

                if (!result)
                    MessageBox.Show("Remove Button Icon failed. Please try again", "Delete", MessageBoxButton.OK, MessageBoxImage.Error);
                else
                {
                    // The icon object may still exist after the removal, so its _Blob and
                    // _CompanyID notifications are raised to refresh the view.
                    playMe.SendPropertyChanged("_ButtonIcon");
                    if (playMe._ButtonIcon != null)
                    {
                        playMe._ButtonIcon.SendPropertyChanged("_Blob");
                        playMe._ButtonIcon.SendPropertyChanged("_CompanyID");
                    }
                }
            }
            finally
            {
                playMe._RemovingButtonIcon = false;
            }
        }

        /// <summary>
        /// Follows the same checks as the button icon drop, but there is no size check: an accepted
        /// file goes straight to AddLogoIcon. The name may not match the current button icon name.
        /// </summary>
        private void LogoBorder_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                List<LibraryMedia_Ex> dropFiles = e.Data.GetData(DataFormats.FileDrop) as List<LibraryMedia_Ex>;
                if (dropFiles != null && dropFiles.Count > 0)
                {
                    LibraryMedia_Ex file = dropFiles.First();
                    if (Path.GetExtension(file._Name).ToUpper() != ".PNG")
                        MessageBox.Show("You can add only .png for Logo Icon", "Logo Icon", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    else
                    {
                        if (file._Name.Length > 50)
                            MessageBox.Show("File name length can not be more than 50 characters.", "Logo Icon", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        else
                        {
                            if (playMe._ButtonIcon != null && !string.IsNullOrEmpty(playMe._ButtonIcon._Name))
                            {
                                if (playMe._ButtonIcon._Name != file._Name)
                                    AddLogoIcon(file);
                                else MessageBox.Show("You cannot add file with same name as Button Icon (" + file._Name + ")", "Button Icon", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            }
                            else
                                AddLogoIcon(file);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The logo is kept as a PmAppData_Ex whose _Value holds the trimmed storage path. The
        /// change is announced before the save, so the view shows the new name while the write is
        /// still running.
        /// </summary>
        private void AddLogoIcon(LibraryMedia_Ex file)
        {
            if (playMe._Logo != null)
            {
                playMe._Logo._Value = file._Path.TrimStart('/');
                playMe._Logo._Name = Path.GetFileName(file._Name);
                playMe._Logo._Hash = file._Hash;
                playMe._Logo._HasChanged = true;
                playMe.SendPropertyChanged("_Logo");
                AddLogoIconAsync(playMe, playMe._Logo);
            }
            else
            {
                // A new logo record points both _AppContentID and _AppObjectID at playMe._ID, is
                // typed LOGO_ICON, is marked as a packet media file and has no _No. It receives
                // playMe's SqlFactory so that Insert can run.
                playMe._Logo = new PmAppData_Ex();
                playMe._Logo._ID = Guid.NewGuid();
                playMe._Logo._AppContentID = playMe._ID;
                playMe._Logo._Type = PlayMe_Ex.DataObjectType.LOGO_ICON;
                playMe._Logo._Value = file._Path.TrimStart('/');
                playMe._Logo._AppObjectID = playMe._ID;
                playMe._Logo._IsFile = true;
                playMe._Logo._Name = Path.GetFileName(file._Name);
                playMe._Logo._Hash = file._Hash;
                playMe._Logo._No = null;
                playMe._Logo._IsPacketMedia = true;
                playMe._Logo._IsNew = true;
                playMe._Logo._HasChanged = true;
                playMe._Logo.SqlFactory = playMe.SqlFactory;
                playMe.SendPropertyChanged("_Logo");
                AddLogoIconAsync(playMe, playMe._Logo);
            }
        }

        /// <summary>
        /// Mirrors AddButtonIconAsync for the logo: Insert or Update is chosen by _IsNew, and a
        /// failure resets _ResolvingBlob and shows an error.
        /// </summary>
        public async void AddLogoIconAsync(PlayMe_Ex _playMe, PmAppData_Ex logo)
        {
            Task<bool> t = Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    if (logo._IsNew)
                        logo.Insert();
                    else logo.Update();
                    _playMe.UpdateLastChangeTimestamp();
                    return true;
                }
                catch
                {
                    return false;
                }
            });

            playMe._Logo._ResolvingBlob = true;
            try
            {
                bool result = await t;

                if (!result)
                {
                    playMe._Logo._ResolvingBlob = false;
                    MessageBox.Show("Save Logo Icon failed. Please try again", "Save", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    playMe._Logo._IsNew = false;
                    playMe._Logo._HasChanged = false;

                    playMe.SendPropertyChanged("_Logo");

                    // On success _BlobeResolved is cleared and only _Blob is announced, so the
                    // logo image is resolved again.
                    if (playMe._Logo != null)
                    {
                        playMe._Logo._BlobeResolved = false;
                        playMe._Logo.SendPropertyChanged("_Blob");
                    }
                    else playMe._Logo._ResolvingBlob = false;
                }
            }
            catch
            {
                playMe._Logo._BlobeResolved = false;
            }
        }

        private void RemoveLogoBtn_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to remove Logo Icon?", "Logo Icon", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                RemoveLogoIconAsync(playMe);
        }

        /// <summary>
        /// If _Logo is null, Delete throws inside the try, the task returns false and the failure
        /// message is shown.
        /// </summary>
        public async void RemoveLogoIconAsync(PlayMe_Ex _playMe)
        {
            Task<bool> t = Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    _playMe._Logo.Delete();
                    _playMe.UpdateLastChangeTimestamp();
                    return true;
                }
                catch
                {
                    return false;
                }
            });

            playMe._RemovingLogo = true;
            try
            {
                bool result = await t;

                if (!result)
                    MessageBox.Show("Remove Logo Icon failed. Please try again", "Delete", MessageBoxButton.OK, MessageBoxImage.Error);
                else
                {
                    // The reference is cleared only after a successful delete; after a failure the
                    // logo record stays on playMe.
                    playMe._Logo = null;
                    playMe.SendPropertyChanged("_Logo");
                }
            }
            finally
            {
                playMe._RemovingLogo = false;
            }
        }

        /// <summary>
        /// Accepts only .mp3 files under the same 50-character limit. There is no name conflict
        /// check against the icons.
        /// </summary>
        private void DefaultMusicFileBorder_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                List<LibraryMedia_Ex> dropFiles = e.Data.GetData(DataFormats.FileDrop) as List<LibraryMedia_Ex>;
                if (dropFiles != null && dropFiles.Count > 0)
                {
                    LibraryMedia_Ex file = dropFiles.First();
                    if (Path.GetExtension(file._Name).ToUpper() != ".MP3")
                        MessageBox.Show("You can add only .mp3 for Default music file", "Default music file", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    else
                    {
                        if (file._Name.Length > 50)
                            MessageBox.Show("File name length can not be more than 50 characters.", "Default music file", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        else
                            AddDefaultMusicFile(file);
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same update-or-create pattern as AddLogoIcon, with the DEFAULT_SOUND type,
        /// and notifies the view before the save starts.
        /// </summary>
        private void AddDefaultMusicFile(LibraryMedia_Ex file)
        {
            if (playMe._DefaultMusicFile != null)
            {
                playMe._DefaultMusicFile._Value = file._Path.TrimStart('/');
                playMe._DefaultMusicFile._Name = Path.GetFileName(file._Name);
                playMe._DefaultMusicFile._Hash = file._Hash;

                playMe._DefaultMusicFile._HasChanged = true;
                playMe.SendPropertyChanged("_DefaultMusicFile");
                AddDefaultMusicFileAsync(playMe, playMe._DefaultMusicFile);
            }
            else
            {
                playMe._DefaultMusicFile = new PmAppData_Ex();
                playMe._DefaultMusicFile._ID = Guid.NewGuid();
                playMe._DefaultMusicFile._AppContentID = playMe._ID;
                playMe._DefaultMusicFile._Type = PlayMe_Ex.DataObjectType.DEFAULT_SOUND;
                playMe._DefaultMusicFile._Value = file._Path.TrimStart('/');
                playMe._DefaultMusicFile._AppObjectID = playMe._ID;
                playMe._DefaultMusicFile._IsFile = true;
                playMe._DefaultMusicFile._Name = Path.GetFileName(file._Name);
                playMe._DefaultMusicFile._Hash = file._Hash;
                playMe._DefaultMusicFile._No = null;
                playMe._DefaultMusicFile._IsPacketMedia = true;

                playMe._DefaultMusicFile._IsNew = true;
                playMe._DefaultMusicFile._HasChanged = true;
                playMe._DefaultMusicFile.SqlFactory = playMe.SqlFactory;
                playMe.SendPropertyChanged("_DefaultMusicFile");
                AddDefaultMusicFileAsync(playMe, playMe._DefaultMusicFile);
            }
        }

        /// <summary>
        /// While the write runs, _SavingDefaultMusic is the busy flag. On success the record's
        /// _IsNew and _HasChanged flags are cleared so the next drop performs an Update.
        /// </summary>
        public async void AddDefaultMusicFileAsync(PlayMe_Ex _playMe, PmAppData_Ex musicFile)
        {
            Task<bool> t = Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    if (musicFile._IsNew)
                        musicFile.Insert();
                    else musicFile.Update();
                    _playMe.UpdateLastChangeTimestamp();
                    return true;
                }
                catch
                {
                    return false;
                }
            });

            playMe._SavingDefaultMusic = true;
            try
            {
                bool result = await t;

                if (!result)
                    MessageBox.Show("Save Default music file failed. Please try again", "Save", MessageBoxButton.OK, MessageBoxImage.Error);
                else
                {
                    playMe._DefaultMusicFile._IsNew = false;
                    playMe._DefaultMusicFile._HasChanged = false;

                    playMe.SendPropertyChanged("_DefaultMusicFile");
                }
            }
            finally
            {
                playMe._SavingDefaultMusic = false;
            }
        }

        private void DeleteDefaultMusicFileBtn_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to remove Default music file?", "Default music file", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                RemoveDefaultMusicFileAsync(playMe);
        }

        /// <summary>
        /// The record is removed from the database before the reference is cleared. On failure the
        /// record stays in place and an error is shown.
        /// </summary>
        public async void RemoveDefaultMusicFileAsync(PlayMe_Ex _playMe)
        {
            Task<bool> t = Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    _playMe._DefaultMusicFile.Delete();
                    _playMe.UpdateLastChangeTimestamp();
                    return true;
                }
                catch
                {
                    return false;
                }
            });

            playMe._DeletingDefaultMusicFile = true;
            try
            {
                bool result = await t;

                if (!result)
                    MessageBox.Show("Remove Default music file failed. Please try again", "Delete", MessageBoxButton.OK, MessageBoxImage.Error);
                else
                {
                    playMe._DefaultMusicFile = null;
                    playMe.SendPropertyChanged("_DefaultMusicFile");
                }
            }
            finally
            {
                playMe._DeletingDefaultMusicFile = false;
            }
        }

        /// <summary>
        /// The volume is not passed in: the whole playMe record is written with Update, so whatever
        /// value is currently on it, together with any other pending edit, is saved.
        /// </summary>
        private void SaveDefaultMusicVolumeBtn_Click(object sender, RoutedEventArgs e)
        {
            SaveDefaultMusicVolumeAsync(playMe);
        }

        public async void SaveDefaultMusicVolumeAsync(PlayMe_Ex _playMe)
        {
            Task<bool> t = Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    _playMe.Update();
                    _playMe.UpdateLastChangeTimestamp();
                    return true;
                }
                catch
                {
                    return false;
                }
            });

            playMe._SavingDefaultMusicVolume = true;
            try
            {
                bool result = await t;

                if (!result)
                    MessageBox.Show("Save default music file volume failed. Please try again", "Save", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                playMe._SavingDefaultMusicVolume = false;
            }
        }

        private void SaveIdleTimeBtn_Click(object sender, RoutedEventArgs e)
        {
            SaveIdleTimeAsync(playMe);
        }

        /// <summary>
        /// Uses the same whole-record Update as the volume save, with its own _SavingIdleTime flag,
        /// so saving the idle time also saves any other values changed on playMe.
        /// </summary>
        public async void SaveIdleTimeAsync(PlayMe_Ex _playMe)
        {
            Task<bool> t = Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    _playMe.Update();
                    _playMe.UpdateLastChangeTimestamp();
                    return true;
                }
                catch
                {
                    return false;
                }
            });

            playMe._SavingIdleTime = true;
            try
            {
                bool result = await t;

                if (!result)
                    MessageBox.Show("Save idle time to return to first page failed. Please try again", "Save", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                playMe._SavingIdleTime = false;
            }
        }
    }
}

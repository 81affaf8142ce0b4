/*
 * Code-behind for a settings panel that edits the PickUp_Ex held in its DataContext. Dropped
 * library media become a logo icon or a 512x512 button icon, confirm buttons remove them, and two
 * checkbox pairs save the split-window and video-only-mode flags. Each UI-thread handler validates
 * the input and edits the in-memory object. It then calls an async void method that starts the
 * database work on a Task.Factory.StartNew task, sets a busy flag or progress control, and awaits
 * the result. After the await, back on the UI thread, flags are reset, property-changed
 * notifications are raised and failures are shown in a MessageBox.
 */
using PickUpLib;
using BririLor;
using BririLor.Helpers;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace PickUp
{
    /// <summary>
    /// Interaction logic for SettingsControl.xaml
    /// </summary>
    public partial class SettingsControl : UserControl
    {
        /// <summary>
        /// Reads the DataContext on every access and is null when the DataContext is not a
        /// PickUp_Ex; the handlers below assume it is set.
        /// </summary>
        private PickUp_Ex PickUp
        {
            get { return this.DataContext as PickUp_Ex; }
        }

        public SettingsControl()
        {
            InitializeComponent();
        }

        #region LOGO
        /// <summary>
        /// Validates the first dropped library item and hands it to AddLogoIcon when it passes.
        /// </summary>
        private void LogoBorder_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // The drag source must put a List<LibraryMedia_Ex> under the FileDrop format; any
                // other payload type is ignored.
                List<LibraryMedia_Ex> files = e.Data.GetData(DataFormats.FileDrop) as List<LibraryMedia_Ex>;
                // Only the first dropped item is used; any further items are ignored.
                if (files != null && files.Count > 0)
                {
                    LibraryMedia_Ex file = files.First();

                    // The extension test is case-insensitive through ToUpper: "a.Png" passes,
                    // while "a.jpg" or a name with no extension (empty extension) is rejected.
                    if (Path.GetExtension(file._Name).ToUpper() != ".PNG")
                    {
                        MessageBox.Show("You can add only .png for Logo Icon", "Logo Icon", MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }

					// The limit counts the whole _Name before Path.GetFileName strips any folder
					// part later: a 50-character name is accepted, a 51-character one is refused.
					if(file._Name.Length > 50)
					{
						MessageBox.Show("File name length can not be more than 50 characters.", "Logo Icon", MessageBoxButton.OK, MessageBoxImage.Information);
						return;
					}

                    // The logo and the button icon may not share a file name; the comparison is
                    // ordinal and case-sensitive, so "A.png" and "a.png" count as different.
                    if (this.PickUp._ButtonIcon != null && !string.IsNullOrEmpty(this.PickUp._ButtonIcon._Name))
                    {
                        if (this.PickUp._ButtonIcon._Name != file._Name)
                        {
                            AddLogoIcon(file);
                        }
                        else
                        {
                            MessageBox.Show("You cannot add file with same name as Button Icon (" + file._Name +")", "Button Icon", MessageBoxButton.OK, MessageBoxImage.Information);
                            return;
                        }
                    }
                    else
                    {
                        AddLogoIcon(file);
                    }
                }
            }
        }

        /// <summary>
        /// Updates the existing logo record in place, or builds a new PmAppData_Ex linked to this
        /// content through _AppContentID and _AppObjectID and marked _IsNew so that
        /// AddLogoIconAsync inserts it instead of updating it.
        /// </summary>
        private void AddLogoIcon(LibraryMedia_Ex file)
        {
            if (this.PickUp._Logo != null)
            {
                // TrimStart removes every leading slash: "/media/x.png" becomes "media/x.png".
                this.PickUp._Logo._Value = file._Path.TrimStart('/');
                this.PickUp._Logo._Name = Path.GetFileName(file._Name);
                this.PickUp._Logo._Hash = file._Hash;
                this.PickUp._Logo._HasChanged = true;

                // Raised before the save starts, so bindings show the new name and hash while the
                // write is still running.
                this.PickUp.SendPropertyChanged("_Logo");

                AddLogoIconAsync(this.PickUp, this.PickUp._Logo);
            }
            else
            {
                this.PickUp._Logo = new PmAppData_Ex();
                this.PickUp._Logo._ID = Guid.NewGuid();
                this.PickUp._Logo._AppContentID = this.PickUp._ID;
                this.PickUp._Logo._Type = PickUp_Ex.DataObjectType.LOGO_ICON;
                this.PickUp._Logo._Value = file._Path.TrimStart('/');
                this.PickUp._Logo._AppObjectID = this.PickUp._ID;
                this.PickUp._Logo._IsFile = true;
                this.PickUp._Logo._Name = Path.GetFileName(file._Name);
                this.PickUp._Logo._Hash = file._Hash;
                this.PickUp._Logo._No = null;
                this.PickUp._Logo._IsPacketMedia = true;

                this.PickUp._Logo._IsNew = true;
                this.PickUp._Logo._HasChanged = true;
                // The new record gets the parent's SqlFactory before Insert is called on it.
                this.PickUp._Logo.SqlFactory = this.PickUp.SqlFactory;

                this.PickUp.SendPropertyChanged("_Logo");

                AddLogoIconAsync(this.PickUp, this.PickUp._Logo);
            }            
        }

        /// <summary>
        /// The lambda uses the captured parameters on a pool thread. _IsNew selects Insert or
        /// Update, and UpdateLastChangeTimestamp runs only if that write did not throw; any
        /// exception becomes false.
        /// </summary>
        public async void AddLogoIconAsync(PickUp_Ex pickUp, PmAppData_Ex logo)
        {
            Task<bool> task = Task.Factory.StartNew(() =>
            {
                try
                {
                    if (logo._IsNew)
                    {
                        logo.Insert();
                    }
                    else
                    {
                        logo.Update();
                    }

                    pickUp.UpdateLastChangeTimestamp(pickUp._ID.ToString(), null);

                    return true;
                }
                catch
                {
                    return false;
                }
            });

            // Set after StartNew, so the task may already be running; it marks the logo busy until
            // the await completes.
            this.PickUp._Logo._ResolvingBlob = true;
            try
            {
                bool res = await task;
                if (!res)
                {
                    // On failure, _IsNew and _HasChanged stay set, so a new record is inserted
                    // again on the next attempt.
                    this.PickUp._Logo._ResolvingBlob = false;
                    MessageBox.Show("Save Logo Icon failed. Please try again", "Save", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                // Clearing _IsNew sends the next drop onto the same record through Update.
                this.PickUp._Logo._IsNew = false;
                this.PickUp._Logo._HasChanged = false;
                this.PickUp.SendPropertyChanged("_Logo");

                if (this.PickUp._Logo != null)
                {
                    // Clearing _BlobeResolved and raising _Blob makes anything bound to _Blob read
                    // it again for the new file; _ResolvingBlob stays true on this path.
                    this.PickUp._Logo._BlobeResolved = false;
                    this.PickUp._Logo.SendPropertyChanged("_Blob");
                }
                else
                {
                    this.PickUp._Logo._ResolvingBlob = false;
                }
            }
            catch
            {
                this.PickUp._Logo._BlobeResolved = false;
            }
        }

        /// <summary>
        /// Removal happens only after a Yes answer; No leaves the logo unchanged.
        /// </summary>
        private void RemoveLogoBtn_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to remove Logo Icon?", "Logo Icon", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                RemoveLogoIconAsync(this.PickUp);
            }
        }

        /// <summary>
        /// Delete and the timestamp update run off the UI thread. The in-memory _Logo is cleared
        /// only after Delete succeeds, so a failure keeps the current logo shown.
        /// </summary>
        public async void RemoveLogoIconAsync(PickUp_Ex pickUp)
        {
            Task<bool> task = Task.Factory.StartNew(() =>
            {
                try
                {
                    pickUp._Logo.Delete();

                    pickUp.UpdateLastChangeTimestamp(pickUp._ID.ToString(), null);

                    return true;
                }
                catch
                {
                    return false;
                }
            });

            // The finally block clears _RemovingLogo on every path, including an early return or
            // an exception after the await.
            this.PickUp._RemovingLogo = true;
            try
            {
                bool res = await task;
                if (!res)
                {
                    MessageBox.Show("Remove Logo Icon failed. Please try again", "Delete", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                this.PickUp._Logo = null;
                this.PickUp.SendPropertyChanged("_Logo");
            }
            finally
            {
                this.PickUp._RemovingLogo = false;
            }
        }
        #endregion LOGO

        #region BUTTON ICON
        /// <summary>
        /// Applies the same first-item, extension, length and name-clash checks as the logo drop,
        /// but sends the file to an image-size check before saving it.
        /// </summary>
        private void ButtonIconBorder_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                List<LibraryMedia_Ex> files = e.Data.GetData(DataFormats.FileDrop) as List<LibraryMedia_Ex>;
                if (files != null && files.Count > 0)
                {
                    LibraryMedia_Ex file = files.First();

                    if (Path.GetExtension(file._Name).ToUpper() != ".PNG")
                    {
                        MessageBox.Show("You can add only .png for Button Icon", "Button Icon", MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }

					if (file._Name.Length > 50)
					{
						MessageBox.Show("File name length can not be more than 50 characters.", "Button Icon", MessageBoxButton.OK, MessageBoxImage.Information);
						return;
					}

                    // The name clash is checked against the logo's name here, the reverse of the
                    // check in LogoBorder_Drop.
                    if (this.PickUp._Logo != null && !string.IsNullOrEmpty(this.PickUp._Logo._Name))
                    {
                        if (this.PickUp._Logo._Name != file._Name)
                        {
                            CheckIconDimensionsAsync(file);
                        }
                        else
                        {
                            MessageBox.Show("You cannot add file with same name as Logo Icon (" + file._Name + ")", "Button Icon", MessageBoxButton.OK, MessageBoxImage.Information);
                            return;
                        }
                    }
                    else
                    {
                        CheckIconDimensionsAsync(file);
                    }
                }
            }
        }

        /// <summary>
        /// Downloads the blob through AzureStorageHelper into a MemoryStream and decodes it with
        /// System.Drawing on a pool thread. It returns "ok" only for exactly 512x512 and
        /// "dimensions" for any other size, so 512x256 fails. Any exception, such as a failed
        /// download or bytes that are not an image, returns "failed".
        /// </summary>
        public async void CheckIconDimensionsAsync(LibraryMedia_Ex file)
        {
            Task<string> task = Task.Factory.StartNew(() =>
            {
                try
                {
                    using (Stream stream = new MemoryStream(new AzureStorageHelper().GetBlob(file._MyContainer, file._ContainerName, file._StoragePath)))
                    {
                        System.Drawing.Image img = System.Drawing.Image.FromStream(stream);

                        if (img.Height == 512 && img.Width == 512)
                        {
                            return "ok";
                        }
                        else
                        {
                            return "dimensions";
                        }
                    }
                }
                catch
                {
                    return "failed";
                }
            });

            // _LoadingData covers only the download and size check. The save started by
            // AddButtonIcon has its own _ResolvingBlob flag, and the finally clears _LoadingData
            // while that save may still be running.
            this.PickUp._LoadingData = true;
            try
            {
                string res = await task;
                if (res == "ok")
                {
                    // Runs on the UI thread after the await, so AddButtonIcon may touch the bound
                    // object directly.
                    AddButtonIcon(file);
                }
                else if (res == "dimensions")
                {
                    MessageBox.Show("Icon size must be 512x512 pixels.", "Icon", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    MessageBox.Show("Add icon failed. Please try again", "Icon", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            finally
            {
                this.PickUp._LoadingData = false;
            }
        }

        /// <summary>
        /// Expects _ButtonIcon to be non-null. If the current icon has a _CompanyID, that record's
        /// path, name and hash are changed and it is updated. Otherwise a new PmAppBtnIcon_Ex is
        /// created with this content's app, company and content IDs and marked _IsNew for
        /// insertion.
        /// </summary>
        private void AddButtonIcon(LibraryMedia_Ex file)
        {
            if (this.PickUp._ButtonIcon._CompanyID.HasValue)
            {
                this.PickUp._ButtonIcon._Path = file._Path.TrimStart('/');
                this.PickUp._ButtonIcon._Name = Path.GetFileName(file._Name);
                this.PickUp._ButtonIcon._Hash = file._Hash;
                this.PickUp._ButtonIcon._HasChanged = true;

                AddButtonIconAsync(this.PickUp, this.PickUp._ButtonIcon);
            }
            else
            {
                this.PickUp._ButtonIcon = new PmAppBtnIcon_Ex();
                this.PickUp._ButtonIcon._ID = Guid.NewGuid();
                this.PickUp._ButtonIcon._AppID = this.PickUp._AppID;
                this.PickUp._ButtonIcon._CompanyID = this.PickUp._CompanyID;
                this.PickUp._ButtonIcon._AppContentID = this.PickUp._ID;
                this.PickUp._ButtonIcon._Name = Path.GetFileName(file._Name);
                this.PickUp._ButtonIcon._Hash = file._Hash;
                this.PickUp._ButtonIcon._Path = file._Path.TrimStart('/');

                this.PickUp._ButtonIcon._IsNew = true;
                this.PickUp._ButtonIcon._HasChanged = true;
                this.PickUp._ButtonIcon.SqlFactory = this.PickUp.SqlFactory;

                AddButtonIconAsync(this.PickUp, this.PickUp._ButtonIcon);
            }
        }

        /// <summary>
        /// Follows the same sequence as AddLogoIconAsync: Insert or Update chosen by _IsNew, then
        /// the timestamp, with any exception reported as false.
        /// </summary>
        public async void AddButtonIconAsync(PickUp_Ex pickUp, PmAppBtnIcon_Ex btnIcon)
        {
            Task<bool> task = Task.Factory.StartNew(() =>
            {
                try
                {
                    if (btnIcon._IsNew)
                    {
                        btnIcon.Insert();
                    }
                    else
                    {
                        btnIcon.Update();
                    }

                    pickUp.UpdateLastChangeTimestamp(pickUp._ID.ToString(), null);

                    return true;
                }
                catch
                {
                    return false;
                }
            });

            this.PickUp._ButtonIcon._ResolvingBlob = true;
            try
            {
                bool res = await task;
                if (!res)
                {
                    // _IsNew and _HasChanged remain set on failure, so a retry repeats the same
                    // Insert or Update.
                    this.PickUp._ButtonIcon._ResolvingBlob = false;
                    MessageBox.Show("Save Button Icon failed. Please try again", "Save", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                this.PickUp._ButtonIcon._IsNew = false;
                this.PickUp._ButtonIcon._HasChanged = false;
                // Raised only after a successful save, unlike the logo path, which also notifies
                // before saving.
                this.PickUp.SendPropertyChanged("_ButtonIcon");

                if (this.PickUp._ButtonIcon != null)
                {
                    this.PickUp._ButtonIcon._BlobeResolved = false;
                    this.PickUp._ButtonIcon.SendPropertyChanged("_Blob");
                    // _CompanyID is also raised, so bindings pick up the company ID that
                    // AddButtonIcon set on a newly created icon.
                    this.PickUp._ButtonIcon.SendPropertyChanged("_CompanyID");
                }
                else
                {
                    this.PickUp._ButtonIcon._ResolvingBlob = false;
                }
            }
            catch
            {
                this.PickUp._ButtonIcon._BlobeResolved = false;
            }
        }

        /// <summary>
        /// Removal happens only after a Yes answer.
        /// </summary>
        private void RemoveButtonIconBtn_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to remove Button Icon?", "Button Icon", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                RemoveButtonIconAsync(this.PickUp);
            }
        }

        /// <summary>
        /// Removal is handled by PickUp_Ex.RmoveButtonIcon, and its bool is the success flag. This
        /// lambda has no try/catch, so an exception from that call reaches the await and is not
        /// caught here. The finally still clears _RemovingButtonIcon.
        /// </summary>
        public async void RemoveButtonIconAsync(PickUp_Ex pickUp)
        {
            Task<bool> task = Task.Factory.StartNew(() =>
            {
                return pickUp.RmoveButtonIcon();
            });

            this.PickUp._RemovingButtonIcon = true;
            try
            {
                bool res = await task;
                if (!res)
                {
                    MessageBox.Show("Remove Button Icon failed. Please try again", "Delete", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                // _ButtonIcon is not set to null here; if it is still present after removal, its
                // _Blob and _CompanyID notifications are raised so bindings refresh.
                this.PickUp.SendPropertyChanged("_ButtonIcon");

                if (this.PickUp._ButtonIcon != null)
                {
                    this.PickUp._ButtonIcon.SendPropertyChanged("_Blob");
                    this.PickUp._ButtonIcon.SendPropertyChanged("_CompanyID");
                }
            }
            finally
            {
                this.PickUp._RemovingButtonIcon = false;
            }
        }
        #endregion BUTTON ICON

        #region Split Window
        /// <summary>
        /// Saves only when the pending _SplitWindowNew differs from the saved _SplitWindow; a
        /// toggle that leaves them equal writes nothing.
        /// </summary>
        private void SplitWindowCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (this.PickUp._SplitWindow != this.PickUp._SplitWindowNew)
            {
                UpdateSplitWindowAsync(this.PickUp);
            }
        }

        private void SplitWindowCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (this.PickUp._SplitWindow != this.PickUp._SplitWindowNew)
            {
                UpdateSplitWindowAsync(this.PickUp);
            }
        }

        /// <summary>
        /// Before Update, the task copies the pending value into _SplitWindow so the saved row
        /// carries it. The timestamp update follows only if Update did not throw.
        /// </summary>
        public async void UpdateSplitWindowAsync(PickUp_Ex pickUp)
        {
            Task<bool> task = Task.Factory.StartNew(() =>
            {
                try
                {
                    pickUp._SplitWindow = pickUp._SplitWindowNew;
                    pickUp.Update();

                    pickUp.UpdateLastChangeTimestamp(pickUp._ID.ToString(), null);

                    return true;
                }
                catch
                {
                    return false;
                }
            });

            try
            {
                // The progress control is switched on inside the try so that the finally switches
                // it off on every path.
                splitWindowProg.IsActive = true;

                bool res = await task;
                if (!res)
                {
                    MessageBox.Show("Edit split window failed. Please try again.", "Split Window", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            finally
            {
                splitWindowProg.IsActive = false;
            }
        } 
        #endregion Split Window

        #region Video Only Mode
        /// <summary>
        /// Saves only when the pending _VideoOnlyModeNew differs from the saved _VideoOnlyMode.
        /// </summary>
        private void VideoOnlyModeCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (this.PickUp._VideoOnlyMode != this.PickUp._VideoOnlyModeNew)
            {
                UpdateVideoOnlyModeAsync(this.PickUp);
            }
        }

        private void VideoOnlyModeCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (this.PickUp._VideoOnlyMode != this.PickUp._VideoOnlyModeNew)
            {
                UpdateVideoOnlyModeAsync(this.PickUp);
            }
        }

        /// <summary>
        /// Same sequence as UpdateSplitWindowAsync: copy the pending flag, Update, update the
        /// timestamp, with any exception reported as false and shown after the await.
        /// </summary>
        public async void UpdateVideoOnlyModeAsync(PickUp_Ex pickUp)
        {
            Task<bool> task = Task.Factory.StartNew(() =>
            {
                try
                {
                    pickUp._VideoOnlyMode = pickUp._VideoOnlyModeNew;
                    pickUp.Update();

                    pickUp.UpdateLastChangeTimestamp(pickUp._ID.ToString(), null);

                    return true;
                }
                catch
                {
                    return false;
                }
            });

            try
            {
                // Turned on inside the try and cleared in the finally, so the indicator cannot
                // stay on after a failure.
                VideoOnlyModeProg.IsActive = true;

                bool res = await task;
                if (!res)
                {
                    MessageBox.Show("Edit video only mode failed. Please try again.", "Video only mode", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            finally
            {
                VideoOnlyModeProg.IsActive = false;
            }
        } 
        #endregion Video Only Mode
    }
}

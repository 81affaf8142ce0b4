/*
 * Edits the description, media file, button icon and button text of a custom data device that is
 * set as this control's DataContext. Text edits and drag-and-drop of library media only mark items
 * as new or changed on the device. Save, delete and icon-check calls run on a background task
 * while a busy flag on the device stays set, and the await returns to the UI thread to show
 * results. Save sends nothing unless at least one item is new or changed.
 */
using Microsoft.Win32;
using PersistentLib;
using PmCommonUtilsWpf;
using BririLor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for PlayMeDataDeviceControl.xaml
    /// </summary>
    public partial class PlayMeDataDeviceControl : UserControl
    {
        /// <summary>
        /// Null whenever the DataContext is not a PlayMeCustomDataDevice, so most handlers return
        /// early on null before touching it.
        /// </summary>
        private PlayMeCustomDataDevice device
        {
            get { return this.DataContext as PlayMeCustomDataDevice; }
        }

        public PlayMeDataDeviceControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Empty text is turned into null so that clearing the box matches a null stored value. For
        /// example, with _Value null, typing "a" and then deleting it leaves _HasChanged false
        /// instead of true.
        /// </summary>
        private void DescriptionTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (device == null) return;
            if (device._Description != null)
            {
                if (device._Description._NewValue == "")
                    device._Description._NewValue = null;
                // String inequality compares contents, so typing text back to its saved value
                // clears the changed mark again.
                if (device._Description._Value != device._Description._NewValue)
                    device._Description._HasChanged = true;
                else
                    device._Description._HasChanged = false;
                device._Description.SendPropertyChanged("_HasChanged");
            }
        }

        private void MediaFileBorder_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // The drag source must supply a List<LibraryMedia_Ex> under FileDrop; any other
                // payload (files from the file system) is ignored. Only the first item is used.
                List<LibraryMedia_Ex> fileList = e.Data.GetData(DataFormats.FileDrop) as List<LibraryMedia_Ex>;
                if (fileList != null && fileList.Count > 0)
                {
                    LibraryMedia_Ex file = fileList.First();
                    // ToUpper makes the extension check case-insensitive, so "Intro.MP4" passes. A
                    // name without an extension gets an empty extension and is rejected.
                    if (System.IO.Path.GetExtension(file._Name).ToUpper() != ".PNG" && System.IO.Path.GetExtension(file._Name).ToUpper() != ".MP4")
                        MessageBox.Show("You can add only .png or .mp4 media file", "Media File", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    else
                    {
                        // The limit counts the whole name including its extension. "logo.png" is 8
                        // characters and is accepted.
                        if (file._Name.Length <= 50)
                            AddMediaFile(file);
                        else
                            MessageBox.Show("File name length can not be more than 50 characters.", "Media File", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                }
            }
        }

        /// <summary>
        /// Either updates the existing media item in place, keeping its ID, or builds a new one
        /// linked to this device. Both paths set _HasChanged so the save check sees the edit.
        /// </summary>
        private void AddMediaFile(LibraryMedia_Ex file)
        {
            if (device == null) return;
            if (device._MediaFile != null)
            {
                // Leading slashes are stripped from the library path, so "/media/a.png" is stored
                // as "media/a.png".
                device._MediaFile._Value = file._Path.TrimStart('/');
                device._MediaFile._Name = System.IO.Path.GetFileName(file._Name);
                device._MediaFile._Hash = file._Hash;
                // The type comes from the text after the last dot. Because the drop handler only
                // lets .png and .mp4 through, anything not PNG here means a video.
                // "intro.final.mp4" gives "MP4", which is a video.
                if (System.IO.Path.GetFileName(file._Name).Split('.').Last().ToUpper() == "PNG")
                    device._MediaFile._Type = PlayMe_Ex.DataObjectType.MEDIA_IMAGE;
                else
                    device._MediaFile._Type = PlayMe_Ex.DataObjectType.MEDIA_VIDEO;
                device._MediaFile._HasChanged = true;
                device._MediaFile.SendPropertyChanged("_AllPath");
                device.SendPropertyChanged("_MediaFile");
            }
            else
            {
                // A new item gets a fresh Guid and is tied to the app content through _MyPmApp._ID
                // and to this device through _ID. _IsNew marks it as not yet stored.
                device._MediaFile = new PmAppData_Ex();
                device._MediaFile._ID = Guid.NewGuid();
                device._MediaFile._AppContentID = device._MyPmApp._ID;
                if (System.IO.Path.GetFileName(file._Name).Split('.').Last().ToUpper() == "PNG")
                    device._MediaFile._Type = PlayMe_Ex.DataObjectType.MEDIA_IMAGE;
                else
                    device._MediaFile._Type = PlayMe_Ex.DataObjectType.MEDIA_VIDEO;
                device._MediaFile._Value = file._Path.TrimStart('/');
                device._MediaFile._AppObjectID = device._ID;
                device._MediaFile._IsFile = true;
                device._MediaFile._Name = System.IO.Path.GetFileName(file._Name);
                device._MediaFile._Hash = file._Hash;
                device._MediaFile._No = null;
                device._MediaFile._IsPacketMedia = false;
                device._MediaFile._IsNew = true;
                device._MediaFile._HasChanged = true;
                device._MediaFile.SendPropertyChanged("_AllPath");
                device.SendPropertyChanged("_MediaFile");
            }
        }

        /// <summary>
        /// An item that was only dropped and never saved is just detached locally. A stored one has
        /// to be deleted through the device first.
        /// </summary>
        private void DeleteMediaFileBtn_Click(object sender, RoutedEventArgs e)
        {
            if (device == null) return;
            if (MessageBox.Show("Are you sure you want to remove Media File?", "Button Icon", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                if (device._MediaFile != null)
                {
                    if (device._MediaFile._IsNew)
                        device._MediaFile = null;
                    else
                        DeleteMediaFileAsync(device);
                }
            }
        }

        /// <summary>
        /// Takes the device as a parameter, so the operation stays bound to the instance passed in
        /// even if the DataContext changes before it ends.
        /// </summary>
        public async void DeleteMediaFileAsync(PlayMeCustomDataDevice device)
        {
            var t = Task<bool>.Factory.StartNew(() => { return device.DeleteMediaFile(); });
            // The flag is raised after the task starts and cleared in finally, so it also resets
            // when DeleteMediaFile throws. The exception then comes out of this async void method.
            device._DeletingMediaFile = true;
            try
            {
                bool result = await t;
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

        private void ButtonIconBorder_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // Like the media drop, only a List<LibraryMedia_Ex> payload is used, and only its
                // first entry. Other drop data is ignored.
                List<LibraryMedia_Ex> fileList = e.Data.GetData(DataFormats.FileDrop) as List<LibraryMedia_Ex>;
                if (fileList != null && fileList.Count > 0)
                {
                    LibraryMedia_Ex file = fileList.First();
                    // Button icons accept PNG only, compared case-insensitively.
                    if (System.IO.Path.GetExtension(file._Name).ToUpper() != ".PNG")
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
        /// Maps the string from CheckIconDimensions to an outcome. "ok" adds the icon, "dimensions"
        /// warns that the icon is not square, and any other string counts as a failure.
        /// </summary>
        public async void CheckIconDimensionsAsync(PlayMeCustomDataDevice device, LibraryMedia_Ex file)
        {
            var t = Task<string>.Factory.StartNew(() => { return device.CheckIconDimensions(file); });
            // _LoadingData is cleared in finally, so the busy state never stays set after a
            // failure.
            device._LoadingData = true;
            try
            {
                string result = await t;
                if (result == "ok")
                    AddButtonIcon(file);
                else if (result == "dimensions")
                    MessageBox.Show("Icon width and height must be equals.", "Button Icon", MessageBoxButton.OK, MessageBoxImage.Warning);
                else
                    MessageBox.Show("Add icon failed. Please try again", "Button Icon", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                device._LoadingData = false;
            }
        }

        /// <summary>
        /// Mirrors AddMediaFile, but the type is always BUTTON_ICON, so the update branch leaves
        /// _Type as it is.
        /// </summary>
        private void AddButtonIcon(LibraryMedia_Ex file)
        {
            if (device == null) return;
            if (device._ButtonIcon != null)
            {
                device._ButtonIcon._Value = file._Path.TrimStart('/');
                device._ButtonIcon._Name = System.IO.Path.GetFileName(file._Name);
                device._ButtonIcon._Hash = file._Hash;
                device._ButtonIcon._HasChanged = true;
                device._ButtonIcon.SendPropertyChanged("_AllPath");
                device.SendPropertyChanged("_ButtonIcon");
            }
            else
            {
                device._ButtonIcon = new PmAppData_Ex();
                device._ButtonIcon._ID = Guid.NewGuid();
                device._ButtonIcon._AppContentID = device._MyPmApp._ID;
                device._ButtonIcon._Type = PlayMe_Ex.DataObjectType.BUTTON_ICON;
                device._ButtonIcon._Value = file._Path.TrimStart('/');
                device._ButtonIcon._AppObjectID = device._ID;
                device._ButtonIcon._IsFile = true;
                device._ButtonIcon._Name = System.IO.Path.GetFileName(file._Name);
                device._ButtonIcon._Hash = file._Hash;
                device._ButtonIcon._No = null;
                device._ButtonIcon._IsPacketMedia = false;
                device._ButtonIcon._IsNew = true;
                device._ButtonIcon._HasChanged = true;
                device._ButtonIcon.SendPropertyChanged("_AllPath");
                device.SendPropertyChanged("_ButtonIcon");
            }
        }

        /// <summary>
        /// Same rule as for the media file: an unsaved icon is dropped locally, and a stored one is
        /// deleted through the device.
        /// </summary>
        private void DeleteButtonIconBtn_Click(object sender, RoutedEventArgs e)
        {
            if (device == null) return;
            if (MessageBox.Show("Are you sure you want to remove Button Icon?", "Button Icon", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                if (device._ButtonIcon != null)
                {
                    if (device._ButtonIcon._IsNew)
                        device._ButtonIcon = null;
                    else
                        DeleteButtonIconAsync(device);
                }
            }
        }

        /// <summary>
        /// Works like DeleteMediaFileAsync, with the _DeletingButtonIcon flag and the device passed
        /// in.
        /// </summary>
        public async void DeleteButtonIconAsync(PlayMeCustomDataDevice device)
        {
            var t = Task<bool>.Factory.StartNew(() => { return device.DeleteButtonIcon(); });
            device._DeletingButtonIcon = true;
            try
            {
                bool result = await t;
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
        /// Follows the same empty-to-null and compare-to-_Value rule as the description box, here
        /// applied to the button text item.
        /// </summary>
        private void ButtonIconTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (device == null) return;
            if (device._ButtonText != null)
            {
                if (device._ButtonText._NewValue == "")
                    device._ButtonText._NewValue = null;
                if (device._ButtonText._Value != device._ButtonText._NewValue)
                    device._ButtonText._HasChanged = true;
                else
                    device._ButtonText._HasChanged = false;
                device._ButtonText.SendPropertyChanged("_HasChanged");
            }
        }

        /// <summary>
        /// Revert is handled entirely by the device's LoadDataAsync. This control keeps no earlier
        /// values of its own to restore.
        /// </summary>
        private void RevertDeviceDataBtn_Click(object sender, RoutedEventArgs e)
        {
            device.LoadDataAsync();
        }

        private void SaveDeviceDataBtn_Click(object sender, RoutedEventArgs e)
        {
            // A null item counts as unchanged. Only items that are present and either new or
            // marked changed make a save worth sending.
            bool anyChanges = false;
            if (device == null) return;
            if (device._Description != null && (device._Description._IsNew || device._Description._HasChanged))
                anyChanges = true;
            if (device._MediaFile != null && (device._MediaFile._IsNew || device._MediaFile._HasChanged))
                anyChanges = true;
            if (device._ButtonIcon != null && (device._ButtonIcon._IsNew || device._ButtonIcon._HasChanged))
                anyChanges = true;
            if (device._ButtonText != null && (device._ButtonText._IsNew || device._ButtonText._HasChanged))
                anyChanges = true;
            if (anyChanges)
            {
                // The 200-character limit applies only when a description edit exists. Exactly 200
                // characters passes, while 201 shows the warning and nothing is saved.
                if (device._Description != null && device._Description._NewValue != null)
                {
                    if (device._Description._NewValue.Length <= 200)
                        SaveDeviceDataAsync(device);
                    else
                        MessageBox.Show("Maximum characters of description is 200.", "Save", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                    SaveDeviceDataAsync(device);
            }
        }

        /// <summary>
        /// Shows a message only on failure. On success this control changes nothing further, and
        /// any reset of the changed marks is left to the device.
        /// </summary>
        public async void SaveDeviceDataAsync(PlayMeCustomDataDevice device)
        {
            var t = Task<bool>.Factory.StartNew(() => { return device.SaveData(); });
            // _SavingData stays true until SaveData finishes or throws, because finally clears it
            // on both paths.
            device._SavingData = true;
            try
            {
                bool result = await t;
                if (!result)
                    MessageBox.Show("Save data failed. Please try again", "Save", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                device._SavingData = false;
            }
        }
    }
}

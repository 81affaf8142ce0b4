/*
 * Edits the image and video attachments and the display selection of the device bound as
 * DataContext. A drop on the image or video border takes the first dropped item. It then either
 * updates the existing attachment record in place or creates a new one flagged as new and changed.
 * The delete buttons discard never-saved records locally and otherwise run the device's delete on
 * a background task. Save first works out whether anything differs from what is stored and checks
 * that any selected media has a file, then runs the device's save in the background with a busy
 * flag set on the device.
 */
using BririLor;
using PickUpLib;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using System.Threading.Tasks;

namespace PickUp
{
    /// <summary>
    /// Interaction logic for DeviceDataControl.xaml
    /// </summary>
    public partial class DeviceDataControl : UserControl
    {
        /// <summary>
        /// Null whenever the DataContext is not a PickUpCustomDataDevice, which is why every
        /// handler checks it before touching the device.
        /// </summary>
        private PickUpCustomDataDevice device
        {
            get
            {
                return DataContext as PickUpCustomDataDevice;
            }
        }

        public DeviceDataControl()
        {
            InitializeComponent();
        }

        private void ImageBorder_Drop(object sender, DragEventArgs e)
        {
            // The second argument allows converted formats; the payload is then read as a list of
            // library media entries, and any other payload type leaves files null so the drop does
            // nothing.
            if (e.Data.GetDataPresent(DataFormats.FileDrop, true))
            {
                // Note that you can have more than one file.
                List<LibraryMedia_Ex> files = e.Data.GetData(DataFormats.FileDrop) as List<LibraryMedia_Ex>;

                if(files != null && files.Count > 0)
                {
                    // Only the extension of this first entry is checked: "Logo.png" gives ".png",
                    // upper-cased to ".PNG", so any letter case passes.
                    LibraryMedia_Ex file = files.First();
                    // Only the first file is used.
                    if(System.IO.Path.GetExtension(file._Name).ToUpper() != ".PNG")
                    {
                        MessageBox.Show("You can add only png file for image", "Image", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return;
                    }
                    
                    AddImage(file);
                }
            }
        }

        /// <summary>
        /// Reuses an existing image record so its ID and _IsNew state survive, overwriting only the
        /// file fields and setting _HasChanged. Otherwise it builds a new record tied to the device
        /// and its app, with _IsNew and _HasChanged set, which are the flags
        /// SaveDeviceDataBtn_Click reads when deciding whether to save.
        /// </summary>
        private void AddImage(LibraryMedia_Ex file)
        {
            if (device == null)
                return;

            if(device._Image != null)
            {
                // Leading slashes are stripped from the stored path, e.g. "/media/a.png" becomes
                // "media/a.png".
                device._Image._Value = file._Path.TrimStart('/');
                device._Image._Name = System.IO.Path.GetFileName(file._Name);
                device._Image._Hash = file._Hash;
                device._Image._Type = PickUp_Ex.DataObjectType.IMAGE;
                device._Image._HasChanged = true;
                // Both notifications are raised by hand so bindings to the record's _AllPath and
                // to the device's _Image refresh even though the same record object is kept.
                device._Image.SendPropertyChanged("_AllPath");
                device.SendPropertyChanged("_Image");
                return;
            }

            device._Image = new PmAppData_Ex();

            device._Image._ID = Guid.NewGuid();
            device._Image._AppContentID = device._MyPmApp._ID;
            device._Image._Type = PickUp_Ex.DataObjectType.IMAGE;
            device._Image._Value = file._Path.TrimStart('/');
            device._Image._AppObjectID = device._ID;
            device._Image._IsFile = true;
            device._Image._Name = System.IO.Path.GetFileName(file._Name);
            device._Image._Hash = file._Hash;
            // A fresh record has no number yet and is not packet media.
            device._Image._No = null;
            device._Image._IsPacketMedia = false;
            device._Image._IsNew = true;
            device._Image._HasChanged = true;
            
            device._Image.SendPropertyChanged("_AllPath");
            device.SendPropertyChanged("_Image");
        }

        /// <summary>
        /// Refuses while the image is chosen as the item to show, matching the save check that
        /// rejects a selected image without a file. After confirmation, a record that was never
        /// saved (_IsNew) is simply dropped from the device, while a saved one goes through
        /// DeleteImageAsync.
        /// </summary>
        private void DeleteImageBtn_Click(object sender, RoutedEventArgs e)
        {
            if (device == null)
                return;

            if(device._SelectionImage)
            {
                MessageBox.Show("You can not delete Image while you have selected Image to Show?", "Delete Image", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            if (MessageBox.Show("Are you sure you want to remove Image File?", "Delete Image", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                if(device._Image != null)
                {
                    if(device._Image._IsNew)
                    {
                        device._Image = null;
                        return;
                    }

                    DeleteImageAsync(device);
                }
            }
        }

        /// <summary>
        /// Runs device.DeleteImage on a thread-pool task and keeps _DeletingImage true until the
        /// task finishes. The await resumes on the calling UI context, so clearing _Image and
        /// showing the failure box happen there. The finally clears the flag on success, on a false
        /// result and on an exception alike.
        /// </summary>
        public async void DeleteImageAsync(PickUpCustomDataDevice device)
        {
            Task<bool> act = Task<bool>.Factory.StartNew(() =>
            {
                return device.DeleteImage();
            });

            device._DeletingImage = true;

            try
            {
                if (await act)
                {
                    device._Image = null;
                }
                else
                {
                    MessageBox.Show("Delete Image File failed. Please try again", "Delete", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
            finally
            {
                device._DeletingImage = false;
            }
        }
           
        /// <summary>
        /// Same drop handling as the image border, but the first entry is accepted whatever its
        /// extension.
        /// </summary>
        private void VideoBorder_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop, true))
            {
                // Note that you can have more than one file.
                List<LibraryMedia_Ex> files = e.Data.GetData(DataFormats.FileDrop) as List<LibraryMedia_Ex>;

                if (files != null && files.Count > 0)
                {
                    LibraryMedia_Ex file = files.First();
                    
                    AddVideo(file);
                }
            }
        }

        /// <summary>
        /// Mirror of AddImage for the _Video record, using the VIDEO object type.
        /// </summary>
        private void AddVideo(LibraryMedia_Ex file)
        {
            if (device == null)
                return;

            if (device._Video != null)
            {
                device._Video._Value = file._Path.TrimStart('/');
                device._Video._Name = System.IO.Path.GetFileName(file._Name);
                device._Video._Hash = file._Hash;
                device._Video._Type = PickUp_Ex.DataObjectType.VIDEO;
                device._Video._HasChanged = true;
                device._Video.SendPropertyChanged("_AllPath");
                device.SendPropertyChanged("_Video");
                return;
            }

            device._Video = new PmAppData_Ex();

            device._Video._ID = Guid.NewGuid();
            device._Video._AppContentID = device._MyPmApp._ID;
            device._Video._Type = PickUp_Ex.DataObjectType.VIDEO;
            device._Video._Value = file._Path.TrimStart('/');
            device._Video._AppObjectID = device._ID;
            device._Video._IsFile = true;
            device._Video._Name = System.IO.Path.GetFileName(file._Name);
            device._Video._Hash = file._Hash;
            device._Video._No = null;
            device._Video._IsPacketMedia = false;
            device._Video._IsNew = true;
            device._Video._HasChanged = true;

            device._Video.SendPropertyChanged("_AllPath");
            device.SendPropertyChanged("_Video");
        }

        /// <summary>
        /// Mirrors DeleteImageBtn_Click for the video and is blocked while _SelectionVideo is set.
        /// </summary>
        private void DeleteVideoBtn_Click(object sender, RoutedEventArgs e)
        {
            if (device == null)
                return;

            if (device._SelectionVideo)
            {
                MessageBox.Show("You can not delete Video while you have selected Video to Show?", "Delete Video", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            if (MessageBox.Show("Are you sure you want to remove Video File?", "Delete Video", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                if (device._Video != null)
                {
                    if(device._Video._IsNew)
                    {
                        device._Video = null;
                        return;
                    }

                    DeleteVideoAsync(device);
                }
            }
        }

        /// <summary>
        /// Same background pattern as DeleteImageAsync, calling DeleteVideo and holding
        /// _DeletingVideo.
        /// </summary>
        public async void DeleteVideoAsync(PickUpCustomDataDevice device)
        {
            Task<bool> act = Task<bool>.Factory.StartNew(() =>
            {
                return device.DeleteVideo();
            });

            device._DeletingVideo = true;

            try
            {
                if (await act)
                {
                    device._Video = null;
                }
                else
                {
                    MessageBox.Show("Delete Video File failed. Please try again", "Delete", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
            finally
            {
                device._DeletingVideo = false;
            }
        }

        private void RevertDeviceDataBtn_Click(object sender, RoutedEventArgs e)
        {
            // Revert uses the same null check as the other handlers.
            if (device == null)
                return;

            // Revert is delegated to the device's LoadDataAsync, started without waiting on it
            // here.
            device.LoadDataAsync();
        }

        private void SaveDeviceDataBtn_Click(object sender, RoutedEventArgs e)
        {
            // Save proceeds only when an attachment is new or changed, or when the stored
            // selection record is new or differs from the current choice.
            bool saveData = false;

            if (device == null)
                return;

            if(device._Image != null)
            {
                if(device._Image._IsNew || device._Image._HasChanged)
                {
                    saveData = true;
                }
            }

            if (device._Video != null)
            {
                if (device._Video._IsNew || device._Video._HasChanged)
                {
                    saveData = true;
                }
            }

            // Later checks override earlier ones: image beats video, and the _DD combinations beat
            // both. With image, video and device data all selected the result is IMAGE_DD; with
            // only video it is VIDEO; with nothing selected it stays DEVICE_DATA.
            String selectionType = PickUp_Ex.SelectionType.DEVICE_DATA;
            if (device._SelectionVideo)
                selectionType = PickUp_Ex.SelectionType.VIDEO;

            if (device._SelectionImage)
                selectionType = PickUp_Ex.SelectionType.IMAGE;

            if (device._SelectionVideo && device._SelectionDeviceData)
                selectionType = PickUp_Ex.SelectionType.VIDEO_DD;

            if (device._SelectionImage && device._SelectionDeviceData)
                selectionType = PickUp_Ex.SelectionType.IMAGE_DD;

            if (device._Selection != null)
            {
                // The selection record holds the chosen type in its _Name, so a mismatch with the
                // computed type counts as a change; a null _Selection adds no reason to save.
                if (device._Selection._IsNew || device._Selection._Name != selectionType)
                {
                    saveData = true;
                }    
            }

            // && binds tighter than ||, so this rejects a selected image with no image or a
            // selected video with no video, even when saveData is already true.
            if(device._SelectionImage && device._Image == null || device._SelectionVideo && device._Video == null)
            {
                MessageBox.Show("You can not select to show image or video without file", "Save", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            if(saveData)
                SaveDeviceDataAsync(device);
        }

        /// <summary>
        /// Runs device.SaveData on a background task with _SavingData set until it finishes; only a
        /// false result is reported, and success leaves the UI as it is.
        /// </summary>
        public async void SaveDeviceDataAsync(PickUpCustomDataDevice device)
        {
            Task<bool> act = Task<bool>.Factory.StartNew(() =>
            {
                return device.SaveData();
            });

            device._SavingData = true;

            try
            {
                if (!await act)
                {
                    MessageBox.Show("Save data failed. Please try again", "Save", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
            finally
            {
                device._SavingData = false;
            }
        }
    }
}

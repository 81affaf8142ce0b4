/*
 * Code-behind for a WPF control that edits one pick-up position, taken from its DataContext: image
 * and video files dropped from a media library, a product and a button dropped as Device payloads,
 * a mode choice and the choice of what to show. Drop and click handlers check input on the UI
 * thread. They then pass the work to an async void helper that runs one of the position's own
 * methods on a thread-pool task. Each helper raises one of the position's busy flags while that
 * task runs and clears it in a finally block. On success it updates fields or raises
 * property-changed so bindings refresh. Image edits are only flagged here and written by the save
 * button, while a dropped video is saved at once.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using PickUpLib;
using BririLor;
using PmCommonUtilsWpf;
using PersistentLib;
using System.Threading.Tasks;

namespace PickUp
{
    /// <summary>
    /// Interaction logic for PickUpPositionControl.xaml
    /// </summary>
    public partial class PickUpPositionControl : UserControl
    {
        #region PROPERTY
        /// <summary>
        /// Read from DataContext on every access, so it follows whatever object the control is
        /// bound to. It is null when the DataContext is not a PickUpPosition, which is why most
        /// handlers check it first.
        /// </summary>
        PickUpPosition position
        {
            get
            {
                return this.DataContext as PickUpPosition;
            }
        }

        /// <summary>
        /// Registered under the name pickUpSpace so XAML can bind it. No metadata is given, so its
        /// value starts as null.
        /// </summary>
        public static readonly DependencyProperty SpaceProperty =
            DependencyProperty.Register("pickUpSpace", typeof(PickUpSpace), typeof(PickUpPositionControl));

        public PickUpSpace pickUpSpace
        {
            get
            {
                return (PickUpSpace)GetValue(SpaceProperty);
            }
            set
            {
                SetValue(SpaceProperty, value);
            }
        }
        #endregion

        #region CONSTRUCTOR
        public PickUpPositionControl()
        {
            InitializeComponent();
        }
        #endregion

        #region EVENT HANDLER

        private void DeviceDataRadioBtn_Checked(object sender, RoutedEventArgs e)
        {
        }
        private void PickUpDeviceDataRadioBtn_Checked(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Only the first file of a dropped list is used. The payload must be a List of
        /// LibraryMedia_Ex; any other payload type makes the as-cast null, and the drop is ignored.
        /// </summary>
        private void ImageBorder_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                List<LibraryMedia_Ex> files = e.Data.GetData(DataFormats.FileDrop) as List<LibraryMedia_Ex>;
                if ((files != null) && (files.Count > 0))
                {
                    LibraryMedia_Ex file = files.First();
                    // ToUpper makes the check case-insensitive, so photo.png and PHOTO.PNG both
                    // pass. Any other extension, or none at all, is refused before the position is
                    // touched.
                    if (Path.GetExtension(file._Name).ToUpper() != ".PNG")
                    {
                        MessageBox.Show("You can add only png file for image", "Image", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return;
                    }
                    AddImage(file);
                }
            }
        }


        /// <summary>
        /// Reuses the existing image record if there is one, changing only its file fields and
        /// flagging _HasChanged, so its ID and links stay. Otherwise it builds a fresh record
        /// marked _IsNew. Nothing is saved here; SaveDeviceDataBtn_Click later sees these flags.
        /// Leading slashes are stripped from the library path, so /media/a.png is stored as
        /// media/a.png.
        /// </summary>
        private void AddImage(LibraryMedia_Ex file)
        {
            if (position == null)
            {
                return;
            }

            if (position._Image != null)
            {
                position._Image._Value = file._Path.TrimStart('/');
                position._Image._Name = Path.GetFileName(file._Name);
                position._Image._Hash = file._Hash;
                position._Image._Type = PickUp_Ex.DataObjectType.IMAGE;
                position._Image._HasChanged = true;
                // Raising _AllPath on the record and _Image on the position makes bindings that
                // show the picture refresh, even though the same record object is kept.
                position._Image.SendPropertyChanged("_AllPath");
                position.SendPropertyChanged("_Image");
                return;
            }

            position._Image = new PmAppData_Ex();
            position._Image._ID = Guid.NewGuid();
            // The new record is linked to the pick-up through _AppContentID and to this position
            // through _AppObjectID. So _MyPickUp must be set here, or this line throws.
            position._Image._AppContentID = position._MyPickUp._ID;
            position._Image._Type = PickUp_Ex.DataObjectType.IMAGE;
            position._Image._Value = file._Path.TrimStart('/');
            position._Image._AppObjectID = position._ID;
            position._Image._IsFile = true;
            position._Image._Name = Path.GetFileName(file._Name);
            position._Image._Hash = file._Hash;
            position._Image._No = null;
            position._Image._IsPacketMedia = false;
            position._Image._IsNew = true;
            position._Image._HasChanged = true;
            position._Image.SendPropertyChanged("_AllPath");
            position.SendPropertyChanged("_Image");
        }

        private void DeleteImageBtn_Click(object sender, RoutedEventArgs e)
        {
            if (position == null)
            {
                return;
            }

            // An image that is currently chosen to be shown cannot be removed; the user must
            // change the selection first.
            if (position._SelectionImage == true)
            {
                MessageBox.Show("You can not delete Image while you have selected Image to Show?", "Delete Image", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            if ((MessageBox.Show("Are you sure you want to remove Image File?", "Delete Image", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                   && (position._Image != null))
            {
                // A record that was never saved exists only in memory, so it is dropped without
                // calling the position's delete method.
                if (position._Image._IsNew == true)
                {
                    position._Image = null;
                    return;
                }
                DeleteImageAsync(position);
            }
        }

        /// <summary>
        /// _DeletingImage stays true while DeleteImage runs on a pool thread, and the finally block
        /// clears it. After the await, the code is back on the UI thread, so the message box and
        /// the reset of _Image run there. On false the image is kept so the user can try again.
        /// </summary>
        public async void DeleteImageAsync(PickUpPosition position)
        {
            var t = Task<bool>.Factory.StartNew(() =>
            {
                return position.DeleteImage();
            });

            position._DeletingImage = true;

            try
            {
                var result = await t;
                if (result == false)
                {
                    MessageBox.Show("Delete Image File failed. Please try again", "Delete", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                position._Image = null;
            }
            finally
            {
                position._DeletingImage = false;
            }
        }

        private void VideoBorder_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // Unlike image drops, any file type is accepted here as a video.
                List<LibraryMedia_Ex> files = e.Data.GetData(DataFormats.FileDrop) as List<LibraryMedia_Ex>;
                if ((files != null) && (files.Count > 0))
                {
                    LibraryMedia_Ex file = files.First();
                    AddVideo(file);
                }
            }
        }
        /// <summary>
        /// Fills in or creates the video record the same way AddImage does for images. It then
        /// saves at once through SaveVideoAsync instead of waiting for the save button.
        /// </summary>
        private void AddVideo(LibraryMedia_Ex file)
        {
            if (position == null)
            {
                return;
            }

            if (position._Video != null)
            {
                position._Video._Value = file._Path.TrimStart('/');
                position._Video._Name = Path.GetFileName(file._Name);
                position._Video._Hash = file._Hash;
                position._Video._Type = PickUp_Ex.DataObjectType.VIDEO;
                position._Video._HasChanged = true;
                position._Video.SendPropertyChanged("_AllPath");
                position.SendPropertyChanged("_Video");
            }
            else
            {
                position._Video = new PmAppData_Ex();
                position._Video._ID = Guid.NewGuid();
                position._Video._AppContentID = position._MyPickUp._ID;
                position._Video._Type = PickUp_Ex.DataObjectType.VIDEO;
                position._Video._Value = file._Path.TrimStart('/');
                position._Video._AppObjectID = position._ID;
                position._Video._IsFile = true;
                position._Video._Name = Path.GetFileName(file._Name);
                position._Video._Hash = file._Hash;
                position._Video._No = null;
                position._Video._IsPacketMedia = false;
                position._Video._IsNew = true;
                position._Video._HasChanged = true;
                position._Video.SendPropertyChanged("_AllPath");
                position.SendPropertyChanged("_Video");
            }
            SaveVideoAsync(position);
        }

        /// <summary>
        /// Runs SaveVideo on a pool thread and raises _DeletingVideo while it runs, the same flag
        /// the delete path uses. On failure it asks the position to reload its data, which requires
        /// the pick-up's _ID to have a value.
        /// </summary>
        public async void SaveVideoAsync(PickUpPosition position)
        {
            var t = Task<bool>.Factory.StartNew(() =>
            {
                return position.SaveVideo();
            });

            position._DeletingVideo = true;

            try
            {
                var result = await t;
                if (result == false)
                {
                    MessageBox.Show("Save Video File failed. Please try again", "Delete", MessageBoxButton.OK, MessageBoxImage.Error);
                    position.LoadDataAsync(position._MyPickUp._ID.Value);
                }
            }
            finally
            {
                position._DeletingVideo = false;
            }
        }

        private void DeleteVideoBtn_Click(object sender, RoutedEventArgs e)
        {
            if (position == null)
            {
                return;
            }

            // A video that is currently chosen to be shown cannot be removed, mirroring the image
            // rule.
            if (position._SelectionVideo == true)
            {
                MessageBox.Show("You can not delete Video while you have selected Video to Show?", "Delete Video", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            if ((MessageBox.Show("Are you sure you want to remove Video File?", "Delete Video", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                  && (position._Video != null))
            {
                // An unsaved video record is only dropped from memory. A saved one goes through
                // DeleteVideoAsync.
                if (position._Video._IsNew == true)
                {
                    position._Video = null;
                    return;
                }
                DeleteVideoAsync(position);
            }
        }

        /// <summary>
        /// Same pattern as DeleteImageAsync, using DeleteVideo and _DeletingVideo. _Video is
        /// cleared only after a true result.
        /// </summary>
        public async void DeleteVideoAsync(PickUpPosition position)
        {
            var t = Task<bool>.Factory.StartNew(() =>
            {
                return position.DeleteVideo();
            });

            position._DeletingVideo = true;

            try
            {
                var result = await t;
                if (result == false)
                {
                    MessageBox.Show("Delete Video File failed. Please try again", "Delete", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                position._Video = null;
            }
            finally
            {
                position._DeletingVideo = false;
            }
        }

        /// <summary>
        /// Reloads the position from its pick-up's ID, which is the way to give up unsaved image
        /// and selection edits.
        /// </summary>
        private void RevertDeviceDataBtn_Click(object sender, RoutedEventArgs e)
        {
            position.LoadDataAsync(position._MyPickUp._ID.Value);
        }

        private void SaveDeviceDataBtn_Click(object sender, RoutedEventArgs e)
        {
            // saveFlag collects every reason to save: a new or changed image or video record, or a
            // selection record that is new or whose name differs from the selection now chosen. If
            // no reason holds, the click does nothing.
            bool saveFlag = false;

            if (position == null)
            {
                return;
            }

            if (position._Image != null)
            {
                if ((position._Image._IsNew == true) || (position._Image._HasChanged == true))
                {
                    saveFlag = true;
                }
            }

            if (position._Video != null)
            {
                if ((position._Video._IsNew == true) || (position._Video._HasChanged == true))
                {
                    saveFlag = true;
                }
            }

            // Each later check overrides the ones before it, so image wins over video and the _DD
            // forms win over the plain ones. For example, image plus device data gives IMAGE_DD;
            // video alone gives VIDEO; nothing selected keeps DEVICE_DATA. Image, video and device
            // data together give IMAGE_DD.
            String selection = PickUp_Ex.SelectionType.DEVICE_DATA;
            if (position._SelectionVideo == true)
            {
                selection = PickUp_Ex.SelectionType.VIDEO;
            }
            if (position._SelectionImage == true)
            {
                selection = PickUp_Ex.SelectionType.IMAGE;
            }
            if ((position._SelectionVideo == true) && (position._SelectionDeviceData == true))
            {
                selection = PickUp_Ex.SelectionType.VIDEO_DD;
            }
            if ((position._SelectionImage == true) && (position._SelectionDeviceData == true))
            {
                selection = PickUp_Ex.SelectionType.IMAGE_DD;
            }

            // When _Selection is null, the chosen selection alone never sets saveFlag.
            if (position._Selection != null)
            {
                if ((position._Selection._IsNew == true) || (position._Selection._Name != selection))
                {
                    saveFlag = true;
                }
            }

            // This runs after saveFlag is worked out, so choosing to show a missing file blocks
            // the save even when other data has changed.
            if (((position._SelectionImage == true) && (position._Image == null))
              || ((position._SelectionVideo == true) && (position._Video == null)))
            {
                MessageBox.Show("You can not select to show image or video without file", "Save", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            if (saveFlag == true)
            {
                SaveDeviceDataAsync(position);
            }
        }

        /// <summary>
        /// _SavingData marks the position busy while SaveData runs. A false result only shows a
        /// message and leaves the data in memory as it is.
        /// </summary>
        async public void SaveDeviceDataAsync(PickUpPosition position)
        {
            var t = Task<bool>.Factory.StartNew(() =>
            {
                return position.SaveData();
            });

            position._SavingData = true;

            try
            {
                var result = await t;
                if (result == false)
                {
                    MessageBox.Show("Save data failed. Please try again", "Save", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            finally
            {
                position._SavingData = false;
            }
        }

        private void ProductBorder_Drop(object sender, DragEventArgs e)
        {
            // Only drops that offer data under the Device format are handled. The dragged object
            // goes to AddProductAsync along with the current position.
            if (e.Data.GetDataPresent("Device"))
            {
                Device_Ex product = e.Data.GetData("Device") as Device_Ex;

                AddProductAsync(position, product);
            }
        }

        /// <summary>
        /// The position comes in as a parameter, so the work stays tied to the position bound when
        /// the drop happened, even if DataContext changes before the task ends. The device code and
        /// name are copied onto it only after UpdateProduct reports success, and
        /// _ProductDescription is raised so the text refreshes.
        /// </summary>
        async public void AddProductAsync(PickUpPosition _position, Device_Ex device)
        {
            var t = Task<bool>.Factory.StartNew(() =>
            {
                return _position.UpdateProduct(device);
            });

            _position._LoadingData = true;

            try
            {
                var result = await t;
                if (result == false)
                {
                    MessageBox.Show("Add Product failed. Please try again", "Add", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                _position._DeviceCode = device._Code;
                _position._DeviceName = device._Name;
                _position.SendPropertyChanged("_ProductDescription");
            }
            finally
            {
                _position._LoadingData = false;
            }
        }

        private void DeleteProductBtn_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to remove Product?", "Remove Product", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                RemoveProductAsync(position);
            }
        }

        /// <summary>
        /// Removal uses the same UpdateProduct call with null and raises _DeletingProduct instead
        /// of _LoadingData. The code and name are cleared only on success.
        /// </summary>
        async public void RemoveProductAsync(PickUpPosition _position)
        {
            var t = Task<bool>.Factory.StartNew(() =>
            {
                return _position.UpdateProduct(null);
            });

            _position._DeletingProduct = true;

            try
            {
                var result = await t;
                if (result == false)
                {
                    MessageBox.Show("Remove Product failed. Please try again", "Remove", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                _position._DeviceCode = null;
                _position._DeviceName = null;
                _position.SendPropertyChanged("_ProductDescription");
            }
            finally
            {
                _position._DeletingProduct = false;
            }
        }

        private void ButtonBorder_Drop(object sender, DragEventArgs e)
        {
            // Button drops use the same Device format as product drops but go to the button
            // update.
            if (e.Data.GetDataPresent("Device"))
            {
                Device_Ex product = e.Data.GetData("Device") as Device_Ex;

                AddButtonAsync(position, product);
            }
        }

        /// <summary>
        /// UpdateButton answers with a string. FAILED shows an error and NOT_REGISTERED shows a
        /// warning; both stop there. Any other value counts as success. Unlike the product path, no
        /// fields are set here; only _ButtonDescription is raised.
        /// </summary>
        async public void AddButtonAsync(PickUpPosition _position, Device_Ex device)
        {
            var t = Task<String>.Factory.StartNew(() =>
            {
                return _position.UpdateButton(device);
            });

            _position._LoadingData = true;

            try
            {
                String result = await t;
                if (result == "FAILED")
                {
                    MessageBox.Show("Add Button failed. Please try again", "Add", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                if (result == "NOT_REGISTERED")
                {
                    MessageBox.Show("Button is not registered. Please contact support", "Add", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                _position.SendPropertyChanged("_ButtonDescription");
            }
            finally
            {
                _position._LoadingData = false;
            }
        }

        private void DeleteButtonBtn_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to remove Button?", "Remove Product", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                RemoveButtonAsync(position);
            }
        }

        /// <summary>
        /// Only FAILED is treated as an error here. Any other answer, NOT_REGISTERED included,
        /// refreshes _ButtonDescription as a success.
        /// </summary>
        async public void RemoveButtonAsync(PickUpPosition _position)
        {
            var t = Task<String>.Factory.StartNew(() =>
            {
                return _position.UpdateButton(null);
            });

            _position._DeletingButton = true;

            try
            {
                String result = await t;
                if (result == "FAILED")
                {
                    MessageBox.Show("Remove Button failed. Please try again", "Remove", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                _position.SendPropertyChanged("_ButtonDescription");
            }
            finally
            {
                _position._DeletingButton = false;
            }
        }

        /// <summary>
        /// Both mode radio buttons run the same update and pass no value, so UpdateMode works from
        /// the position's own state.
        /// </summary>
        private void RadioButtonPickUp_Click(object sender, RoutedEventArgs e)
        {
            UpdateModeAsync(position);
        }

        private void RadioButtonBtn_Click(object sender, RoutedEventArgs e)
        {
            UpdateModeAsync(position);
        }

        /// <summary>
        /// _MyMode is raised before the result is checked, so the radio buttons re-read the mode
        /// after both success and failure. A false result then shows a message.
        /// </summary>
        async public void UpdateModeAsync(PickUpPosition _position)
        {
            var t = Task<bool>.Factory.StartNew(() =>
            {
                return _position.UpdateMode();
            });

            _position._LoadingData = true;

            try
            {
                var result = await t;
                _position.SendPropertyChanged("_MyMode");
                if (result == false)
                {
                    MessageBox.Show("Mode selection failed. Please try again", "Mode", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            finally
            {
                _position._LoadingData = false;
            }
        }
        #endregion
    }
}

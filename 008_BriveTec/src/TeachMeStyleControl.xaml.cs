/*
 * Lets a user attach a button icon to the TeachMe_Ex bound as DataContext by dropping a library
 * media item onto a border, and lets them remove it again. The drop handler checks the first
 * item's extension and name length. The dimension check then downloads the blob on a background
 * task and decodes it to confirm 512x512. On success the icon record is updated or created, saved
 * on a background task, and property-change notifications are raised so bindings refresh. Busy
 * flags on the bound object or icon are set while each background step runs.
 */
using PersistentLib;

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

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for TeachMeStyleControl.xaml
    /// </summary>
    public partial class TeachMeStyleControl : UserControl
    {
        #region Private Members

        /// <summary>
        /// Reads DataContext on every access and yields null when it is not a TeachMe_Ex; the
        /// handlers below use it without a null check, so they require a TeachMe_Ex DataContext.
        /// </summary>
        private TeachMe_Ex teachMe
        {
            get
            {
                return DataContext as TeachMe_Ex;
            }
        }

        #endregion

        #region Constructor

        
        public TeachMeStyleControl()
        {
            InitializeComponent();
        }
        #endregion

        #region Button Icon

        private void ButtonIconBorder_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // The FileDrop payload must be a List<LibraryMedia_Ex> rather than the usual array
                // of paths; any other type becomes null through the cast and the drop does
                // nothing.
                List<LibraryMedia_Ex> list = e.Data.GetData(DataFormats.FileDrop) as List<LibraryMedia_Ex>;
                if (list != null && list.Count > 0)
                {
                    // Only the first dropped item is considered; the rest are ignored.
                    LibraryMedia_Ex file = list.First();
                    // ToUpper makes the extension check case-insensitive, so "icon.Png" passes.
                    if (Path.GetExtension(file._Name).ToUpper() != ".PNG")
                        MessageBox.Show("You can add only .png for Button Icon", "Button Icon", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    else
                    {
                        // The limit counts the whole _Name value: 51 characters is rejected, 50 is
                        // accepted.
                        if (file._Name.Length > 50)
                            MessageBox.Show("File name length can not be more than 50 characters.", "Button Icon", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        else
                            CheckIconDimensionsAsync(file);
                    }
                }
            }
        }

        public async void CheckIconDimensionsAsync(LibraryMedia_Ex file)
        {
            // Download and decoding run off the UI thread; any exception, from storage access or
            // from an undecodable image, is reduced to "failed".
            Task<string> t = Task<string>.Factory.StartNew(() =>
            {
                    try
                    {
                        byte[] image = new AzureStorageHelper().GetBlob(file._MyContainer, file._ContainerName, file._StoragePath);
                        using (Stream stream = new MemoryStream(image))
                        {
                            System.Drawing.Image img = System.Drawing.Image.FromStream(stream);
                            // The size must match exactly: 512x511 or 1024x1024 returns
                            // "dimensions".
                            if (img.Height == 512 && img.Width == 512)
                                return "ok";
                            else
                                return "dimensions";
                        }
                    }
                    catch
                    {
                        return "failed";
                    }
                });
            // The loading flag is set after the task has started and is cleared in finally, even
            // if AddButtonIcon throws.
            teachMe._LoadingData = true;
            try
            {
                string result = await t;
                if (result == "ok")
                    AddButtonIcon(file);
                else if (result == "dimensions")
                    MessageBox.Show("Icon size must be 512x512 pixels.", "Icon", MessageBoxButton.OK, MessageBoxImage.Warning);
                else
                    MessageBox.Show("Add icon failed. Please try again", "Icon", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                teachMe._LoadingData = false;
            }
        }

        private void AddButtonIcon(LibraryMedia_Ex file)
        {
            // An existing icon that has a company ID is updated in place; otherwise a new record
            // with a fresh Guid replaces _ButtonIcon.
            if (teachMe._ButtonIcon != null && teachMe._ButtonIcon._CompanyID.HasValue)
            {
                // Leading slashes are stripped, so "/icons/a.png" is stored as "icons/a.png".
                teachMe._ButtonIcon._Path = file._Path.TrimStart('/');
                teachMe._ButtonIcon._Name = Path.GetFileName(file._Name);
                teachMe._ButtonIcon._Hash = file._Hash;
                teachMe._ButtonIcon._HasChanged = true;
                AddButtonIconAsync(teachMe, teachMe._ButtonIcon);
            }
            else
            {
                // The new record takes its app, company, content ID and SqlFactory from teachMe;
                // _IsNew makes AddButtonIconAsync insert it rather than update it.
                teachMe._ButtonIcon = new PmAppBtnIcon_Ex()
                {
                    _ID = Guid.NewGuid(),
                    _AppID = teachMe._AppID,
                    _CompanyID = teachMe._CompanyID,
                    _AppContentID = teachMe._ID,
                    _Name = Path.GetFileName(file._Name),
                    _Hash = file._Hash,
                    _Path = file._Path.TrimStart('/'),
                    _IsNew = true,
                    _HasChanged = true,
                    SqlFactory = teachMe.SqlFactory
                };
                AddButtonIconAsync(teachMe, teachMe._ButtonIcon);
            }
        }

        public async void AddButtonIconAsync(TeachMe_Ex _teachMe, PmAppBtnIcon_Ex btnIcon)
        {
            Task<bool> t = Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    // Any exception, including one from the timestamp update after a successful
                    // insert or update, makes the task return false.
                    if (btnIcon._IsNew)
                        btnIcon.Insert();
                    else
                        btnIcon.Update();
                    _teachMe.UpdateLastChangeTimestamp();
                    return true;
                }
                catch
                {
                    return false;
                }
            });
            // _ResolvingBlob is set while the save runs and is cleared explicitly when the save
            // fails.
            btnIcon._ResolvingBlob = true;
            try
            {
                bool result = await t;
                if (!result)
                {
                    btnIcon._ResolvingBlob = false;
                    MessageBox.Show("Save Button Icon failed. Please try again", "Save", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    // Clearing _IsNew means a later save of the same record goes through Update
                    // instead of Insert.
                    btnIcon._IsNew = false;
                    btnIcon._HasChanged = false;
                    _teachMe.SendPropertyChanged("_ButtonIcon");
                    if (_teachMe._ButtonIcon != null)
                    {
                        // Resetting _BlobeResolved and raising _Blob and _CompanyID makes bindings
                        // that read those properties fetch the icon again.
                        btnIcon._BlobeResolved = false;
                        btnIcon.SendPropertyChanged("_Blob");
                        btnIcon.SendPropertyChanged("_CompanyID");
                    }
                    else
                    {
                        btnIcon._ResolvingBlob = false;
                    }
                }
            }
            catch
            {
                btnIcon._BlobeResolved = false;
            }
        }

        private void RemoveButtonIconBtn_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to remove Button Icon?", "Button Icon", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                RemoveButtonIconAsync(teachMe);
        }

        public async void RemoveButtonIconAsync(TeachMe_Ex _teachMe)
        {
            Task<bool> t = Task<bool>.Factory.StartNew(() =>
            {
                // The returned bool from RmoveButtonIcon alone decides which outcome the user
                // sees.
                return _teachMe.RmoveButtonIcon();
            });
            // The removing flag stays set while the background removal runs and is cleared in
            // finally.
            teachMe._RemovingButtonIcon = true;
            try
            {
                bool result = await t;
                if (!result)
                {
                    MessageBox.Show("Remove Button Icon failed. Please try again", "Delete",
                        MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    teachMe.SendPropertyChanged("_ButtonIcon");
                    // _ButtonIcon can still be non-null after removal, so its bound properties are
                    // notified as well.
                    if (teachMe._ButtonIcon != null)
                    {
                        teachMe._ButtonIcon.SendPropertyChanged("_Blob");
                        teachMe._ButtonIcon.SendPropertyChanged("_CompanyID");
                    }
                }
            }
            finally
            {
                teachMe._RemovingButtonIcon = false;
            }
        }

        #endregion
    }
}

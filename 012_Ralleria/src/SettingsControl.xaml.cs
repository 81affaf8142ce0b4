/*
 * Edits the button icon of the Ralleria_Ex bound as DataContext. A dropped library file must be a
 * .png with a name of at most 50 characters. Its blob is then downloaded on a worker and decoded
 * to confirm it is 512x512, and only after that is the icon record filled in. Saving inserts or
 * updates the PmAppBtnIcon_Ex record, updates the entry's last-change timestamp, and raises
 * property changes on the entry and icon. Removal asks for confirmation, runs the entry's own
 * removal on a worker, and raises the same notifications.
 */
namespace Ralleria {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using QuameVio;
    using PersistentLib;
    using BririLor;
    using BririLor.Helpers;


    /// <summary>
    /// Interaction logic for SettingsControl.xaml
    /// </summary>    
    public partial class SettingsControl : UserControl {

        /// <summary>
        /// Returns null when the DataContext is not a Ralleria_Ex, so every handler below assumes
        /// the control is bound to one before it runs.
        /// </summary>
        private Ralleria_Ex Ralleria { get { return DataContext as Ralleria_Ex; } }

        public SettingsControl() {
            InitializeComponent();
        }

        #region Button Icon

        private void ButtonIconBorder_Drop(object sender, DragEventArgs e) {
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                // The FileDrop payload is read as a List<LibraryMedia_Ex>, not as file paths. Any
                // other payload type gives null and the drop is ignored. Only the first item of
                // the list is used.
                var dropData = e.Data.GetData(DataFormats.FileDrop) as List<LibraryMedia_Ex>;
                if (dropData != null && dropData.Count > 0) {
                    var file = dropData.First();
                    // The extension is compared in upper case, so "logo.PNG" and "logo.png" both
                    // pass. "logo.jpg" and a name with no extension are rejected.
                    if (System.IO.Path.GetExtension(file._Name).ToUpper() != ".PNG") {
                        MessageBox.Show("You can add only .png for Button Icon", "Button Icon", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return;
                    }
                    else if (file._Name.Length > 50) {
                        MessageBox.Show("File name length can not be more than 50 characters.", "Button Icon", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return;
                    }

                    this.CheckIconDimensionsAsync(file);
                }
            }
        }

        public async void CheckIconDimensionsAsync(LibraryMedia_Ex file) {

            // The blob is fetched from Azure storage by container and storage path and decoded
            // with System.Drawing. An image of exactly 512 by 512 gives "ok", any other size gives
            // "dimensions", and any exception, such as bytes that are not an image, gives
            // "failed".
            Task<string> resize = Task.Factory.StartNew<string>(() => {
                try {
                    var helper = new AzureStorageHelper();
                    using (Stream mStr = new MemoryStream(helper.GetBlob(file._MyContainer, file._ContainerName, file._StoragePath))) {
                        var image = System.Drawing.Image.FromStream(mStr);
                        if (image.Height == 512 && image.Width == 512) {
                            return "ok";
                        }
                        else {
                            return "dimensions";
                        }
                    }
                }
                catch {
                    return "failed";
                }
            });

            // The entry's loading flag covers the download and the size check. The finally clears
            // it whichever message or save path follows.
            this.Ralleria._LoadingData = true;
            try {
                var res = await resize;
                if (res == "ok") {
                    AddButtonIcon(file);
                }
                else if (res == "dimensions") {
                    MessageBox.Show("Icon size must be 512x512 pixels.", "Icon", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else {
                    MessageBox.Show("Add icon failed. Please try again", "Icon", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            finally {
                this.Ralleria._LoadingData = false;
            }
        }

        private void AddButtonIcon(LibraryMedia_Ex file) {
            // An existing icon that has a company ID is reused and keeps its ID, so the save
            // updates it. Leading slashes are trimmed from the path, so "/icons/a.png" is stored
            // as "icons/a.png".
            if (Ralleria._ButtonIcon != null && Ralleria._ButtonIcon._CompanyID != null) {
                Ralleria._ButtonIcon._Path = file._Path.TrimStart('/');
                Ralleria._ButtonIcon._Name = System.IO.Path.GetFileName(file._Name);
                Ralleria._ButtonIcon._Hash = file._Hash;

                Ralleria._ButtonIcon._HasChanged = true;

                this.AddButtonIconAsync(Ralleria, Ralleria._ButtonIcon);

            }
            else {

                // The new record is linked to the entry by app, company and content ID. _IsNew
                // makes the save insert it rather than update it.
                Ralleria._ButtonIcon = new BririLor.PmAppBtnIcon_Ex();
                Ralleria._ButtonIcon._ID = Guid.NewGuid();
                Ralleria._ButtonIcon._AppID = Ralleria._AppID;
                Ralleria._ButtonIcon._CompanyID = Ralleria._CompanyID;
                Ralleria._ButtonIcon._AppContentID = Ralleria._ID;
                Ralleria._ButtonIcon._Name = System.IO.Path.GetFileName(file._Name);
                Ralleria._ButtonIcon._Hash = file._Hash;
                Ralleria._ButtonIcon._Path = file._Path.TrimStart('/');
                Ralleria._ButtonIcon._IsNew = true;
                Ralleria._ButtonIcon._HasChanged = true;
                Ralleria._ButtonIcon.SqlFactory = Ralleria.SqlFactory;

                this.AddButtonIconAsync(Ralleria, Ralleria._ButtonIcon);
            }
        }

        public async void AddButtonIconAsync(Ralleria_Ex ralleria, PmAppBtnIcon_Ex btnIcon) {
            Task<bool> t = Task<bool>.Factory.StartNew(() => {
                try {
                    // _IsNew decides between insert and update; it is cleared once the insert has
                    // gone through, so a retry after a failed timestamp update updates the row.
                    if (btnIcon._IsNew) {
                        btnIcon.Insert();
                        btnIcon._IsNew = false;
                    }
                    else {
                        btnIcon.Update();
                    }
                    ralleria.UpdateLastChangeTimestamp();
                    return true;
                }
                catch { return false; }
            });

            // The flag is set on the entry's current icon, which is btnIcon itself when the call
            // comes from AddButtonIcon.
            this.Ralleria._ButtonIcon._ResolvingBlob = true;
            try {
                if (await t == false) {
                    // On failure the resolving flag is cleared here, because there is no finally.
                    // On success it stays set unless _ButtonIcon is null, while _BlobeResolved is
                    // reset and _Blob is notified.
                    btnIcon._ResolvingBlob = false;
                    MessageBox.Show("Save Button Icon failed. Please try again", "Save", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                // Clearing both flags after success marks the record as saved, so a later change
                // goes through the update branch.
                btnIcon._IsNew = false;
                btnIcon._HasChanged = false;

                ralleria.SendPropertyChanged("_ButtonIcon");
                if (ralleria._ButtonIcon != null) {
                    ralleria._ButtonIcon._BlobeResolved = false;
                    ralleria._ButtonIcon.SendPropertyChanged("_Blob");
                    ralleria._ButtonIcon.SendPropertyChanged("_CompanyID");
                }
                else {
                    btnIcon._ResolvingBlob = false;
                }

            }
            catch {
                btnIcon._BlobeResolved = false;
            }
        }

        private void RemoveButtonIconBtn_Click(object sender, RoutedEventArgs e) {
            var result = MessageBox.Show("Are you sure you want to remove Button Icon?", "Button Icon", MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.Yes) {
                this.RemoveButtonIconAsync(Ralleria);
            }
        }

        /// <summary>
        /// RmoveButtonIcon runs on a worker and returns true on success. On false an error is shown
        /// and no notifications are raised.
        /// </summary>
        public async void RemoveButtonIconAsync(Ralleria_Ex ralleria) {
            Task<bool> t = Task<bool>.Factory.StartNew(() => {
                return ralleria.RmoveButtonIcon();
            });

            // The flag is set on the DataContext entry, which is the same object as the parameter
            // when the call comes from the remove button.
            this.Ralleria._RemovingButtonIcon = true;
            try {
                if (await t == false) {
                    MessageBox.Show("Remove Button Icon failed. Please try again", "Delete", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                this.Ralleria.SendPropertyChanged("_ButtonIcon");
                // If the entry still holds an icon object after removal, its _Blob and _CompanyID
                // notifications are raised as well.
                if (this.Ralleria._ButtonIcon != null) {
                    this.Ralleria._ButtonIcon.SendPropertyChanged("_Blob");
                    this.Ralleria._ButtonIcon.SendPropertyChanged("_CompanyID");
                }
            }
            finally {
                this.Ralleria._RemovingButtonIcon = false;
            }
        }
        #endregion

    }
}

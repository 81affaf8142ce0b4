/*
 * Handles the style editor's actions for the MenuApp_Ex bound as DataContext: logo icon, button
 * icon, idle time, languages, and showing or hiding the library panel. The icon, idle time and
 * language actions share one pattern. A UI handler checks the input and shows a message box on
 * rejection. An async void method then runs the database work on a thread-pool task started with
 * Task.Factory.StartNew and sets a busy flag on the model while it waits. After the await, back on
 * the UI thread, it updates the model and raises property-changed notifications. Button icons must
 * also pass a 512x512 size check, and neither icon may share its file name with the other.
 */
namespace Menu
{
    using MenuLib;
    using PmCommonUtilsWpf;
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
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    /// <summary>
    /// Interaction logic for StyleControl.xaml
    /// </summary>
    public partial class StyleControl : UserControl
    {
        /// <summary>
        /// Read from DataContext on every access, so code after an await sees whatever model is
        /// bound at that moment, not necessarily the one passed in as a parameter.
        /// </summary>
        private MenuApp_Ex menuApp
        {
            get { return DataContext as MenuApp_Ex; }
        }

        #region public

        public StyleControl()
        {
            InitializeComponent();
        }

        #endregion

        #region private  

        #region logo icon        

        /// <summary>
        /// Uses only the first dropped item. It must have a .png extension in any letter case and a
        /// name of at most 50 characters, and it is rejected if its name equals the button icon's.
        /// With no button icon, or one with an empty name, that name check is skipped.
        /// </summary>
        private void LogoBorder_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // The payload is read as a list of library media items; any other payload type
                // makes files null, and the drop is ignored.
                List<LibraryMedia_Ex> files = e.Data.GetData(DataFormats.FileDrop) as List<LibraryMedia_Ex>;
                if (files != null && files.Count > 0)
                {
                    LibraryMedia_Ex file = files.First();
                    // Example: 'logo.Png' gives '.Png', upper-cased to '.PNG', and passes;
                    // 'logo.jpg' is rejected.
                    if (System.IO.Path.GetExtension(file._Name).ToUpper() != ".PNG")
                    {
                        MessageBox.Show("You can add only .png for Logo Icon", "Logo Icon",MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return;
                    }
                    // A 50-character name passes; a 51-character name is rejected.
                    if (file._Name.Length > 50)
                    {
                        MessageBox.Show("File name length can not be more than 50 characters.", "Logo Icon",MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return;
                    }
                    if (menuApp._ButtonIcon != null && !string.IsNullOrEmpty(menuApp._ButtonIcon._Name))
                    {
                        if (menuApp._ButtonIcon._Name != file._Name)
                        {
                            AddLogoIcon(file);
                        }
                        else
                        {
                            MessageBox.Show("You cannot add file with same name as Button Icon (" + file._Name + ")", "Button Icon", MessageBoxButton.OK, MessageBoxImage.Asterisk);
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
        /// An existing logo record is updated in place and keeps its ID. Otherwise a new
        /// PmAppData_Ex is built with a fresh Guid, linked to the app through both _AppContentID
        /// and _AppObjectID, typed LOGO_ICON and flagged _IsNew, so that AddLogoIconAsync inserts
        /// it rather than updating it. _Logo is re-announced before the save starts.
        /// </summary>
        private void AddLogoIcon(LibraryMedia_Ex file)
        {
            if (menuApp._Logo != null)
            {
                // All leading slashes are removed, e.g. '/media/a.png' becomes 'media/a.png'.
                menuApp._Logo._Value = file._Path.TrimStart('/');
                menuApp._Logo._Name = System.IO.Path.GetFileName(file._Name);
                menuApp._Logo._Hash = file._Hash;
                menuApp._Logo._HasChanged = true;
                menuApp.SendPropertyChanged("_Logo");
                AddLogoIconAsync(menuApp, menuApp._Logo);
            }
            else
            {
                menuApp._Logo = new PmAppData_Ex();
                menuApp._Logo._ID = Guid.NewGuid();
                menuApp._Logo._AppContentID = menuApp._ID;                
                menuApp._Logo._Type = MenuApp_Ex.DataObjectType.LOGO_ICON;
                menuApp._Logo._Value = file._Path.TrimStart('/');
                menuApp._Logo._AppObjectID = menuApp._ID;
                menuApp._Logo._IsFile = true;
                menuApp._Logo._Name = System.IO.Path.GetFileName(file._Name);
                menuApp._Logo._Hash = file._Hash;
                menuApp._Logo._No = null;
                menuApp._Logo._IsPacketMedia = true;

                menuApp._Logo._IsNew = true;
                menuApp._Logo._HasChanged = true;
                menuApp._Logo.SqlFactory = menuApp.SqlFactory;
                menuApp.SendPropertyChanged("_Logo");

                AddLogoIconAsync(menuApp, menuApp._Logo);
            }
        }

        /// <summary>
        /// On a thread-pool task, runs Insert for a new record or Update for an existing one, then
        /// updates the app timestamp; any exception becomes false. On success, the change flags are
        /// cleared, and _Blob is re-announced with _BlobeResolved reset. On failure, _ResolvingBlob
        /// is cleared and a message box asks for a retry.
        /// </summary>
        public async void AddLogoIconAsync(MenuApp_Ex _menuApp, PmAppData_Ex logo)
        {
            Task<bool> task = Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    if (logo._IsNew)
                    {
                        logo.Insert();
                        logo._IsNew = false;
                    }
                    else
                    {
                        logo.Update();
                    }
                    _menuApp.UpdateLastChangeTimestamp();
                    return true;
                }
                catch
                {
                    return false;
                }
            });

            menuApp._Logo._ResolvingBlob = true;

            try
            {
                if (!await task)
                {
                    logo._ResolvingBlob = false;
                    MessageBox.Show("Save Logo Icon failed. Please try again", "Save", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                // _HasChanged is cleared only on success. _IsNew is cleared once the insert has
                // gone through, so a later drop after a failed timestamp update updates the row.
                logo._IsNew = false;
                logo._HasChanged = false;                
                _menuApp.SendPropertyChanged("_Logo");
                // _Logo may have been set to null while the save ran, for example by a removal; in
                // that case the busy flag is cleared on the local reference instead.
                if (_menuApp._Logo != null)
                {
                    _menuApp._Logo._BlobeResolved = false;
                    _menuApp._Logo.SendPropertyChanged("_Blob");                    
                }
                else
                {
                    logo._ResolvingBlob = false;
                }
            }
            catch
            {
                // Reached only by exceptions raised on the UI thread after the await, for example
                // in property-changed handlers, since the background work reports its own failures
                // as false.
                logo._BlobeResolved = false;
            }
        }

        private void RemoveLogoBtn_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to remove Logo Icon?", "Logo Icon", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                RemoveLogoIconAsync(menuApp);
            }
        }

        /// <summary>
        /// Deletes the logo record and updates the app timestamp on a thread-pool task, with
        /// _RemovingLogo raised meanwhile. _Logo is set to null only after the delete succeeds, so
        /// on failure the logo stays bound. The finally block clears the flag on every path,
        /// including the early return.
        /// </summary>
        public async void RemoveLogoIconAsync(MenuApp_Ex _menuApp)
        {
            Task<bool> task = Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    _menuApp._Logo.Delete();
                    _menuApp.UpdateLastChangeTimestamp();
                    return true;
                }
                catch
                {
                    return false;
                }
            });

            menuApp._RemovingLogo = true;

            try
            {
                if (!await task)
                {
                    MessageBox.Show("Remove Logo Icon failed. Please try again", "Delete", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                menuApp._Logo = null;                
                menuApp.SendPropertyChanged("_Logo");
            }
            finally
            {
                menuApp._RemovingLogo = false;
            }
        }        
        #endregion

        #region ButtonIcon        

        /// <summary>
        /// Mirrors the logo drop checks: .png only, a name of at most 50 characters, and not the
        /// same name as the current logo. Accepted files go to the asynchronous size check instead
        /// of being stored directly.
        /// </summary>
        private void ButtonIconBorder_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                List<LibraryMedia_Ex> files = e.Data.GetData(DataFormats.FileDrop) as List<LibraryMedia_Ex>;
                if (files != null && files.Count > 0)
                {
                    LibraryMedia_Ex file = files.First();
                    if (System.IO.Path.GetExtension(file._Name).ToUpper() != ".PNG")
                    {
                        MessageBox.Show("You can add only .png for Button Icon", "Button Icon", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return;
                    }
                    if (file._Name.Length > 50)
                    {
                        MessageBox.Show("File name length can not be more than 50 characters.", "Button Icon", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        return;
                    }
                    if (menuApp._Logo != null && !string.IsNullOrEmpty(menuApp._Logo._Name))
                    {
                        if (menuApp._Logo._Name != file._Name)
                        {
                            CheckIconDimensionsAsync(file);
                        }
                        else
                        {
                            MessageBox.Show("You cannot add file with same name as Logo Icon (" + file._Name + ")", "Button Icon", MessageBoxButton.OK, MessageBoxImage.Asterisk);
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
        /// On a thread-pool task, fetches the file's bytes with AzureStorageHelper.GetBlob and
        /// decodes them with System.Drawing. The result is 'ok' for exactly 512 by 512 pixels,
        /// 'dimensions' for any other size, or 'failed' if the fetch or the decoding throws. Only
        /// 'ok' leads to AddButtonIcon. _LoadingData is raised during the wait and cleared in
        /// finally.
        /// </summary>
        public async void CheckIconDimensionsAsync(LibraryMedia_Ex file)
        {
            Task<string> task = Task<string>.Factory.StartNew(() =>
            {
                try
                {
                    using (Stream stream = new MemoryStream(new AzureStorageHelper().GetBlob(file._MyContainer, file._ContainerName, file._StoragePath)))
                    {
                        System.Drawing.Image img = System.Drawing.Image.FromStream(stream);
                        // Example: 512x512 passes; 512x256 or 1024x1024 both return 'dimensions'.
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

            menuApp._LoadingData = true;

            try
            {
                string result = await task;
                if(result== "ok")
                {
                    AddButtonIcon(file);
                }
                else if (result == "dimensions")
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
                menuApp._LoadingData = false;
            }
        }

        /// <summary>
        /// A button icon whose _CompanyID has a value counts as an existing record and is updated
        /// in place. Otherwise a new PmAppBtnIcon_Ex replaces it, with a fresh Guid, the app's
        /// _AppID and _CompanyID, and _IsNew set, so that AddButtonIconAsync inserts it. The branch
        /// test reads _ButtonIcon._CompanyID, so _ButtonIcon must already be set when this runs.
        /// </summary>
        private void AddButtonIcon(LibraryMedia_Ex file)
        {
            if (menuApp._ButtonIcon._CompanyID.HasValue)
            {
                menuApp._ButtonIcon._Path = file._Path.TrimStart('/');
                menuApp._ButtonIcon._Name = System.IO.Path.GetFileName(file._Name);
                menuApp._ButtonIcon._Hash = file._Hash;
                menuApp._ButtonIcon._HasChanged = true;
                AddButtonIconAsync(menuApp, menuApp._ButtonIcon);
            }
            else
            {
                menuApp._ButtonIcon = new PmAppBtnIcon_Ex();
                menuApp._ButtonIcon._ID = Guid.NewGuid();
                menuApp._ButtonIcon._AppID = menuApp._AppID;
                menuApp._ButtonIcon._CompanyID = menuApp._CompanyID;
                menuApp._ButtonIcon._AppContentID = menuApp._ID;
                menuApp._ButtonIcon._Name = System.IO.Path.GetFileName(file._Name);
                menuApp._ButtonIcon._Hash = file._Hash;
                menuApp._ButtonIcon._Path = file._Path.TrimStart('/');

                menuApp._ButtonIcon._IsNew = true;
                menuApp._ButtonIcon._HasChanged = true;
                menuApp._ButtonIcon.SqlFactory = menuApp.SqlFactory;

                AddButtonIconAsync(menuApp, menuApp._ButtonIcon);
            }
        }

        /// <summary>
        /// Same save flow as AddLogoIconAsync: Insert or Update plus the timestamp on a thread-pool
        /// task, with failures turned into false. After the await it works through the model's
        /// current _ButtonIcon rather than the btnIcon parameter. On success it also re-announces
        /// _CompanyID alongside _Blob.
        /// </summary>
        public async void AddButtonIconAsync(MenuApp_Ex _menuApp, PmAppBtnIcon_Ex btnIcon)
        {
            Task<bool> task = Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    if (btnIcon._IsNew)
                    {
                        btnIcon.Insert();
                        btnIcon._IsNew = false;
                    }
                    else
                    {
                        btnIcon.Update();
                    }
                    _menuApp.UpdateLastChangeTimestamp();
                    return true;
                }
                catch
                {
                    return false;
                }
            });

            menuApp._ButtonIcon._ResolvingBlob = true;

            try
            {
                if (!await task)
                {
                    menuApp._ButtonIcon._ResolvingBlob = false;
                    MessageBox.Show("Save Button Icon failed. Please try again", "Save", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                // _HasChanged is cleared only on success; _IsNew is cleared once the insert has
                // gone through, so a retry after a failed timestamp update updates the row.
                menuApp._ButtonIcon._IsNew = false;
                menuApp._ButtonIcon._HasChanged = false;
                menuApp.SendPropertyChanged("_ButtonIcon");
                if (menuApp._ButtonIcon != null)
                {
                    menuApp._ButtonIcon._BlobeResolved = false;
                    menuApp._ButtonIcon.SendPropertyChanged("_Blob");
                    menuApp._ButtonIcon.SendPropertyChanged("_CompanyID");
                }
                else
                {
                    menuApp._ButtonIcon._ResolvingBlob = false;
                }
            }
            catch
            {
                menuApp._ButtonIcon._BlobeResolved = false;
            }
        }

        private void RemoveButtonIconBtn_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to remove Button Icon?", "Button Icon", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                RemoveButtonIconAsync(menuApp);
            }
        }

        /// <summary>
        /// Delegates the removal to RmoveButtonIcon on a thread-pool task and uses its bool result
        /// directly. Unlike the logo removal, _ButtonIcon is not set to null here; it is only
        /// re-announced, and _Blob and _CompanyID are raised on whatever icon object remains.
        /// _RemovingButtonIcon is cleared in finally.
        /// </summary>
        public async void RemoveButtonIconAsync(MenuApp_Ex _menuApp)
        {
            Task<bool> task = Task<bool>.Factory.StartNew(() =>
            {
                return _menuApp.RmoveButtonIcon();
            });

            menuApp._RemovingButtonIcon = true;

            try
            {
                if (!await task)
                {
                    MessageBox.Show("Remove Button Icon failed. Please try again", "Delete", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                menuApp.SendPropertyChanged("_ButtonIcon");
                if (menuApp._ButtonIcon != null)
                {
                    menuApp._ButtonIcon.SendPropertyChanged("_Blob");
                    menuApp._ButtonIcon.SendPropertyChanged("_CompanyID");
                }

            }
            finally
            {
                menuApp._RemovingButtonIcon = false;
            }
        }
        #endregion

        #region idle time        

        private void SaveIdleTimeBtn_Click(object sender, RoutedEventArgs e)
        {
            SaveIdleTimeAsync(menuApp);
        }

        /// <summary>
        /// Writes only when _MyIdleTime differs from _IdleTime; an unchanged value skips the
        /// database and still counts as success. Example: with _IdleTime 60 and _MyIdleTime 90,
        /// _IdleTime becomes 90 and Update and the timestamp run. If either throws, _IdleTime
        /// returns to 60 and the failure message is shown.
        /// </summary>
        public async void SaveIdleTimeAsync(MenuApp_Ex _menuApp)
        {
            Task<bool> task = Task<bool>.Factory.StartNew(() =>
            {
                var previousIdleTime = _menuApp._IdleTime;
                try
                {
                    if (_menuApp._MyIdleTime != _menuApp._IdleTime)
                    {
                        // The saved value is copied before Update() so that the row is written
                        // with the new time. If the save fails, _IdleTime is set back to its
                        // previous value.
                        _menuApp._IdleTime = _menuApp._MyIdleTime;
                        _menuApp.Update();
                        _menuApp.UpdateLastChangeTimestamp();
                    }
                    return true;
                }
                catch
                {
                    _menuApp._IdleTime = previousIdleTime;
                    return false;
                }
            });

            menuApp._SavingIdleTime = true;

            try
            {
                if (!await task)
                {
                    MessageBox.Show("Save idle time to return to home page failed. Please try again", "Save", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
            }
            finally
            {
                menuApp._SavingIdleTime = false;
            }
        }
        #endregion

        #region language       

        /// <summary>
        /// Adds _SelectedLanguage unless _MyLanguages already holds an entry with the same
        /// _LanguageID. Only the first language added to an empty list becomes the default.
        /// Example: with no languages, the first add passes isDefault true; a second add passes
        /// false.
        /// </summary>
        private void addLanguageBtn_Click(object sender, RoutedEventArgs e)
        {
            if (menuApp._SelectedLanguage != null)
            {
                if (menuApp._MyLanguages.FirstOrDefault(i => i._LanguageID == menuApp._SelectedLanguage._ID) == null)
                {
                    bool isDefault = true;
                    if (menuApp._MyLanguages != null && menuApp._MyLanguages.Count > 0)
                    {
                        isDefault = false;
                    }
                    AddLangAsync(menuApp, menuApp._SelectedLanguage, isDefault);
                }
                else
                {
                    MessageBox.Show("Selected Language is already added.", "Language", MessageBoxButton.OK);
                }
            }
            else
            {
                MessageBox.Show("Please select Language.", "Language", MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// On a thread-pool task, builds an enabled MenuAppLang_Ex linked to the app, inserts it
        /// and updates the app timestamp; any exception yields null, which is reported as a
        /// failure. On success, the record is appended to _MyLanguages on the UI thread and
        /// _HasLangs is re-announced. The new language also becomes the selected menu item's
        /// language if that item has none yet.
        /// </summary>
        public async void AddLangAsync(MenuApp_Ex _menuApp, BririLor.Language_Ex lang, bool isDefault)
        {
            Task<MenuAppLang_Ex> task = Task<MenuAppLang_Ex>.Factory.StartNew(() =>
            {
                try
                {
                    MenuAppLang_Ex language = new MenuAppLang_Ex();
                    language._MenuAppID = _menuApp._ID;
                    language._LanguageID = lang._ID;
                    language._IsDefault = isDefault;
                    language._IsEnabled = true;
                    language._LangName = lang._Name;
                    language.SqlFactory = _menuApp.SqlFactory;
                    language.Insert();
                    _menuApp.UpdateLastChangeTimestamp();
                    return language;
                }
                catch
                {
                    return null;
                }
            });

            menuApp._AddingLang = true;

            try
            {
                MenuAppLang_Ex langResult = await task;
                if (langResult == null)
                {
                    MessageBox.Show("Add Language failed. Please try again", "Save", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                menuApp._MyLanguages.Add(langResult);
                menuApp.SendPropertyChanged("_HasLangs");
                if (menuApp._SelectedMenuAppItem != null && menuApp._SelectedMenuAppItem._SelectedLanguage == null)
                {
                    menuApp._SelectedMenuAppItem._SelectedLanguage = langResult;
                }
            }
            finally
            {
                menuApp._AddingLang = false;
            }
        }

        /// <summary>
        /// Refuses to remove the last remaining language or the default language. The language to
        /// remove is taken from the DataContext of the clicked button, and RemoveLangAsync runs
        /// only after Yes on a warning that its translations will be deleted.
        /// </summary>
        private void removeLangBtn_Click(object sender, RoutedEventArgs e)
        {
            if (menuApp._MyLanguages.Count > 1)
            {
                MenuAppLang_Ex lang = (sender as Button).DataContext as MenuAppLang_Ex;
                if (lang._IsDefaultVal)
                {
                    MessageBox.Show("You can not remove default language.", "Language", MessageBoxButton.OK);
                    return;
                }
                if (MessageBox.Show("Are you sure you want to remove this Language? All translations in this Language will be deleted.", "Language", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                {
                    RemoveLangAsync(menuApp, lang);
                }
            }
            else
            {
                MessageBox.Show("You can not remove all languages.", "Language", MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Calls RemoveLang on a thread-pool task, turning exceptions into false. The busy flag
        /// _RemovingLang is set on the language object itself rather than on the app. After
        /// success, the language leaves _MyLanguages. If it was the selected menu item's language,
        /// that item falls back to the first remaining language, or to null if none remain.
        /// </summary>
        public async void RemoveLangAsync(MenuApp_Ex _menuApp, MenuAppLang_Ex lang)
        {
            Task<bool> task = Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    _menuApp.RemoveLang(lang);
                    return true;
                }
                catch
                {
                    return false;
                }
            });

            lang._RemovingLang = true;

            try
            {
                if (!await task)
                {
                    MessageBox.Show("Remove Language failed. Please try again", "Save", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                // Example: with languages A and B and the item showing B, removing B switches the
                // item to A; languages are matched by _LanguageID.
                if (menuApp._SelectedMenuAppItem != null && menuApp._SelectedMenuAppItem._SelectedLanguage != null && menuApp._SelectedMenuAppItem._SelectedLanguage._LanguageID == lang._LanguageID)
                {
                    menuApp._MyLanguages.Remove(lang);
                    menuApp._SelectedMenuAppItem._SelectedLanguage = menuApp._MyLanguages.FirstOrDefault();
                }
                else
                {
                    menuApp._MyLanguages.Remove(lang);
                }
                menuApp.SendPropertyChanged("_HasLangs");
            }
            finally
            {
                lang._RemovingLang = false;
            }
        }
        #endregion       
 
        /// <summary>
        /// Expanding shows the library in a 400-pixel row with expand.png; collapsing hides it,
        /// shrinks the row to 50 pixels and shows collapse.png.
        /// </summary>
        private void ExpandLibraryBtn_Click(object sender, RoutedEventArgs e)
        {
            if (libraryControl.Visibility == Visibility.Collapsed)
            {
                libraryControl.Visibility = Visibility.Visible;
                ExpandLibraryBtnImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/expand.png", UriKind.Relative));
                LibraryRow.Height = new GridLength(400, GridUnitType.Pixel);
            }
            else
            {
                libraryControl.Visibility = Visibility.Collapsed;
                ExpandLibraryBtnImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/collapse.png", UriKind.Relative));
                LibraryRow.Height = new GridLength(50, GridUnitType.Pixel);
            }
        }
        #endregion
    }
}

/*
 * Manages a list of menu apps held by a MenuSpace data context: it tracks the selected menu,
 * creates new menus and deletes existing ones after confirmation. Replacing the context moves a
 * PropertyChanged subscription to the new space. A selection change passes PmSpace's environment
 * and library to the chosen menu, binds it to the detail control and starts its data load. Saving
 * and deleting run blocking MenuSpace or MenuApp_Ex calls on a worker task, then continue on the
 * UI thread to update the list, raise "_SearchedMenuAppList" and reload packet lists in the
 * selected content or campaign when those show menu apps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using MenuLib;
using BririLor;

namespace Menu
{
    public partial class MainControl : UserControl
    {
        /// <summary>
        /// Null whenever the DataContext is not a MenuSpace; handlers below that dereference it
        /// without a check rely on a space being set.
        /// </summary>
        MenuSpace Space { get { return DataContext as MenuSpace; } }

        public MainControl()
        {
            InitializeComponent();
            // Removing before adding keeps exactly one Loaded subscription.
            Loaded -= MainControl_Loaded;
            Loaded += MainControl_Loaded;
            DataContextChanged += MainControl_DataContextChanged;
        }

        /// <summary>
        /// The host hands over a new space after the control is loaded, so the subscription moves
        /// to it here.
        /// </summary>
        void MainControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Unhooks the previous space so it no longer drives this control.
            if (e.OldValue is MenuSpace)
                ((MenuSpace)e.OldValue).PropertyChanged -= Space_PropertyChanged;
            // Reuses the Loaded logic to subscribe to the new space; passing null is fine because
            // that handler ignores its arguments.
            MainControl_Loaded(sender, null);
        }

        void MainControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (Space != null)
            {
                // Removing first means repeated Loaded events or context changes never stack
                // handlers, which would run the selection logic several times per change.
                Space.PropertyChanged -= Space_PropertyChanged;
                Space.PropertyChanged += Space_PropertyChanged;
            }
        }

        void Space_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the selection property is handled, matched by exact name.
            if (e.PropertyName == "_SelectedMenuApp")
            {
                if(Space._SelectedMenuApp != null)
                    Space._SelectedMenuApp._Environment = Space.PmSpace._Environment;
                menuDataControl.DataContext = Space._SelectedMenuApp;
                if (Space._SelectedMenuApp != null)
                {
                    Space._SelectedMenuApp._Library = Space.PmSpace._Library;
                    Space._SelectedMenuApp.LoadDataAsync();
                    menuAppsListDropDown.IsOpen = false;
                }
            }
        }

        private void SaveNewMenuBtn_Click(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(Space._NewMenuName))
            {
                // The duplicate check uses the trimmed name with an exact, case-sensitive match:
                // an existing "Lunch" blocks "Lunch " but not "lunch". A name of only spaces
                // passes the emptiness check and is compared as "".
                var _existMenu = Space._MenuAppList.FirstOrDefault(i => i._Name == Space._NewMenuName.Trim());
                if (_existMenu != null)
                {
                    MessageBox.Show("Menu " + Space._NewMenuName + " already exists.", "Warning", MessageBoxButton.OK);
                    return;
                }
                // async void call: the click handler returns at once while the save continues.
                SaveMenuAppAsync(Space);
            }
            else
                MessageBox.Show("Fill Menu Name.", "Warning", MessageBoxButton.OK);
        }

        public async void SaveMenuAppAsync(MenuSpace Space)
        {
            // SaveNewMenu runs on a pool thread; code after the await resumes on the UI context,
            // so list changes and message boxes happen there.
            var task = Task.Factory.StartNew(() =>
            {
                return Space.SaveNewMenu();
            });
            Space._SavingNewMenu = true;
            try
            {
                // A null result means the save failed; a result whose _ID is null is reported as a
                // name clash.
                var menuApp = await task;
                // if not succeeded
                if (menuApp == null)
                {
                    Space._SavingNewMenu = false;
                    MessageBox.Show("Menu is not saved. Try again.", "Warning", MessageBoxButton.OK);
                    return;
                }
                if (menuApp._ID != null)
                {
                    // AddSorted inserts the new menu in order, and the property notice refreshes
                    // the filtered list.
                    Space._MenuAppList.AddSorted<MenuApp_Ex>(menuApp);
                    Space.SendPropertyChanged("_SearchedMenuAppList");
                    Space._NewMenuName = "";
                    // Packet lists reload only when the selected content's or campaign's chosen
                    // app has the menu UI ID, so the new menu appears there.
                    if (Space.PmSpace._SelectedContent != null && Space.PmSpace._SelectedContent._SelectedAppForPackets != null &&
                    Space.PmSpace._SelectedContent._SelectedAppForPackets._UiID == PmAppsHelper.PmAppsUiID.Menu)
                        Space.PmSpace._SelectedContent.LoadAppPacketsAsync(Space.PmSpace._SelectedContent._SelectedAppForPackets._ID.Value,
                        Space.PmSpace._SelectedContent._SelectedAppForPackets._UiID.Value);
                    if (Space.PmSpace._SelectedCampaign != null && Space.PmSpace._SelectedCampaign._SelectedAppForPackets != null &&
                        Space.PmSpace._SelectedCampaign._SelectedAppForPackets._UiID == PmAppsHelper.PmAppsUiID.Menu)
                        Space.PmSpace._SelectedCampaign.LoadAppPacketsAsync(Space.PmSpace._SelectedCampaign._SelectedAppForPackets._ID.Value,
                        Space.PmSpace._SelectedCampaign._SelectedAppForPackets._UiID.Value);
                }
                else
                {
                    Space._SavingNewMenu = false;
                    MessageBox.Show("Menu with same name already exist.", "Warning", MessageBoxButton.OK);
                }
            }
            finally
            {
                // Clears the busy flag on every exit path, including exceptions from the save.
                Space._SavingNewMenu = false;
            }
        }

        private void MenuCntxDelete_Click(object sender, RoutedEventArgs e)
        {
            // Expects the click to come from a MenuItem whose DataContext is the list entry it was
            // opened on.
            var menuItem = e.Source as MenuItem;
            var menuApp = menuItem.DataContext as MenuApp_Ex;
            if (menuApp != null)
            {
                if (MessageBox.Show("Are you sure you want to delete " + menuApp._Name + "? All data will be deleted.", 
                "Confirm delete", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    // Goes on to delete once the usage check allows it.
                    CheckMenuAppUsedInContent(menuApp);
                }
            }
        }

        public async void CheckMenuAppUsedInContent(MenuApp_Ex _menuApp)
        {
            var task = Task.Factory.StartNew(() =>
            {
                return _menuApp.CheckUsedInContent();
            });
            _menuApp._Deleting = true;
            try
            {
                var result = await task;
                // Only "failed", "used" and "ok" are handled; any other string ends without
                // deleting or showing a message.
                if (result == "failed")
                {
                    MessageBox.Show("Delete has failed. Please try again.", "Delete", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }
                else if (result == "used")
                {
                    if (MessageBox.Show("This app is used in Contents - Campaigns. You want to continue and delete also from Contents and Campaigns?",
                    "Confirm Delete", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                    {
                        // DeleteMenuAppAsync sets _Deleting itself, because this method's finally
                        // clears the flag as soon as that call reaches its first await.
                        DeleteMenuAppAsync(Space, _menuApp);
                    }
                }
                else if (result == "ok")
                    DeleteMenuAppAsync(Space, _menuApp);
            }
            finally
            {
                _menuApp._Deleting = false;
            }
        }

        public async void DeleteMenuAppAsync(MenuSpace _Space, MenuApp_Ex menuApp)
        {
            var task = Task.Factory.StartNew(() =>
            {
                return _Space.DeleteMenuApp(menuApp);
            });
            menuApp._Deleting = true;
            try
            {
                // A false result leaves the list untouched so the menu stays visible after a
                // failed delete.
                var deleted = await task;
                if (deleted == false)
                {
                    MessageBox.Show("Delete has failed. Please try again.", "Delete", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }
                // Removal plus the property notice refresh the view, then packet lists reload
                // under the same menu UI ID rule as after a save.
                Space._MenuAppList.Remove(menuApp);
                Space._MenuAppList.OrderBy(i => i._Name);
                Space.SendPropertyChanged("_SearchedMenuAppList");
                if (Space.PmSpace._SelectedContent != null && Space.PmSpace._SelectedContent._SelectedAppForPackets != null &&
                    Space.PmSpace._SelectedContent._SelectedAppForPackets._UiID == PmAppsHelper.PmAppsUiID.Menu)
                    Space.PmSpace._SelectedContent.LoadAppPacketsAsync(Space.PmSpace._SelectedContent._SelectedAppForPackets._ID.Value,
                        Space.PmSpace._SelectedContent._SelectedAppForPackets._UiID.Value);
                if (Space.PmSpace._SelectedCampaign != null && Space.PmSpace._SelectedCampaign._SelectedAppForPackets != null &&
                    Space.PmSpace._SelectedCampaign._SelectedAppForPackets._UiID == PmAppsHelper.PmAppsUiID.Menu)
                    Space.PmSpace._SelectedCampaign.LoadAppPacketsAsync(Space.PmSpace._SelectedCampaign._SelectedAppForPackets._ID.Value,
                        Space.PmSpace._SelectedCampaign._SelectedAppForPackets._UiID.Value);
            }
            finally
            {
                menuApp._Deleting = false;
            }
        }

        private void MenuCntxRefresh_Click(object sender, RoutedEventArgs e)
        {
            // Does nothing unless a menu is selected; right-clicking an item does not select it by itself.
            if (Space._SelectedMenuApp != null)
                Space._SelectedMenuApp.LoadDataAsync();
        }

        private void MenuAppList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            
        }
    }

}

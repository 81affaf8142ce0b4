/*
 * Code-behind for a WPF user control that creates, filters, syncs, deletes, copies and marks as
 * default the contents (Campaign_Ex objects) of the Workspace in its DataContext. Most operations
 * follow one pattern: a click handler checks the input or asks for confirmation, then an async
 * void method runs a Workspace or database call on a thread-pool task via Task.Factory.StartNew.
 * While it waits, a busy flag on the Workspace or item is set, and a finally block clears it.
 * Because each await starts on the UI thread, the code after it updates collections, raises
 * property-change notifications and shows message boxes there. The clicked field is shared by the
 * clear-filters button and every filter selection handler. The copy fields carry a pending copy
 * from the context menu item that opens the copy panel to the button that confirms it.
 */
using MahApps.Metro.Controls;
using Microsoft.WindowsAzure.Storage.Blob;
using Newtonsoft.Json.Linq;
using PersistentLib;
using BririLor;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BriveTec
{
	public partial class ContentControl : UserControl
    {
        // Branches combobox selection
        private bool clicked = true;

        public ContentControl()
        {
            InitializeComponent();
          
        }

        /// <summary>
        /// Returns null when the DataContext is not a Workspace; the handlers dereference it
        /// without checking, so the control has to be bound to a Workspace before any of them run.
        /// </summary>
        private BririLor.Workspace Space
        {
            get { return this.DataContext as BririLor.Workspace; }
        }
        #region Create
        // Create New Content Button Click
        private void SaveNewContentBtn_Click(object sender, RoutedEventArgs e)
        {
            // Rejects null, empty and whitespace-only names. The duplicate test below compares the
            // trimmed name with each _Name using exact string equality, so "Promo " matches an
            // existing "Promo" but "promo" does not.
            if (Space._NewContentName == null || Space._NewContentName.Trim() == "")
            {
                MessageBox.Show("Fill Content Name.", "Warning", MessageBoxButton.OK);
                return;
            }
            if (Space._AllContents.FirstOrDefault(i => i._Name == Space._NewContentName.Trim()) != null)
            {
                MessageBox.Show(String.Format("Content {0} already exists.", Space._NewContentName), "Warning", MessageBoxButton.OK);
                return;
            }
            var isVideoWall = isVideoWallCheckBox.IsChecked.Value;

            // SaveContentAsync is async void, so this handler returns at once and the outcome is
            // handled in that method's continuation.
            SaveContentAsync(Space, isVideoWall);
        }

        public async void SaveContentAsync(BririLor.Workspace Space, Boolean isVideoWall)
        {
            // Space.SaveContent runs on a thread-pool task. The _SavingContent flag set just after
            // is what the UI sees while the task is pending.
            var t = Task<Campaign_Ex>.Factory.StartNew(() =>
            {
                 
                return Space.SaveContent(isVideoWall);
            });
            Space._SavingContent = true;

            try
            {
                var content = await t;
                // A null result is reported as a failed save. A result whose _ID is null is
                // reported in the else branch below as a name clash.
                if (content == null)
                {
                    Space._SavingContent = false;
                    MessageBox.Show("Content is not saved. Try again.", "Warning", MessageBoxButton.OK);
                   return;

               }
                
                if (content._ID != null)
                {
                    
                    Space._AllContents.Add(content);
                    Space._AllContents.OrderBy(i => i._Name);

                    // Clearing _ContentsByFilter and raising notifications for it and for
                    // _Contents makes bindings read the lists again with the new item included.
                    Space._ContentsByFilter = null;
                    Space.SendPropertyChanged("_ContentsByFilter");

                    Space.SendPropertyChanged("_Contents");

                    // The new content becomes the selection, the name box is emptied for the next
                    // entry and the create drop-down closes.
                    Space._SelectedContent = content;
                    Space._NewContentName="";
                    CreateContDropDown.IsOpen = false;

                    // The lists used for adding and removing contents elsewhere are told to
                    // refresh so they include the new content.
                    Space.SendPropertyChanged("_WhereAddContents");
                    Space.SendPropertyChanged("_WhereRemoveContents");
                   
                    return;
                }
                else
                {
                    MessageBox.Show("Content or campaign with same name already exist.", "Warning", MessageBoxButton.OK);
                    return;
               }
            }
            finally
            {

               
                // Runs on every path, including the early returns and an exception from the await,
                // so the saving flag is always cleared. _AllContents is re-notified even when
                // nothing was added.
                Space._SavingContent = false;
                Space.SendPropertyChanged("_AllContents");
           }
        }

        #endregion

        #region Load
        /// <summary>
        /// Picks the filtered list from the device and branch selections. Device only uses
        /// FindByDeviceWhere. Device plus branch uses FindByBranchDeviceWhere. Branch without
        /// device warns and clears the branch only when fromuser is true; with fromuser false it
        /// falls through to the last case. Every other case shows _AllContents itself. For example,
        /// with a device and no branch, the device's results are copied into a new collection,
        /// skipping any item Contains already finds. Any exception inside the task is caught and
        /// turned into false.
        /// </summary>
        public async void LoadContentsAsync(BririLor.Workspace Space, Boolean fromuser)
        {
            var t = Task<Boolean>.Factory.StartNew(() =>
            {
                try
                {
                    if (Space._ContentFilterSelectedDevice != null && Space._ContentFilterSelectedBranch == null)
                    {
                        Space._ContentsByFilter = new ObservableCollection<Campaign_Ex>();

                        var campaigns = Campaign_Ex.FindByDeviceWhere(Space._SqlFactory, Space._ContentFilterSelectedDevice._ID.Value, true);

                        foreach (var c in campaigns)
                        {
                            if (!Space._ContentsByFilter.Contains(c))
                                Space._ContentsByFilter.Add(c);
                        }
                    }
                    else if (Space._ContentFilterSelectedDevice != null && Space._ContentFilterSelectedBranch != null)
                    {
                        Space._ContentsByFilter = new ObservableCollection<Campaign_Ex>();

                        var campaigns = Campaign_Ex.FindByBranchDeviceWhere(Space._SqlFactory, Space._ContentFilterSelectedDevice._ID.Value, Space._ContentFilterSelectedBranch._ID.Value, true);

                        foreach (var c in campaigns)
                        {
                            if (!Space._ContentsByFilter.Contains(c))
                                Space._ContentsByFilter.Add(c);
                        }
                    }
                    else if (Space._ContentFilterSelectedDevice == null && Space._ContentFilterSelectedBranch != null && fromuser)
                    {
                        MessageBox.Show("You haven't selected Device.", "Warning", MessageBoxButton.OK);
                        Space._ContentFilterSelectedBranch = null;
                    }
                   
                    else
                    {
                        Space._ContentsByFilter = Space._AllContents;
                    }

                    // Raised after every branch so bindings pick up whichever _ContentsByFilter
                    // was chosen. The first visible content is then selected when there is one.
                    Space.SendPropertyChanged("_Contents");

                    if (Space._Contents != null && Space._Contents.Count > 0)
                        Space._SelectedContent = Space._Contents.First();

                    return true;
                }
                catch
                {
                    return false;
                }

            });

            // The progress ring turns on after the task has started and turns off in finally
            // whatever the result.
            LoadingContentsProg.IsActive = true;
            
            try
            {
                var result = await t;
                if (result == false)
                {
                    LoadingContentsProg.IsActive = false;
                }

            }
            finally
            {
                LoadingContentsProg.IsActive = false;
            }
        }

        private void LoadContents( Boolean fromuser)
        {
            LoadContentsAsync(Space, fromuser);
        }
        #endregion

        #region Clear filters
        /// <summary>
        /// Sets clicked to false before nulling the device and branch selections. Any
        /// selection-change handler fired by these assignments then calls LoadContents with
        /// fromuser false, which suppresses the no-device warning, and sets clicked back to true.
        /// </summary>
        private void ClearFiltersBtn_Click(object sender, RoutedEventArgs e)
        {
            clicked = false;

            Space._ContentFilterSelectedDevice = null;
            Space._ContentFilterSelectedBranch = null;
            Space._DeviceNameSearch = null;
            Space._StoreNameSearch = null;
        }

        #endregion

        #region Device/Branch ComboBox Selection Chanded Event
        /// <summary>
        /// Passes the current clicked value and then resets it to true. After a clear, only the
        /// first handler call gets false.
        /// </summary>
        private void DeviceCombobox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            LoadContents(clicked);
            clicked = true;
        }

        private void BranchCombobox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            LoadContents( clicked);
            clicked = true;
        }
        #endregion

        private void SyncBtn_Click(object sender, RoutedEventArgs e)
        {
            // The button's DataContext is the list item it sits on. A context that is not a
            // Campaign_Ex is ignored.
            Campaign_Ex c = (sender as Button).DataContext as Campaign_Ex;
            if (c != null)
            {
                SyncContentAsync(Space, c);
            }

        }

        /// <summary>
        /// Runs Space.SyncContent in the background with _IsSyncing set on the item. A false result
        /// shows a retry warning, and the flag is cleared in finally either way.
        /// </summary>
        public async void SyncContentAsync(BririLor.Workspace Space, Campaign_Ex c)
        {
            var t = Task<Boolean>.Factory.StartNew(() =>
            {
                return Space.SyncContent(c);
            });
            c._IsSyncing = true;
            try
            {
                var result = await t;
                if (result == false)
                {
                    c._IsSyncing = false;
                    MessageBox.Show("Synchronization failed. Try again.", "Warning", MessageBoxButton.OK);
                    return;
               }
            }
            finally
            {
                c._IsSyncing = false;
            }
        }

        #region Content Context Menu actions (delete, reload, set as default, reset as default)
        /// <summary>
        /// First step of deletion: asks the Workspace whether the content is used and branches on
        /// the answer. No deletes straight away. Yes asks again, naming live devices. Failed and
        /// any other value show the same failure message. DeleteContentAsync is started without
        /// being awaited, so this method's finally runs while that delete is still pending.
        /// </summary>
        public async void ContentIsUsedAsync(BririLor.Workspace Space, Campaign_Ex content)
        {
            var t = Task<Workspace.ContentUsed>.Factory.StartNew(() =>
            {
                return Space.ContentIsUsed(content);
            });
            content._DeletingContent = true;
            
            try
            {
                var result = await t;
              
                if (result == Workspace.ContentUsed.No)
                {
                   DeleteContentAsync(Space, content);
                    return;

                }
                if (result == Workspace.ContentUsed.Yes)
                {
                    MessageBoxResult messageBoxResult = MessageBox.Show(String.Format("Content {0} is used in live devices.\n\nContinue with delete?",content._Name), "Delete content", MessageBoxButton.YesNo, MessageBoxImage.Question);

                    if (messageBoxResult == MessageBoxResult.Yes)
                    {
                        DeleteContentAsync(Space, content);
                        return;

                    }
                    return;
                }
                if (result == Workspace.ContentUsed.Failed)
                {
                     MessageBox.Show("Delete content failed. Please try again.", "Delete content", MessageBoxButton.OK, MessageBoxImage.Warning);
                     return;

                }

                MessageBox.Show("Delete content failed. Please try again.", "Delete content", MessageBoxButton.OK, MessageBoxImage.Warning);
                
            }
            finally
            {
                content._DeletingContent = false;
            }
        }

        /// <summary>
        /// Space.DeleteContent reports its outcome as a string. "Failed" and "HasFiles" keep the
        /// content and reselect it when the list is not empty. "Deleted" removes it from
        /// _AllContents, rebuilds the filtered view through notifications and selects the first
        /// remaining item. Any other string changes nothing.
        /// </summary>
        public async void DeleteContentAsync(BririLor.Workspace Space, Campaign_Ex content)
        {
            var t = Task<String>.Factory.StartNew(() =>
            {
                return Space.DeleteContent(content);
            });
            content._DeletingContent = true;
            try
            {
                var result = await t;

                if (result == "Failed")
                {
                    MessageBox.Show("Delete content failed. Please try again.", "Delete content", MessageBoxButton.OK, MessageBoxImage.Warning);
                    if (Space._Contents != null && Space._Contents.Count > 0)
                    {
                        Space._SelectedContent = content;
                    }
                }
                else if (result == "HasFiles")
                {
                    MessageBox.Show("Failed to remove some files from content. Please try again.", "Delete content", MessageBoxButton.OK, MessageBoxImage.Warning);

                    if (Space._Contents != null && Space._Contents.Count > 0)
                    {
                        Space._SelectedContent = content;
                    }

                }
                else if (result == "Deleted")
                {

                    Space._AllContents.Remove(content);
                    Space._ContentsByFilter = null;
                    Space.SendPropertyChanged("_ContentsByFilter");
                    Space.SendPropertyChanged("_Contents");

                    if (Space._Contents != null && Space._Contents.Count > 0)
                    {
                        Space._SelectedContent = Space._Contents.First();
                    }
                   
                    
                    
                }
            }
            finally
            {
                content._DeletingContent = false;
            }
        }
        /// <summary>
        /// The content map popup stays open only while the pointer is over the image.
        /// </summary>
        private void Image_MouseEnter(object sender, MouseEventArgs e)
        {
            ContentMapPopup.IsOpen = true;
        }

        private void Image_MouseLeave(object sender, MouseEventArgs e)
        {
            ContentMapPopup.IsOpen = false;
        }



        /// <summary>
        /// e.Source is the clicked MenuItem, whose DataContext is the content of the row that owns
        /// the context menu. After a Yes, the usage check runs before any delete.
        /// </summary>
        private void ContentCntxDelete_Click(object sender, RoutedEventArgs e)
        {
           var content = (e.Source as MenuItem).DataContext as Campaign_Ex;
           if (content != null)
           {
               MessageBoxResult result = MessageBox.Show(String.Format("Are you sure you want to delete {0} content ?", content._Name), "Confirm delete", MessageBoxButton.YesNo, MessageBoxImage.Question);

               if (result == MessageBoxResult.Yes)
               {

                   ContentIsUsedAsync(Space, content);
                   
               }
               
           }
        }

        private void ContentCntxRefresh_Click(object sender, RoutedEventArgs e)
        {
            var content = (e.Source as MenuItem).DataContext as Campaign_Ex;
            if (content != null)
            {
                // Setting the selection to null and then back makes the setter see two real
                // changes rather than the current value assigned again. Anything reacting to
                // _SelectedContent then handles the same item as a fresh pick.
                Space._SelectedContent = null;
                Space._SelectedContent = content;

            }
        }

        #endregion

        private void DeviceDDBtn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            // Closes the device drop-down as soon as a device is picked, then reloads with the
            // same clicked handling as the combobox handlers.
            DeviceDropDown.IsOpen = false;

            LoadContents(clicked);
            clicked = true;
        }

        private void StoreDDBtn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            StoresDropDown.IsOpen = false;

            LoadContents(clicked);
            clicked = true;
        }

    
        #region Set/Reset contents as Default
        /// <summary>
        /// Scans _AllContents for the first item already flagged as default. If one exists, the
        /// user must agree to replace it; otherwise the new default is set directly. Choosing the
        /// current default again also brings up the replace prompt.
        /// </summary>
        private void ContentCntxSetAsDefault_Click(object sender, RoutedEventArgs e)
        {
            var content = (e.Source as MenuItem).DataContext as Campaign_Ex;
            if (content != null)
            {
                Campaign_Ex existDefault = null;

                foreach (Campaign_Ex cmp in Space._AllContents)
                {
                    if (cmp._IsDefaultContent)
                    {
                        existDefault = cmp;
                        break;
                    }
                }
                if (existDefault != null)
                {
                    MessageBoxResult messageBoxResult = MessageBox.Show("You have already a content setted as default content. Do you want to replace it?", "Default Content", MessageBoxButton.YesNo, MessageBoxImage.Question);

                    if (messageBoxResult == MessageBoxResult.Yes)
                    {
                        SetAsDefaultContentAsync(Space, content);
                    }
                }
                else
                {
                    SetAsDefaultContentAsync(Space, content);
                }
            }
        }
        /// <summary>
        /// Writes the content's _ID to the company configuration and saves it with Update on a
        /// background task; any exception becomes false. The in-memory flags change only after
        /// success: every content is unflagged and given the normal foreground, then the chosen one
        /// is flagged and given a distinct colour, so exactly one item ends up marked.
        /// </summary>
        public async void SetAsDefaultContentAsync(BririLor.Workspace Space, Campaign_Ex content)
        {
            var t = Task<Boolean>.Factory.StartNew(() =>
            {
                try
                {                   
                    Space._CompanyConfig._DefContentID = content._ID;
                    Space._CompanyConfig.Update();
                    return true;
                }
                catch
                {
                    return false;
                }
            });
            content._IsSettingDefaultContent = true;
            try
            {
                var result = await t;
                if (result)
                {
                    foreach (Campaign_Ex cmp in Space._AllContents)
                    {
                        cmp._IsDefaultContent = false;
                        cmp._ForegroundColor = "#FF000000";
                    }

                    content._IsDefaultContent = true;
                    content._ForegroundColor = "#FFEE3F35";

                }
                else
                {
                    MessageBox.Show("Set default content has failed. Please try again.", "Default content", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            finally
            {
                content._IsSettingDefaultContent = false;
            }
        }
        private void ContentCntxResetDefault_Click(object sender, RoutedEventArgs e)
        {
            var content = (e.Source as MenuItem).DataContext as Campaign_Ex;
            if (content != null)
            {
                ResetAsDefaultContentAsync(Space, content);
            }
        }
        /// <summary>
        /// Clears _DefContentID and saves it. On success, the default flag and colour are removed
        /// from every content, not only the one clicked.
        /// </summary>
        public async void ResetAsDefaultContentAsync(BririLor.Workspace Space, Campaign_Ex content)
        {
            var t = Task<Boolean>.Factory.StartNew(() =>
            {
                try
                {
                    Space._CompanyConfig._DefContentID = null;
                    Space._CompanyConfig.Update();
                    return true;
                }
                catch
                {
                    return false;
                }
            });

            content._IsSettingDefaultContent = true;
            try
            {
                var result = await t;
                if (result)
                {
                    foreach (Campaign_Ex cmp in Space._AllContents)
                    {
                        cmp._IsDefaultContent = false;
                        cmp._ForegroundColor = "#FF000000";
                    }

                }
                else
                {
                    MessageBox.Show("Reset default content has failed. Please try again.", "Default content", MessageBoxButton.OK, MessageBoxImage.Error);
                }

            }
            finally
            {
                content._IsSettingDefaultContent = false;
            }
        }
        #endregion


        #region Copy Content As Content or Campaign
        /// <summary>
        /// Pending copy state, set by the two context menu handlers and read by
        /// copyContentBtn_Click. copyToContent picks the target kind (true for content, false for
        /// campaign), and contentToCopy is the source item.
        /// </summary>
        bool copyToContent = true;
        Campaign_Ex contentToCopy = null;
        
        private void ContentCntxCopyAsContent_Click(object sender, RoutedEventArgs e)
        {
            var content = (sender as MenuItem).DataContext as Campaign_Ex;
            if (content != null)
            {
                copyToContent = true;
                contentToCopy = content;

                copyContentGrid.Visibility = Visibility.Visible;
               
            }
        }
        private void ContentCntxCopyAsCampaign_Click(object sender, RoutedEventArgs e)
        {
            var content = (sender as MenuItem).DataContext as Campaign_Ex;
            if (content != null)
            {
                copyToContent = false;
                contentToCopy = content;
                copyContentGrid.Visibility = Visibility.Visible;

            }

        }

        /// <summary>
        /// Puts the copy state back to its defaults (empty name, content target, no source) and
        /// hides the panel.
        /// </summary>
        private void cancelCopyContent_Click(object sender, RoutedEventArgs e)
        {
            copyContentNameTxt.Text = null;
            copyToContent = true;
            contentToCopy = null;
            copyContentGrid.Visibility = Visibility.Hidden;
        }

        private void copyContentBtn_Click(object sender, RoutedEventArgs e)
        {
            // The name is trimmed both for the empty check and for the call, so a name of only
            // spaces counts as empty.
            if (!string.IsNullOrEmpty(copyContentNameTxt.Text.Trim()))
            {
                CopyContentAsync(Space, contentToCopy, copyToContent, copyContentNameTxt.Text.Trim());
            }
            else
            {
                MessageBox.Show("Please fill name for new content-campaign", "Copy Content", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        
        }

        /// <summary>
        /// Space.CopyContentCampaign returns "FAILED", "EXIST" or another string. The two known
        /// values leave the panel open with its inputs so the user can retry or rename. Any other
        /// string counts as success: the panel is cleared and hidden, and the list matching the
        /// target kind is reloaded with LoadAsyncContents or LoadAsyncCampaigns.
        /// </summary>
        public async void CopyContentAsync(BririLor.Workspace space, Campaign_Ex contentToCopy, Boolean copyToContent, String name)
        {
            var t = Task<String>.Factory.StartNew(() =>
            {
                return space.CopyContentCampaign(contentToCopy, copyToContent, name);
            });
            Space._CopyingContent = true;

            try
            {
                var result = await t;
                if (result == "FAILED")
                {
                    Space._CopyingContent = false;
                    MessageBox.Show("Copy Content failed. Try again.", "Copy Content", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                else if (result == "EXIST")
                {
                    Space._CopyingContent = false;
                    MessageBox.Show("Content or campaign with same name already exist.", "Warning", MessageBoxButton.OK);
                    return;
                }
                  copyContentNameTxt.Text = null;
                  contentToCopy = null;
                  copyContentGrid.Visibility = Visibility.Hidden;
                  if (copyToContent)
                      Space.LoadAsyncContents();
                  else
                      Space.LoadAsyncCampaigns();
                  copyToContent = true;
                  return;

                
            }
            finally
            {
                Space._CopyingContent = false;
              
            }
        }

        #endregion
    }
}

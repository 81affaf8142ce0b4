/*
 * Code-behind for a campaign panel that creates, filters, syncs, deletes and copies campaigns held
 * in the Workspace found in the DataContext. Each long operation follows the same pattern: it
 * starts a Workspace call with Task.Factory.StartNew, sets a busy flag on the Workspace or the
 * campaign, awaits the task, reacts to the result with message boxes or list updates, and clears
 * the flag in a finally block. Device and store selection handlers share the clicked flag with the
 * Clear Filters button, so a reset can reload the list without the missing-device warning. The
 * copy feature keeps its pending source and mode in two fields between the context-menu click and
 * the confirm button.
 */
using BririLor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for CampaignMeControl.xaml
    /// </summary>
    public partial class CampaignMeControl : UserControl
    {
        /// <summary>
        /// Resolved on every access from DataContext, so it is null until a Workspace is bound, and
        /// every handler below reads it at the moment it runs.
        /// </summary>
        Workspace Space
        {
            get { return this.DataContext as Workspace; }
        }

        public CampaignMeControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Passed as the fromuser argument to the next reload. It is set false only by
        /// ClearFiltersBtn_Click and set back to true after each selection handler runs, so only
        /// the first reload after a clear has fromuser false.
        /// </summary>
        private bool clicked = true;

        private void SaveNewCampaignBtn_Click(object sender, RoutedEventArgs e)
        {
            // A name that is null, empty or only whitespace gets the fill-in warning. The
            // duplicate test compares the trimmed name with _Name exactly, so "Promo" and "promo"
            // count as different campaigns.
            if (Space._NewCampaignName != null && Space._NewCampaignName.Trim() != "")
            {
                if (Space._AllCampaigns.FirstOrDefault(i => i._Name == Space._NewCampaignName.Trim()) != null)
                {
                    MessageBox.Show("Campaign " + Space._NewCampaignName + " already exists.", "Warning", MessageBoxButton.OK);
                }
                else
                {
                    bool isVideoWall = isVideoWallCheckBox.IsChecked.Value;
                    SaveNewCampaignAsync(Space, isVideoWall);
                }
            }
            else
            {
                MessageBox.Show("Fill Campaign Name.", "Warning", MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// SaveCampaign runs on a pool thread and its result decides the outcome. Null means the
        /// save failed, a campaign without an _ID is taken as a name conflict, and a campaign with
        /// an _ID is added and selected. _SavingCampaign stays true from just after the task starts
        /// until the finally block.
        /// </summary>
        public async void SaveNewCampaignAsync(Workspace Space, bool isVideoWall)
        {
            var saveTask = System.Threading.Tasks.Task<Campaign_Ex>.Factory.StartNew(() =>
                {
                    return Space.SaveCampaign(isVideoWall);
                });

            Space._SavingCampaign = true;

            try
            {
                Campaign_Ex result = await saveTask;

                if (result != null)
                {
                    if (result._ID.HasValue)
                    {
                        Space._AllCampaigns.Add(result);
                        Space._AllCampaigns.OrderBy(i => i._Name);
                        // Setting _CampaignsByFilter to null and then raising both notifications
                        // makes views bound to the filtered list and to _Campaigns read them again
                        // so they include the new item.
                        Space._CampaignsByFilter = null;
                        Space.SendPropertyChanged("_CampaignsByFilter");
                        Space.SendPropertyChanged("_Campaigns");
                        // After a successful save, the name input is cleared, the new campaign
                        // becomes the selection and the create drop-down closes.
                        Space._NewCampaignName = "";
                        Space._SelectedCampaign = result;
                        CreateCampDropDown.IsOpen = false;

                        // The lists that offer campaigns to add or remove also depend on
                        // _AllCampaigns, so they are notified here.
                        Space.SendPropertyChanged("_WhereAddCampaigns");
                        Space.SendPropertyChanged("_WhereRemoveCampaigns");

                    }
                    else
                        MessageBox.Show("Content or campaign with same name already exist.", "Warning", MessageBoxButton.OK);
                }
                else
                {
                    MessageBox.Show("Campaign is not saved. Try again.", "Warning", MessageBoxButton.OK);
                }
            }
            finally
            {
                Space._SavingCampaign = false;
                Space.SendPropertyChanged("_AllCampaigns");
            }
        }

        /// <summary>
        /// Rebuilds _CampaignsByFilter on a pool thread from the current device and branch filters.
        /// Device alone queries by device, and device with branch queries by both. Branch alone
        /// with fromuser true warns and clears the branch. Every other case, including no filters
        /// and branch alone with fromuser false, reuses _AllCampaigns. Any exception makes the task
        /// return false.
        /// </summary>
        public async void LoadCampaignsAsync(Workspace Space, bool fromuser)
        {
            var loadTask = System.Threading.Tasks.Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    // Example: device set and branch null takes this branch. Device and branch
                    // both set take the next one.
                    if (  Space._CampaignFilterSelectedDevice != null && Space._CampaignFilterSelectedBranch == null)
                    {
                        Space._CampaignsByFilter = new System.Collections.ObjectModel.ObservableCollection<Campaign_Ex>();
                        List<Campaign_Ex> list = Campaign_Ex.FindByDeviceWhere(Space._SqlFactory, Space._CampaignFilterSelectedDevice._ID.Value, false);
                        foreach (Campaign_Ex c in list)
                        {
                            // Contains keeps a campaign that the query returns twice from
                            // appearing twice in the list.
                            if (!Space._CampaignsByFilter.Contains(c))
                                Space._CampaignsByFilter.Add(c);
                        }
                    }
                    else if (Space._CampaignFilterSelectedDevice != null && Space._CampaignFilterSelectedBranch != null)
                    {
                        Space._CampaignsByFilter = new System.Collections.ObjectModel.ObservableCollection<Campaign_Ex>();
                        List<Campaign_Ex> list = Campaign_Ex.FindByBranchDeviceWhere(Space._SqlFactory, Space._CampaignFilterSelectedDevice._ID.Value, Space._CampaignFilterSelectedBranch._ID.Value, false);
                        foreach (Campaign_Ex c in list)
                        {
                            if (!Space._CampaignsByFilter.Contains(c))
                                Space._CampaignsByFilter.Add(c);
                        }
                    }
                    else if (Space._CampaignFilterSelectedDevice == null && Space._CampaignFilterSelectedBranch != null && fromuser == true)
                    {
                        MessageBox.Show("You haven't selected Device.", "Warning", MessageBoxButton.OK);
                        Space._CampaignFilterSelectedBranch = null;
                    }
                    else
                    {
                        // The filtered list becomes the same collection instance as _AllCampaigns,
                        // not a copy.
                        Space._CampaignsByFilter = Space._AllCampaigns;
                    }

                    // Selection moves to the first entry of the refreshed list. An empty or null
                    // list leaves the selection unchanged.
                    Space.SendPropertyChanged("_Campaigns");
                    if (Space._Campaigns != null && Space._Campaigns.Count > 0)
                        Space._SelectedCampaign = Space._Campaigns.First();

                    return true;
                }
                catch
                {
                    return false;
                }

            });

            // The progress ring turns on after the task has been started. The finally block turns
            // it off whether loading returned true or false.
            LoadingCampaignsProg.IsActive = true;

            try
            {
                bool result = await loadTask;
                if (result == false)
                {
                    LoadingCampaignsProg.IsActive = false;
                }
            }
            finally
            {
                LoadingCampaignsProg.IsActive = false;
            }
        }

        /// <summary>
        /// Passes the current Space so the async loader gets the Workspace that is bound at the
        /// time of the call.
        /// </summary>
        private void LoadCampaigns(bool fromuser)
        {
            LoadCampaignsAsync(Space, fromuser);
        }

        /// <summary>
        /// Clearing the flag first means the next selection change, whether it comes from this
        /// reset or from the user, reloads with fromuser false and shows no missing-device warning.
        /// </summary>
        private void ClearFiltersBtn_Click(object sender, RoutedEventArgs e)
        {
            clicked = false;
            Space._CampaignFilterSelectedDevice = null;
            Space._CampaignFilterSelectedBranch = null;
            Space._DeviceNameCampaignSearch = null;
            Space._StoreNameCampaignSearch = null;
        }

        /// <summary>
        /// Each selection change reloads the list with the current flag and then sets it back to
        /// true for later user changes.
        /// </summary>
        private void DeviceCombobox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            LoadCampaigns(clicked);
            clicked = true;
        }

        private void BranchCombobox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            LoadCampaigns(clicked);
            clicked = true;
        }

        private void SyncBtn_Click(object sender, RoutedEventArgs e)
        {
            // The sync button takes its campaign from its own DataContext, which is the campaign
            // row it sits in. Any other DataContext is ignored.
            Campaign_Ex campaign = (sender as Button).DataContext as Campaign_Ex;
            if (campaign != null)
            {
                SyncCampaignAsync(Space, campaign);
            }
        }

        /// <summary>
        /// Runs SyncContent on a pool thread while c._IsSyncing is true. A false result shows a
        /// retry message. The flag is cleared in the finally block in all cases.
        /// </summary>
        public async void SyncCampaignAsync(Workspace Space, Campaign_Ex c)
        {
            var syncTask = System.Threading.Tasks.Task<bool>.Factory.StartNew(() =>
                {
                    return Space.SyncContent(c);
                });

            c._IsSyncing = true;

            try
            {
                bool result = await syncTask;
                if (result == false)
                {
                    c._IsSyncing = false;
                    MessageBox.Show("Synchronization failed. Try again.", "Warning", MessageBoxButton.OK);
                }
            }
            finally
            {
                c._IsSyncing = false;
            }
        }

        /// <summary>
        /// Before deleting, asks the Workspace whether the campaign is in use. No deletes right
        /// away, and Yes asks for a second confirmation. Failed and any other value show the same
        /// failure warning and delete nothing.
        /// </summary>
        public async void CampaignIsUsedAsync(Workspace Space, Campaign_Ex campaign)
        {
            var usageTask = System.Threading.Tasks.Task<Workspace.ContentUsed>.Factory.StartNew(() =>
                {
                    return Space.ContentIsUsed(campaign);
                });

            campaign._DeletingContent = true;
            try
            {
                Workspace.ContentUsed result = await usageTask;

                if (result == Workspace.ContentUsed.No)
                {
                    DeleteCampaignAsync(Space, campaign);
                }
                else if (result == Workspace.ContentUsed.Yes)
                {
                    if (MessageBox.Show("Campaign " + campaign._Name + " is used in live devices." + "\n\nContinue with delete?",
                          "Delete campaign", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        DeleteCampaignAsync(Space, campaign);
                    }
                }
                else if (result == Workspace.ContentUsed.Failed)
                {
                    MessageBox.Show("Delete campaign failed. Please try again.", "Delete campaign",
                    MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    MessageBox.Show("Delete campaign failed. Please try again.", "Delete campaign",
                        MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            finally
            {
                campaign._DeletingContent = false;
            }
        }

        /// <summary>
        /// DeleteContent returns a status string. "Failed" and "HasFiles" show a warning and select
        /// the campaign again when the list is not empty. "Deleted" removes the campaign and
        /// refreshes the views. Any other string changes nothing beyond the busy flag.
        /// </summary>
        public async void DeleteCampaignAsync(Workspace Space, Campaign_Ex campaign)
        {
            var deletionTask = System.Threading.Tasks.Task<string>.Factory.StartNew(() =>
               {
                   return Space.DeleteContent(campaign);
               });

            campaign._DeletingContent = true;

            try
            {
                string result = await deletionTask;

                if (result == "Failed")
                {
                    MessageBox.Show("Delete campaign failed. Please try again.", "Delete content",
                    MessageBoxButton.OK, MessageBoxImage.Warning);
                    if (Space._Campaigns != null && Space._Campaigns.Count > 0)
                        Space._SelectedCampaign = campaign;
                }
                else if (result == "HasFiles")
                {
                    MessageBox.Show("Failed to remove some files from campaign. Please try again.", "Delete campaign",
                    MessageBoxButton.OK, MessageBoxImage.Warning);
                    if (Space._Campaigns != null && Space._Campaigns.Count > 0)
                        Space._SelectedCampaign = campaign;
                }
                else if (result == "Deleted")
                {
                    // The campaign is removed from the master list, then the filtered list is
                    // reset and both views are notified, as in the save path, so the removed item
                    // disappears.
                    Space._AllCampaigns.Remove(campaign);
                    Space._CampaignsByFilter = null;
                    Space.SendPropertyChanged("_CampaignsByFilter");
                    Space.SendPropertyChanged("_Campaigns");

                    if (Space._Campaigns != null && Space._Campaigns.Count > 0)
                    {
                        Space._SelectedCampaign = Space._Campaigns.First();
                    }
                }
            }
            finally
            {
                campaign._DeletingContent = false;
            }
        }

        /// <summary>
        /// The content-map popup is open only while the pointer is over the image.
        /// </summary>
        private void Image_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ContentMapPopup.IsOpen = true;
        }

        private void Image_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ContentMapPopup.IsOpen = false;
        }

        private void CampaignCntxDelete_Click(object sender, RoutedEventArgs e)
        {
            // The campaign comes from the DataContext of the menu item that raised the event. The
            // user confirms once here, and the usage check may ask a second time.
            Campaign_Ex campaign = (e.Source as MenuItem).DataContext as Campaign_Ex;
            if (campaign != null)
            {
                if (MessageBox.Show("Are you sure you want to delete " + campaign._Name +
                    " campaign ?", "Confirm delete", MessageBoxButton.YesNo, MessageBoxImage.Question)
                    == MessageBoxResult.Yes)
                {
                    CampaignIsUsedAsync(Space, campaign);
                }
            }
        }

        private void ContentCntxRefresh_Click(object sender, RoutedEventArgs e)
        {
            Campaign_Ex campaign = (e.Source as MenuItem).DataContext as Campaign_Ex;
            if (campaign != null)
            {
                // Clearing the selection first makes the next assignment a change even when this
                // campaign is already selected.
                Space._SelectedCampaign = null;
                Space._SelectedCampaign = campaign;
            }
        }

        /// <summary>
        /// Closes the device drop-down first, then reloads with the same flag handling as the combo
        /// boxes.
        /// </summary>
        private void DeviceDDBtn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DeviceDropDown.IsOpen = false;
            LoadCampaigns(clicked);
            clicked = true;
        }

        private void StoreDDBtn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            StoresDropDown.IsOpen = false;
            LoadCampaigns(clicked);
            clicked = true;
        }

        /// <summary>
        /// Hold the pending copy between the context-menu click and the confirm button.
        /// copyToContent true means the copy is made as content, and false means it is made as a
        /// campaign.
        /// </summary>
        private Campaign_Ex contentToCopy = null;
        private bool copyToContent = true;

        private void ContentCntxCopyAsContent_Click(object sender, RoutedEventArgs e)
        {
            // Both copy menu items store the source and the mode and show the name panel. They
            // differ only in the mode they set.
            Campaign_Ex content = (sender as MenuItem).DataContext as Campaign_Ex;
            if (content != null)
            {
                copyToContent = true;
                contentToCopy = content;
                copyContentGrid.Visibility = Visibility.Visible;
            }
        }

        private void ContentCntxCopyAsCampaign_Click(object sender, RoutedEventArgs e)
        {
            Campaign_Ex campaign = (sender as MenuItem).DataContext as Campaign_Ex;
            if (campaign != null)
            {
                copyToContent = false;
                contentToCopy = campaign;
                copyContentGrid.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Cancelling restores the defaults: no source, content mode, empty name and a hidden
        /// panel.
        /// </summary>
        private void cancelCopyContent_Click(object sender, RoutedEventArgs e)
        {
            copyContentNameTxt.Text = null;
            copyToContent = true;
            contentToCopy = null;
            copyContentGrid.Visibility = Visibility.Collapsed;
        }

        private void copyContentBtn_Click(object sender, RoutedEventArgs e)
        {
            // The name is trimmed before both the empty check and the copy, so a whitespace-only
            // name is rejected.
            if (!String.IsNullOrEmpty(copyContentNameTxt.Text.Trim()))
            {
                CopyContentAsync(Space, contentToCopy, copyToContent, copyContentNameTxt.Text.Trim());
            }
            else
            {
                MessageBox.Show("Please fill name for new content-campaign", "Copy Content",
                    MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Runs CopyContentCampaign on a pool thread with the source, mode and name. The result
        /// "FAILED" or "EXIST" shows a message. Any other string counts as success, hides the copy
        /// panel and reloads a list.
        /// </summary>
        public async void CopyContentAsync(Workspace space, Campaign_Ex contentToCopy, 
            bool copyToContent, string name)
        {
            var copyTask = System.Threading.Tasks.Task<string>.Factory.StartNew(() =>
            {
                return space.CopyContentCampaign(contentToCopy, copyToContent, name);
            });

            Space._CopyingContent = true;

            try
            {
                string result = await copyTask;

                if (result == "FAILED")
                {
                    Space._CopyingContent = false;
                    MessageBox.Show("Copy Content failed. Try again.", "Copy Content",
                    MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else if (result == "EXIST")
                {
                    Space._CopyingContent = false;
                    MessageBox.Show("Content or campaign with same name already exist.", "Warning", MessageBoxButton.OK);
                }
                else
                {
                    copyContentNameTxt.Text = null;
                    contentToCopy = null;
                    copyContentGrid.Visibility = Visibility.Collapsed;
                    // The mode picks which list to reload: contents after a copy as content,
                    // campaigns after a copy as campaign.
                    if (copyToContent)
                        Space.LoadAsyncContents();
                    else
                        Space.LoadAsyncCampaigns();
                    copyToContent = true;
                }
            }
            finally
            {
                Space._CopyingContent = false;
            }
        }
    }
}

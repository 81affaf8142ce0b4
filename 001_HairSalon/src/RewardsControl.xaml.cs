/*
 * Code-behind for the reward editor of the selected store. It selects, creates, edits, saves,
 * discards and activates rewards, and attaches an image dragged in from the media library. The
 * selected reward is held on the store as _SelectedReward. The handlers ask the user before
 * dropping unsaved work, meaning a reward flagged _IsNew or one whose HasChanges returns true.
 * Longer operations run a reward or store method on a worker task and raise a busy flag on the
 * reward while awaiting; then, on the UI thread, they update the store's active and inactive
 * collections and the displayed _MyRewards. An image is accepted only after its blob is downloaded
 * and its size is checked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using HairSalonLib;
using PersistentLib;
using System.Data.SqlClient;
using System.Collections.ObjectModel;
using BririLor;
using MahApps.Metro;
using BririLor.Helpers;
using System.Threading.Tasks;

namespace HairSalon
{
    public partial class RewardsControl : UserControl
    {
        private HsHairSalon_Ex hairSalon
        {
            get { return this.DataContext as HsHairSalon_Ex; }
        }

        public RewardsControl()
        {
            InitializeComponent();
        }

        #region Methods

        #region Rewards

        /// <summary>
        /// The menu item's data context is the reward row it was opened on; anything else is
        /// ignored.
        /// </summary>
        private void ActivateReward_Click(object sender, RoutedEventArgs e)
        {
            HsReward_Ex reward = (sender as MenuItem).DataContext as HsReward_Ex;

            if (reward != null)
            {
                if (MessageBox.Show("Are you sure you wnat to activate selected Reward?", "Activate Reward", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    ActivateInactivateRewardAsync(hairSalon._SelectedDataStore, reward, true);
                }
            }
        }

        private void InactivateReward_Click(object sender, RoutedEventArgs e)
        {
            HsReward_Ex reward = (sender as MenuItem).DataContext as HsReward_Ex;

            if (reward != null)
            {
                if (MessageBox.Show("Are you sure you wnat to inactivate selected Reward?", "Inactivate Reward", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    ActivateInactivateRewardAsync(hairSalon._SelectedDataStore, reward, false);
                }
            }
        }

        private async void ActivateInactivateRewardAsync(HairSalonStore store, HsReward_Ex reward, bool activate)
        {
            // Started before the busy flag is raised; the store method returns a bool, so there is
            // no separate exists-in-offer case as there is for products.
            var t = Task.Factory.StartNew(() =>
                          {
                              return store.ActivateInactivateReward(reward, activate);
                          });

            reward._ActivateDeactivate = true;
            try
            {
                bool result = await t;
                if (result)
                {
                    // On success the reward moves from one backing list to the other, and then the
                    // displayed collection is rebuilt from whichever list is on display.
                    if (activate)
                    {
                        store._MyRewardsInactive.Remove(reward);
                        store._MyRewardsActive.AddSorted(reward);
                    }
                    else
                    {
                        store._MyRewardsActive.Remove(reward);
                        store._MyRewardsInactive.AddSorted(reward);
                    }

                    if (store._ShowActiveRewards)
                        store._MyRewards = new ObservableCollection<HsReward_Ex>(store._MyRewardsActive);
                    else
                        store._MyRewards = new ObservableCollection<HsReward_Ex>(store._MyRewardsInactive);
                }
                else
                {
                    if (activate)
                        MessageBox.Show("Activate Reward has failed. Please try again.", "Activate Reward", MessageBoxButton.OK, MessageBoxImage.Error);
                    else
                        MessageBox.Show("Inactivate Reward has failed. Please try again.", "Inactivate Reward", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            finally
            {
                // Cleared in finally, so the busy flag drops even when the task threw; that
                // exception then propagates out of this async void method.
                reward._ActivateDeactivate = false;
            }
        }

        #endregion // Rewards

        #region OTHER

        private void NewPointsTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Same digit filter as for product points: the candidate text is the current text with
            // the typed text inserted at the caret. For example, '7' typed into '40' at caret 2
            // gives '407', which is accepted.
            Regex regex = new Regex("^[0-9]+$");
            e.Handled = !regex.IsMatch((sender as TextBox).Text.Insert((sender as TextBox).SelectionStart, e.Text));
        }

        /// <summary>
        /// Runs before the list changes its selection; setting e.Handled stops the list from
        /// handling the click, so the unsaved reward stays selected.
        /// </summary>
        private void rewardsList_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            FrameworkElement origSrc = (FrameworkElement)e.OriginalSource;
            // The clicked element's data context gives the reward of the row that was hit; clicks
            // outside any row give null and pass through.
            HsReward_Ex rew = (origSrc.DataContext as HsReward_Ex);
            if (rew != null)
            {
                if (hairSalon._SelectedDataStore._SelectedReward != null)
                {
                    // A prompt appears only when the current reward is new or edited and a
                    // different reward was clicked; clicking the same row, or leaving an unchanged
                    // reward, needs no prompt.
                    if (hairSalon._SelectedDataStore._SelectedReward._IsNew ||
                        hairSalon._SelectedDataStore._SelectedReward.HasChanges())
                    {
                        if (hairSalon._SelectedDataStore._SelectedReward != rew)
                        {
                            if (hairSalon._SelectedDataStore._SelectedReward._IsNew)
                            {
                                // On Yes the selection is set here directly, and the click still
                                // goes on to the list.
                                if (MessageBox.Show("You haven't saved new Reward. You want to change selection and lose changes?", "Select Reward", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                                    e.Handled = true;
                                else
                                    hairSalon._SelectedDataStore._SelectedReward = rew;
                            }
                            else
                            {
                                if (MessageBox.Show("You haven't saved Reward changes. You want to change selection and lose changes?", "Select Reward", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                                    e.Handled = true;
                                else
                                    hairSalon._SelectedDataStore._SelectedReward = rew;
                            }
                        }
                    }
                }
            }
        }

        private void NewRewardBtn_Click(object sender, RoutedEventArgs e)
        {
            // Stays true unless the user declines to lose a new or edited reward.
            bool ok = true;
            if (hairSalon._SelectedDataStore._SelectedReward != null)
            {
                if (hairSalon._SelectedDataStore._SelectedReward._IsNew)
                {
                    if (MessageBox.Show("Continue with creation?\nCreation of new Reward will be lost", "", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                        ok = false;
                }
                else if (hairSalon._SelectedDataStore._SelectedReward.HasChanges())
                {
                    if (MessageBox.Show("Continue with creation?\nAny changes you have made to selected Reward will be lost", "", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                        ok = false;
                }
            }

            if (ok)
            {
                hairSalon._SelectedDataStore._SelectedReward = null;

                // The new reward gets a fresh id, the salon's company, and the selected store as
                // its branch. It starts active, shares the salon's SQL factory, and is flagged
                // _IsNew so the guards and SaveRewardAsync treat it as unsaved.
                HsReward_Ex reward = new HsReward_Ex();
                reward._ID = Guid.NewGuid();
                reward._CompanyID = hairSalon._CompanyID;
                reward._BranchID = hairSalon._SelectedDataStore._ID;
                reward._Active = true;
                reward.SqlFactory = hairSalon.SqlFactory;
                reward._IsNew = true;

                hairSalon._SelectedDataStore._SelectedReward = reward;
                // Save and discard are enabled at once, because a new reward counts as unsaved
                // work.
                hairSalon._SelectedDataStore._CanDiscardChnagesReward = true;
                hairSalon._SelectedDataStore._CanSaveReward = true;
            }            
        }

        /// <summary>
        /// Only a FileDrop payload of List&lt;LibraryMedia_Ex&gt;, meaning items dragged from the
        /// media library, is used; any other drop is ignored. Only the first item is used. The
        /// extension check ignores case: "a.png" gives ".PNG" and passes.
        /// </summary>
        private void ImageBorder_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                List<LibraryMedia_Ex> files = e.Data.GetData(DataFormats.FileDrop) as List<LibraryMedia_Ex>;
                if (files != null && files.Count > 0)
                {
                    LibraryMedia_Ex file = files.First();
                    if (Path.GetExtension(file._Name).ToUpper() != ".PNG" && Path.GetExtension(file._Name).ToUpper() != ".JPEG")
                        MessageBox.Show("You can add only .png for Image", "Add Image", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    else
                        CheckImageDimensionsAsync(file);
                }
            }
        }

        /// <summary>
        /// Downloads the blob on a worker thread and reports "ok", "dimensions" or "failed". Any
        /// download or decode exception becomes "failed". _ResolvingImage is lowered on every
        /// branch, on the reward selected when the download began. The image is added only if that
        /// reward is still selected after the await.
        /// </summary>
        public async void CheckImageDimensionsAsync(LibraryMedia_Ex file)
        {
            // Started before the selected reward is read below. The blob's bytes are decoded with
            // System.Drawing to read the size, which must be exactly 560 wide and 620 high; an
            // image of 560 by 600, for example, gives "dimensions".
            var t = Task<string>.Factory.StartNew(() =>
                          {
                                try
                                {
                                    AzureStorageHelper azureHelper = new AzureStorageHelper();
                                    var data = azureHelper.GetBlob(file._MyContainer, file._ContainerName, file._StoragePath);

                                    using (Stream ms = new MemoryStream(data))
                                    {
                                        System.Drawing.Image img = System.Drawing.Image.FromStream(ms);
                                        if (img.Height == 620 && img.Width == 560)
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

            HsReward_Ex reward = hairSalon._SelectedDataStore._SelectedReward;
            reward._ResolvingImage = true;
            try
            {
                string result = await t;
                if (result == "ok")
                {
                    reward._ResolvingImage = false;
                    // The selection is compared again because the user may have switched rewards
                    // during the download; AddImage writes to whatever reward is selected, so
                    // without this check the image could land on the wrong reward.
                    if (hairSalon != null && hairSalon._SelectedDataStore._SelectedReward == reward)
                        AddImage(file);
                }
                else if (result == "dimensions")
                {
                    reward._ResolvingImage = false;
                    MessageBox.Show("Image size must be width:560px, height:620px.", "Image", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    reward._ResolvingImage = false;
                    MessageBox.Show("Add Image failed. Please try again", "Image", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            catch
            {
                // Only an exception raised after the await, such as one from AddImage or the
                // message box, reaches here, because the task catches everything itself and
                // returns "failed".
                reward._ResolvingImage = false;
            }
        }

        private void AddImage(LibraryMedia_Ex file)
        {
            // Leading slashes are stripped from the library path, so "/media/a.png" is stored as
            // "media/a.png". _ImagePath is left unchanged, so the two paths together let the
            // remove button tell a pending image from the current one.
            hairSalon._SelectedDataStore._SelectedReward._NewImagePath = file._Path.TrimStart(new char[] { '/' });
            hairSalon._SelectedDataStore._SelectedReward.DownloadImageAsync();
            hairSalon._SelectedDataStore._SelectedReward._HasImage = true;
        }

        /// <summary>
        /// _ImagePath is the reward's current image and _NewImagePath the pending one. If a
        /// different image is pending, removal reverts to the current image and reloads it. If the
        /// two paths match, the pending path is cleared and the reward is marked as having no
        /// image. With no current image, any pending one is dropped.
        /// </summary>
        private void RemoveRewardImageBtn_Click(object sender, RoutedEventArgs e)
        {
            if (!String.IsNullOrEmpty(hairSalon._SelectedDataStore._SelectedReward._ImagePath))
            {
                if (hairSalon._SelectedDataStore._SelectedReward._ImagePath != hairSalon._SelectedDataStore._SelectedReward._NewImagePath)
                {
                    hairSalon._SelectedDataStore._SelectedReward._ImageBlob = null;
                    hairSalon._SelectedDataStore._SelectedReward._NewImagePath = hairSalon._SelectedDataStore._SelectedReward._ImagePath;
                    hairSalon._SelectedDataStore._SelectedReward.DownloadImageAsync();

                }
                else
                {
                    hairSalon._SelectedDataStore._SelectedReward._ImageBlob = null;
                    hairSalon._SelectedDataStore._SelectedReward._NewImagePath = null;
                    hairSalon._SelectedDataStore._SelectedReward._HasImage = false;
                }
            }
            else
            {
                hairSalon._SelectedDataStore._SelectedReward._NewImagePath = hairSalon._SelectedDataStore._SelectedReward._ImagePath;
                hairSalon._SelectedDataStore._SelectedReward._HasImage = false;
                hairSalon._SelectedDataStore._SelectedReward._ImageBlob = null;
            }
        }

        private void DiscardChnagesRewardBtn_Click(object sender, RoutedEventArgs e)
        {
            if (hairSalon._SelectedDataStore._SelectedReward != null)
            {
                // A new reward has nothing to reload, so discarding it drops the selection and
                // disables save and discard; an edited reward is reloaded through LoadDataAsync
                // instead.
                if (hairSalon._SelectedDataStore._SelectedReward._IsNew)
                {
                    if (MessageBox.Show("Are you sure you want to cancel creation?", "Cancel Creation", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        hairSalon._SelectedDataStore._CanDiscardChnagesReward = false;
                        hairSalon._SelectedDataStore._CanSaveReward = false;
                        hairSalon._SelectedDataStore._SelectedReward = null;
                    }
                }
                else if (hairSalon._SelectedDataStore._SelectedReward.HasChanges())
                {
                    if (MessageBox.Show("Are you sure you want to discard changes?", "Discard Changes", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        hairSalon._SelectedDataStore._SelectedReward.LoadDataAsync();
                    }
                }
            }
        }

        private void SaveRewardBtn_Click(object sender, RoutedEventArgs e)
        {
            HsReward_Ex reward = hairSalon._SelectedDataStore._SelectedReward;
            if (reward != null)
            {
                // Points must be above zero, so 0 is refused with the same warning as a missing
                // name; an unchanged saved reward passes the check but is not saved again.
                if (!String.IsNullOrEmpty(reward._NewName) && reward._NewPoints > 0)
                {
                    if (reward._IsNew || reward.HasChanges())
                        SaveRewardAsync(reward);
                }
                else
                    MessageBox.Show("You must fill a Name and Points for the Reward", "Save Reward", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        public async void SaveRewardAsync(HsReward_Ex reward)
        {
            // Started before _LoadingData is raised; the result of Save decides between the
            // success path and the failure message.
            var t = Task<bool>.Factory.StartNew(() =>
                        {
                            return reward.Save();
                        });

            reward._LoadingData = true;
            try
            {
                bool result = await t;
                if (result)
                {
                    // Only the first save of a new reward adds it to the active list, since new
                    // rewards are created active; the displayed list is rebuilt only while active
                    // rewards are on display.
                    if (reward._IsNew)
                    {
                        reward._IsNew = false;
                        hairSalon._SelectedDataStore._MyRewardsActive.AddSorted(reward);
                        if (hairSalon._SelectedDataStore._ShowActiveRewards)
                            hairSalon._SelectedDataStore._MyRewards = new ObservableCollection<HsReward_Ex>(hairSalon._SelectedDataStore._MyRewardsActive);
                    }
                    // Reloads the reward's data after every successful save; unlike the failure
                    // path, this path does not lower _LoadingData in this method.
                    reward.LoadDataAsync();
                }
                else
                {
                    MessageBox.Show("Save Reward failed. Please try again", "Save Reward", MessageBoxButton.OK, MessageBoxImage.Error);
                    reward._LoadingData = false;
                }
            }
            catch
            {
                // Reached if Save threw on the worker task or a later step failed; the flag is
                // lowered and no message is shown to the user.
                reward._LoadingData = false;
            }
        }

        #endregion // OTHER
        #endregion // Methods
    }
}

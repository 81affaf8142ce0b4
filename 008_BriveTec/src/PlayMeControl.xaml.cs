/*
 * Code-behind for a WPF user control that manages PlayMe items and PlayMe categories held by the
 * Workspace in its DataContext. Creation and deletion both start with a click handler that checks
 * the name or asks for confirmation. An async void method then runs the Workspace or item call on
 * a thread-pool task with a busy flag set, and the code after the await updates the Workspace
 * collections and raises property-change notifications on the UI thread. Deletion has two stages:
 * a usage check runs first, and its string result decides whether the delete goes ahead, asks
 * again or stops. When the set of PlayMe items changes, the app packets of the selected content
 * and campaign are reloaded if their selected app uses the PlayMe interface.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using BririLor;
using MahApps.Metro;
using System.ComponentModel;
using PmCommonUtilsWpf;
using System.Threading.Tasks;
using System.Windows.Controls.Primitives;

namespace BriveTec
{
    public partial class PlayMeControl : UserControl
    {
        #region Private members
        Workspace Space
        {
            // Null when the DataContext is not a Workspace; every handler dereferences it
            // directly.
            get { return this.DataContext as Workspace; }
        }
        #endregion

        #region Constructor
        public PlayMeControl()
        {
            InitializeComponent();
        }
        #endregion

        #region PlayMe

        private void SaveNewPlayMeBtn_Click(object sender, RoutedEventArgs e)
        {
            // Only null or empty names are rejected here, so a name of only spaces passes. The
            // duplicate test compares the trimmed name with each _Name exactly.
            if (!string.IsNullOrEmpty(Space._NewPlayMeName))
            {
                PlayMe_Ex mm = Space._AllPlayMe.FirstOrDefault(i => i._Name == Space._NewPlayMeName.Trim());
                if (mm != null)
                    MessageBox.Show("PlayMe " + Space._NewPlayMeName + " already exists.", "Warning", MessageBoxButton.OK);
                else
                    SavePlayMeAsync(Space);
            }
            else
                MessageBox.Show("Fill PlayMe Name.", "Warning", MessageBoxButton.OK);
        }

        /// <summary>
        /// A null result from SavePlayMe is reported as not saved, and a result with a null _ID as
        /// a name clash. On success the item is added, the searched list is re-notified and the
        /// name box is emptied.
        /// </summary>
        public async void SavePlayMeAsync(Workspace Space)
        {
            Task<PlayMe_Ex> t1 = Task<PlayMe_Ex>.Factory.StartNew(() =>
            {
                return Space.SavePlayMe();
            });

            Space._SavingPlayMe = true;
            try
            {
                var result = await t1;
                if (result == null)
                {
                    Space._SavingPlayMe = false;
                    MessageBox.Show("PlayMe is not saved. Try again.", "Warning", MessageBoxButton.OK);
                }
                else
                {
                    if (result._ID != null)
                    {
                        Space._AllPlayMe.Add(result);
                        Space._AllPlayMe.OrderBy(i => i._Name);
                        Space.SendPropertyChanged("_SearchedPlayMeList");
                        Space._NewPlayMeName = "";

                        /*Extra reload if playmes are used in content or campaigns*/
                        if (Space._SelectedContent != null && Space._SelectedContent._SelectedAppForPackets != null && Space._SelectedContent._SelectedAppForPackets._UiID == (int)AppUserInterface.PlayMe)
                            Space._SelectedContent.LoadAppPacketsAsync((Guid)Space._SelectedContent._SelectedAppForPackets._ID, (int)Space._SelectedContent._SelectedAppForPackets._UiID);
                        if (Space._SelectedCampaign != null && Space._SelectedCampaign._SelectedAppForPackets != null && Space._SelectedCampaign._SelectedAppForPackets._UiID == (int)AppUserInterface.PlayMe)
                            Space._SelectedCampaign.LoadAppPacketsAsync((Guid)Space._SelectedCampaign._SelectedAppForPackets._ID, (int)Space._SelectedCampaign._SelectedAppForPackets._UiID);
                    }
                    else
                    {
                        Space._SavingTeachMe = false;
                        MessageBox.Show("PlayMe with same name already exist.", "Warning", MessageBoxButton.OK);
                    }
                }
            }
            finally { Space._SavingPlayMe = false; }
        }

        private void PlayMeCntxDelete_Click(object sender, RoutedEventArgs e)
        {
            // e.Source is the clicked MenuItem, whose DataContext is the PlayMe of that row. The
            // usage check runs only after the user confirms.
            PlayMe_Ex playMe = (e.Source as MenuItem).DataContext as PlayMe_Ex;
            if (playMe != null)
            {
                if (MessageBox.Show("Are you sure you want to delete " + playMe._Name + " PlayMe ?", "Confirm delete", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    CheckPlayMeUsedInContent(playMe);
            }
        }

        /// <summary>
        /// "failed" shows an error. "used" asks a second time, because going on also removes the
        /// PlayMe from contents and campaigns. "ok" deletes at once, and any other string does
        /// nothing. _Deleting is set during the check and cleared in finally, which runs after any
        /// delete has been started but not finished.
        /// </summary>
        public async void CheckPlayMeUsedInContent(PlayMe_Ex playMe)
        {
            Task<string> t1 = Task<string>.Factory.StartNew(() =>
            {
                return playMe.CheckUsedInContent();
            });

            playMe._Deleting = true;
            try
            {
                var result = await t1;
                if (result == "failed")
                    MessageBox.Show("Delete PlayMe has failed. Please try again.", "Delete", MessageBoxButton.OK, MessageBoxImage.Hand);
                else if (result == "used")
                {
                    if (MessageBox.Show("PlayMe is used in Contents - Campaigns. You want to continue and delete also from Contents and Campaigns?", "Confirm Delete", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                        DeletePlayMeAsync(Space, playMe);
                }
                else if (result == "ok")
                    DeletePlayMeAsync(Space, playMe);
            }
            finally
            {
                playMe._Deleting = false;
            }
        }

        /// <summary>
        /// The background call uses the _Space parameter, while the code after the await works
        /// through the Space property. On success the item leaves _AllPlayMe, the searched list is
        /// re-notified and the same packet reload as after saving runs.
        /// </summary>
        public async void DeletePlayMeAsync(Workspace _Space, PlayMe_Ex playMe)
        {
            Task<bool> t1 = Task<bool>.Factory.StartNew(() =>
            {
                return _Space.DeletePlayMe(playMe);
            });

            playMe._Deleting = true;
            try
            {
                var result = await t1;
                if (!result)
                    MessageBox.Show("Delete PlayMe has failed. Please try again.", "Delete", MessageBoxButton.OK, MessageBoxImage.Hand);
                else
                {
                    Space._AllPlayMe.Remove(playMe);
                    Space._AllPlayMe.OrderBy(i => i._Name);
                    Space.SendPropertyChanged("_SearchedPlayMeList");

                    /*Extra reload if playmes are used in content or campaigns*/
                    if (Space._SelectedContent != null && Space._SelectedContent._SelectedAppForPackets != null && Space._SelectedContent._SelectedAppForPackets._UiID == (int)AppUserInterface.PlayMe)
                        Space._SelectedContent.LoadAppPacketsAsync((Guid)Space._SelectedContent._SelectedAppForPackets._ID, (int)Space._SelectedContent._SelectedAppForPackets._UiID);
                    if (Space._SelectedCampaign != null && Space._SelectedCampaign._SelectedAppForPackets != null && Space._SelectedCampaign._SelectedAppForPackets._UiID == (int)AppUserInterface.PlayMe)
                        Space._SelectedCampaign.LoadAppPacketsAsync((Guid)Space._SelectedCampaign._SelectedAppForPackets._ID, (int)Space._SelectedCampaign._SelectedAppForPackets._UiID);
                }
            }
            finally
            {
                playMe._Deleting = false;
            }
        }

        private void PlayMeCntxRefresh_Click(object sender, RoutedEventArgs e)
        {
            // Reloads whichever PlayMe is currently selected, not necessarily the item the context
            // menu was opened on.
            Space._SelectedPlayMe.LoadDataAsync();
        }

        #endregion

        #region PlayMe Category

        private void SaveNewPlayMeCategBtn_Click(object sender, RoutedEventArgs e)
        {
            // Same checks as for a new PlayMe: null or empty names are rejected, and duplicates
            // are found by exact comparison with the trimmed name.
            if (!string.IsNullOrEmpty(Space._NewPlayMeCategName))
            {
                PlayMeCateg_Ex mc = Space._AllPlayMeCategs.FirstOrDefault(i => i._Name == Space._NewPlayMeCategName.Trim());
                if (mc != null)
                    MessageBox.Show("PlayMe Category " + Space._NewPlayMeCategName + " already exists.", "Warning", MessageBoxButton.OK);
                else
                    SavePlayMeCategAsync(Space);
            }
            else
                MessageBox.Show("Fill PlayMe Category Name.", "Warning", MessageBoxButton.OK);
        }

        /// <summary>
        /// On success the category is added to the global list and, when a PlayMe is selected, also
        /// to that PlayMe's _AllCategories, whose searched view is then re-notified.
        /// </summary>
        public async void SavePlayMeCategAsync(Workspace Space)
        {
            Task<PlayMeCateg_Ex> t1 = Task<PlayMeCateg_Ex>.Factory.StartNew(() =>
            {
                return Space.SavePlayMeCateg();
            });

            Space._SavingPlayMeCateg = true;
            try
            {
                var result = await t1;
                if (result == null)
                {
                    Space._SavingPlayMeCateg = false;
                    MessageBox.Show("PlayMe Category is not saved. Try again.", "Warning", MessageBoxButton.OK);
                }
                else
                {
                    if (result._ID != null)
                    {
                        Space._AllPlayMeCategs.Add(result);
                        Space._AllPlayMeCategs.OrderBy(i => i._Name);
                        Space.SendPropertyChanged("_SearchedPlayMeCategs");
                        Space._NewPlayMeCategName = "";

                        if (Space._SelectedPlayMe != null)
                        {
                            Space._SelectedPlayMe._AllCategories.Add(result);
                            Space._SelectedPlayMe._AllCategories.OrderBy(i => i._Name);
                            Space._SelectedPlayMe.SendPropertyChanged("_SearchedCategories");
                        }
                    }
                    else
                    {
                        Space._SavingPlayMeCateg = false;
                        MessageBox.Show("PlayMe Category with same name already exist.", "Warning", MessageBoxButton.OK);
                    }
                }
            }
            finally { Space._SavingPlayMeCateg = false; }
        }

        private void ExpandMusicCategsBtn_Click(object sender, RoutedEventArgs e)
        {
            // Toggles the categories list and its splitter together between Collapsed and Visible,
            // and swaps the button image from the PmCommonUtilsWpf resources to match.
            if (MusicCategsList.Visibility == Visibility.Collapsed)
            {
                GridSpliterMusicCategs.Visibility = Visibility.Visible;
                MusicCategsList.Visibility = Visibility.Visible;
                ExpandDevicesImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/expand.png", UriKind.Relative));
            }
            else
            {
                GridSpliterMusicCategs.Visibility = Visibility.Collapsed;
                MusicCategsList.Visibility = Visibility.Collapsed;
                ExpandDevicesImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/collapse.png", UriKind.Relative));
            }
        }

        private void PlayMeCategDelete_Click(object sender, RoutedEventArgs e)
        {
            // e.Source is the clicked MenuItem carrying the category. The usage check runs only
            // after the user confirms.
            PlayMeCateg_Ex lc = (e.Source as MenuItem).DataContext as PlayMeCateg_Ex;
            if (lc != null)
            {
                if (MessageBox.Show("Are you sure you want to delete '" + lc._Name + "' Category ?", "Confirm delete", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    CheckCategUsedInPlayMe(lc);
            }
        }

        /// <summary>
        /// A category still used by a PlayMe is not deleted; "used" only informs the user. The flag
        /// is cleared in each branch and in the catch rather than in a finally, so on "ok" it stays
        /// set until DeleteCategAsync clears it when its own delete finishes.
        /// </summary>
        public async void CheckCategUsedInPlayMe(PlayMeCateg_Ex categ)
        {
            Task<string> t1 = Task<string>.Factory.StartNew(() =>
            {
                return categ.CheckUsedInPlayMe();
            });

            categ._Deleting = true;
            try
            {
                var result = await t1;
                if (result == "failed")
                {
                    categ._Deleting = false;
                    MessageBox.Show("Delete Category has failed. Please try again.", "Delete", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                else if (result == "used")
                {
                    categ._Deleting = false;
                    MessageBox.Show("Category is used in PlayMe apps.", "Delete", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                else if (result == "ok")
                    DeleteCategAsync(categ);
            }
            catch
            {
                categ._Deleting = false;
            }
        }

        /// <summary>
        /// categ.Delete runs on a background task, with any exception turned into false. On success
        /// the category leaves _AllPlayMeCategs and the searched category list is re-notified.
        /// </summary>
        public async void DeleteCategAsync(PlayMeCateg_Ex categ)
        {
            Task<bool> t1 = Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    categ.Delete();
                    return true;
                }
                catch
                {
                    return false;
                }
            });

            categ._Deleting = true;
            try
            {
                var result = await t1;
                if (!result)
                    MessageBox.Show("Delete Category has failed. Please try again.", "Delete", MessageBoxButton.OK, MessageBoxImage.Hand);
                else
                {
                    Space._AllPlayMeCategs.Remove(categ);
                    Space.SendPropertyChanged("_SearchedPlayMeCategs");
                }
            }
            finally
            {
                categ._Deleting = false;
            }
        }
        #endregion
    }
}

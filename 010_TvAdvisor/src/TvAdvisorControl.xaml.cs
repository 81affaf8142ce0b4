/*
 * Code-behind for a WPF user control that creates, deletes, refreshes and searches TV advisor
 * entries held by the TvAdvisorSpace found in its DataContext. Creating and deleting run their
 * database work on a background task through Task.Factory.StartNew, then continue on the UI thread
 * once the await finishes. There they update the advisor list, the selection and the busy flags,
 * and reload packets for the selected content or campaign when its packet app is the TV advisor
 * app. Deletion has two stages: a usage check returns a status string, and the delete runs only
 * after that, with an extra confirmation when the advisor is in use. Search puts a name filter on
 * the TvAdvisorsVS collection view and refreshes it on each text change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Threading.Tasks;
using TvAdvisorLib;
using BririLor;

namespace TvAdvisor
{
    /// <summary>
    /// Interaction logic for TvAdvisorControl.xaml
    /// </summary>
    public partial class TvAdvisorControl : UserControl
    {
        #region Base Methods

        public TvAdvisorControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gives null when DataContext is not a TvAdvisorSpace; the handlers below use the result
        /// directly, so they expect the DataContext to hold one.
        /// </summary>
        private TvAdvisorSpace Space
        {
            get { return this.DataContext as TvAdvisorSpace; }
        }

        #endregion

        #region TvAdvisor List Methods

        /// <summary>
        /// Names that are empty or only whitespace are refused with a message; any other name is
        /// trimmed first, so "  News " is saved as "News".
        /// </summary>
        private void SaveNewTvAdvisorBtn_Click(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(Space._NewTvAdvisorName))
            {
                SaveNewTvAdvAsync(Space, Space._NewTvAdvisorName.Trim());
            }
            else
            {
                MessageBox.Show("Please fill Name first", "Save", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Save New TvAdvisor As a pending item in TvAdvisorList
        /// </summary>
        public async void SaveNewTvAdvAsync(TvAdvisorSpace space, string name)
        {
            // The task has three outcomes: the inserted entity with a new Guid, a fresh
            // TvAdvisor_Ex when the name already exists for the company, or null when an exception
            // was caught. The continuation tells these apart by null and by an _ID that is null or
            // Guid.Empty.
            var task = Task<TvAdvisor_Ex>.Factory.StartNew(() =>
            {
                try
                {
                    // Looks up the name within the current company before inserting; this reads
                    // _Company._ID.Value, so the company id must be set.
                    if (TvAdvisor_Ex.FindByCompanyName(space.PmSpace._SqlFactory, space.PmSpace._Company._ID.Value, name) == null)
                    {
                        TvAdvisor_Ex ret = new TvAdvisor_Ex();
                        ret._ID = Guid.NewGuid();
                        ret._CompanyID = space.PmSpace._Company._ID;
                        ret._Name = name;
                        ret._AppID = space.MyPmApp._ID;
                        // The entity gets its SqlFactory before Insert, so the insert uses the
                        // same database as the lookup.
                        ret.SqlFactory = space.PmSpace._SqlFactory;
                        ret.Insert();
                        return ret;
                    }
                    else
                    {
                        return new TvAdvisor_Ex();
                    }
                }
                catch
                {
                    return null;
                }
            });

            // The flag is set after the task starts and is cleared in the finally on every path,
            // including exceptions raised while handling the result.
            Space._SavingNewTvAdvisor = true;
            try
            {
                // Exceptions inside the task are caught there and turned into null, so this await
                // yields null instead of throwing.
                var tvAdvisor = await task;
                if (tvAdvisor != null)
                {
                    if (tvAdvisor._ID != null && tvAdvisor._ID != Guid.Empty)
                    {
                        // The new advisor goes into the list at its sorted position, becomes the
                        // selection, and the name input is cleared.
                        Space._TvAdvisorsList.AddSorted(tvAdvisor);
                        Space._SelectedTvAdvisor = tvAdvisor;
                        Space._NewTvAdvisorName = null;
                        // Packets are reloaded only when the selected content's packet app is the
                        // TV advisor app, so that list can show the new advisor; the campaign
                        // check below does the same for campaigns.
                        if (Space.PmSpace._SelectedContent != null &&
                            Space.PmSpace._SelectedContent._SelectedAppForPackets != null &&
                            Space.PmSpace._SelectedContent._SelectedAppForPackets._UiID == PmAppsHelper.PmAppsUiID.TvAdvisor)
                        {
                            Space.PmSpace._SelectedContent.LoadAppPacketsAsync(Space.PmSpace._SelectedContent._SelectedAppForPackets._ID.Value,
                                Space.PmSpace._SelectedContent._SelectedAppForPackets._UiID.Value);
                        }
                        if (Space.PmSpace._SelectedCampaign != null &&
                            Space.PmSpace._SelectedCampaign._SelectedAppForPackets != null &&
                            Space.PmSpace._SelectedCampaign._SelectedAppForPackets._UiID == PmAppsHelper.PmAppsUiID.TvAdvisor)
                        {
                            Space.PmSpace._SelectedCampaign.LoadAppPacketsAsync(Space.PmSpace._SelectedCampaign._SelectedAppForPackets._ID.Value,
                                Space.PmSpace._SelectedCampaign._SelectedAppForPackets._UiID.Value);
                        }

                    }
                    else
                    {
                        MessageBox.Show("TV Advisor App with same name already exist", "Save", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                }
                else
                {
                    MessageBox.Show("Create TV Advisor App failed. Please try again", "Save", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
            finally
            {
                Space._SavingNewTvAdvisor = false;
            }
        }

        /// <summary>
        /// The menu item's DataContext is the row's item; when it is not a TvAdvisor_Ex, nothing
        /// happens. The usage check runs only after the user answers Yes.
        /// </summary>
        private void TvAdvisorCntxDelete_Click(object sender, RoutedEventArgs e)
        {
            TvAdvisor_Ex tvAdvisor = (e.Source as MenuItem).DataContext as TvAdvisor_Ex;
            if (tvAdvisor != null)
            {
                if (MessageBox.Show("Are you sure you want to delete " + tvAdvisor._Name + "?", "Delete", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    CheckTvAdvisorUsedInContent(tvAdvisor);
                }
            }
        }

        /// <summary>
        /// Runs CheckUsedInContent in the background and acts on three strings: "failed" shows an
        /// error, "used" asks again before deleting, "ok" deletes directly. Any other string ends
        /// the method with no message.
        /// </summary>
        public async void CheckTvAdvisorUsedInContent(TvAdvisor_Ex tvAdvisor)
        {
            // Create a task and wait for it. This keeps the UI thread responsive while the database
            // operation execute elsewhere.
            var task = Task<string>.Factory.StartNew(() =>
            {
                return tvAdvisor.CheckUsedInContent();
            });
            tvAdvisor._Deleting = true;
            try
            {
                string usage = await task;
                if (usage == "failed")
                {
                    MessageBox.Show("Delete TvAdvisor has failed. Please try again.", "Delete", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                else if (usage == "used")
                {
                    if (MessageBox.Show("TvAdvisor is used in Contents - Campaigns. You want to continue and delete also from Contents and Campaigns?",
                        "Delete", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                    {
                        // DeletePlayMeAsync is async void, so it is started here and not awaited.
                        DeletePlayMeAsync(Space, tvAdvisor);
                    }
                }
                else if (usage == "ok")
                {
                    DeletePlayMeAsync(Space, tvAdvisor);
                }
            }
            finally
            {
                tvAdvisor._Deleting = false;
            }
        }

        /// <summary>
        /// Calls space.DeleteTvAdvisor in the background and treats its bool result as success. On
        /// true, the advisor is removed from the list and the TV advisor packets are reloaded in
        /// the same way as after a save.
        /// </summary>
        public async void DeletePlayMeAsync(TvAdvisorSpace space, TvAdvisor_Ex tvAdv)
        {
            // Create a task and wait for it. This keeps the UI thread responsive while the database
            // operation execute elsewhere.
            var task = Task<bool>.Factory.StartNew(() =>
            {
                return space.DeleteTvAdvisor(tvAdv);
            });
            // While the delete runs, _Deleting stays true on the advisor, and the finally clears
            // it whether the delete succeeds or fails.
            tvAdv._Deleting = true;
            try
            {
                bool ret = await task;
                if (ret)
                {
                    // Removing the item from the list also takes it out of the filtered
                    // TvAdvisorsVS view.
                    Space._TvAdvisorsList.Remove(tvAdv);
                    if (Space.PmSpace._SelectedContent != null &&
                        Space.PmSpace._SelectedContent._SelectedAppForPackets != null &&
                        Space.PmSpace._SelectedContent._SelectedAppForPackets._UiID == PmAppsHelper.PmAppsUiID.TvAdvisor)
                    {
                        Space.PmSpace._SelectedContent.LoadAppPacketsAsync(Space.PmSpace._SelectedContent._SelectedAppForPackets._ID.Value,
                            Space.PmSpace._SelectedContent._SelectedAppForPackets._UiID.Value);
                    }
                    if (Space.PmSpace._SelectedCampaign != null &&
                        Space.PmSpace._SelectedCampaign._SelectedAppForPackets != null &&
                        Space.PmSpace._SelectedCampaign._SelectedAppForPackets._UiID == PmAppsHelper.PmAppsUiID.TvAdvisor)
                    {
                        Space.PmSpace._SelectedCampaign.LoadAppPacketsAsync(Space.PmSpace._SelectedCampaign._SelectedAppForPackets._ID.Value,
                            Space.PmSpace._SelectedCampaign._SelectedAppForPackets._UiID.Value);
                    }
                }
                else
                {
                    MessageBox.Show("Delete TvAdvisor has failed. Please try again.", "Delete", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
            finally
            {
                tvAdv._Deleting = false;
            }
        }

        /// <summary>
        /// Reloads the currently selected advisor, which is not necessarily the row whose context
        /// menu was used.
        /// </summary>
        private void TvAdvisorCntxRefresh_Click(object sender, RoutedEventArgs e)
        {
            if (Space._SelectedTvAdvisor != null)
            {
                Space._SelectedTvAdvisor.LoadDataAsync();
            }
        }

        #endregion

        #region TvAdvisor Search

        private void SearchTvAdvisorsListTxt_TextChanged(object sender, TextChangedEventArgs e)
        {
            // When the TvAdvisorsVS resource or its view is missing, the text change is ignored.
            CollectionViewSource cvs = this.FindResource("TvAdvisorsVS") as CollectionViewSource;
            if (cvs != null)
            {
                ICollectionView view = cvs.View;
                if (view != null)
                {
                    // Two delegates are equal when they share the same target and method, so the
                    // filter is assigned once and then kept. Refresh runs it again over every
                    // item.
                    if (view.Filter != new Predicate<object>(TvAdvisorsListFilter))
                        view.Filter = new Predicate<object>(TvAdvisorsListFilter);
                    view.Refresh();
                }
            }
        }

        /// <summary>
        /// With empty search text every item passes. Otherwise a name passes if it contains the
        /// text, ignoring case: "news" matches "Evening News". Items with an empty name fail
        /// whenever the search text is not empty.
        /// </summary>
        private bool TvAdvisorsListFilter(object item)
        {
            if (string.IsNullOrEmpty(this.searchTvAdvisorsListTxt.Text) && string.IsNullOrEmpty(this.searchTvAdvisorsListTxt.Text))
                return true;
            else
            {
                TvAdvisor_Ex tvAdvisor = item as TvAdvisor_Ex;
                string searchstr = this.searchTvAdvisorsListTxt.Text;
                if (!string.IsNullOrEmpty(tvAdvisor._Name) && (tvAdvisor._Name.IndexOf(searchstr, StringComparison.OrdinalIgnoreCase) >= 0))
                    return true;

                return false;
            }
        }

        #endregion
    }
}

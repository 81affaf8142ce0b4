/*
 * A WPF user control that attaches a campaign's selected video wall to stores or detaches it, one
 * store checkbox at a time or all stores at once, and can revert pending changes. Ticking or
 * unticking a store first runs a background check on a worker thread. The check looks for a
 * running apply-price task that touches the store and for a where-change timestamp that no longer
 * matches the database. Only an Ok result goes on to the select or unselect step, which also saves
 * off the UI thread and then updates the wall's attached flag. The check and uncheck fields and
 * the _SelectingWhere flags on branch and campaign stop the checkboxes that code reverts from
 * starting new flows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BririLor;
using System.Data.SqlTypes;
using BririLor.Helpers;
using System.Threading.Tasks;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for VideoWallContentWhere.xaml
    /// </summary>
    public partial class VideoWallContentWhere : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Registers Space so XAML can bind the workspace. Its SQL factory is what the background
        /// check queries.
        /// </summary>
        public static readonly DependencyProperty SpaceProperty = DependencyProperty.Register("Space", typeof(Workspace), typeof(VideoWallContentWhere));

        /// <summary>
        /// Reads the campaign from DataContext on every access, so it follows DataContext changes.
        /// The as cast yields null when DataContext is not a Campaign_Ex.
        /// </summary>
        private Campaign_Ex content
        {
            get { return this.DataContext as Campaign_Ex; }
        }

        public Workspace Space
        {
            get { return (Workspace)GetValue(SpaceProperty); }
            set { SetValue(SpaceProperty, value); }
        }

        public VideoWallContentWhere()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Guard flags read by the checkbox handlers. Each handler sets its own flag when it starts
        /// a flow, and CheckWhereChangesAsync clears both in its finally block.
        /// </summary>
        private bool check = false;
        private bool uncheck = false;

        /// <summary>
        /// Uses the chosen group as a store filter: a store of the selected wall is ticked when its
        /// ID is among the group's item IDs and unticked otherwise. For example, group items {3, 7}
        /// and wall stores 3, 5, 7 give 3 and 7 ticked and 5 unticked.
        /// </summary>
        private void StoresFilterCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            PmGroup_Ex g = this.StoresFilterCombo.SelectedItem as PmGroup_Ex;

            if (g != null)
            {
                // Nothing changes unless the group's items, the campaign and its selected wall are
                // all present.
                if (g._MyItems != null && content != null && content._SelectedVideoWall != null)
                    foreach (Branch_Ex store in content._SelectedVideoWall._MyBranches)
                        //With Groups
                        if (g._MyItems.FirstOrDefault(i => i._ItemID == store._ID) != null)
                        {
                            // A store's flag is only written when it differs from the target
                            // value.
                            if (!store._IsWallContentAttached)
                                store._IsWallContentAttached = true;
                        }
                        else if (g._MyItems.FirstOrDefault(i => i._ItemID == store._ID) == null)
                            if (store._IsWallContentAttached)
                                store._IsWallContentAttached = false;
            }
        }

        private void BranchesList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender != null && sender is ListView)
            {
                ListView lv = sender as ListView;
                // Clearing the selection straight away keeps rows from staying highlighted. Input
                // is handled only by the checkboxes inside the rows.
                lv.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Starts the server-side check for attaching this store, unless an unchecking flow is
        /// already running for this store.
        /// </summary>
        private void BranchCheck_Checked(object sender, RoutedEventArgs e)
        {
            Branch_Ex branch = (sender as CheckBox).DataContext as Branch_Ex;
            // Proceeds unless the uncheck flag is set and this branch is already mid-selection.
            // For example, when a failed unselect re-ticks the store, both hold, so no second
            // check starts.
            if (!uncheck || !branch._SelectingWhere)
            {
                // The flag stays true while the check is awaited, because the async method returns
                // here at its first await.
                check = true;
                CheckWhereChangesAsync(WhereAction.SelectStore, content, branch, Space);
            }
        }

        /// <summary>
        /// Starts the server-side check for detaching this store, unless a checking flow is already
        /// running for this store.
        /// </summary>
        private void BranchCheck_Unchecked(object sender, RoutedEventArgs e)
        {
            // Mirrors the Checked handler, with the roles of check and uncheck swapped.
            Branch_Ex branch = (sender as CheckBox).DataContext as Branch_Ex;
            if (!check || !branch._SelectingWhere)
            {
                uncheck = true;
                CheckWhereChangesAsync(WhereAction.UnselectStore, content, branch, Space);
            }
        }

        /// <summary>
        /// async void, so callers cannot await it or see its exceptions. Results are decided in
        /// this order: a running task for the store gives TaskRunning, then a changed timestamp
        /// gives DifferentTimestamp, otherwise Ok, and any exception gives Error.
        /// </summary>
        public async void CheckWhereChangesAsync(WhereAction wAction, Campaign_Ex _Content, Branch_Ex _Branch, Workspace _Space)
        {
            // The lambda runs database work on a thread-pool thread and uses only the passed
            // objects, not the control.
            Task<CheckWhereResult> t = Task<CheckWhereResult>.Factory.StartNew(() => 
            { 
                try
                {
                    bool whereRunning = false;

                    // Fetches active operation logs of the apply-price type whose state name is
                    // Running.
                    List<BundleOperationsLog_Ex> bos = BundleOperationsLog_Ex.FindByTypeGroupActive(_Space._SqlFactory, (byte)BundleOperationsLog_Ex.Types.ApplyPriceToDevices, Enum.GetName(typeof(PmHelper.TaskState), PmHelper.TaskState.Running));

                    if (bos != null && bos.Count > 0)
                        foreach (BundleOperationsLog_Ex b in bos)
                        {
                            if (!string.IsNullOrEmpty(b._Json))
                            {
                                // Each log's JSON holds its steps. The step whose name starts with
                                // "Selected Store" lists the store objects the task covers.
                                BoLog oBoLog = b._Js.Deserialize<BoLog>(b._Json);

                                BoStep sUpdateDevices = oBoLog._BoSteps.FirstOrDefault(i => i._Name.StartsWith("Selected Store"));

                                // Compares IDs as lower-cased strings, since the branch ID is
                                // turned into text. A match in any one log is enough, and the loop
                                // stops there.
                                if (sUpdateDevices._BoObjects.FirstOrDefault(i => i._ID.ToLower() == _Branch._ID.ToString().ToLower()) != null)
                                {
                                    whereRunning = true;
                                    break;
                                }
                            }
                        }


                    if (!whereRunning)
                    {
                        // Reloads the campaign from the database to read the timestamp saved by
                        // the last where change.
                        Campaign_Ex realC = Campaign_Ex.Find(_Space._SqlFactory, _Content._ID.Value);

                        // Passing the in-memory value through SqlDateTime rounds it to SQL Server
                        // datetime precision, so it compares equal to a value stored in such a
                        // column. A null timestamp throws here and ends up as Error.
                        DateTime timestampToCompare = new SqlDateTime(_Content._WhereChangeTimestamp.Value).Value;

                        // A mismatch means the campaign's where was saved elsewhere after this
                        // copy was loaded.
                        if (realC._WhereChangeTimestamp != timestampToCompare)
                            return CheckWhereResult.DifferentTimestamp;
                        else
                            return CheckWhereResult.Ok;
                    }
                    else
                    {
                        return CheckWhereResult.TaskRunning;
                    }
                }
                catch
                {
                    // Any failure in the query, parsing or comparison is turned into Error instead
                    // of escaping the task.
                    return CheckWhereResult.Error;
                }
            });
            // Set after the task starts but before awaiting. The handlers read the branch flag to
            // decide whether a reverted checkbox should be ignored.
            _Content._SelectingWhere = true;
            _Branch._SelectingWhere = true;
            try
            {
                // The await resumes on the UI thread, so the code below can set bound properties
                // and show message boxes.
                CheckWhereResult result = await t;

                // Another store's check may have reset the flags already; set them again so the
                // reverts below do not start a new check.
                check = true;
                uncheck = true;

                switch (result)
                {
                    case CheckWhereResult.TaskRunning:
                        // Every non-Ok result puts the checkbox back to its previous state. The
                        // check and uncheck flags keep the event this raises from starting a new
                        // check.
                        _Branch._IsWallContentAttached = wAction == WhereAction.UnselectStore;
                        _Branch._SelectingWhere = false;
                        _Content._SelectingWhere = false;
                        System.Windows.MessageBox.Show("There is a running where task for this store. Wait to finish and try again.", "Where", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                        break;
                    case CheckWhereResult.DifferentTimestamp:
                        // The restored value is the opposite of the attempted action: a failed
                        // unselect re-ticks the store (true), and a failed select unticks it
                        // (false).
                        _Branch._IsWallContentAttached = wAction == WhereAction.UnselectStore;
                        _Branch._SelectingWhere = false;
                        _Content._SelectingWhere = false;
                        // Starts reloading the campaign's where data so the other user's change is
                        // shown.
                        _Content.LoadWhereDataAsync();
                        System.Windows.MessageBox.Show("Another user has made a change to where of this content-campaign. Changes will be reloaded.", "Where", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                        break;
                    case CheckWhereResult.Error:
                        _Branch._IsWallContentAttached = wAction == WhereAction.UnselectStore;
                        _Branch._SelectingWhere = false;
                        _Content._SelectingWhere = false;
                        System.Windows.MessageBox.Show("Change where has failed. Please try again.", "Where", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                        break;
                    case CheckWhereResult.Ok:
                        // Only Ok runs the real change. Both callees are async void, so the
                        // finally below clears check and uncheck once they reach their first
                        // await. They keep the branch and campaign _SelectingWhere flags set
                        // themselves until they finish.
                        switch (wAction)
                        {
                            case WhereAction.SelectStore:
                                SelectWhereBranchAsync(_Content, _Branch, _Space);
                                break;

                            case WhereAction.UnselectStore:
                                UnSelectWhereBranchAsync(_Content, _Branch, _Space);
                                break;
                        }
                        break;
                }
            }
            finally
            {
                // Clearing both flags makes later user clicks start checks again.
                check = false;
                uncheck = false;
            }
        }

        /// <summary>
        /// Runs SelectWhereBranch off the UI thread. A null result means success; any string is a
        /// message for the user.
        /// </summary>
        public async void SelectWhereBranchAsync(Campaign_Ex c, Branch_Ex b, Workspace space)
        {
            Task<string> t = Task<string>.Factory.StartNew(() =>
            {
                return SelectWhereBranch(c, b, space);
            });
            b._SelectingWhere = true;
            c._SelectingWhere = true;
            try
            {
                string result = await t;

                if (result == null)
                {
                    // After success, the wall's attached flag ends up true when any store in
                    // _Branches is still attached and false otherwise.
                    c._SelectedVideoWall._IsWhereAttached = true;

                    if (c._SelectedVideoWall._Branches.FirstOrDefault(i => i._IsWallContentAttached) != null)
                    {
                        c._SelectedVideoWall._IsWhereAttached = true;
                    }
                    else
                    {
                        c._SelectedVideoWall._IsWhereAttached = false;
                    }
                }
                else
                {
                    // Unticks the failed store. check is forced true during the write so the
                    // Unchecked handler skips it, then put back so an outer flow's value is kept.
                    bool wasCheck = check;
                    check = true;
                    b._IsWallContentAttached = false;
                    check = wasCheck;

                    System.Windows.MessageBox.Show(result, "Warning", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);

                    if (c._SelectedVideoWall._Branches.FirstOrDefault(i => i._IsWallContentAttached) != null)
                    {
                        c._SelectedVideoWall._IsWhereAttached = true;
                    }
                    else
                    {
                        c._SelectedVideoWall._IsWhereAttached = false;
                    }
                }
            }
            finally
            {
                // Busy flags are cleared whether the save succeeded, failed or threw.
                b._SelectingWhere = false;
                c._SelectingWhere = false;
            }

        }

        /// <summary>
        /// Returns null when the store was attached and saved, or else a message for the user. A
        /// content campaign allows only one content per store on the wall. Any other campaign is
        /// checked for overlapping times against each non-content campaign already on that store,
        /// and the first conflict is returned without saving.
        /// </summary>
        private string SelectWhereBranch(Campaign_Ex c, Branch_Ex b, Workspace space)
        {
            string message;

            if ((bool)c._IsContent)
            {
                Campaign_Ex oldContent = null;

                if (c._SelectedVideoWall != null && c._SelectedVideoWall._MyContents!=null)
                {
                    // Looks for a different content campaign already placed on this store; the
                    // campaign's own entry is excluded by ID.
                    VideoWallWhere_Ex oldContentInverse = c._SelectedVideoWall._MyContents.FirstOrDefault(i => i._BranchID == b._ID && i._MyContent._ID != c._ID && (bool)i._MyContent._IsContent);

                    if (oldContentInverse != null)
                        oldContent = oldContentInverse._MyContent;
                }


                if (oldContent != null)
                {
                    message = c._SelectedVideoWall._Name + " have already Content '" + oldContent._Name + "' for Store " + b._Name;
                }
                else
                {
                    // A true flag saves the attachment. Only "ok" and "error" are matched by name;
                    // any other result is reported as a synced-video device clash.
                    string result = c.SelectUnselectWallWhere(b, c._SelectedVideoWall, true);

                    if (result == "ok")
                    {
                        message = null;
                    }
                    else if (result == "error")
                    {
                        message = "Save where has failed. Please try again";
                    }
                    else
                    {
                        message = "There is another video wall - synced video in this store with at least one same device with '" + c._SelectedVideoWall._Name + "'";
                    }
                }
            }
            else
            {
                // Gathers this store's entries on the wall whose campaign is not content.
                List<VideoWallWhere_Ex> conflicts = c._SelectedVideoWall._MyContents.ToList().FindAll(i => i._BranchID == b._ID && !(bool)i._MyContent._IsContent);

                foreach (VideoWallWhere_Ex oldCampaign in conflicts)
                {
                    Campaign_Ex selectedCampaign = c;

                    // When either campaign is consecutive, each is treated as one continuous span
                    // from start day and start time to finish day and finish time.
                    if (oldCampaign._MyContent._Consecutive.Value || c._Consecutive.Value)
                    {
                        DateTime startOldCampaign = new DateTime(((DateTime)oldCampaign._MyContent._StartDay).Year, ((DateTime)oldCampaign._MyContent._StartDay).Month, ((DateTime)oldCampaign._MyContent._StartDay).Day, oldCampaign._MyContent._MyStartTime.Hour, oldCampaign._MyContent._MyStartTime.Minute, oldCampaign._MyContent._MyStartTime.Second);
                        DateTime finishOldCampaign = new DateTime(((DateTime)oldCampaign._MyContent._FinishDay).Year, ((DateTime)oldCampaign._MyContent._FinishDay).Month, ((DateTime)oldCampaign._MyContent._FinishDay).Day, oldCampaign._MyContent._MyFinishTime.Hour, oldCampaign._MyContent._MyFinishTime.Minute, oldCampaign._MyContent._MyFinishTime.Second);

                        DateTime startNewCampaign = new DateTime(((DateTime)selectedCampaign._StartDay).Year, ((DateTime)selectedCampaign._StartDay).Month, ((DateTime)selectedCampaign._StartDay).Day, selectedCampaign._MyStartTime.Hour, selectedCampaign._MyStartTime.Minute, selectedCampaign._MyStartTime.Second);
                        DateTime finishNewCampaign = new DateTime(((DateTime)selectedCampaign._FinishDay).Year, ((DateTime)selectedCampaign._FinishDay).Month, ((DateTime)selectedCampaign._FinishDay).Day,selectedCampaign._MyFinishTime.Hour, selectedCampaign._MyFinishTime.Minute, selectedCampaign._MyFinishTime.Second);

                        // Spans overlap when the old start is at or before the new finish and the
                        // old finish is after the new start. Old day 1 08:00 to day 5 18:00
                        // against new day 5 18:00 onward gives false, so no conflict. A new finish
                        // equal to the old start still counts as a conflict.
                        if (startOldCampaign <= finishNewCampaign && finishOldCampaign > startNewCampaign)
                        {
                            message = c._SelectedVideoWall._Name + " have Campaign '" + oldCampaign._MyContent._Name + "' for Store " + b._Name + " with Conflicting times";
                            return message;
                        }
                    }
                    else if (oldCampaign._MyContent._StartDay <= c._FinishDay && oldCampaign._MyContent._FinishDay > c._StartDay)
                    {
                        foreach (CampaignDay_Ex day in oldCampaign._MyContent._Days)
                        {
                            if (day._AllDay.Value)
                            {
                                // An active all-day old day conflicts only with an active, all-day
                                // new day that has the same _Day.
                                if (c._Days.Any(i => i._Day == day._Day && (bool)i._Active && i._AllDay.Value) && day._Active.Value)
                                {
                                    message = c._SelectedVideoWall._Name + " have Campaign '" + oldCampaign._MyContent._Name + "' for Store " + b._Name + " with Conflicting times";
                                    return message;
                                }
                            }
                            else if (day._MyTimes != null && day._MyTimes.Count > 0)
                            {
                                // The new campaign's matching day is found by _Day. Its time slots
                                // are checked only when both days are active.
                                CampaignDay_Ex newDay = c._Days.FirstOrDefault(i => i._Day == day._Day);

                                foreach (CampaignTime_Ex time in day._MyTimes)
                                {
                                    if (newDay._Active.Value && day._Active.Value)
                                    {
                                        // Slots overlap when the old start is at or before the new
                                        // finish and the new start is before the old finish. Old
                                        // 10:00–12:00 against new 12:00–13:00 gives 10:00 <= 13:00
                                        // true but 12:00 < 12:00 false, so no conflict.
                                        if (newDay._MyTimes.FirstOrDefault(i => time._MyStartTime <= i._MyFinishTime && i._MyStartTime < time._MyFinishTime) != null)
                                        {
                                            message = c._SelectedVideoWall._Name + " have Campaign '" + oldCampaign._MyContent._Name + "' for Store " + b._Name + " with Conflicting times";
                                            return message;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Reached only when no conflict returned early. The save result is mapped the same
                // way as for content.
                string result = c.SelectUnselectWallWhere(b, c._SelectedVideoWall, true);

                if (result == "ok")
                {
                    message = null;
                }
                else if (result == "error")
                {
                    message = "Save where has failed. Please try again";
                }
                else
                {
                    message = "There is another video wall - synced video in this store with at least one same device with '" + c._SelectedVideoWall._Name + "'";
                }
            }
            return message;
        }

        /// <summary>
        /// A false flag saves the detachment off the UI thread. "ok" becomes null; any other result
        /// becomes the failure message.
        /// </summary>
        public async void UnSelectWhereBranchAsync(Campaign_Ex c, Branch_Ex b, Workspace space)
        {
            Task<string> t = Task<string>.Factory.StartNew(() =>
            {
                string result = c.SelectUnselectWallWhere(b, c._SelectedVideoWall, false);

                if (result == "ok")
                    return null;
                else
                    return "Save where has failed. Please try again";
            });
            b._SelectingWhere = true;
            c._SelectingWhere = true;
            try
            {
                string result = await t;

                if (result != null)
                {
                    // Re-ticking raises Checked; the uncheck flag set here stops that event from
                    // starting a new select.
                    bool wasUncheck = uncheck;
                    uncheck = true;
                    b._IsWallContentAttached = true;
                    uncheck = wasUncheck;

                    // The wall's attached flag is recomputed only when a wall is selected.
                    if (c._SelectedVideoWall != null)
                    {
                        if (c._SelectedVideoWall._Branches.FirstOrDefault(i => i._IsWallContentAttached) != null)
                        {
                            c._SelectedVideoWall._IsWhereAttached = true;
                        }
                        else
                        {
                            c._SelectedVideoWall._IsWhereAttached = false;
                        }
                    }

                    System.Windows.MessageBox.Show(result, "Warning", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
                }
                else
                {
                    // On success the wall stays attached when any other store is still ticked.
                    if (c._SelectedVideoWall._Branches.FirstOrDefault(i => i._IsWallContentAttached) == null)
                    {
                        c._SelectedVideoWall._IsWhereAttached = false;
                    }
                    else
                    {
                        c._SelectedVideoWall._IsWhereAttached = true;
                    }
                }
            }
            finally
            {
                b._SelectingWhere = false;
                c._SelectingWhere = false;
            }
        }

        private void CancelChangesBtn_Click(object sender, RoutedEventArgs e)
        {
            // Hands the DataContext campaign to the async revert.
            CancelChangesAsync(content);
        }

        /// <summary>
        /// Reverts the campaign's unsaved wall changes on a worker thread. Both busy flags are held
        /// during the call and cleared in finally.
        /// </summary>
        public async void CancelChangesAsync(Campaign_Ex c)
        {
            Task<bool> t = Task<bool>.Factory.StartNew(() =>
            {
                return c.CancelWhereWallChanges();
            });
            c._RevertingWhere = true;
            c._SelectingWhere = true;
            try
            {
                bool result = await t;

                if (!result)
                {
                    System.Windows.MessageBox.Show("Cancel changes failed. Try again", "Warning", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
                }
                else
                {
                    // Raising the change for _VideoWalls makes bindings reread the walls list
                    // after a successful revert.
                    c.SendPropertyChanged("_VideoWalls");
                }


                // Restores the earlier selected wall by matching ID rather than reference. This
                // runs whether the revert succeeded or not.
                if (c._OldSelectedVideoWall != null)
                    c._SelectedVideoWall = c._VideoWalls.FirstOrDefault(i => i._ID == c._OldSelectedVideoWall._ID);

                // Cleared so a later reload does not reselect from a stale value.
                c._OldSelectedVideoWall = null;
            }
            finally
            {
                c._SelectingWhere = false;
                c._RevertingWhere = false;
            }
        }

        private void SelectAllStoresBtn_Click(object sender, RoutedEventArgs e)
        {
            // Sends only the stores not yet attached; when every store is attached, nothing runs.
            if (content._SelectedVideoWall._MyBranches.FirstOrDefault(i => !i._IsWallContentAttached) != null)
            {
                List<Branch_Ex> notSelected = content._SelectedVideoWall._MyBranches.ToList().FindAll(i => !i._IsWallContentAttached);

                allStoresContentWhereAsync(Space, content, content._SelectedVideoWall, notSelected, true, false);
            }
        }

        private void SelectNoneStoresBtn_Click(object sender, RoutedEventArgs e)
        {
            // Sends only the attached stores; when none is attached, nothing runs.
            if (content._SelectedVideoWall._MyBranches.FirstOrDefault(i => i._IsWallContentAttached) != null)
            {
                List<Branch_Ex> selected = content._SelectedVideoWall._MyBranches.ToList().FindAll(i => i._IsWallContentAttached);

                allStoresContentWhereAsync(Space, content, content._SelectedVideoWall, selected, false, false);
            }
        }

        /// <summary>
        /// Bulk attach or detach through the workspace on a worker thread. A null result means
        /// failure, a non-empty list names video syncs that already have content, and an empty list
        /// means done. When the user agrees to replace, the same call runs again with the override
        /// flag set.
        /// </summary>
        public async void allStoresContentWhereAsync(Workspace _space, Campaign_Ex _content, VideoWall_Ex videoSync, List<Branch_Ex> stores, bool select, bool ovverrideExisting)
        {
            Task<List<string>> t = Task<List<string>>.Factory.StartNew(() =>
            {
                return _space.allStoresContentWhere(_content, videoSync, stores, select, ovverrideExisting);
            });
            // Busy flags cover the whole bulk save and the reselection that follows it.
            content._LoadingWhereData = true;
            content._RevertingWhere = true;
            content._SelectingWhere = true;
            bool mustRunToOvverride = false;
            try
            {
                List<string> result = await t;

                //Reload and reselect
                if (content._OldSelectedVideoWall != null)
                    content._SelectedVideoWall = content._VideoWalls.FirstOrDefault(i => i._ID == content._OldSelectedVideoWall._ID);

                content._OldSelectedVideoWall = null;

                content.SendPropertyChanged("_SelectedVideoWall");
                content.SendPropertyChanged("_VideoWalls");


                if (result != null && result.Count > 0)
                {
                    // Builds one message listing each conflicting video sync on its own line,
                    // followed by a yes/no question.
                    string message = "Below VideoSync(s) have already Content. Do you want to replace with your selection?\n\n";

                    foreach (string video in result)
                        message = message + video + "\n";

                    if (System.Windows.MessageBox.Show(message, "Where", System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Exclamation) == System.Windows.MessageBoxResult.Yes)
                        mustRunToOvverride = true;
                }
                else if (result == null)
                    System.Windows.MessageBox.Show("Save changes failed. Please try again", "Where", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
            }
            finally
            {
                content._LoadingWhereData = false;
                content._RevertingWhere = false;
                content._SelectingWhere = false;

                // The rerun is started from finally, after the busy flags are cleared, so it can
                // set them again itself.
                if (mustRunToOvverride)
                    allStoresContentWhereAsync(_space, _content, videoSync, stores, select, true);
            }
        }
    }
}

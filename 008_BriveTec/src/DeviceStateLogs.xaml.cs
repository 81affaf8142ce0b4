/*
 * Code-behind for a WPF panel that fetches device state logs from a remote service, shows them
 * with per-subscription statistics, and lets the user flag single log rows. Filter values live on
 * the Workspace taken from DataContext. Load builds a request from them, runs the service call and
 * name lookups on a worker task, then swaps new ObservableCollections into the Workspace on the UI
 * thread while keeping the current selection. The last completed result is kept in loadDataRes so
 * Export can name the file and pass the request on. Ignore and resolved checkboxes ask for
 * confirmation, save the row on a worker task and revert the bound value when declined or failing.
 * An extras popup loads users and reasons for one row and disables the rest of the panel while it
 * is open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections.ObjectModel;
using System.Globalization;
using BririLor;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for DeviceStateLogs.xaml
    /// </summary>
    public partial class DeviceStateLogs : UserControl
    {
        /// <summary>
        /// Null whenever DataContext is not a Workspace. Only the visibility handler checks for
        /// this; every other handler dereferences it directly, so they assume the DataContext has
        /// been set.
        /// </summary>
        private Workspace Space
        {
            get { return DataContext as Workspace; }
        }

        /// <summary>
        /// Makes the default group selection happen once, on the first time the panel becomes
        /// visible with a Workspace, and not again each time it is shown.
        /// </summary>
        private bool filtersLoaded = false;

        public DeviceStateLogs()
        {
            InitializeComponent();

            // Removing the handler before adding it guarantees a single subscription, so the
            // handler never runs twice for one visibility change.
            IsVisibleChanged -= DeviceStateLogs_IsVisibleChanged;
            IsVisibleChanged += DeviceStateLogs_IsVisibleChanged;
        }

        private void DeviceStateLogs_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Acts only on a change to visible, and only once. If the panel is first shown before
            // DataContext holds a Workspace, the defaults are applied on a later showing.
            if((bool)e.NewValue == true && Space != null && !filtersLoaded)
            {
                filtersLoaded = true;
                // Preselects the first store group and the first device group. Change
                // notifications are then raised for the group collections themselves, so bindings
                // on those lists re-read them as well.
                Space._DslSelectedStoreGroup = Space._DslStoreGroups.First();
                Space.SendPropertyChanged("_DslStoreGroups");
                Space._DslSelectedDeviceGroup = Space._DslDeviceGroups.First();
                Space.SendPropertyChanged("_DslDeviceGroups");
            }
        }
        
        private void LoadBtn_Click(object sender, RoutedEventArgs e)
        {
            // The date order is checked only when both dates are set. With one or both dates empty
            // the load goes ahead unchecked, leaving the open range to the request. For example, a
            // From Date later than the To Date shows the message and nothing is loaded.
            if(Space._DslFromDate.HasValue && Space._DslToDate.HasValue)
            {
                if(Space._DslFromDate <= Space._DslToDate)
                {
                    LoadAsync(Space);
                }
                else
                {
                    MessageBox.Show("To Date must me equal or greater than From Date", "Load", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            else
            {
                LoadAsync(Space);
            }
        }

        /// <summary>
        /// loadDataRes is the result of the last finished load, or null while a load runs or after
        /// one returned no table. sortedColumn and sortAscending record the last statistics header
        /// click. Their starting values match the ShowPerc ascending order that LoadAsync applies.
        /// </summary>
        LoadData loadDataRes = null;
        string sortedColumn = "ShowPerc";
        bool sortAscending = true;

        /// <summary>
        /// Fire-and-forget from the Load button. The service call, the row mapping and the
        /// statistics run on a thread-pool task. Everything after the await runs back on the
        /// calling UI thread, so the Workspace collections and list selections are only replaced
        /// there.
        /// </summary>
        public async void LoadAsync(Workspace space)
        {
            // The request is built inside the task from the current filter values. Filters changed
            // after the click but before the task reads them can therefore end up in the request.
            Task<LoadData> t = Task<LoadData>.Factory.StartNew(() =>
            {
                BririLor.MyServices.MyServices svc = new BririLor.MyServices.MyServices();
                Workspace.GetDeviceSteLogsRequest request = space.getDeviceSteLogsRequest();
                string json = BriveTec.Helpers.JsonHelper.Serialize(request);
                System.Data.DataSet resultsDS = svc.GetDeviceSteLogs(json);
                // A null DataSet or one with no tables makes the task return null. The UI then
                // leaves the current logs and statistics in place and only clears loadDataRes.
                if(resultsDS != null && resultsDS.Tables != null && resultsDS.Tables.Count > 0)
                {
                    List<DeviceStateLog_Ex> logs = MyGlobal.ToList<DeviceStateLog_Ex>(resultsDS.Tables[0]);
                    foreach(DeviceStateLog_Ex log in logs)
                    {
                        // Each row is filled with store code and name and with device code and
                        // name by matching its IDs against the Workspace's cached branches and
                        // devices. Rows whose IDs are not cached keep whatever names came from the
                        // table.
                        Branch_Ex branch = space._Branches.FirstOrDefault(i => i._ID == log._BranchID);
                        if (branch != null)
                        {
                            log._StoreCode = branch._Code;
                            log._StoreName = branch._Name;
                        }

                        Device_Ex device = space._Devices.FirstOrDefault(i => i._ID == log._DeviceID);
                        if (device != null)
                        {
                            log._DeviceCode = device._Code;
                            log._DeviceName = device._Name;
                        }

                        // ToUniversalTime treats DateTime values of unspecified kind as local
                        // time, so the stored times are shifted by the machine's UTC offset.
                        log._FromDate = log._FromDate.Value.ToUniversalTime();
                        log._ToDate = log._ToDate.Value.ToUniversalTime();
                    }

                    DslGeneralStats stats = null;
                    // Statistics are computed only for an unfiltered view: state, ignore and
                    // resolved filters all at 0, both request dates present, and store hours not
                    // set to 2. In every other case stats stays null and the statistics list is
                    // emptied after the await.
                    if (space._DslSelectedState == 0 && 
                        space._DslSelectedIgnore == 0 && 
                        space._DslSelectedResolved == 0 &&
                        !string.IsNullOrEmpty(request.fromDate) && 
                        !string.IsNullOrEmpty(request.toDate) &&
                        space._DslSelectedStoreHours != 2)
                    {
                        // The request dates are parsed with the invariant culture and kept on the
                        // stats. Export builds its file name from them.
                        DateTime? requestFromDate = DateTime.Parse(request.fromDate, CultureInfo.InvariantCulture);
                        DateTime? requestToDate = DateTime.Parse(request.toDate, CultureInfo.InvariantCulture);
                        stats = space.GetDslStatistics(logs, request);

                        stats.from = requestFromDate;
                        stats.to = requestToDate;
                    }

                    LoadData result = new LoadData();
                    result.request = request;
                    result.logs = logs;
                    result.stats = stats;

                    return result;
                }

                return null;
            });

            // Cleared before awaiting, so an export started while this load runs gets no request
            // and no date suffix.
            loadDataRes = null;
            // Set on the UI thread only after the task has started. The finally block resets it
            // even when the awaited task throws.
            Space._LoadingDeviceStateLogs = true;
            try
            {
                LoadData result = await t;
                loadDataRes = result;
                if (result != null)
                {
                    //Logs
                    if (result.logs != null)
                    {
                        // The selected row is remembered by _ID, because the rebuilt collection
                        // holds new row objects and the old reference would no longer be found in
                        // it.
                        DeviceStateLog_Ex selectedLog = logsList.SelectedItem as DeviceStateLog_Ex;
                        // Rows are ordered newest first by _FromDate; rows with the same start are
                        // ordered by store name, then by device name.
                        Space._DeviceStateLogs = new ObservableCollection<DeviceStateLog_Ex>
                                                                            (result.logs.OrderByDescending(i => i._FromDate)
                                                                                        .ThenBy(i => i._StoreName)
                                                                                        .ThenBy(i => i._DeviceName));

                        // The old row is found again only when a row with the same _ID exists in
                        // the new data. Otherwise the list is left with no restored selection.
                        if (selectedLog != null && Space._DeviceStateLogs.FirstOrDefault(i => i._ID == selectedLog._ID) != null)
                        {
                            logsList.SelectedItem = Space._DeviceStateLogs.FirstOrDefault(i => i._ID == selectedLog._ID);
                            logsList.ScrollIntoView(logsList.SelectedItem);
                        }
                    }
                    else
                    {
                        Space._DeviceStateLogs = new ObservableCollection<DeviceStateLog_Ex>();
                    }

                    //Statistics
                    if (result.stats != null)
                    {
                        DslStatistic selectedStatistic = statisticsList.SelectedItem as DslStatistic;
                        // A new load always restores ShowPerc ascending, whatever header the user
                        // sorted by last. sortedColumn and sortAscending are not reset here.
                        Space._DslStatisticsList = new ObservableCollection<DslStatistic>(result.stats.statistics.OrderBy(i => i.ShowPerc));

                        Space._DslGeneralStats = result.stats;

                        // The statistic is found again by SubscriptionID in the new stats. Its
                        // object is the same one held by the new ObservableCollection, so it can
                        // be selected directly.
                        if (selectedStatistic != null && result.stats.statistics.FirstOrDefault(i => i.SubscriptionID == selectedStatistic.SubscriptionID) != null)
                        {
                            statisticsList.SelectedItem = result.stats.statistics.FirstOrDefault(i => i.SubscriptionID == selectedStatistic.SubscriptionID);
                            statisticsList.ScrollIntoView(statisticsList.SelectedItem);
                        }
                    }
                    else
                    {
                        // Without statistics the list and the general figures are both cleared, so
                        // bindings show nothing instead of figures from an earlier load.
                        Space._DslStatisticsList = new ObservableCollection<DslStatistic>();
                        Space._DslGeneralStats = null;
                    }
                }
            }
            finally
            {
                Space._LoadingDeviceStateLogs = false;
            }
        }

        private void ClearFiltersBtn_Click(object sender, RoutedEventArgs e)
        {
            // Restores every filter to its default: flags at 0, store hours at 1, dates empty, and
            // the first entries of the reason and group lists.
            Space._DslExpiredStores = false;
            Space._DslSelectedState = 0;
            Space._DslSelectedIgnore = 0;
            Space._DslSelectedResolved = 0;
            Space._SelectedDeviceStateReason = Space._DeviceStateReasons.First();
            Space._DslSelectedStoreHours = 1;
            Space._DslFromDate = null;
            Space._DslToDate = null;
            Space._DslSelectedStore = null;
            // Assigning null before the first group makes the next assignment a change even when
            // the first group was already selected. The same is done for the device group below.
            Space._DslSelectedStoreGroup = null;
            Space._DslSelectedStoreGroup = Space._DslStoreGroups.First();
            Space._DslSelectedDevice = null;
            Space._DslSelectedDeviceGroup = null;
            Space._DslSelectedDeviceGroup = Space._DslDeviceGroups.First();
        }

        private void StoreCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (StoreCombo.SelectedItem != null)
                StoreDropBtn.IsOpen = false;
        }

        /// <summary>
        /// Typing in the store search resets the store group to the first group, then reapplies
        /// StoresFilter to the BranchesVS view.
        /// </summary>
        private void SearchStoresTxt_TextChanged(object sender, TextChangedEventArgs e)
        {
            Space._DslSelectedStoreGroup = Space._DslStoreGroups.First();
            var viewSource = FindResource("BranchesVS") as CollectionViewSource;
            if (viewSource != null)
            {
                var view = viewSource.View;
                if (view != null)
                {
                    // Delegate equality compares target and method, so the filter is assigned only
                    // once. Later keystrokes only refresh the view, which re-evaluates every item.
                    if (view.Filter != new Predicate<object>(StoresFilter))
                        view.Filter = new Predicate<object>(StoresFilter);

                    view.Refresh();
                }
            }
        }

        /// <summary>
        /// An empty search text passes every branch. Otherwise a branch passes when its name or its
        /// code contains the text, ignoring case. For example, "ab" matches code "XAB1". Null names
        /// and codes never match.
        /// </summary>
        private bool StoresFilter(object item)
        {
            if (string.IsNullOrEmpty(SearchStoresTxt.Text))
                return true;
            else
            {
                Branch_Ex ls = item as Branch_Ex;
                string filter = SearchStoresTxt.Text;
                if (((ls._Name != null) && ls._Name.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0) ||
                   ((ls._Code != null) && ls._Code.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        private void StoreGroupCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if(StoreGroupCombo.SelectedItem != null)
                StoreGroupDropBtn.IsOpen = false;
        }

        /// <summary>
        /// Unlike the store search, typing here clears the selected store group instead of picking
        /// the first one, then refilters the StoreGroupsVS view.
        /// </summary>
        private void SearchStoreGroupsTxt_TextChanged(object sender, TextChangedEventArgs e)
        {
            Space._DslSelectedStoreGroup = null;
            var viewSource = FindResource("StoreGroupsVS") as CollectionViewSource;
            if (viewSource != null)
            {
                var view = viewSource.View;
                if (view != null)
                {
                    if (view.Filter != new Predicate<object>(StoreGroupsFilter))
                        view.Filter = new Predicate<object>(StoreGroupsFilter);

                    view.Refresh();
                }
            }
        }

        /// <summary>
        /// Matches store groups on name only, as a case-insensitive substring. Empty search text
        /// keeps all groups.
        /// </summary>
        private bool StoreGroupsFilter(object item)
        {
            if (string.IsNullOrEmpty(SearchStoreGroupsTxt.Text))
                return true;
            else
            {
                PmGroup_Ex ls = item as PmGroup_Ex;
                string filter = SearchStoreGroupsTxt.Text;
                if ((ls._Name != null) && ls._Name.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        private void DeviceCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (DeviceCombo.SelectedItem != null)
                DeviceDropBtn.IsOpen = false;
        }

        /// <summary>
        /// Mirrors the store search: resets the device group to the first one and refilters the
        /// DevicesVS view with DeviceFilter.
        /// </summary>
        private void SearchDevicesTxt_TextChanged(object sender, TextChangedEventArgs e)
        {
            Space._DslSelectedDeviceGroup = Space._DslDeviceGroups.First();
            var viewSource = FindResource("DevicesVS") as CollectionViewSource;
            if (viewSource != null)
            {
                var view = viewSource.View;
                if (view != null)
                {
                    if (view.Filter != new Predicate<object>(DeviceFilter))
                        view.Filter = new Predicate<object>(DeviceFilter);

                    view.Refresh();
                }
            }
        }

        /// <summary>
        /// Same rule as StoresFilter, applied to devices: a case-insensitive substring of name or
        /// code, with everything passing while the search text is empty.
        /// </summary>
        private bool DeviceFilter(object item)
        {
            if (string.IsNullOrEmpty(SearchDevicesTxt.Text))
                return true;
            else
            {
                Device_Ex ls = item as Device_Ex;
                string filter = SearchDevicesTxt.Text;
                if (((ls._Name != null) && ls._Name.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0) ||
                   ((ls._Code != null) && ls._Code.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        private void DeviceGroupCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (DeviceGroupCombo.SelectedItem != null)
                DeviceGroupDropBtn.IsOpen = false;
        }

        /// <summary>
        /// Clears the selected device group and refilters the DeviceGroupsVS view by name.
        /// </summary>
        private void SearchDeviceGroupTxt_TextChanged(object sender, TextChangedEventArgs e)
        {
            Space._DslSelectedDeviceGroup = null;
            var viewSource = FindResource("DeviceGroupsVS") as CollectionViewSource;
            if (viewSource != null)
            {
                var view = viewSource.View;
                if (view != null)
                {
                    if (view.Filter != new Predicate<object>(DeviceGroupFilter))
                        view.Filter = new Predicate<object>(DeviceGroupFilter);

                    view.Refresh();
                }
            }
        }

        private bool DeviceGroupFilter(object item)
        {
            if (string.IsNullOrEmpty(SearchDeviceGroupTxt.Text))
                return true;
            else
            {
                PmGroup_Ex ls = item as PmGroup_Ex;
                string filter = SearchDeviceGroupTxt.Text;
                if ((ls._Name != null) && ls._Name.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Builds the suggested file name from the last load's statistics range. Without statistics
        /// it is just "Logs".
        /// </summary>
        private void Export_Click(object sender, RoutedEventArgs e)
        {
            string fileNameFrom = "";
            string fileNameTo = "";
            if (loadDataRes != null && loadDataRes.stats != null && loadDataRes.stats.from.HasValue && loadDataRes.stats.to.HasValue)
            {
                // Day and month are padded to two digits and followed by the year. For example,
                // day 5 of month 3 gives "0503" plus the year, and the full suggestion reads
                // "Logs_" then the from part, "-", then the to part.
                string fromDay = loadDataRes.stats.from.Value.Day.ToString();
                if (fromDay.Length == 1)
                {
                    fromDay = "0" + fromDay;
                }

                string fromMonth = loadDataRes.stats.from.Value.Month.ToString();
                if (fromMonth.Length == 1)
                {
                    fromMonth = "0" + fromMonth;
                }

                string toDay = loadDataRes.stats.to.Value.Day.ToString();
                if (toDay.Length == 1)
                {
                    toDay = "0" + toDay;
                }

                string toMonth = loadDataRes.stats.to.Value.Month.ToString();
                if (toMonth.Length == 1)
                {
                    toMonth = "0" + toMonth;
                }

                fileNameFrom = "_" + fromDay + fromMonth + loadDataRes.stats.from.Value.Year.ToString();
                fileNameTo = "-" + toDay + toMonth + loadDataRes.stats.to.Value.Year.ToString();
            }

            // Uses the Windows Forms save dialog, limited to .xlsx files, and returns to the
            // previous directory when closed.
            System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            saveFileDialog.Filter = "Excel Files (*.xlsx)|*.xlsx";
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.FileName = "Logs" + fileNameFrom + fileNameTo;

            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // While loadDataRes is null (no load completed, or one is running) a null request
                // is passed. The exported rows are the collections currently bound, not
                // loadDataRes.
                ExportAsync(Space, saveFileDialog.FileName, loadDataRes != null ? loadDataRes.request : null);
            }
        }

        /// <summary>
        /// Fire-and-forget export. The currently bound log and statistic collections are copied to
        /// lists inside the worker task, so they reflect what is shown at that moment, including
        /// any re-sort or clearing.
        /// </summary>
        public async void ExportAsync(Workspace space, string filePath, Workspace.GetDeviceSteLogsRequest request)
        {
            Task<bool> t = Task<bool>.Factory.StartNew(() =>
            {
                return space.exportDslData(filePath,
                                            space._DeviceStateLogs.ToList(),
                                            space._DslStatisticsList.ToList(),
                                            space._DslGeneralStats,
                                            request);
            });

            // Marks the export as running for bindings. The finally block resets it even if the
            // export throws.
            Space._ExportingDslData = true;
            try
            {
                bool result = await t;
                if (!result)
                {
                    MessageBox.Show("Export failed. Please try again", "Export", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                else
                {
                    // On success the file is opened through Process.Start, but only if it exists
                    // at the given path. A false result only shows the failure message.
                    System.IO.FileInfo fi = new System.IO.FileInfo(filePath);
                    if (fi.Exists)
                    {
                        System.Diagnostics.Process.Start(filePath);
                    }
                }
            }
            finally
            {
                Space._ExportingDslData = false;
            }
        }

        /// <summary>
        /// A double click on a store cell opens the store popup. The cell's DataContext may be a
        /// log row or a statistic item, and both carry a branch ID.
        /// </summary>
        private void ListStoreTextBlock_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
            {
                Object context = (sender as TextBlock).DataContext;
                Branch_Ex branch = null;

                // GetType is compared exactly, so a subclass of either type matches neither branch
                // and nothing opens.
                if (context.GetType() == typeof(DeviceStateLog_Ex))
                {
                    branch = Space._Branches.FirstOrDefault(i => i._ID == (context as DeviceStateLog_Ex)._BranchID);
                }
                else if (context.GetType() == typeof(DslStatisticItem))
                {
                    branch = Space._Branches.FirstOrDefault(i => i._ID == (context as DslStatisticItem).BranchID);
                }

                // If the branch ID is not in the Workspace cache, the double click does nothing.
                if (branch != null)
                    Space.showStoreDetailsPopup(branch);
            }
        }

        /// <summary>
        /// A double click on a device cell opens the device popup. Both the device and its branch
        /// have to be found in the Workspace cache, or nothing opens.
        /// </summary>
        private void ListDeviceTextBlock_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
            {
                Object context = (sender as TextBlock).DataContext;
                Device_Ex device = null;
                Branch_Ex branch = null;

                if (context.GetType() == typeof(DeviceStateLog_Ex))
                {
                    device = Space._Devices.FirstOrDefault(i => i._ID == (context as DeviceStateLog_Ex)._DeviceID);
                    branch = Space._Branches.FirstOrDefault(i => i._ID == (context as DeviceStateLog_Ex)._BranchID);
                }
                else if (context.GetType() == typeof(DslStatisticItem))
                {
                    device = Space._Devices.FirstOrDefault(i => i._ID == (context as DslStatisticItem).DeviceID);
                    branch = Space._Branches.FirstOrDefault(i => i._ID == (context as DslStatisticItem).BranchID);
                }

                if (device != null && branch != null)
                    Space.showDeviceDetailsPopup(device, branch, null);
            }
        }

        /// <summary>
        /// Clicks on statistic column headers re-sort the statistics list. Clicks are ignored while
        /// a load is running, and only headers whose content is a Grid count. The Grid's Name is
        /// the column key.
        /// </summary>
        private void StatisticsList_Click(object sender, RoutedEventArgs e)
        {
            if(!Space._LoadingDeviceStateLogs)
            {
                GridViewColumnHeader columnHeader = e.OriginalSource as GridViewColumnHeader;
                Object header = columnHeader != null && columnHeader.Column != null ? columnHeader.Column.Header : null;
                if(header is Grid)
                {
                    string column = (header as Grid).Name;
                    // A new column starts ascending; clicking the same column again flips the
                    // direction. For example, clicking Store three times gives ascending, then
                    // descending, then ascending.
                    if (sortedColumn != column)
                    {
                        sortAscending = true;
                        sortedColumn = column;
                    }
                    else
                    {
                        sortAscending = !sortAscending;
                        sortedColumn = column;
                    }

                    // Sorting rebuilds the collection from the rows currently shown. A Grid name
                    // not listed below still updates the column and direction but leaves the order
                    // as it is.
                    List<DslStatistic> loadedItems = Space._DslStatisticsList.ToList();

                    if(sortedColumn == "SubscriptionID")
                    {
                        if (sortAscending)
                            Space._DslStatisticsList = new ObservableCollection<DslStatistic>(loadedItems.OrderBy(i => i.SubscriptionID));
                        else
                            Space._DslStatisticsList = new ObservableCollection<DslStatistic>(loadedItems.OrderByDescending(i => i.SubscriptionID));
                    }
                    else if (sortedColumn == "Code")
                    {
                        // Apart from SubscriptionID, every column sorts on the first item of each
                        // statistic, so the first item is taken to stand for the whole
                        // subscription.
                        if (sortAscending)
                            Space._DslStatisticsList = new ObservableCollection<DslStatistic>(loadedItems.OrderBy(i => i.Items.First().StoreCode));
                        else
                            Space._DslStatisticsList = new ObservableCollection<DslStatistic>(loadedItems.OrderByDescending(i => i.Items.First().StoreCode));
                    }
                    else if (sortedColumn == "Store")
                    {
                        if (sortAscending)
                            Space._DslStatisticsList = new ObservableCollection<DslStatistic>(loadedItems.OrderBy(i => i.Items.First().StoreName));
                        else
                            Space._DslStatisticsList = new ObservableCollection<DslStatistic>(loadedItems.OrderByDescending(i => i.Items.First().StoreName));
                    }
                    else if (sortedColumn == "Device")
                    {
                        if (sortAscending)
                            Space._DslStatisticsList = new ObservableCollection<DslStatistic>(loadedItems.OrderBy(i => i.Items.First().DeviceName));
                        else
                            Space._DslStatisticsList = new ObservableCollection<DslStatistic>(loadedItems.OrderByDescending(i => i.Items.First().DeviceName));
                    }
                    else if (sortedColumn == "ShowPerc")
                    {
                        if (sortAscending)
                            Space._DslStatisticsList = new ObservableCollection<DslStatistic>(loadedItems.OrderBy(i => i.Items.First().ShowPerc));
                        else
                            Space._DslStatisticsList = new ObservableCollection<DslStatistic>(loadedItems.OrderByDescending(i => i.Items.First().ShowPerc));
                    }
                    else if (sortedColumn == "Show")
                    {
                        if (sortAscending)
                            Space._DslStatisticsList = new ObservableCollection<DslStatistic>(loadedItems.OrderBy(i => i.Items.First().ShowSeconds));
                        else
                            Space._DslStatisticsList = new ObservableCollection<DslStatistic>(loadedItems.OrderByDescending(i => i.Items.First().ShowSeconds));
                    }
                    else if (sortedColumn == "Period")
                    {
                        if (sortAscending)
                            Space._DslStatisticsList = new ObservableCollection<DslStatistic>(loadedItems.OrderBy(i => i.Items.First().TotalSeconds));
                        else
                            Space._DslStatisticsList = new ObservableCollection<DslStatistic>(loadedItems.OrderByDescending(i => i.Items.First().TotalSeconds));
                    }
                }
            }
        }

        /// <summary>
        /// checkIgnore and uncheckIgnore mark which ignore prompt is in progress. When a declined
        /// or failed change reverts _OverrideShow, the checkbox may raise the opposite event, and
        /// these flags make that handler skip its prompt.
        /// </summary>
        private bool checkIgnore = false;
        private bool uncheckIgnore = false;
        /// <summary>
        /// Selects the row before asking, so the user can see which log the question is about.
        /// </summary>
        private void IngoreCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (!uncheckIgnore)
            {
                checkIgnore = true;
                DeviceStateLog_Ex log = (sender as CheckBox).DataContext as DeviceStateLog_Ex;
                logsList.SelectedItem = log;
                if (MessageBox.Show("Do you want to ignore state value?",
                                    "Save",
                                    MessageBoxButton.YesNo,
                                    MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    IgnoreStateAsync(Space, log);
                }
                else
                {
                    // Reverts the bound value when the user declines: null stays null, true
                    // becomes false and false becomes true. The flag is cleared only after the
                    // revert, so the Unchecked handler it may trigger is suppressed.
                    log._OverrideShow = log._OverrideShow == null ? (bool?)null : !log._OverrideShow.GetValueOrDefault();
                    checkIgnore = false;
                }
            }
        }

        /// <summary>
        /// Counterpart of the Checked handler: confirms turning ignore off. On decline it restores
        /// the value while uncheckIgnore is still set.
        /// </summary>
        private void IngoreCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (!checkIgnore)
            {
                uncheckIgnore = true;
                DeviceStateLog_Ex log = (sender as CheckBox).DataContext as DeviceStateLog_Ex;
                logsList.SelectedItem = log;
                if (MessageBox.Show("Do you want to disable ignore state value?",
                                    "Save",
                                    MessageBoxButton.YesNo,
                                    MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    IgnoreStateAsync(Space, log);
                }
                else
                {
                    log._OverrideShow = log._OverrideShow == null ? (bool?)null : !log._OverrideShow.GetValueOrDefault();
                    uncheckIgnore = false;
                }
            }
        }

        /// <summary>
        /// Saves the ignore flag already set by the binding, together with who changed it and when
        /// (local time), on a worker task. Any exception from Update is turned into a false result.
        /// </summary>
        public async void IgnoreStateAsync(Workspace space, DeviceStateLog_Ex log)
        {
            Task<bool> t = Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    log.SqlFactory = space._SqlFactory;
                    log._OverrideShowTimestamp = DateTime.Now;
                    log._OverrideShowUserID = space._User._ID;
                    log.Update();

                    return true;
                }
                catch
                {
                    return false;
                }
            });

            // Marks the row as updating for its template. The finally block clears it together
            // with both guard flags, whatever the outcome.
            log._UpdateIgnore = true;
            try
            {
                bool result = await t;
                if (!result)
                {
                    MessageBox.Show("Ignore update failed. Please try again.", "Save", MessageBoxButton.OK, MessageBoxImage.Hand);
                    // On failure the checkbox value is reverted the same way as on decline, so the
                    // row shows the state that is still stored.
                    log._OverrideShow = log._OverrideShow == null ? (bool?)null : !log._OverrideShow.GetValueOrDefault();
                }
                else
                {
                    // On success the statistics are cleared, because they were computed before
                    // this row's ignore flag changed. A new load is needed to see them again.
                    Space._DslStatisticsList = new ObservableCollection<DslStatistic>();
                    Space._DslGeneralStats = null;
                }
            }
            finally
            {
                log._UpdateIgnore = false;
                checkIgnore = false;
                uncheckIgnore = false;
            }
        }

        /// <summary>
        /// Guard flags for the resolved checkbox. They work the same way as checkIgnore and
        /// uncheckIgnore.
        /// </summary>
        private bool checkResolved = false;
        private bool uncheckResolved = false;
        private void ResolvedCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (!uncheckResolved)
            {
                checkResolved = true;
                DeviceStateLog_Ex log = (sender as CheckBox).DataContext as DeviceStateLog_Ex;
                logsList.SelectedItem = log;
                if (MessageBox.Show("Do you want to marks as resolved?",
                                    "Save",
                                    MessageBoxButton.YesNo,
                                    MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    UpdateResolvedAsync(Space, log);
                }
                else
                {
                    // Declining reverts _Resolved (null stays null) while checkResolved is still
                    // set, so the Unchecked handler it may trigger does not prompt.
                    log._Resolved = log._Resolved == null ? (bool?)null : !log._Resolved.GetValueOrDefault();
                    checkResolved = false;
                }
            }
        }

        private void ResolvedCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (!checkResolved)
            {
                uncheckResolved = true;
                DeviceStateLog_Ex log = (sender as CheckBox).DataContext as DeviceStateLog_Ex;
                logsList.SelectedItem = log;
                if (MessageBox.Show("Do you want to marks as not resolved?",
                                    "Save",
                                    MessageBoxButton.YesNo,
                                    MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    UpdateResolvedAsync(Space, log);
                }
                else
                {
                    log._Resolved = log._Resolved == null ? (bool?)null : !log._Resolved.GetValueOrDefault();
                    uncheckResolved = false;
                }
            }
        }

        /// <summary>
        /// Saves the resolved flag with the current user and local time on a worker task, and
        /// reverts it if the save throws. Unlike the ignore update, success leaves the statistics
        /// as they are.
        /// </summary>
        public async void UpdateResolvedAsync(Workspace space, DeviceStateLog_Ex log)
        {
            Task<bool> t = Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    log.SqlFactory = space._SqlFactory;
                    log._ResolvedTimestamp = DateTime.Now;
                    log._ResolvedUserID = space._User._ID;
                    log.Update();

                    return true;
                }
                catch
                {
                    return false;
                }
            });

            log._UpdateResolved = true;
            try
            {
                bool result = await t;
                if (!result)
                {
                    MessageBox.Show("Resolved update failed. Please try again.", "Save", MessageBoxButton.OK, MessageBoxImage.Hand);
                    log._Resolved = log._Resolved == null ? (bool?)null : !log._Resolved.GetValueOrDefault();
                }
            }
            finally
            {
                log._UpdateResolved = false;
                checkResolved = false;
                uncheckResolved = false;
            }
        }

        /// <summary>
        /// Opens the extras popup for the clicked row. It first clears the previous row, so
        /// bindings do not show stale extras while the new ones load.
        /// </summary>
        private void ExtrasBtn_Click(object sender, RoutedEventArgs e)
        {
            Space._DeviceStateLogForExtras = null;
            DeviceStateLog_Ex log = (sender as Button).DataContext as DeviceStateLog_Ex;

            // The row number is read from the row's visual container instead of the data, by
            // finding the TextBlock named listViewNoTxt and parsing its text as an integer.
            ListViewItem listItem = (ListViewItem)logsList.ItemContainerGenerator.ContainerFromItem(log);
            TextBlock txtNo = FindByName("listViewNoTxt", listItem) as TextBlock;
            log._No = Int32.Parse(txtNo.Text);

            // The popup is shown at once. Filters and lists are disabled and dimmed to 0.8 opacity
            // until CloseExtrasGridBtn_Click restores them.
            extrasGrid.Visibility = Visibility.Visible;
            filtersGrid.IsEnabled = false;
            filtersGrid.Opacity = 0.8;
            listsGrid.IsEnabled = false;
            listsGrid.Opacity = 0.8;

            logsList.SelectedItem = log;

            LoadExtrasAsync(log, Space);
        }

        /// <summary>
        /// Depth-first search of the visual tree, using a stack, for the first FrameworkElement
        /// with the given name. Returns null if none matches. Children that are not
        /// FrameworkElements are skipped along with everything below them.
        /// </summary>
        private FrameworkElement FindByName(string name, FrameworkElement root)
        {
            Stack<FrameworkElement> tree = new Stack<FrameworkElement>();
            tree.Push(root);

            while (tree.Count > 0)
            {
                FrameworkElement current = tree.Pop();
                if (current.Name == name)
                    return current;

                int count = System.Windows.Media.VisualTreeHelper.GetChildrenCount(current);
                for (int i = 0; i < count; ++i)
                {
                    DependencyObject child = System.Windows.Media.VisualTreeHelper.GetChild(current, i);
                    if (child is FrameworkElement)
                        tree.Push((FrameworkElement)child);
                }
            }

            return null;
        }

        /// <summary>
        /// Prepares the log for the extras popup on a worker task. It fills reasons, the current
        /// user, the data access factory and the names of users linked to the log, then publishes
        /// the log to the Workspace on the UI thread.
        /// </summary>
        public async void LoadExtrasAsync(DeviceStateLog_Ex log, Workspace space)
        {
            Task<DeviceStateLog_Ex> t = Task<DeviceStateLog_Ex>.Factory.StartNew(() =>
            {
                // The log gets a copy of the Workspace reasons without its first entry, the entry
                // that ClearFilters selects as the filter default.
                List<DeviceStateReason_Ex> reasons = new List<DeviceStateReason_Ex>(space._DeviceStateReasons);
                reasons.RemoveAt(0);

                log._DeviceStateReasons = new ObservableCollection<DeviceStateReason_Ex>(reasons);
                log._CurrentUser = space._User;
                log.SqlFactory = space._SqlFactory;
                // A log without a stored reason selects the reason with ID 0. If no reason has
                // that ID, the selection stays null.
                if (log._StateReason.HasValue)
                    log._SelectedDeviceStateReason = log._DeviceStateReasons.FirstOrDefault(i => i._ID == log._StateReason);
                else
                    log._SelectedDeviceStateReason = log._DeviceStateReasons.FirstOrDefault(i => i._ID == 0);

                // Each linked user is looked up only when its ID is set, so users that are not
                // linked stay unset.
                if (log._CommentUserID.HasValue)
                    log._CommentUser = PmUser_Ex.Find(space._SqlFactory, log._CommentUserID.Value);

                if (log._StateReasonUserID.HasValue)
                    log._StateReasonUser = PmUser_Ex.Find(space._SqlFactory, log._StateReasonUserID.Value);

                if (log._OverrideShowUserID.HasValue)
                    log._IgnoreUser = PmUser_Ex.Find(space._SqlFactory, log._OverrideShowUserID.Value);

                if (log._ResolvedUserID.HasValue)
                    log._ResolvedUser = PmUser_Ex.Find(space._SqlFactory, log._ResolvedUserID.Value);

                // The editable comment starts as the saved comment, so the popup opens showing the
                // current text.
                log._NewComment = log._Comment;

                return log;
            });

            Space._LoadingDeviceStateExtras = true;
            try
            {
                DeviceStateLog_Ex result = await t;
                // The change notification is raised explicitly after the assignment, so bindings
                // refresh even if the property setter does not notify when the same log is
                // assigned again.
                Space._DeviceStateLogForExtras = log;
                Space.SendPropertyChanged("_DeviceStateLogForExtras");
            }
            finally
            {
                Space._LoadingDeviceStateExtras = false;
            }
        }

        /// <summary>
        /// Closes the popup and restores the filters and lists to enabled at full opacity. The
        /// popup's dragged position is kept for the next opening.
        /// </summary>
        private void CloseExtrasGridBtn_Click(object sender, RoutedEventArgs e)
        {
            Space._DeviceStateLogForExtras = null;
            extrasGrid.Visibility = Visibility.Hidden;
            filtersGrid.IsEnabled = true;
            filtersGrid.Opacity = 1;
            listsGrid.IsEnabled = true;
            listsGrid.Opacity = 1;
        }

        private void SaveExtrasBtn_Click(object sender, RoutedEventArgs e)
        {
            SaveExtrasAsync(Space._DeviceStateLogForExtras);
        }

        /// <summary>
        /// Runs the log's SaveExtras on a worker task and marks the log as saving until it
        /// finishes, whatever the result.
        /// </summary>
        public async void SaveExtrasAsync(DeviceStateLog_Ex log)
        {
            Task<bool> t = Task<bool>.Factory.StartNew(() =>
            {
                return log.SaveExtras();
            });

            log._SavingExtras = true;
            try
            {
                bool result = await t;
                if (result)
                {
                    // After a successful save, the comment user and reason user are shown as the
                    // current user whenever their IDs are set. _HasExtras is then re-notified so
                    // row indicators update.
                    if (log._CommentUserID.HasValue)
                        log._CommentUser = Space._User;

                    if (log._StateReasonUserID.HasValue)
                        log._StateReasonUser = Space._User;

                    log.SendPropertyChanged("_HasExtras");
                }
                else
                {
                    MessageBox.Show("Save has failed. Please try again.", "Save", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
            finally
            {
                log._SavingExtras = false;
            }
        }

        #region ExtrasPopupMoving

        /// <summary>
        /// m_start is the pointer position at mouse down, in dashboardGrid coordinates.
        /// m_startOffset is the popup's translation at that moment. Moves are applied relative to
        /// both.
        /// </summary>
        Point m_start;
        Vector m_startOffset;

        /// <summary>
        /// Pressing on the popup's number text starts a drag. Capturing the mouse keeps move events
        /// coming even when the pointer leaves the text.
        /// </summary>
        private void NoTxtBlock_MouseDown(object sender, MouseButtonEventArgs e)
        {
            m_start = e.GetPosition(dashboardGrid);
            m_startOffset = new Vector(extrasGridTransform.X, extrasGridTransform.Y);
            noTxtBlock.CaptureMouse();
        }

        private void NoTxtBlock_MouseMove(object sender, MouseEventArgs e)
        {
            if (noTxtBlock.IsMouseCaptured)
            {
                Point currentPos = e.GetPosition(tabControl);
                // The popup follows the pointer only while the pointer is inside the tabControl
                // with 50 pixels clear on the left and right, 80 at the top and 100 at the bottom.
                // For example, with a width of 1000, X must stay between 50 and 950. Outside that
                // area the popup stays where it last was.
                if (currentPos.X > 50 && currentPos.X < tabControl.ActualWidth - 50 &&
                    currentPos.Y > 80 && currentPos.Y < tabControl.ActualHeight - 100)
                {
                    // The move is measured in dashboardGrid coordinates, the same frame as
                    // m_start, and added to the starting translation.
                    var v = e.GetPosition(dashboardGrid) - m_start;
                    extrasGridTransform.X = m_startOffset.X + v.X;
                    extrasGridTransform.Y = m_startOffset.Y + v.Y;
                }
            }
        }

        private void NoTxtBlock_MouseUp(object sender, MouseButtonEventArgs e)
        {
            noTxtBlock.ReleaseMouseCapture();
        }

        private void NoTxtBlock_MouseEnter(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.SizeAll;
        }

        private void NoTxtBlock_MouseLeave(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Returns the extras popup to its untranslated position by zeroing both offsets of its
        /// transform.
        /// </summary>
        public void fixExtrasPopupLocation()
        {
            extrasGridTransform.X = 0;
            extrasGridTransform.Y = 0;
        }
        #endregion

        /// <summary>
        /// Result of one load: the request sent, the mapped rows, and statistics that stay null
        /// when the filters rule them out.
        /// </summary>
        private class LoadData
        {
            public List<DeviceStateLog_Ex> logs;
            public DslGeneralStats stats;
            public Workspace.GetDeviceSteLogsRequest request;

            /// <summary>
            /// Logs starts as an empty list, but LoadAsync always replaces it with the mapped rows.
            /// </summary>
            public LoadData()
            {
                logs = new List<DeviceStateLog_Ex>();
            }
        }
    }
}

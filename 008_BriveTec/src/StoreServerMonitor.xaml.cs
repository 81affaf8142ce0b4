/*
 * Shows store server status as a status chart, two further charts keyed "Sync" and "AppUpdated",
 * and a paged list of server rows, 200 per page. Refresh starts three async loads without awaiting
 * them; each runs a Workspace call on a pool thread and then updates the Workspace or the list on
 * the UI thread. Load state is shared through the Workspace held in DataContext: loading flags
 * stop overlapping refreshes, and SetLoadingValueAsync waits on the three chart flags before it
 * re-enables the buttons and filters. The status response gives the timer interval and the row
 * count, and the page count comes from that row count; the paging handlers fetch a single page and
 * cancel any list fetch still running through the shared token source. A DispatcherTimer calls
 * Refresh(true) while auto refresh, kept in Preferences, is on.
 */
using De.TorstenMandelkow.MetroChart;
using MahApps.Metro;
using BriveTec.Helpers;
using BririLor;
using BririLor.MyServices;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Threading;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for StoreServerMonitor.xaml
    /// </summary>
    public partial class StoreServerMonitor : UserControl
    {
        /// <summary>
        /// Token source for list fetches. Loaded replaces it, and the paging handlers cancel it
        /// while a list fetch is running and then replace it, so the older fetch sees cancellation
        /// and leaves the list and controls as they are.
        /// </summary>
        private CancellationTokenSource cts;
        /// <summary>
        /// Created once by DispatcherTimerSetup; its interval is set only at creation, so intervals
        /// from later responses do not change it.
        /// </summary>
        private DispatcherTimer dispatcherTimer;

        /// <summary>
        /// Every handler reads and writes shared state through this Workspace; the cast yields null
        /// when DataContext holds another type.
        /// </summary>
        private Workspace Space
        {
            get { return this.DataContext as Workspace; }
        }

        public StoreServerMonitor()
        {
            InitializeComponent();
            // Loaded fires again each time the control is shown, so the handler must cope with
            // repeated calls.
            this.Loaded += StoreServerMonitor_Loaded;
        }

        /// <summary>
        /// A page left on screen at logout loads the status of the next login's company.
        /// </summary>
        private void Space_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Dispatcher.Invoke runs the check on the UI thread, because the reload touches
            // controls and the change may be raised from another thread.
            if (e.PropertyName == "_LogedIn")
                Dispatcher.Invoke(new Action(() => { if (Space._LogedIn && IsLoaded) StoreServerMonitor_Loaded(this, null); }));
        }

        private void StoreServerMonitor_Loaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps exactly one subscription although Loaded runs on every
            // visit.
            Space.PropertyChanged -= Space_PropertyChanged;
            Space.PropertyChanged += Space_PropertyChanged;
            // The saved preference sets the starting auto refresh state; changing IsChecked also
            // raises the Checked or Unchecked handler, which saves the same value back.
            Preferences prefs = Preferences.GetPrefs();
            if (prefs.StoreServerStatusAutoRefresh == true)
            {
                Space._StoreServerStatusAutoRefresh = true;
                AutoRefreshOption.IsChecked = true;
            }
            else
            {
                Space._StoreServerStatusAutoRefresh = false;
                AutoRefreshOption.IsChecked = false;
            }

            // A fresh source means list fetches started from this load begin uncancelled.
            cts = new CancellationTokenSource();
            // The first load happens only once per login, because _StoreServerStatusResolved
            // is set after the first status response; later visits keep the loaded data until
            // Load, a sort or the timer asks for more.
            if (!Space._StoreServerStatusResolved)
            {
                // Nothing is requested while no country is selected; the group filter is reset to
                // the first group before the first load, and First throws if the group list is
                // empty.
                if (Space._SelectedCountry != null)
                {
                    Space._ServerStatusSelectedStoreGroup = Space._ServerStatusStoreGroups.First();
                    Refresh(false);
                }
            }
        }

        /// <summary>
        /// Skips while a load is already running or the page is not active. The three loads run
        /// side by side; with fromAutoRefresh true the chart and list loading flags are not raised,
        /// so a timer refresh updates data without the loading views.
        /// </summary>
        public void Refresh(bool fromAutoRefresh)
        {
            if (!Space._LoadingServerStatusData)
            {
                if (Space._StoreServerStatusPageActive)
                {
                    LoadStatusDataAsync(Space, fromAutoRefresh);
                    LoadSyncChartsAsync(Space, true, fromAutoRefresh);
                    LoadAppUpdatedChartsAsync(Space, true, fromAutoRefresh);
                }
            }
        }

        private void ExpandChartsBtn_Click(object sender, RoutedEventArgs e)
        {
            // Toggles between all charts and the compact chart grid; the caption names the action
            // the next click performs.
            if (Space._ServerChartGridAll == false)
            {
                Space._ServerChartGridAll = true;
                ExpandIcon.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/expand.png", UriKind.Relative));
                ExpandText.Text = "Collapse";
            }
            else
            {
                Space._ServerChartGridAll = false;
                ExpandIcon.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/collapse.png", UriKind.Relative));
                ExpandText.Text = "Expand";
            }
        }

        private void StoreCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Closes the drop-down that hosts the combo once a store is picked.
            StoreDropBtn.IsOpen = false;
        }

        private void StoreGroupCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            StoreGroupDropBtn.IsOpen = false;
        }

        private void LoadStatusData_Click(object sender, RoutedEventArgs e)
        {
            Refresh(false);
        }

        /// <summary>
        /// The status request starts on a pool thread before the controls are disabled. Being async
        /// void, this cannot be awaited, and an exception from the task is rethrown on the UI
        /// thread.
        /// </summary>
        public async void LoadStatusDataAsync(Workspace Space, bool fromAutoRefresh)
        {
            Task<StoreServerStatusResponse> t = Task<StoreServerStatusResponse>.Factory.StartNew(() => Space.GetStoreServerStatusResponse());
            LoadStatusData.IsEnabled = false;
            LoadStatusData.Opacity = 0.5;
            FiltersControl.IsEnabled = false;
            FiltersControl.Opacity = 0.5;
            ClearFiltersBtn.IsEnabled = false;
            ClearFiltersBtn.Opacity = 0.5;

            // Stays true until SetLoadingValueAsync sees all three chart flags cleared; meanwhile
            // Refresh and header sorting do nothing.
            Space._LoadingServerStatusData = true;
            if (!fromAutoRefresh)
            {
                Space._LoadingServerStatusChart = true;
                Space._LoadingServerStatusDataList = true;
            }

            try
            {
                var result = await t;
                // Set even when the result is null, so a later Loaded does not repeat the first
                // load.
                Space._StoreServerStatusResolved = true;
                if (result != null)
                {
                    // _Interval is a string read as milliseconds by the timer; a non-numeric value
                    // makes int.Parse throw, which skips the rest, though the finally still runs.
                    int interval = int.Parse(result._Interval);
                    DispatcherTimerSetup(interval);
                    Space.LoadServerStatusChart(result);
                    // A page holds 200 rows: a count of 450 gives ceiling(450 / 200) = 3 pages,
                    // the last holding 50. The decimal cast keeps the fraction, where integer
                    // division would give 2.
                    if (result._FetchCount > 200)
                    {
                        Space._StoreServerStatusHasPaging = true;
                        Space._StoreServerStatusNumOfPages = (int)(Math.Ceiling((decimal)result._FetchCount / 200));
                    }
                    else
                    {
                        Space._StoreServerStatusHasPaging = false;
                    }
                    // A full reload always returns to page 1.
                    Space._StoreServerStatusActivePage = 1;
                    Space._StoreServerFetchCount = result._FetchCount;
                    Space._StoreServerStatusInterval = result._Interval;
                    // FromReload true passes the response's _Time and startIndex 0 straight to the
                    // fetch, so no second status request is made.
                    FetchStoreServerStatusAsync(Space, result._Time, 0, 200, true, cts.Token, fromAutoRefresh);
                }
            }
            finally
            {
                // The two other chart loads clear their own flags in their finally blocks;
                // SetLoadingValueAsync waits for all three.
                Space._LoadingServerStatusChart = false;
                SetLoadingValueAsync(Space);
            }
        }

        /// <summary>
        /// Loads one page of rows into the list. With FromReload true the given time and startIndex
        /// are used as passed; with false a new status response is requested first and time, row
        /// count and startIndex are taken from it and the active page, replacing the passed values.
        /// count is used in both cases.
        /// </summary>
        public async void FetchStoreServerStatusAsync(Workspace Space, DateTime time, int startIndex, int count, bool FromReload, CancellationToken ct, bool fromAutoRefresh)
        {
            Task<ObservableCollection<StoreServerStatus_Ex>> t = Task<ObservableCollection<StoreServerStatus_Ex>>.Factory.StartNew(() =>
            {
                ObservableCollection<StoreServerStatus_Ex> data = new ObservableCollection<StoreServerStatus_Ex>();
                if (!FromReload)
                {
                    StoreServerStatusResponse result = Space.GetStoreServerStatusResponse();
                    if (result != null)
                    {
                        time = result._Time;
                        Space._StoreServerStatusInterval = result._Interval;
                        Space._StoreServerFetchCount = result._FetchCount;
                        int _NumOfPages = (int)(Math.Ceiling((decimal)result._FetchCount / 200));
                        // Clamps the page when the row count has shrunk: active page 4 with 450
                        // rows gives 3 pages, so page 3 and startIndex (3 - 1) * 200 = 400.
                        if (Space._StoreServerStatusActivePage > _NumOfPages)
                        {
                            Space._StoreServerStatusActivePage = _NumOfPages;
                        }

                        startIndex = (Space._StoreServerStatusActivePage - 1) * 200;
                        data = Space.FetchStoreServerStatus(time, startIndex, count);
                    }
                    // When the status response is null an empty collection comes back.
                    return data;
                }
                else
                {
                    data = Space.FetchStoreServerStatus(time, startIndex, count);
                    return data;
                }
            }, ct);

            // A manual fetch raises the list loading flag; an auto refresh instead only disables
            // the controls.
            if (!fromAutoRefresh)
            {
                Space._LoadingServerStatusDataList = true;
            }
            else
            {
                LoadStatusData.IsEnabled = false;
                LoadStatusData.Opacity = 0.5;
                FiltersControl.IsEnabled = false;
                FiltersControl.Opacity = 0.5;
                ClearFiltersBtn.IsEnabled = false;
                ClearFiltersBtn.Opacity = 0.5;
            }

            try
            {
                ObservableCollection<StoreServerStatus_Ex> result = new ObservableCollection<StoreServerStatus_Ex>();
                result = await t;
                // Paging visibility is recomputed from the row count, which the non-reload path
                // may just have updated.
                if (Space._StoreServerFetchCount > 200)
                {
                    Space._StoreServerStatusHasPaging = true;
                }
                else
                {
                    Space._StoreServerStatusHasPaging = false;
                }
                // A cancelled fetch leaves the list untouched, so an older page never replaces the
                // result of a newer request.
                if (result != null && !ct.IsCancellationRequested)
                {
                    list.ItemsSource = result;
                }
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                // Only a fetch that was not cancelled re-enables the controls; the cancelling
                // handler has already started a newer fetch that does this when it ends.
                if (!ct.IsCancellationRequested)
                {
                    Space._LoadingServerStatusDataList = false;
                    LoadStatusData.IsEnabled = true;
                    LoadStatusData.Opacity = 1;
                    FiltersControl.IsEnabled = true;
                    FiltersControl.Opacity = 1;
                    ClearFiltersBtn.IsEnabled = true;
                    ClearFiltersBtn.Opacity = 1;
                }
            }
        }

        /// <summary>
        /// A pool thread loops until the sync, status and app-updated chart flags are all false,
        /// then the load is marked finished and the controls are re-enabled. The non-short-circuit
        /// | reads all three flags on every pass.
        /// </summary>
        public async void SetLoadingValueAsync(Workspace Space)
        {
            Task<bool> t = Task<bool>.Factory.StartNew(() =>
            {
                while (Space._LoadingServerSyncChart | Space._LoadingServerStatusChart | Space._LoadingServerAppUpdatedChart)
                {

                }
                return true;
            });

            try
            {
                bool result = await t;
            }
            finally
            {
                Space._LoadingServerStatusData = false;
                LoadStatusData.IsEnabled = true;
                LoadStatusData.Opacity = 1;
                FiltersControl.IsEnabled = true;
                FiltersControl.Opacity = 1;
                ClearFiltersBtn.IsEnabled = true;
                ClearFiltersBtn.Opacity = 1;
            }
        }

        /// <summary>
        /// Requests the "Sync" chart data on a pool thread. ShowLoad and fromAutoRefresh only
        /// decide whether the loading flag is raised; the finally clears it in every case,
        /// including a failed request, so SetLoadingValueAsync can end.
        /// </summary>
        public async void LoadSyncChartsAsync(Workspace Space, bool ShowLoad, bool fromAutoRefresh)
        {
            Task<StoreServerStatusChartsResponse> t = Task<StoreServerStatusChartsResponse>.Factory.StartNew(() => Space.GetServerStatusChartData("Sync"));
            if (ShowLoad && !fromAutoRefresh)
                Space._LoadingServerSyncChart = true;
            try
            {
                var result = await t;
                Space.LoadServerStatusChartsDetails(result, "Sync");
            }
            finally
            {
                Space._LoadingServerSyncChart = false;
            }
        }

        /// <summary>
        /// Same flow as the sync charts, for the "AppUpdated" key and its own loading flag.
        /// </summary>
        public async void LoadAppUpdatedChartsAsync(Workspace Space, bool ShowLoad, bool fromAutoRefresh)
        {
            Task<StoreServerStatusChartsResponse> t = Task<StoreServerStatusChartsResponse>.Factory.StartNew(() => Space.GetServerStatusChartData("AppUpdated"));
            if (ShowLoad && !fromAutoRefresh)
                Space._LoadingServerAppUpdatedChart = true;
            try
            {
                var result = await t;
                Space.LoadServerStatusChartsDetails(result, "AppUpdated");
            }
            finally
            {
                Space._LoadingServerAppUpdatedChart = false;
            }
        }

        /// <summary>
        /// Clears all six status filters and the store. The group goes to null before the first
        /// group, so it changes value even when the first group was already selected.
        /// </summary>
        private void ClearFiltersBtn_Click(object sender, RoutedEventArgs e)
        {
            Space._ServerStatusOnline = false;
            Space._ServerStatusOffline = false;

            Space._ServerStatusSynced = false;
            Space._ServerStatusNoSynced = false;

            Space._ServerAppUpdated = false;
            Space._ServerAppNotUpdated = false;

            Space._ServerStatusSelectedStore = null;

            Space._ServerStatusSelectedStoreGroup = null;
            Space._ServerStatusSelectedStoreGroup = Space._ServerStatusStoreGroups.First();
        }

        private void AutoRefreshOption_Checked(object sender, RoutedEventArgs e)
        {
            // Saves the choice so the next Loaded restores it, and sets the Workspace flag that
            // each timer tick checks.
            Preferences prefs = Preferences.GetPrefs();
            prefs.StoreServerStatusAutoRefresh = true;
            Preferences.SavePrefs(prefs);
            Space._StoreServerStatusAutoRefresh = true;
        }

        private void AutoRefreshOption_Unchecked(object sender, RoutedEventArgs e)
        {
            Preferences prefs = Preferences.GetPrefs();
            prefs.StoreServerStatusAutoRefresh = false;
            Preferences.SavePrefs(prefs);
            Space._StoreServerStatusAutoRefresh = false;
        }

        /// <summary>
        /// Only the first call creates and starts the timer; a later call restarts a stopped timer
        /// but keeps the first interval. An _Interval of "30000" gives a tick every 30 seconds.
        /// </summary>
        public void DispatcherTimerSetup(int millis)
        {
            if (dispatcherTimer == null)
            {
                dispatcherTimer = new DispatcherTimer();
                dispatcherTimer.Tick += dispatcherTimer_Tick;
                dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, millis);
                dispatcherTimer.Start();
            }
            else if (dispatcherTimer != null && !dispatcherTimer.IsEnabled)
            {
                dispatcherTimer.Start();
            }

        }

        private void dispatcherTimer_Tick(object sender, object e)
        {
            // The flag is checked on every tick, so unchecking auto refresh pauses refreshes while
            // the timer keeps running; Refresh still skips while a load runs or the page is
            // inactive.
            if (Space._StoreServerStatusAutoRefresh)
            {
                Refresh(true);
            }
        }

        private void ImageHelp_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            HelpPopup.IsOpen = true;
        }

        private void ImageHelp_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            HelpPopup.IsOpen = false;
        }

        /// <summary>
        /// A header click sorts by the column whose header Grid has a Name; AppVersion and IP are
        /// not sorted. The current column flips direction and a new column starts ascending. All
        /// eight sort state properties are notified so every header can update, then a full reload
        /// fetches the sorted rows. Any exception, such as a click whose source is not a column
        /// header, is swallowed.
        /// </summary>
        private void list_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Ignored while a load is running.
                if (!Space._LoadingServerStatusData)
                {
                    GridViewColumnHeader column = (e.OriginalSource as GridViewColumnHeader);
                    Object ob = column.Column.Header;

                    if (ob is Grid)
                    {
                        String field = (ob as Grid).Name;

                        if (!String.IsNullOrEmpty(field))
                        {
                            if (field != "AppVersion" && field != "IP")
                            {
                                if (Space._StoreServerSortColumnSelectedItem._column.ToString() != field)
                                {
                                    Space._StoreServerSortColumnSelectedItem._ascending = true;
                                    Space._StoreServerSortColumnSelectedItem._column = field;
                                }
                                else
                                {
                                    Space._StoreServerSortColumnSelectedItem._ascending = !Space._StoreServerSortColumnSelectedItem._ascending;
                                    Space._StoreServerSortColumnSelectedItem._column = field;
                                }

                                Space.SendPropertyChanged("_ServerStatusSortState");
                                Space.SendPropertyChanged("_ServerStoreSortState");
                                Space.SendPropertyChanged("_ServerSyncedSortState");
                                Space.SendPropertyChanged("_ServerAppUpdatedSortState");
                                Space.SendPropertyChanged("_ServerLastOnlineSortState");
                                Space.SendPropertyChanged("_ServerCpuSortState");
                                Space.SendPropertyChanged("_ServerRamSortState");
                                Space.SendPropertyChanged("_ServerSpaceSortState");

                                Refresh(false);
                            }
                        }

                    }
                }

            }
            catch
            {

            }
        }

        private void ActivePageText_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            // Setting Handled rejects the typed text, so it never reaches the page box.
            e.Handled = !IsTextAllowed(e.Text);
        }

        private static bool IsTextAllowed(string text)
        {
            // The pattern is not anchored, so it matches any text that contains at least one
            // digit.
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("[0-9]+");
            return regex.IsMatch(text);
        }

        /// <summary>
        /// On Return the typed page is parsed, raised to 1 if lower and capped at the page count,
        /// then fetched. With 3 pages, typing 7 gives page 3 and startIndex (3 - 1) * 200 = 400.
        /// Text that does not parse is ignored.
        /// </summary>
        private void ActivePageText_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                int page;
                if (!int.TryParse(ActivePageText.Text, out page))
                {
                    return;
                }
                if (page < 1)
                {
                    page = 1;
                }
                Space._StoreServerStatusActivePage = page;
                if (Space._StoreServerStatusActivePage > Space._StoreServerStatusNumOfPages)
                {
                    Space._StoreServerStatusActivePage = Space._StoreServerStatusNumOfPages;
                }

                // Both branches fetch the same way; no fetch happens only when the capped page is
                // not above 1 and not below the page count, as with a single page.
                if (Space._StoreServerStatusActivePage < Space._StoreServerStatusNumOfPages)
                {
                    int _startIndex = 0;
                    if (Space._StoreServerStatusActivePage == 1)
                    {
                        _startIndex = 0;
                    }
                    else
                    {
                        _startIndex = (Space._StoreServerStatusActivePage - 1) * 200;
                    }

                    // Cancels a list fetch still running before the new one starts, so the older
                    // result is dropped.
                    if (Space._LoadingServerStatusDataList)
                    {
                        cts.Cancel();
                    }
                    cts = new CancellationTokenSource();

                    // With FromReload false the fetch asks for a fresh status response and
                    // recomputes startIndex from the active page, so DateTime.Now and _startIndex
                    // passed here are replaced.
                    FetchStoreServerStatusAsync(Space, DateTime.Now, _startIndex, 200, false, cts.Token, false);
                }
                else if (Space._StoreServerStatusActivePage > 1)
                {
                    int _startIndex = 0;
                    if (Space._StoreServerStatusActivePage == 1)
                    {
                        _startIndex = 0;
                    }
                    else
                    {
                        _startIndex = (Space._StoreServerStatusActivePage - 1) * 200;
                    }

                    if (Space._LoadingServerStatusDataList)
                    {
                        cts.Cancel();
                    }
                    cts = new CancellationTokenSource();

                    FetchStoreServerStatusAsync(Space, DateTime.Now, _startIndex, 200, false, cts.Token, false);
                }


            }
        }

        private void PreviousPage_Click(object sender, RoutedEventArgs e)
        {
            // Steps back one page when not on page 1; page 2 becomes page 1 with startIndex 0.
            if (Space._StoreServerStatusActivePage > 1)
            {
                Space._StoreServerStatusActivePage = Space._StoreServerStatusActivePage - 1;
                int _startIndex = 0;
                if (Space._StoreServerStatusActivePage == 1)
                {
                    _startIndex = 0;
                }
                else
                {
                    _startIndex = (Space._StoreServerStatusActivePage - 1) * 200;
                }
                if (Space._LoadingServerStatusDataList)
                {
                    cts.Cancel();
                }
                cts = new CancellationTokenSource();

                FetchStoreServerStatusAsync(Space, DateTime.Now, _startIndex, 200, false, cts.Token, false);
            }
        }

        private void NextPage_Click(object sender, RoutedEventArgs e)
        {
            // Steps forward one page while below the page count; page 1 of 3 becomes page 2 with
            // startIndex 200.
            if (Space._StoreServerStatusActivePage < Space._StoreServerStatusNumOfPages)
            {
                Space._StoreServerStatusActivePage = Space._StoreServerStatusActivePage + 1;
                int _startIndex = 0;
                if (Space._StoreServerStatusActivePage == 1)
                {
                    _startIndex = 0;
                }
                else
                {
                    _startIndex = (Space._StoreServerStatusActivePage - 1) * 200;
                }

                if (Space._LoadingServerStatusDataList)
                {
                    cts.Cancel();
                }
                cts = new CancellationTokenSource();

                FetchStoreServerStatusAsync(Space, DateTime.Now, _startIndex, 200, false, cts.Token, false);
            }
        }
    }
}

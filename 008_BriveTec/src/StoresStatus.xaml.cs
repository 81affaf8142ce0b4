/*
 * Runs a status page for stores and devices: it loads a status summary, five status charts and a
 * paged list of device positions, all into the shared Workspace that the XAML binds to. Refresh
 * starts every load as a background task without awaiting it, and Workspace loading flags keep a
 * second refresh from starting and keep the buttons and filters disabled until the loads finish.
 * The status response sets the auto-refresh timer and the paging, at 200 rows a page, and then
 * fetches the first page. The paging handlers share one CancellationTokenSource, so a superseded
 * fetch cannot overwrite the list. The remaining handlers open store and device popups, copy
 * IMEIs, sort by column, toggle the charts and export to Excel.
 */
using BriveTec.Helpers;
using BririLor;
using MyServices = BririLor.MyServices;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for StoresStatus.xaml
    /// </summary>
    public partial class StoresStatus : UserControl
    {

        /// <summary>
        /// Resolved from DataContext on every access, so it follows the current binding; it is null
        /// while DataContext is not a Workspace.
        /// </summary>
        private Workspace Space { get { return this.DataContext as Workspace; } }

        /// <summary>
        /// Closes the store drop-down once a store is picked; a selection cleared to null, as
        /// ClearFiltersBtn_Click does, leaves the drop-down as it is.
        /// </summary>
        private void StoreCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (StoreCombo.SelectedItem != null) StoreDropBtn.IsOpen = false;
        }

        /// <summary>
        /// Same rule for the store group drop-down.
        /// </summary>
        private void StoreGroupCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (StoreGroupCombo.SelectedItem != null) StoreGroupDropBtn.IsOpen = false;
        }

        /// <summary>
        /// Same rule for the device drop-down.
        /// </summary>
        private void DeviceCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (DeviceCombo.SelectedItem != null) DeviceDropBtn.IsOpen = false;
        }

        /// <summary>
        /// Same rule for the device group drop-down.
        /// </summary>
        private void DeviceGroupCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (DeviceGroupCombo.SelectedItem != null) DeviceGroupDropBtn.IsOpen = false;
        }

        /// <summary>
        /// Same rule for the spot drop-down.
        /// </summary>
        private void SpotCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (SpotCombo.SelectedItem != null) SpotDropBtn.IsOpen = false;
        }
        /// <summary>
        /// Resets every status, app update, connection and CEC filter flag and clears the store,
        /// device and spot selections; nothing here calls Refresh, so the cleared filters apply on
        /// the next load.
        /// </summary>
        private void ClearFiltersBtn_Click(object sender, RoutedEventArgs e)
        {
            Space._StatusOnline = false;
            Space._StatusOffline = false;

            Space._StatusSynced = false;
            Space._StatusNoSynced = false;
            Space._StatusNoSynced = false;

            Space._StatusCharging = false;
            Space._StatusNotCharging = false;

            Space._StatusSpApplied = false;
            Space._StatusSpNotApplied = false;
            Space._StatusSpChangedFromButler = false;

            Space._StatusClosed = false;
            Space._StatusUnlocked = false;
            Space._StatusShow = false;
            Space._StatusProtect = false;
            Space._StatusSleeping = false;
            Space._StatusAlarming = false;

            Space._AppUpdated = false;
            Space._AppNotUpdated = false;

            Space._ConnectionWiFi = false;
            Space._ConnectionEthernet = false;
            Space._Connection2G = false;
            Space._Connection3G = false;
            Space._Connection4G = false;

            Space._CecOn = false;
            Space._CecOff = false;
            Space._CecStandby = false;
            Space._CecUnknown = false;

            Space._StatusSelectedDevice = null;
            Space._StatusSelectedDeviceGroup = null;
            // The group selections end on the first entry of their lists rather than staying null;
            // First throws if a list is empty.
            Space._StatusSelectedDeviceGroup = Space._StatusDeviceGroups.First();
            Space._StatusSelectedStore = null;
            Space._StatusSelectedStoreGroup = null;
            Space._StatusSelectedStoreGroup = Space._StatusStoreGroups.First();
            Space._StatusSelectedSpot = null;
        }

        /// <summary>
        /// Loaded and Unloaded run each time the control enters or leaves the visual tree, so
        /// StoresStatus_Loaded can run many times for one instance.
        /// </summary>
        public StoresStatus()
        {
            InitializeComponent();
            this.Loaded += (sender, e) => StoresStatus_Loaded(sender, e);
            this.Unloaded += (sender, e) => StoresStatus_Unloaded(sender, e);
        }

        private void StoresStatus_Unloaded(object sender, RoutedEventArgs e)
        {
            // The timer keeps running, but dispatcherTimer_Tick checks this flag, so auto refresh
            // pauses while the page is off screen.
            Space._StatusPageActive = false;
        }

        /// <summary>
        /// A page left on screen at logout loads the status of the next login's company.
        /// </summary>
        private void Space_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // PropertyChanged may be raised off the UI thread, so the check and the reload go
            // through Dispatcher.Invoke; IsLoaded limits the reload to a page that is currently
            // shown, and the null event args are never read by StoresStatus_Loaded.
            if (e.PropertyName == "_LogedIn")
                Dispatcher.Invoke(new Action(() => { if (Space._LogedIn && IsLoaded) StoresStatus_Loaded(this, null); }));
        }

        private void StoresStatus_Loaded(object sender, RoutedEventArgs e)
        {
            Preferences prefs = Preferences.GetPrefs();
            if (Space != null && prefs != null)
            {
                // Removing the handler before adding it keeps a single subscription, although this
                // method runs on every Loaded and on every login.
                Space.PropertyChanged -= Space_PropertyChanged;
                Space.PropertyChanged += Space_PropertyChanged;
                Space._StatusPageActive = true;
                // The saved preference drives both the Workspace flag and the checkbox; when
                // IsChecked changes, WPF raises AutoRefreshOption_Checked or _Unchecked, and that
                // handler writes the same value back to preferences.
                if (prefs.StoreStatusAutoRefresh)
                {
                    Space._StatusAutoRefresh = true;
                    AutoRefreshOption.IsChecked = true;
                }
                else
                {
                    Space._StatusAutoRefresh = false;
                    AutoRefreshOption.IsChecked = false;
                }

                if (prefs._ShowDashboardStoresCharts)
                {
                    // An Auto width lets the chart column size to its content, and 20 pixels
                    // narrows it to a strip; the expand button is shown only while the charts are.
                    GraphColumn.Width = new GridLength(0, GridUnitType.Auto);
                    HideChartsText.Text = "Hide charts";
                    Preferences.SavePrefs(prefs);
                    ExpandChartsBtn.Visibility = Visibility.Visible;
                }
                else
                {
                    GraphColumn.Width = new GridLength(20, GridUnitType.Pixel);
                    HideChartsText.Text = "Show charts";
                    Preferences.SavePrefs(prefs);
                    ExpandChartsBtn.Visibility = Visibility.Collapsed;
                }

                // A fresh source is made for each load; the paging handlers cancel and replace it
                // later, and the first page fetch takes its token from here.
                cts = new CancellationTokenSource();
                // The first data load happens once per login; returning to the page reuses the
                // resolved data until a manual search or auto refresh.
                if (!Space._StoreStatusResolved && Space._SelectedCountry != null)
                {
                    // Before the first load, both group filters default to the first entry, so the
                    // initial query is made with a group selected.
                    Space._StatusSelectedStoreGroup = Space._StatusStoreGroups.First();
                    Space._StatusSelectedDeviceGroup = Space._StatusDeviceGroups.First();
                    Refresh(false);
                }
            }
        }

        public void Refresh(bool fromAutoRefresh)
        {
            // LoadStatusDataAsync sets _LoadingStatusData before its first await, so the flag is
            // already true when this call returns; a timer tick or click that arrives before
            // SetLoadingValueAsync clears it does nothing.
            if (!Space._LoadingStatusData)
            {
                // Load
                LoadStatusDataAsync(Space, fromAutoRefresh);
                // Each chart load runs on its own task with ShowLoad true and is not awaited, so
                // all five charts load at the same time as the status data.
                LoadSyncChartsAsync(Space, true, fromAutoRefresh);
                LoadBatteryChartsAsync(Space, true, fromAutoRefresh);
                LoadSpChartsAsync(Space, true, fromAutoRefresh);
                LoadModeChartsAsync(Space, true, fromAutoRefresh);
                LoadAppUpdatedChartsAsync(Space, true, fromAutoRefresh);
            }
        }
        private void LoadStatusData_Click(object sender, RoutedEventArgs e)
        {
            Refresh(false);
        }

        /// <summary>
        /// GetStatusResponse runs on a thread-pool task while the UI thread disables the controls;
        /// a manual load also raises the chart and list spinner flags, but an auto refresh leaves
        /// them off so the view does not flash.
        /// </summary>
        public async void LoadStatusDataAsync(Workspace Space, bool fromAutoRefresh)
        {
            var t = Task<MyServices.StoreStatusResponse>.Factory.StartNew(() =>
            {
                return Space.GetStatusResponse();
            });
            LoadStatusData.IsEnabled = false;
            LoadStatusData.Opacity = 0.5;
            FiltersControl.IsEnabled = false;
            FiltersControl.Opacity = 0.5;
            ClearFiltersBtn.IsEnabled = false;
            ClearFiltersBtn.Opacity = 0.5;

            Space._LoadingStatusData = true;
            if (!fromAutoRefresh)
            {
                Space._LoadingStatusChart = true;
                Space._LoadingStatusDataList = true;
            }
            try
            {
                var result = await t;
                // Marked resolved even when the result is null, so coming back to the page does
                // not trigger another automatic first load.
                Space._StoreStatusResolved = true;
                if (result != null)
                {
                    // The interval string is read as milliseconds, and int.Parse throws on
                    // non-numeric text; DispatcherTimerSetup applies it only when it first creates
                    // the timer.
                    int interval = int.Parse(result._Interval);
                    DispatcherTimerSetup(interval);
                    Space.LoadStatusChart(result);
                    // Paging uses 200 rows per page and decimal division so the ceiling is not
                    // lost to integer division: for example, 450 rows gives Math.Ceiling(2.25) = 3
                    // pages, covering rows 0-199, 200-399 and 400-449.
                    if (result._FetchCount > 200)
                    {
                        Space._HasPaging = true;
                        Space._NumOfPages = (int)Math.Ceiling(result._FetchCount / (decimal)200);
                    }
                    else
                    {
                        Space._HasPaging = false;
                    }
                    // Each reload returns to page 1, and the fetch below passes FromReload true,
                    // so it reuses result._Time and does not ask for the status a second time.
                    Space._ActivePage = 1;
                    Space._FetchCount = result._FetchCount;
                    Space._Interval = result._Interval;

                    FetchPositionsAsync(Space, result._Time, 0, 200,
                        true, cts.Token, fromAutoRefresh);
                }
                else
                {
                }
            }
            finally
            {
                // This runs whether the status call succeeds or fails; SetLoadingValueAsync waits
                // for the chart flags and then re-enables the controls.
                Space._LoadingStatusChart = false;
                SetLoadingValueAsync(Space);
            }
        }

        /// <summary>
        /// With FromReload true, the given time and startIndex are used as passed. With FromReload
        /// false, the status is fetched again and its time and fetch count replace the arguments;
        /// the active page is clamped to the new page count and startIndex is rebuilt from it. For
        /// example, with active page 4 and a new fetch count of 500, there are 3 pages, so the page
        /// becomes 3 and startIndex 400.
        /// </summary>
        public async void FetchPositionsAsync(Workspace Space, DateTime time, int startIndex, int count,
            bool FromReload, CancellationToken ct, bool fromAutoRefresh)
        {
            // The token passed to StartNew only stops the task from starting if it is already
            // cancelled; if that happens, awaiting the task throws the OperationCanceledException
            // caught below.
            var t = Task<ObservableCollection<Position_Ex>>.Factory.StartNew(() =>
            {
                ObservableCollection<Position_Ex> result = new ObservableCollection<Position_Ex>();
                if (!FromReload)
                {
                    Space.GetMaxAppVersionsForStoreMonitor();
                    var statusResult = Space.GetStatusResponse();
                    if (statusResult != null)
                    {
                        time = statusResult._Time;
                        Space._UpdateStatusUiChartResult = statusResult;
                        Space._Interval = statusResult._Interval;
                        Space._FetchCount = statusResult._FetchCount;
                        int pages = (int)Math.Ceiling(statusResult._FetchCount / (decimal)200);
                        if (Space._ActivePage > pages)
                        {
                            Space._ActivePage = pages;
                        }
                        startIndex = (Space._ActivePage - 1) * 200;
                        result = Space.FetchStatusPositions(time, startIndex, count);
                    }
                    return result;
                }
                else
                {
                    Space.GetMaxAppVersionsForStoreMonitor();
                    result = Space.FetchStatusPositions(time, startIndex, count);
                    return result;
                }
            }, ct);
            // Manual fetches show the list spinner; auto-refresh fetches instead only disable the
            // controls until the finally block below.
            if (!fromAutoRefresh)
            {
                Space._LoadingStatusDataList = true;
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
                var positions = new ObservableCollection<Position_Ex>();
                positions = await t;
                // Only the paging flag is set here; _NumOfPages is taken from the last
                // LoadStatusDataAsync.
                if (Space._FetchCount > 200)
                {
                    Space._HasPaging = true;
                }
                else
                {
                    Space._HasPaging = false;
                }

                // A fetch whose token was cancelled by a later page change drops its rows, so a
                // slower earlier request cannot replace the list the user asked for next.
                if (positions != null && !ct.IsCancellationRequested)
                {
                    list.ItemsSource = positions;
                }
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                // A cancelled fetch leaves the controls to the fetch that replaced it.
                if (!ct.IsCancellationRequested)
                {
                    Space._LoadingStatusDataList = false;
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
        /// A background task polls the Workspace flags for the sync, battery, Sp, mode and status
        /// charts until all are false. The finally block then clears _LoadingStatusData, which lets
        /// Refresh run again, and re-enables the controls.
        /// </summary>
        public async void SetLoadingValueAsync(Workspace Space)
        {
            var t = Task<bool>.Factory.StartNew(() =>
            {
                while (Space._LoadingSyncChart | Space._LoadingBatteryChart | Space._LoadingSpChart |
                    Space._LoadingModeChart | Space._LoadingStatusChart)
                {
                }
                return true;
            });
            try
            {
                var result = await t;
            }
            finally
            {
                Space._LoadingStatusData = false;
                LoadStatusData.IsEnabled = true;
                LoadStatusData.Opacity = 1;
                FiltersControl.IsEnabled = true;
                FiltersControl.Opacity = 1;
                ClearFiltersBtn.IsEnabled = true;
                ClearFiltersBtn.Opacity = 1;
            }
        }

        /// <summary>
        /// Every chart loader follows the same pattern: GetStatusChartData runs on a task under a
        /// chart key, the spinner flag is raised only for a manual load, and the finally block
        /// always clears the flag so SetLoadingValueAsync can finish even when loading throws.
        /// </summary>
        public async void LoadSyncChartsAsync(Workspace Space, bool ShowLoad, bool fromAutoRefresh)
        {
            var t = Task<MyServices.StoreStatusChartsResponse>.Factory.StartNew(() =>
            {
                return Space.GetStatusChartData("Sync");
            });
            if (ShowLoad && !fromAutoRefresh) Space._LoadingSyncChart = true;
            try
            {
                var result = await t;
                Space.LoadStatusChartsDetails(result, "Sync");
            }
            finally
            {
                Space._LoadingSyncChart = false;
            }
        }

        /// <summary>
        /// Same pattern under the "AppUpdated" key, with its own _LoadingAppUpdatedChart flag.
        /// </summary>
        public async void LoadAppUpdatedChartsAsync(Workspace Space, bool ShowLoad, bool fromAutoRefresh)
        {
            var t = Task<MyServices.StoreStatusChartsResponse>.Factory.StartNew(() =>
            {
                return Space.GetStatusChartData("AppUpdated");
            });
            if (ShowLoad && !fromAutoRefresh) Space._LoadingAppUpdatedChart = true;
            try
            {
                var result = await t;
                Space.LoadStatusChartsDetails(result, "AppUpdated");
            }
            finally
            {
                Space._LoadingAppUpdatedChart = false;
            }
        }

        /// <summary>
        /// Same pattern under the "Battery" key; its flag is one of those SetLoadingValueAsync
        /// waits on.
        /// </summary>
        public async void LoadBatteryChartsAsync(Workspace Space, bool ShowLoad, bool fromAutoRefresh)
        {
            var t = Task<MyServices.StoreStatusChartsResponse>.Factory.StartNew(() =>
            {
                return Space.GetStatusChartData("Battery");
            });
            if (ShowLoad && !fromAutoRefresh) Space._LoadingBatteryChart = true;
            try
            {
                var result = await t;
                Space.LoadStatusChartsDetails(result, "Battery");
            }
            finally
            {
                Space._LoadingBatteryChart = false;
            }
        }

        /// <summary>
        /// Same pattern under the "Sp" key; its flag is one of those SetLoadingValueAsync waits on.
        /// </summary>
        public async void LoadSpChartsAsync(Workspace Space, bool ShowLoad, bool fromAutoRefresh)
        {
            var t = Task<MyServices.StoreStatusChartsResponse>.Factory.StartNew(() =>
            {
                return Space.GetStatusChartData("Sp");
            });
            if (ShowLoad && !fromAutoRefresh) Space._LoadingSpChart = true;
            try
            {
                var result = await t;
                Space.LoadStatusChartsDetails(result, "Sp");
            }
            finally
            {
                Space._LoadingSpChart = false;
            }
        }

        /// <summary>
        /// Same pattern under the "Mode" key; its flag is one of those SetLoadingValueAsync waits
        /// on.
        /// </summary>
        public async void LoadModeChartsAsync(Workspace Space, bool ShowLoad, bool fromAutoRefresh)
        {
            var t = Task<MyServices.StoreStatusChartsResponse>.Factory.StartNew(() =>
            {
                return Space.GetStatusChartData("Mode");
            });
            if (ShowLoad && !fromAutoRefresh) Space._LoadingModeChart = true;
            try
            {
                var result = await t;
                Space.LoadStatusChartsDetails(result, "Mode");
            }
            finally
            {
                Space._LoadingModeChart = false;
            }
        }

        private void CopyImeiBtn_Click(object sender, RoutedEventArgs e)
        {
            // The button's DataContext is the Position_Ex of its list row; a row without an IMEI
            // copies nothing.
            Position_Ex pos = (sender as Button).DataContext as Position_Ex;
            if (pos != null && pos._Imei != null)
            {
                System.Windows.Clipboard.SetText(pos._Imei);
            }
        }

        private void ExpandChartsBtn_Click(object sender, RoutedEventArgs e)
        {
            // Flips _ChartGridAll and swaps the button's icon and label each time, so consecutive
            // clicks alternate between the two states.
            if (!Space._ChartGridAll)
            {
                Space._ChartGridAll = true;
                ExpandIcon.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/expand.png", UriKind.Relative));
                ExpandText.Text = "Collapse";
            }
            else
            {
                Space._ChartGridAll = false;
                ExpandIcon.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/collapse.png", UriKind.Relative));
                ExpandText.Text = "Expand";
            }
        }

        private void ImageHelp_MouseEnter(object sender, MouseEventArgs e)
        {
            // The help popup stays open only while the pointer is over the help image.
            HelpPopup.IsOpen = true;
        }

        private void ImageHelp_MouseLeave(object sender, MouseEventArgs e)
        {
            HelpPopup.IsOpen = false;
        }

        private void NextPage_Click(object sender, RoutedEventArgs e)
        {

            // Stops at the last page. Going from page 2 to page 3, for example, gives startIndex
            // 400, but because FromReload is false, FetchPositionsAsync rebuilds startIndex and
            // time from a fresh status call whenever that call returns data.
            if(Space._ActivePage < Space._NumOfPages)
            {
                Space._ActivePage++;
                int startIndex = 0;
                if (Space._ActivePage == 1) { startIndex = 0; }
                else { startIndex = (Space._ActivePage - 1) * 200; }
                // An in-flight list fetch is cancelled before the source is replaced, so its
                // result is discarded rather than shown over this page.
                if (Space._LoadingStatusDataList)
                {
                    cts.Cancel();
                }
                cts = new CancellationTokenSource();
                FetchPositionsAsync(Space, DateTime.Now, startIndex, 200, false, cts.Token, false);
            }
        }

        private void PreviousPage_Click(object sender, RoutedEventArgs e)
        {
            // Stops at page 1. Going from page 3 to page 2 gives startIndex 200, and going from
            // page 2 to page 1 gives 0; the fetch then rebuilds these values the same way
            // NextPage_Click's fetch does.
            if(Space._ActivePage > 1)
            {
                Space._ActivePage--;
                int startIndex = 0;
                if (Space._ActivePage == 1) { startIndex = 0; }
                else { startIndex = (Space._ActivePage - 1) * 200; }
                if (Space._LoadingStatusDataList)
                {
                    cts.Cancel();
                }
                cts = new CancellationTokenSource();
                FetchPositionsAsync(Space, DateTime.Now, startIndex, 200, false, cts.Token, false);
            }
        }

        private void ActivePageText_KeyUp(object sender, KeyEventArgs e)
        {
            // On Enter, the typed page is clamped to between 1 and _NumOfPages: with 3 pages,
            // typing 7 becomes 3 and typing 0 becomes 1. Non-numeric text leaves the page
            // unchanged.
            if(e.Key == Key.Return)
            {
                int page;
                if (!int.TryParse(ActivePageText.Text, out page)) return;
                Space._ActivePage = page < 1 ? 1 : page;

                if(Space._ActivePage > Space._NumOfPages)
                {
                    Space._ActivePage = Space._NumOfPages;
                }
                // A page below the last one is always fetched, while the last page is fetched only
                // when it is above 1. For example, with 3 pages, typing 3 fetches from startIndex
                // 400 through the second branch.
                if(Space._ActivePage < Space._NumOfPages)
                {
                    int startIndex = 0;
                    if (Space._ActivePage == 1) { startIndex = 0; }
                    else { startIndex = (Space._ActivePage - 1) * 200; }
                    if (Space._LoadingStatusDataList)
                    {
                        cts.Cancel();
                    }
                    cts = new CancellationTokenSource();
                    FetchPositionsAsync(Space, DateTime.Now, startIndex, 200, false, cts.Token, false);
                }
                else if(Space._ActivePage > 1)
                {
                    int startIndex = 0;
                    if (Space._ActivePage == 1) { startIndex = 0; }
                    else { startIndex = (Space._ActivePage - 1) * 200; }
                    if (Space._LoadingStatusDataList)
                    {
                        cts.Cancel();
                    }
                    cts = new CancellationTokenSource();
                    FetchPositionsAsync(Space, DateTime.Now, startIndex, 200, false, cts.Token, false);
                }
            }
        }

        private void ActivePageText_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Marking the event handled drops the typed text, so input that fails IsAValidTextSpac
            // never reaches the box.
            e.Handled = !IsAValidTextSpac(e.Text);
        }
        private bool IsAValidTextSpac(string text)
        {
            // The pattern is not anchored, so a chunk passes when it contains at least one digit;
            // ActivePageText_KeyUp's TryParse still rejects non-numbers.
            Regex regex = new Regex("[0-9]+");
            return regex.IsMatch(text);
        }

        /// <summary>
        /// Created on the first successful status load and ticks on the UI thread; it is never
        /// stopped here, and the tick handler decides whether to refresh.
        /// </summary>
        DispatcherTimer dispatcherTimer = null;
        /// <summary>
        /// Shared by the first page fetch and every paging handler; each new page request replaces
        /// it after cancelling the previous one.
        /// </summary>
        CancellationTokenSource cts = null;
        /// <summary>
        /// The interval is given in milliseconds, so 30000 becomes a 30-second TimeSpan. Only the
        /// first call sets it; later calls just restart a timer that has stopped and keep the
        /// original interval.
        /// </summary>
        public void DispatcherTimerSetup(int millis)
        {
            if (dispatcherTimer == null)
            {
                dispatcherTimer = new DispatcherTimer();
                dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
                dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, millis);
                dispatcherTimer.Start();
            }
            else if (dispatcherTimer != null && !dispatcherTimer.IsEnabled)
            {
                dispatcherTimer.Start();
            }
        }

        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            // A tick refreshes only when auto refresh is on and the page is shown; Refresh(true)
            // also ignores a tick while the previous load is still running.
            if (Space._StatusAutoRefresh && Space._StatusPageActive)
            {
                Refresh(true);
            }
        }

        private void AutoRefreshOption_Checked(object sender, RoutedEventArgs e)
        {
            // The choice is saved to preferences, so StoresStatus_Loaded restores it next time,
            // and the flag is set on the Workspace for the next timer tick.
            Preferences prefs = Preferences.GetPrefs();
            prefs.StoreStatusAutoRefresh = true;
            Preferences.SavePrefs(prefs);
            Space._StatusAutoRefresh = true;
        }

        private void AutoRefreshOption_Unchecked(object sender, RoutedEventArgs e)
        {
            // Clears both the saved preference and the Workspace flag, so timer ticks stop
            // refreshing.
            Preferences prefs = Preferences.GetPrefs();
            prefs.StoreStatusAutoRefresh = false;
            Preferences.SavePrefs(prefs);
            Space._StatusAutoRefresh = false;
        }

        private void list_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Header clicks are ignored while a load runs. Only headers whose Header is a
                // named Grid, and not one of the excluded columns, change the sort.
                if (!Space._LoadingStatusData)
                {
                    GridViewColumnHeader headerClicked = e.OriginalSource as GridViewColumnHeader;
                    if (headerClicked != null)
                    {
                        object content = (e.OriginalSource as GridViewColumnHeader).Column.Header;
                        if (content is Grid)
                        {
                            string name = (content as Grid).Name;
                            if (!String.IsNullOrEmpty(name) && name != "Sync"
                                && name != "AppVersion" && name != "AppUpdated" && name != "CecStatus" && name != "DateTimeColumn")
                            {
                                // Matches to table header

                                if (Space._SortColumnSelectedItem._column.ToString() != name)
                                {
                                    Space._SortColumnSelectedItem._ascending = true;
                                    Space._SortColumnSelectedItem._column = name;
                                }
                                else
                                {
                                    // Clicking the current sort column reverses its direction,
                                    // while a new column starts ascending: for example, clicking
                                    // Temp twice sorts ascending and then descending.
                                    Space._SortColumnSelectedItem._ascending = !Space._SortColumnSelectedItem._ascending;
                                    Space._SortColumnSelectedItem._column = name;
                                }
                                // Raises a change notification for every header's sort-state
                                // property so each header indicator re-reads the single
                                // _SortColumnSelectedItem; Refresh then reloads the data in the
                                // new order.
                                Space.SendPropertyChanged("_StatusSortState");
                                Space.SendPropertyChanged("_StoreSortState");
                                Space.SendPropertyChanged("_DeviceSortState");
                                Space.SendPropertyChanged("_ModeSortState");
                                Space.SendPropertyChanged("_BatteryStateSortState");
                                Space.SendPropertyChanged("_BatteryLevelSortState");
                                Space.SendPropertyChanged("_TempSortState");
                                Space.SendPropertyChanged("_SPSortState");
                                Space.SendPropertyChanged("_LastOnlineSortState");
                                Space.SendPropertyChanged("_UpTimeSortState");
                                Space.SendPropertyChanged("_SignalTypeSortState");
                                Space.SendPropertyChanged("_AppUpdatedSortState");
                                Space.SendPropertyChanged("_SignalStrengthSortState");
                                Refresh(false);
                            }
                        }
                    }
                }
            }
            catch { }
        }

        private void ListStoreTextBlock_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // On a double click, opens the store details for the row's branch; nothing opens if
            // the branch is not in _Branches.
            if (e.ClickCount == 2)
            {
                Position_Ex pos = (sender as TextBlock).DataContext as Position_Ex;
                Branch_Ex branch = Space._Branches.FirstOrDefault(i => i._ID == pos._BranchID);
                if (branch != null) Space.showStoreDetailsPopup(branch);
            }
        }

        private void ListDeviceTextBlock_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // On a double click, the device details popup needs both the row's device and its
            // store to be found in the Workspace lists.
            if (e.ClickCount == 2)
            {
                Position_Ex pos = (sender as TextBlock).DataContext as Position_Ex;
                if (pos != null)
                {
                    Device_Ex device = Space._Devices.FirstOrDefault(i => i._ID == pos._DeviceID);
                    Branch_Ex store = Space._Branches.FirstOrDefault(i => i._ID == pos._BranchID);
                    if (device != null && store != null) Space.showDeviceDetailsPopup(device, store, pos);
                }
            }
        }

        private void HideChartsBtn_Click(object sender, RoutedEventArgs e)
        {
            Preferences prefs = Preferences.GetPrefs();
            // Toggles the saved chart preference and applies the same layout that
            // StoresStatus_Loaded uses for each state, so the choice is restored on the next
            // visit.
            if (prefs._ShowDashboardStoresCharts == true)
            {
                GraphColumn.Width = new GridLength(20, GridUnitType.Pixel);
                HideChartsText.Text = "Show charts";
                prefs._ShowDashboardStoresCharts = false;
                Preferences.SavePrefs(prefs);
                ExpandChartsBtn.Visibility = Visibility.Collapsed;
            }
            else
            {
                GraphColumn.Width = new GridLength(0, GridUnitType.Auto);
                HideChartsText.Text = "Hide charts";
                prefs._ShowDashboardStoresCharts = true;
                Preferences.SavePrefs(prefs);
                ExpandChartsBtn.Visibility = Visibility.Visible;
            }

        }
        private void Export_Click(object sender, RoutedEventArgs e)
        {
            // Uses a Windows Forms save dialog limited to .xlsx files; cancelling the dialog
            // starts nothing.
            var dialog = new System.Windows.Forms.SaveFileDialog();
            dialog.Filter = "Excel Files (*.xlsx)|*.xlsx";
            dialog.RestoreDirectory = true;
            dialog.FileName = "DeviceStatusExport";
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string filepath = dialog.FileName;
                ExportAsync(Space, filepath);
            }
        }

        /// <summary>
        /// Exports every position rather than only the current page. The time is the current UTC
        /// time minus twice the company device interval: an interval of 60000 gives a ping of
        /// 120000 ms, so the cutoff is two minutes ago. Up to 65500 rows are fetched from index 0.
        /// The task returns an empty collection when there is nothing to export and null when any
        /// step throws, and these become the warning and the error message below.
        /// </summary>
        public async void ExportAsync(Workspace _Space, string filepath)
        {
            var t = Task<ObservableCollection<Position_Ex>>.Factory.StartNew(() =>
            {
                try
                {
                    CompanyConfig_Ex cconfig = CompanyConfig_Ex.FindByCompany(_Space._SqlFactory, _Space._Company._ID.Value);
                    double ping = cconfig._DeviceInterval.Value * 2;
                    DateTime time = DateTime.UtcNow.AddMilliseconds(-ping);
                    var result = _Space.FetchStatusPositions(time, 0, 65500);

                    if (result == null || result.Count == 0) return new ObservableCollection<Position_Ex>();

                    ExportExcelStatus export = new ExportExcelStatus(_Space);
                    export.Export(result, filepath);
                    return result;
                }
                catch
                {
                    return null;
                }
            });
            // The export button is hidden while the progress ring shows; the finally block
            // restores both even if awaiting the task throws.
            Export.Visibility = Visibility.Hidden;
            exportProgRing.Visibility = Visibility.Visible;
            try
            {
                var results = await t;
                Export.Visibility = Visibility.Visible;
                exportProgRing.Visibility = Visibility.Collapsed;

                if (results != null)
                {
                    if (results.Count == 0) MessageBox.Show("You don't have any results to export", "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                    else
                    {
                        // The file is opened with Process.Start, and so with its associated
                        // application, only if the export actually wrote it.
                        if (new System.IO.FileInfo(filepath).Exists) System.Diagnostics.Process.Start(filepath);
                    }
                }
                else MessageBox.Show("There was an error during export", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                Export.Visibility = Visibility.Visible;
                exportProgRing.Visibility = Visibility.Collapsed;
            }
        }
        private ObservableCollection<Position_Ex> GetPositionsForExport()
        {
            var _Positions = Space.FetchStatusPositions(DateTime.Now, 0, 200);
            return _Positions;
        }

        private void commentBtn_Click(object sender, RoutedEventArgs e)
        {
            // The row's comment button opens the comment popup for the branch of that row.
            Position_Ex pos = (sender as Button).DataContext as Position_Ex;
            Branch_Ex branch = Space._Branches.FirstOrDefault(i => i._ID == pos._BranchID);
            if (branch != null) Space.showStoreCommentPopup(branch);
        }

        private void statusOnlineIcon_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A double click on a row's online or offline icon opens the same store comment popup
            // as the comment button.
            if (e.ClickCount == 2)
            {
                Position_Ex pos = (sender as Image).DataContext as Position_Ex;
                Branch_Ex branch = Space._Branches.FirstOrDefault(i => i._ID == pos._BranchID);
                if (branch != null) Space.showStoreCommentPopup(branch);
            }
        }

        private void statusOfflineIcon_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
            {
                Position_Ex pos = (sender as Image).DataContext as Position_Ex;
                Branch_Ex branch = Space._Branches.FirstOrDefault(i => i._ID == pos._BranchID);
                if (branch != null) Space.showStoreCommentPopup(branch);
            }
        }

        private void ScreenshotCntx_Click(object sender, RoutedEventArgs e)
        {
            // The Screenshot window gets the company ID as a string and the row's position as its
            // DataContext, and Show opens it without blocking the page.
            Position_Ex pos = (e.Source as MenuItem).DataContext as Position_Ex;
            if (pos != null)
            {
                Screenshot c = new Screenshot();
                c.CompanyID = Space._Company._ID.ToString();
                c.DataContext = pos;
                c.Show();
            }
        }

        private void list_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // When the company config turns off _IntervalScreenshot, marking the event handled
            // stops the row context menu from opening.
            if (!Space._CompanyConfig._IntervalScreenshot.Value)
            {
                e.Handled = true;
            }
        }
    }
}

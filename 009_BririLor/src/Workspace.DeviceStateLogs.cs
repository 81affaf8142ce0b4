/*
 * Holds the filter, results and export state behind the device state log view, with each property
 * raising a change notice. The store and store group selections exclude one another, and so do the
 * device and device group selections, because each getter clears its partner.
 * getDeviceSteLogsRequest turns the filters into a request. GetDslStatistics sends that request as
 * JSON to the subscription states service and matches each returned subscription state with the
 * caller's logs to get shown seconds per device, then totals, percentages and optional prices.
 * Reasons load on a background task, and exportDslData writes logs and statistics to a workbook.
 */
using Humanizer;
using Newtonsoft.Json;
using BriveTec.Helpers;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Web.Services;
using static Humanizer.In;

namespace BririLor
{
    public partial class Workspace : INotifyPropertyChanged
    {
        /// <summary>
        /// This is the last calendar day of the query; getDeviceSteLogsRequest stretches it to
        /// 23:59:59.999 of that day, while the from date is cut to midnight.
        /// </summary>
        public DateTime? _DslToDate { get { return _p_DslToDate; } set { this._p_DslToDate = value; this.SendPropertyChanged("_DslToDate"); } }


         #region _DslSelectedStore

        /// <summary>
        /// The state, ignore, resolved and store-hours codes are copied unchanged into the request;
        /// nothing here checks their range.
        /// </summary>
        public int _DslSelectedState { get { return _p_DslSelectedState; } set { 
                _p_DslSelectedState = value; 
                SendPropertyChanged("_DslSelectedState");
            } }

        public int _DslSelectedIgnore { get { return _p_DslSelectedIgnore; } set { 
                _p_DslSelectedIgnore = value; 
                SendPropertyChanged("_DslSelectedIgnore"); }
        }

        public int _DslSelectedResolved { get { return _p_DslSelectedResolved; } set { 
                _p_DslSelectedResolved = value; 
                SendPropertyChanged("_DslSelectedResolved"); } 
        }

        public int _DslSelectedStoreHours { get { return _p_DslSelectedStoreHours; } set { 
                _p_DslSelectedStoreHours = value; 
                SendPropertyChanged("_DslSelectedStoreHours"); } 
        }

        
        /// <summary>
        /// Reading this while a store is set clears the store group through its setter, which
        /// raises its own change notice. Whichever getter runs first with a value wins, and
        /// getDeviceSteLogsRequest reads the store first, so a store beats a group when both are
        /// set.
        /// </summary>
        public Branch_Ex _DslSelectedStore {
            get
            {
                if(_p_DslSelectedStore != null)
                {
                    _DslSelectedStoreGroup = null;
                }
                return _p_DslSelectedStore;
            }
            set { this._p_DslSelectedStore = value; this.SendPropertyChanged("_DslSelectedStore"); }
        }
        #endregion

        #region _DslStoreGroups
        /// <summary>
        /// Built anew on every read from a copy of _StoreGroups whose first entry is swapped for a
        /// fresh group named "All Stores". For example, [X, A, B] gives [All Stores, A, B], and an
        /// empty list gives [All Stores]. The backing field is replaced without a change notice, so
        /// each read returns a new collection.
        /// </summary>
        public ObservableCollection<PmGroup_Ex> _DslStoreGroups
        {
            get
            {
                List<PmGroup_Ex> groupsCpy = new List<PmGroup_Ex>(_StoreGroups);
                // The count check keeps an empty source from throwing in RemoveAt.
                if (groupsCpy.Count > 0) groupsCpy.RemoveAt(0);

                PmGroup_Ex all = new PmGroup_Ex();
                all._Name = "All Stores";
                groupsCpy.Insert(0, all);

                this._p_DslStoreGroups = new ObservableCollection<PmGroup_Ex>(groupsCpy);
                return this._p_DslStoreGroups;
            }
            set { this._p_DslStoreGroups = value; this.SendPropertyChanged("_DslStoreGroups"); }
        }
        #endregion


        #region _DslSelectedStoreGroup
        /// <summary>
        /// Mirrors the store getter: reading this while a group is set clears the single store
        /// selection.
        /// </summary>
        public PmGroup_Ex _DslSelectedStoreGroup
        {
            get
            {
                if (_p_DslSelectedStoreGroup != null)
                {
                    _DslSelectedStore = null;
                }
                return _p_DslSelectedStoreGroup;
            }
            set { this._p_DslSelectedStoreGroup = value; this.SendPropertyChanged("_DslSelectedStoreGroup"); }
        }
        #endregion


        #region _DslSelectedDevice
        /// <summary>
        /// Uses the same exclusive pairing as stores: reading a set device clears the device group
        /// selection.
        /// </summary>
        public Device_Ex _DslSelectedDevice
        {
            get
            {
                if (_p_DslSelectedDevice != null)
                {
                    _DslSelectedDeviceGroup = null;
                }
                return _p_DslSelectedDevice;
            }
            set { this._p_DslSelectedDevice = value; this.SendPropertyChanged("_DslSelectedDevice"); }
        }
        #endregion


        #region _DslDeviceGroups
        /// <summary>
        /// Uses the same rebuild as _DslStoreGroups, over _DeviceGroups, with "All Devices" as the
        /// head entry.
        /// </summary>
        public ObservableCollection<PmGroup_Ex> _DslDeviceGroups
        {
            get
            {
                List<PmGroup_Ex> groupsCpy = new List<PmGroup_Ex>(_DeviceGroups);
                if (groupsCpy.Count > 0) groupsCpy.RemoveAt(0);

                PmGroup_Ex all = new PmGroup_Ex();
                all._Name = "All Devices";
                groupsCpy.Insert(0, all);

                this._p_DslDeviceGroups = new ObservableCollection<PmGroup_Ex>(groupsCpy);
                return this._p_DslDeviceGroups;
            }
            set { this._p_DslDeviceGroups = value; this.SendPropertyChanged("_DslDeviceGroups"); }
        }
        #endregion

        #region _DslSelectedDeviceGroup
        /// <summary>
        /// Reading this while a group is set clears the single device selection.
        /// </summary>
        public PmGroup_Ex _DslSelectedDeviceGroup
        {
            get
            {
                if (_p_DslSelectedDeviceGroup != null)
                {
                    _DslSelectedDevice = null;
                }
                return _p_DslSelectedDeviceGroup;
            }
            set { this._p_DslSelectedDeviceGroup = value; this.SendPropertyChanged("_DslSelectedDeviceGroup"); }
        }
        #endregion
        #region _LoadingDeviceStateLogs
        public bool _LoadingDeviceStateLogs { get { return _p_LoadingDeviceStateLogs; } set { this._p_LoadingDeviceStateLogs = value; this.SendPropertyChanged("_LoadingDeviceStateLogs"); } }
        #endregion
        #region _DeviceStateLogs
        public ObservableCollection<DeviceStateLog_Ex> _DeviceStateLogs { 
            get{ return _p_DeviceStateLogs; } 
            set{ 
                this._p_DeviceStateLogs = value; 
                this.SendPropertyChanged("_DeviceStateLogs"); 
            }
        }
        #endregion
        
        /// <summary>
        /// Builds the query from the filter properties. Dates become invariant-culture strings
        /// covering whole days, and reason falls back to 255, the same ID the "All reasons" entry
        /// carries. Every case of store and device scope lands in one of three branches, so exactly
        /// one of the three flags ends true for each scope.
        /// </summary>
        public GetDeviceSteLogsRequest getDeviceSteLogsRequest()
        {
            GetDeviceSteLogsRequest request = new GetDeviceSteLogsRequest();
            request.CompanyID = _Company._ID.ToString();
            if (_DslFromDate.HasValue)
                request.fromDate = new DateTime(_DslFromDate.Value.Year, _DslFromDate.Value.Month, _DslFromDate.Value.Day, 0, 0, 0, 0).ToString(System.Globalization.CultureInfo.InvariantCulture);
            if (_DslToDate.HasValue)
                request.toDate = new DateTime(_DslToDate.Value.Year, _DslToDate.Value.Month, _DslToDate.Value.Day, 23, 59, 59, 999).ToString(System.Globalization.CultureInfo.InvariantCulture);
            request.state = _DslSelectedState;
            request.ignore = _DslSelectedIgnore;
            request.resolved = _DslSelectedResolved;
            // 255 means no reason filter and stays when _SelectedDeviceStateReason is null; a
            // chosen reason's _ID must have a value, since .Value is read.
            request.reason = 255;
            if (_SelectedDeviceStateReason != null)
                request.reason = _SelectedDeviceStateReason._ID.Value;
            request.storeHours = _DslSelectedStoreHours;

            request.storeId = null;
            request.storeGroupId = null;
            request.deviceId = null;
            request.deviceGroupId = null;

            request.allStoresSelected = false;
            request.oneStoreSelected = false;
            request.StoreGroupSelected = false;
            // All stores applies when nothing is chosen, or when the chosen group's name equals
            // the head entry of _DslStoreGroups. The match is by name only. Reading
            // _DslSelectedStore first clears any group when a store is set, so the group branch
            // runs only when no store is set.
            if ((_DslSelectedStore == null && _DslSelectedStoreGroup == null) || (_DslSelectedStoreGroup != null && _DslSelectedStoreGroup._Name == _DslStoreGroups.First()._Name))
            {
                request.allStoresSelected = true;
                request.oneStoreSelected = false;
                request.StoreGroupSelected = false;
                request.storeId = null;
                request.storeGroupId = null;
            }
            else if (_DslSelectedStore != null)
            {
                request.allStoresSelected = false;
                request.oneStoreSelected = true;
                request.StoreGroupSelected = false;
                // storeId carries the branch ID as text, and storeGroupId stays null.
                request.storeId = _DslSelectedStore._ID.ToString();
                request.storeGroupId = null;
            }
            else if (_DslSelectedStoreGroup != null)
            {
                request.allStoresSelected = false;
                request.oneStoreSelected = false;
                request.StoreGroupSelected = true;
                request.storeId = null;
                request.storeGroupId = _DslSelectedStoreGroup._ID.ToString();
            }

            request.allDevicesSelected = false;
            request.oneDeviceSelected = false;
            request.DeviceGroupSelected = false;
            // Follows the same rule as stores: no selection, or a group named like the "All
            // Devices" head entry, means all devices, and a set device wins over a group.
            if ((_DslSelectedDevice == null && _DslSelectedDeviceGroup == null) || (_DslSelectedDeviceGroup != null && _DslSelectedDeviceGroup._Name == _DslDeviceGroups.First()._Name))
            {
                request.allDevicesSelected = true;
                request.oneDeviceSelected = false;
                request.DeviceGroupSelected = false;
                request.deviceId = null;
                request.deviceGroupId = null;
            }
            else if (_DslSelectedDevice != null)
            {
                request.allDevicesSelected = false;
                request.oneDeviceSelected = true;
                request.DeviceGroupSelected = false;
                request.deviceId = _DslSelectedDevice._ID.ToString();
                request.deviceGroupId = null;
            }
            else if (_DslSelectedDeviceGroup != null)
            {
                request.allDevicesSelected = false;
                request.oneDeviceSelected = false;
                request.DeviceGroupSelected = true;
                request.deviceId = null;
                request.deviceGroupId = _DslSelectedDeviceGroup._ID.ToString();
            }
            request.Environment = _Environment;
            
            return request;
        }

        #region _DslStatisticsList
        public ObservableCollection<DslStatistic> _DslStatisticsList
        {
            get { return _p_DslStatisticsList; }
            set
            {
                this._p_DslStatisticsList = value;
                this.SendPropertyChanged("_DslStatisticsList");
            }
        }


        /// <summary>
        /// Asks the service for the subscription states matching the request, then builds one
        /// DslStatistic for each subscription and price pair from the caller's logs. It sums the
        /// items of those statistics into the returned totals. When the service returns no table or
        /// no rows, an empty DslGeneralStats comes back with no percentages or text filled in.
        /// </summary>
        public DslGeneralStats GetDslStatistics(List<DeviceStateLog_Ex> data, GetDeviceSteLogsRequest request)
        {
            DslGeneralStats parent = new DslGeneralStats();

            MyServices.MyServices myService = new MyServices.MyServices();
            // The whole request is sent as JSON; its fromDate and toDate strings are parsed again
            // below to form the statistics window.
            string f = JsonHelper.Serialize(request);
            DataSet dataGetter = myService.GetSubscriptionStates(f);


            if (dataGetter != null && dataGetter.Tables != null && dataGetter.Tables.Count > 0) {
                List<SubscriptionState_Ex> rawSS = MyGlobal.ToList<SubscriptionState_Ex>(dataGetter.Tables[0]);
                if (rawSS != null && rawSS.Count > 0)
                {
                    foreach (SubscriptionState_Ex s in rawSS)
                    {
                        // Start and finish are moved to UTC before genDslStat compares them with
                        // log dates; both must have values, since .Value is read.
                        s._Start = s._Start.Value.ToUniversalTime();
                        s._Finish = s._Finish.Value.ToUniversalTime();
                        // Names and codes come from the loaded branches and devices by ID; a row
                        // with no match keeps its existing name and code.
                        var store = _Branches.FirstOrDefault(i => i._ID == s._BranchID);
                        if (store != null)
                        {
                            s._StoreName = store._Name;
                            s._StoreCode = store._Code;
                        }
                        var device = _Devices.FirstOrDefault(i => i._ID == s._DeviceID);
                        if (device != null)
                        {
                            s._DeviceName = device._Name;
                            s._DeviceCode = device._Code;
                        }
                    }
                    if (rawSS != null && rawSS.Count > 0)
                    {
                        List<List<SubscriptionState_Ex>> ssBySubsId = new List<List<SubscriptionState_Ex>>();
                        // Grouping by subscription and then by the price string gives one
                        // statistic per pair; for example, a subscription with rows priced "10"
                        // and "12" yields two statistics.
                        foreach (var ssBs in rawSS.GroupBy(i => i._SubscriptionID))
                            ssBySubsId.Add(ssBs.ToList());
                        foreach (List<SubscriptionState_Ex> ssBSId in ssBySubsId)
                        {
                            List<List<SubscriptionState_Ex>> ssByPaym = new List<List<SubscriptionState_Ex>>();
                            foreach (var ssBSId2 in ssBSId.GroupBy(i => i._Price))
                                ssByPaym.Add(ssBSId2.ToList());


                            foreach (List<SubscriptionState_Ex> ssByPay in ssByPaym)
                            {
                                DateTime? filterFromDate = null;
                                if (!String.IsNullOrEmpty(request.fromDate))
                                    filterFromDate = DateTime.Parse(request.fromDate, System.Globalization.CultureInfo.InvariantCulture);
                                DateTime? filterToDate = null;
                                if (!String.IsNullOrEmpty(request.toDate))
                                    filterToDate = DateTime.Parse(request.toDate, System.Globalization.CultureInfo.InvariantCulture);
                                // A missing bound leaves that side of the window open.
                                DslStatistic stat = genDslStat(ssByPay, data, filterFromDate ?? DateTime.MinValue, filterToDate ?? DateTime.MaxValue);
                                // Totals add the raw seconds of every item, so the overall
                                // percentage weights devices by time, unlike the plain average of
                                // item percentages inside each statistic.
                                parent.statistics.Add(stat);
                                foreach (DslStatisticItem i in stat.Items)
                                {
                                    parent.TotalSeconds += i.TotalSeconds;
                                    parent.ShowSeconds += i.ShowSeconds;
                                    parent.ShowSecondsWithIgnored += i.ShowSecondsWithIgnored;
                                }
                            }
                        }
                        // Prices are set only when the company configuration says this user needs
                        // them; otherwise FinalPrice is left as it was.
                        if(_CompanyConfig._DeviceStateLogPref.mustCalcPrices(_User._ID.ToString()))
                            parent.statistics = calculatePriceFromDsl(parent.statistics, _CompanyConfig._DeviceStateLogPref.PricesPolicy);
                        // For example, 7200 seconds in total with 5400 shown gives 75; a zero
                        // total gives 0 instead of dividing by zero.
                        if (parent.TotalSeconds > 0)
                        {
                            parent.ShowPerc = Math.Round((parent.ShowSeconds * 100) / parent.TotalSeconds);
                            parent.ShowPercWithIgnored = Math.Round((parent.ShowSecondsWithIgnored * 100) / parent.TotalSeconds);
                        }
                        else
                        {
                            parent.ShowPerc = 0;
                            parent.ShowPercWithIgnored = 0;
                        }
                        // A precision of 5 with minutes as the smallest unit drops leftover
                        // seconds, so 3725 seconds reads as 1 hour, 2 minutes.
                        parent.TotalTxt = TimeSpan.FromSeconds(parent.TotalSeconds).Humanize(5, maxUnit: Humanizer.Localisation.TimeUnit.Year, minUnit: Humanizer.Localisation.TimeUnit.Minute);
                        parent.ShowTxt = TimeSpan.FromSeconds(parent.ShowSeconds).Humanize(5, maxUnit: Humanizer.Localisation.TimeUnit.Year, minUnit: Humanizer.Localisation.TimeUnit.Minute);
                        parent.ShowTxtWithIgnored = TimeSpan.FromSeconds(parent.ShowSecondsWithIgnored).Humanize(5, maxUnit: Humanizer.Localisation.TimeUnit.Year, minUnit: Humanizer.Localisation.TimeUnit.Minute);
                    }
                }
            }
            return parent;
        }

        /// <summary>
        /// Builds one statistic for a group of subscription states that share a subscription and a
        /// price. Each state becomes one item whose seconds come from the caller's logs for the
        /// same branch and device. Those seconds are clipped to the overlap of the filter window
        /// with the state's own start and finish.
        /// </summary>
        private DslStatistic genDslStat(List<SubscriptionState_Ex> subStates, List<DeviceStateLog_Ex> data, DateTime fromDate, DateTime toDate)
        {
        
            DslStatistic parent = new DslStatistic();
            // First() needs a non-empty list; the groups GetDslStatistics passes come from GroupBy
            // and always hold at least one row.
            parent.SubscriptionID = subStates.First()._SubscriptionID.Value;
            parent.ShowPerc = 0;
            // _Price is a string read with the invariant culture, so "12.5" parses as 12.5
            // whatever the machine's locale.
            parent.StartPrice = double.Parse(subStates.First()._Price, System.Globalization.CultureInfo.InvariantCulture);
            foreach (SubscriptionState_Ex state in subStates)
            {
                DslStatisticItem item = new DslStatisticItem();
                item.BranchID = state._BranchID.Value;
                item.StoreCode = state._StoreCode;
                item.StoreName = state._StoreName;
                item.DeviceID = state._DeviceID.Value;
                item.DeviceCode = state._DeviceCode;
                item.DeviceName = state._DeviceName;

                item.TotalSeconds = 0;
                item.ShowSeconds = 0;
                item.ShowPerc = 0;
                item.NotShowSeconds = 0;

                // A log counts for an item only when both its branch ID and its device ID match
                // the state.
                List<DeviceStateLog_Ex> stateLogs = data.FindAll(i => i._BranchID == state._BranchID && i._DeviceID == state._DeviceID);

                if (stateLogs != null && stateLogs.Count > 0)
                {
                    DateTime from = (DateTime)state._Start;
                    // Both ends of the state range are pushed 999 ms later, so a finish at
                    // 10:00:00.000 becomes 10:00:00.999 and a log reaching into that second still
                    // overlaps.
                    DateTime DI = from.AddMilliseconds(999);
                    DateTime DF = ((DateTime)state._Finish).AddMilliseconds(999);
                    foreach (DeviceStateLog_Ex stateLog in stateLogs)
                    {
                        // Only logs with _InStoreHours false and _SleepFromBattery false are
                        // counted; both flags must have values, since .Value is read.
                        if (!stateLog._InStoreHours.Value && !stateLog._SleepFromBattery.Value)
                        {
                                DateTime? dfFromDate = stateLog._FromDate;
                                DateTime? dfToDate = stateLog._ToDate;
                                // The window is the overlap of the filter range and the shifted
                                // state range.
                                DateTime refFromDate = fromDate;
                                DateTime refToDate = toDate;
                                if (DI > fromDate)
                                    refFromDate = DI;
                                if (DF < toDate)
                                    refToDate = DF;
                                // This is the overlap test. A log with a null date fails it,
                                // because comparing a null DateTime? with a value yields false.
                                if (dfFromDate <= refToDate && dfToDate >= refFromDate) {
                                    // Starts from the log's stored period and trims whatever lies
                                    // outside the window. For example, a 3600-second log from
                                    // 10:00 to 11:00 in a 10:15 to 10:45 window counts 3600 - 900
                                    // - 900 = 1800.
                                    double toSum = stateLog._PeriodSeconds;
                                    if (dfFromDate < refFromDate)
                                        toSum = toSum - (refFromDate - dfFromDate).Value.TotalSeconds;
                                    if (dfToDate > refToDate)
                                        toSum = toSum - (dfToDate - refToDate).Value.TotalSeconds;
                                    item.TotalSeconds += toSum;
                                    // ShowSeconds also counts logs forced to show by
                                    // _OverrideShow, while the WithIgnored pair below looks at
                                    // _FinalState alone. A log with an override but no final state
                                    // adds to ShowSeconds and to NotShowSecondsWithIgnored.
                                    if (stateLog._FinalState || (stateLog._OverrideShow != null && (Boolean)stateLog._OverrideShow))
                                    {
                                        item.ShowSeconds += toSum;
                                    }
                                    else
                                    {
                                        item.NotShowSeconds += toSum;
                                    }
                                    if (stateLog._FinalState)
                                    {
                                        item.ShowSecondsWithIgnored += toSum;
                                    }
                                    else
                                    {
                                        item.NotShowSecondsWithIgnored += toSum;
                                    }
                                }
                        }
                    }
                    // Percentages stay 0 when no seconds fell inside the window, so nothing is
                    // divided by zero.
                    if (item.TotalSeconds > 0)
                    {
                        item.ShowPerc = Math.Round((item.ShowSeconds * 100) / item.TotalSeconds);
                        item.NotShowPerc = Math.Round((item.NotShowSeconds * 100) / item.TotalSeconds);
                        item.ShowPercWithIgnored = Math.Round((item.ShowSecondsWithIgnored * 100) / item.TotalSeconds);
                    }
                    // Only items with matching logs add here, yet the average below divides by
                    // every state, so an item at 80 beside an item without logs averages to 40.
                    parent.ShowPerc += item.ShowPerc;
                    parent.ShowPercWithIgnored += item.ShowPercWithIgnored;
                }
                // Text is filled for every item, including items without logs, so each row has a
                // duration string.
                item.TotalTxt = TimeSpan.FromSeconds(item.TotalSeconds).Humanize(5, maxUnit: Humanizer.Localisation.TimeUnit.Year, minUnit: Humanizer.Localisation.TimeUnit.Minute);
                item.ShowTxt = TimeSpan.FromSeconds(item.ShowSeconds).Humanize(5, maxUnit: Humanizer.Localisation.TimeUnit.Year, minUnit: Humanizer.Localisation.TimeUnit.Minute);
                parent.Items.Add(item);
            }
            // Average of item percentages, e.g. items at 80 and 40 give 60. ShowPercWithIgnored is
            // averaged the same way.
            parent.ShowPerc = Math.Round((parent.ShowPerc / subStates.Count));
            parent.ShowPercWithIgnored = Math.Round((parent.ShowPercWithIgnored / subStates.Count));
            return parent;
        }
        #endregion

        /// <summary>
        /// Prices each statistic by the company's steps: the step with the highest FromShowPerc that the
        /// statistic's ShowPerc reaches gives the percent of the start price charged (e.g. steps 0:50 and 80:100
        /// charge a 200 start price 100 at 60% shown and 200 at 85%). Below every step the start price stands.
        /// </summary>
        private List<DslStatistic> calculatePriceFromDsl(List<DslStatistic> statistics, List<DslPriceStep> pricesPolicy)
        {
            foreach (DslStatistic stat in statistics)
            {
                // A null policy is treated as empty, which leaves every FinalPrice equal to
                // StartPrice.
                DslPriceStep step = (pricesPolicy ?? new List<DslPriceStep>()).Where(i => stat.ShowPerc >= i.FromShowPerc).OrderByDescending(i => i.FromShowPerc).FirstOrDefault();
                // PricePerc is a percent of StartPrice, and the result is rounded to two decimals.
                // The statistics are changed in place, and the same list is returned.
                stat.FinalPrice = step == null ? stat.StartPrice : Math.Round(stat.StartPrice * step.PricePerc / 100, 2);
            }
            return statistics;
        }

        #region _DslGeneralStats
        public DslGeneralStats _DslGeneralStats
        {
            get { return _p_DslGeneralStats; }
            set
            {
                this._p_DslGeneralStats = value;
                this.SendPropertyChanged("_DslGeneralStats");
            }
        }
        #endregion

        #region DeviceStateReasons
        /// <summary>
        /// Set once the reasons a device state can be given have been read.
        /// </summary>
        public bool deviceStateReasonsResolved;

        /// <summary>
        /// The reasons a device state can be given, after an entry 255 at index 0 that stands for no reason
        /// filter (the request's value when none is chosen); failures are caught, and resolved is set even on failure.
        /// </summary>
        public async void LoadDeviceStateReasonsAsync()
        {
            // The database read runs on its own task. Awaiting it inside the try lets its
            // exception reach the empty catch, since an async void method has no caller that could
            // observe the failure.
            var loadTask = System.Threading.Tasks.Task<List<DeviceStateReason_Ex>>.Factory.StartNew(() =>
            {
                return DeviceStateReason_Ex.FindAll(_SqlFactory);
            });
            try
            {
                var result = await loadTask;
                // The 255 entry goes to index 0, so picking it sends the same value the request
                // uses when no reason is chosen.
                result.Insert(0, new DeviceStateReason_Ex { _ID = 255, _Description = "All reasons" });
                _DeviceStateReasons = new ObservableCollection<DeviceStateReason_Ex>(result);
            }
            catch { }
            finally
            {
                // Setting this in finally makes the flag true on both success and failure; on
                // failure, _DeviceStateReasons keeps its previous value.
                deviceStateReasonsResolved = true;
            }
        }
        #endregion

        #region exportDslData
        /// <summary>
        /// Writes the device state logs, one row a log, and their statistics, one row a device with the
        /// totals under them, into a new workbook at filePath; the request's period heads the statistics.
        /// Returns false when the file cannot be written.
        /// </summary>
        public bool exportDslData(string filePath, List<DeviceStateLog_Ex> logs, List<DslStatistic> statistics, DslGeneralStats generalStats, GetDeviceSteLogsRequest request)
        {
            try
            {
                // The old file is removed so the package starts empty instead of loading the
                // existing workbook, which already holds sheets with these names.
                if (System.IO.File.Exists(filePath))
                    System.IO.File.Delete(filePath);
                using (OfficeOpenXml.ExcelPackage p = new OfficeOpenXml.ExcelPackage(new System.IO.FileInfo(filePath)))
                {
                    // The Logs sheet has a bold header row 1, and each log fills one row from row
                    // 2 on.
                    var ws = p.Workbook.Worksheets.Add("Logs");
                    string[] headers = new string[] { "No", "Store Code", "Store Name", "Device Code", "Device Name", "From", "To", "Period", "Show", "Comment" };
                    for (int j = 0; j < headers.Length; j++)
                        ws.Cells[1, 1 + j].Value = headers[j];
                    ws.Cells[1, 1, 1, headers.Length].Style.Font.Bold = true;
                    int row = 2;
                    foreach (DeviceStateLog_Ex log in logs)
                    {
                        ws.Cells[row, 1].Value = log._No;
                        ws.Cells[row, 2].Value = log._StoreCode;
                        ws.Cells[row, 3].Value = log._StoreName;
                        ws.Cells[row, 4].Value = log._DeviceCode;
                        ws.Cells[row, 5].Value = log._DeviceName;
                        // The cell format is set so the DateTime values display as dates rather
                        // than as raw serial numbers.
                        ws.Cells[row, 6].Style.Numberformat.Format = "yyyy/MM/dd HH:mm:ss";
                        ws.Cells[row, 6].Value = log._FromDate;
                        ws.Cells[row, 7].Style.Numberformat.Format = "yyyy/MM/dd HH:mm:ss";
                        ws.Cells[row, 7].Value = log._ToDate;
                        // Period stays blank when either date is missing.
                        ws.Cells[row, 8].Value = log._FromDate.HasValue && log._ToDate.HasValue ? log._PeriodToShow : "";
                        ws.Cells[row, 9].Value = log._FinalState ? "Yes" : "No";
                        ws.Cells[row, 10].Value = log._Comment;
                        row++;
                    }

                    // The Statistics sheet puts the period strings in row 1 and bold headers in
                    // row 3, with items from row 4 on.
                    ws = p.Workbook.Worksheets.Add("Statistics");
                    ws.Cells[1, 1].Value = "From";
                    // The request's date strings are written as text, and a null request leaves
                    // both cells empty.
                    ws.Cells[1, 2].Value = request != null ? request.fromDate : null;
                    ws.Cells[1, 3].Value = "To";
                    ws.Cells[1, 4].Value = request != null ? request.toDate : null;
                    headers = new string[] { "Store Code", "Store Name", "Device Code", "Device Name", "Total", "Show", "Show %", "Show % with ignored" };
                    for (int j = 0; j < headers.Length; j++)
                        ws.Cells[3, 1 + j].Value = headers[j];
                    ws.Cells[3, 1, 3, headers.Length].Style.Font.Bold = true;
                    row = 4;
                    // The items of all statistics are flattened in order, so the rows do not show
                    // which subscription or price they came from.
                    foreach (DslStatisticItem item in statistics.SelectMany(i => i.Items))
                    {
                        ws.Cells[row, 1].Value = item.StoreCode;
                        ws.Cells[row, 2].Value = item.StoreName;
                        ws.Cells[row, 3].Value = item.DeviceCode;
                        ws.Cells[row, 4].Value = item.DeviceName;
                        ws.Cells[row, 5].Value = item.TotalTxt;
                        ws.Cells[row, 6].Value = item.ShowTxt;
                        ws.Cells[row, 7].Value = item.ShowPerc;
                        ws.Cells[row, 8].Value = item.ShowPercWithIgnored;
                        row++;
                    }
                    // The total row follows directly after the last item and is left out when
                    // generalStats is null.
                    if (generalStats != null)
                    {
                        ws.Cells[row, 1].Value = "Total";
                        ws.Cells[row, 5].Value = generalStats.TotalTxt;
                        ws.Cells[row, 6].Value = generalStats.ShowTxt;
                        ws.Cells[row, 7].Value = generalStats.ShowPerc;
                        ws.Cells[row, 8].Value = generalStats.ShowPercWithIgnored;
                        ws.Cells[row, 1, row, headers.Length].Style.Font.Bold = true;
                    }
                    p.Save();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region _ExportingDslData
        public bool _ExportingDslData
        {
            get { return _p_ExportingDslData; }
            set
            {
                this._p_ExportingDslData = value;
                this.SendPropertyChanged("_ExportingDslData");
            }
        }

        #endregion
    }
}

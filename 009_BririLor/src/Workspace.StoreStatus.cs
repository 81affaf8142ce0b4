/*
 * Builds the workspace's store status screen: a paged, filtered list of device positions, the
 * counts behind five status charts, and the popups opened from that list. FetchStatusPositions
 * turns the store, device and spot selections into scope flags and IDs. It adds the SQL filter
 * text from buildFiltersQuery, calls the service, then fills display fields on each row from the
 * cached branches, devices, spots and per-platform version lists. GetStatusChartData uses the same
 * scope rules to fetch one chart's counts, and LoadStatusChartsDetails passes that response to the
 * loader for the named chart, which rebuilds its bound collection only when the counts changed.
 * Every property setter raises PropertyChanged with its own name so bound views refresh.
 */
using Newtonsoft.Json;
using BririLor.Helpers;
using BririLor.MyServices;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace BririLor
{
    public partial class Workspace : INotifyPropertyChanged
    {
        /// <summary>
        /// Returns one page of positions for the current selections. startindex and itemslimit go
        /// to the service as the page window, and time is the UTC cutoff both for the service call
        /// and for marking rows online. The result is an empty collection when the service returns
        /// no table and null when any step throws, so callers can tell a failed load from an empty
        /// one.
        /// </summary>
        public ObservableCollection<Position_Ex> FetchStatusPositions(DateTime time, int startindex, int itemslimit)
        {
            // Starts empty so that a missing or tableless DataSet still returns a collection
            // rather than null.
            ObservableCollection<Position_Ex> Response = new ObservableCollection<Position_Ex>();

            try
            {
                // The filter text comes from the status check boxes and is sent unchanged next to
                // the scope flags; an empty string adds no extra filter.
                string queryBase = buildFiltersQuery();

                string pBranchID = null;
                string pDeviceID = null;
                string pBranchGroupID = null;
                string pDeviceGroupID = null;
                string pSpotId = null;

                // With no spot selected pSpotId stays null and the spot does not narrow the query.
                if (_StatusSelectedSpot != null)
                {
                    pSpotId = _StatusSelectedSpot._ID.ToString();
                }

                //cuando se carga inicialmente el StatusControl el _SelectedBranchGroup es null y elijo primera sucursal de la Empresa
                bool pAllStores = false;
                bool pStore = false;
                bool pBranchGroup = false;
                // Exactly one of the three store flags ends up true. && binds tighter than ||, so
                // this branch runs when nothing is selected, or when the selected group has the
                // same name as the first entry of _StatusStoreGroups, which the code treats as the
                // all-stores entry. Otherwise a selected store wins over a selected group. Only
                // the ID of the chosen scope is sent and the other ID stays null.
                if (_StatusSelectedStore == null && _StatusSelectedStoreGroup == null || _StatusSelectedStoreGroup != null && _StatusSelectedStoreGroup._Name == _StatusStoreGroups.First()._Name)
                {
                    pAllStores = true;
                    pStore = false;
                    pBranchGroup = false;
                    pBranchID = null;
                    pBranchGroupID = null;
                }
                else if (_StatusSelectedStore != null)
                {
                    pAllStores = false;
                    pStore = true;
                    pBranchGroup = false;
                    pBranchID = _StatusSelectedStore._ID.ToString();
                    pBranchGroupID = null;
                }
                else if (_StatusSelectedStoreGroup != null)
                {
                    pAllStores = false;
                    pStore = false;
                    pBranchGroup = true;
                    pBranchID = null;
                    pBranchGroupID = _StatusSelectedStoreGroup._ID.ToString();
                }

                //cuando se carga inicialmente el StatusControl el _SelectedDeviceGroup es null y elijo primer dispositivo de la Empresa
                bool pAllDevices = false;
                bool pDevice = false;
                bool pDeviceGroup = false;
                // Device scope follows the store rules: no selection, or a group named like the
                // first entry of _StatusDeviceGroups, means all devices, and a selected device
                // wins over a device group.
                if (_StatusSelectedDevice == null && _StatusSelectedDeviceGroup == null || _StatusSelectedDeviceGroup != null && _StatusSelectedDeviceGroup._Name == _StatusDeviceGroups.First()._Name)
                {
                    pAllDevices = true;
                    pDevice = false;
                    pDeviceGroup = false;
                    pDeviceID = null;
                    pDeviceGroupID = null;
                }
                else if (_StatusSelectedDevice != null)
                {
                    pAllDevices = false;
                    pDevice = true;
                    pDeviceGroup = false;
                    pDeviceID = _StatusSelectedDevice._ID.ToString();
                    pDeviceGroupID = null;
                }
                else if (_StatusSelectedDeviceGroup != null)
                {
                    pAllDevices = false;
                    pDevice = false;
                    pDeviceGroup = true;
                    pDeviceID = null;
                    pDeviceGroupID = _StatusSelectedDeviceGroup._ID.ToString();
                }

                //llamada al storeprocedure para obtener data
                MyServices.MyServices s = new MyServices.MyServices();
                // The service takes its arguments by position and many share a type (six string
                // IDs, then six bools), so a swap still compiles but changes the query; keep the
                // order in step with the service signature. Besides the scope it sends the
                // online/offline and app-updated check boxes, the page window, the cutoff, the
                // environment, the spot and the sort column and direction.
                DataSet dsPositions = s.FetchStoreStatusPositions(_Company._ID.ToString(), _SelectedCountry._ID.ToString(), pBranchID, pDeviceID, pBranchGroupID, pDeviceGroupID, pAllStores, pStore, pBranchGroup, pAllDevices, pDevice, pDeviceGroup, queryBase, _StatusOnline, _StatusOffline, startindex, itemslimit, time, _Environment, pSpotId, _SortColumnSelectedItem._column, _SortColumnSelectedItem._ascending, _AppUpdated, _AppNotUpdated);
                // A null DataSet, or one without tables, leaves Response empty; only the first
                // table is read.
                if (dsPositions != null && dsPositions.Tables != null && dsPositions.Tables.Count > 0)
                {
                    //extraccion de la data y llenado de propiedades calculadas
                    var Positions = MyGlobal.ToList<Position_Ex>(dsPositions.Tables[0]);

                    // Each row is filled from in-memory caches. A row whose branch, device or spot
                    // is not in the cache keeps the values loaded from the table.
                    foreach (var pos in Positions)
                    {

                        //propiedades calculadas

                        //**Sucursal
                        var branch = _Branches.FirstOrDefault(i => i._ID == pos._BranchID);
                        if (branch != null)
                        {
                            //tiene comentario inicial?
                            if (!string.IsNullOrEmpty(branch._CommentJson) && _HasDashboardStoreComment)
                            {
                                // The comment marker needs both a non-empty comment on the branch
                                // and the _HasDashboardStoreComment setting; otherwise _HasComment
                                // keeps its loaded value.
                                pos._HasComment = true;
                            }
                            // Prefixes the store code to the name, so code A12 and name Centro
                            // give "(A12) - Centro"; a branch without a code keeps the plain name.
                            if (!string.IsNullOrEmpty(branch._Code)) pos._StatusBranchName = "(" + branch._Code + ") - " + pos._StatusBranchName;
                        }

                        //** Dispositivo
                        var device = _Devices.FirstOrDefault(i => i._ID == pos._DeviceID);
                        if (device != null)
                        {
                            // The cached device name replaces the one from the table, while the
                            // device code is replaced only when the cached device has one.
                            pos._StatusDeviceName = device._Name;
                            //al redefinir tambien el codigo del dispositivo, solucion temporal para que se vea en el grid
                            if (device._Code != null) pos._DeviceCode = device._Code;
                        }

                        //** Punto de venta 
                        var spot = _Spots.FirstOrDefault(i => i._ID == pos._SpotID);
                        // The spot name comes from the cache when the spot is known. Next a row
                        // counts as online when its server timestamp, converted to UTC, is at or
                        // after time: with time 10:00 UTC, a stamp of 10:05 is online, 09:55 is
                        // not, and a missing stamp is offline.
                        if (spot != null) pos._SpotName = spot._Name;

                        //campos booleanos
                        if (pos._ServerTimestamp != null && pos._ServerTimestamp.Value.ToUniversalTime() >= time) pos._Online = true;
                        else pos._Online = false;

                        // Sync is judged only when both the last-synced and the newest-change
                        // stamps exist; otherwise _IsSynced keeps its loaded value. A row is
                        // synced when its last sync is at or after both the newest change and its
                        // own last change.
                        if (pos._LastSyncedTimestamp != null && pos._MaxLastChangeTimestamp != null)
                        {
                            if (pos._LastSyncedTimestamp >= pos._MaxLastChangeTimestamp && pos._LastSyncedTimestamp >= pos._LastChangeTimestamp) pos._IsSynced = true;
                            else pos._IsSynced = false;
                        }

                        // The app counts as up to date when the running version is at least the
                        // newest known one: max 45 and running 44 give false, 45 and 45 give true.
                        // A missing value on either side also gives false.
                        if (pos._MaxVersion != null && pos._RunningAppVersion != null)
                        {
                            if (pos._MaxVersion > pos._RunningAppVersion) pos._AppUpdated = false;
                            else pos._AppUpdated = true;
                        }
                        else pos._AppUpdated = false;

                        // Receives the same time cutoff used for the online flag, plus the
                        // workspace's _Interval.
                        pos.UpdateBeforeTimeColumn(time, _Interval);

                        //** Version Aplicacion
                        if (pos._RunningAppCode == (int)DeviceSystemType.android)
                        {
                            // The display version is looked up in the list for the row's platform
                            // by matching an item's _Code against the running version number. A
                            // platform code outside these six, or a version with no match, leaves
                            // _AppVersion as loaded.
                            var androidv = _AndroidVersions4StoreMonitor.FirstOrDefault(i => i._Code == pos._RunningAppVersion);
                            if (androidv != null) pos._AppVersion = androidv._Version;
                        }
                        else if (pos._RunningAppCode == (int)DeviceSystemType.windows)
                        {
                            var androidv = _WindowsVersions4StoreMonitor.FirstOrDefault(i => i._Code == pos._RunningAppVersion);
                            if (androidv != null) pos._AppVersion = androidv._Version;
                        }
                        else if (pos._RunningAppCode == (int)DeviceSystemType.wp)
                        {
                            var androidv = _WpVersions4StoreMonitor.FirstOrDefault(i => i._Code == pos._RunningAppVersion);
                            if (androidv != null) pos._AppVersion = androidv._Version;
                        }
                        else if (pos._RunningAppCode == (int)DeviceSystemType.ios)
                        {
                            var androidv = _IosVersions4StoreMonitor.FirstOrDefault(i => i._Code == pos._RunningAppVersion);
                            if (androidv != null) pos._AppVersion = androidv._Version;
                        }
                        else if (pos._RunningAppCode == (int)DeviceSystemType.rasp)
                        {
                            var androidv = _RaspberryVersions4StoreMonitor.FirstOrDefault(i => i._Code == pos._RunningAppVersion);
                            if (androidv != null) pos._AppVersion = androidv._Version;
                        }
                        else if (pos._RunningAppCode == (int)DeviceSystemType.nuc)
                        {
                            var androidv = _NucVersions4StoreMonitor.FirstOrDefault(i => i._Code == pos._RunningAppVersion);
                            if (androidv != null) pos._AppVersion = androidv._Version;
                        }

                    }


                    //lista observable
                    Response = new ObservableCollection<Position_Ex>(Positions);

                    //assign list serial number
                    foreach (var pos in Response) pos._StoreStatusListNo = Response.IndexOf(pos) + 1 + startindex;

                }

                // Just before this, each row was numbered by its place in the page plus
                // startindex. With startindex 40 the rows read 41, 42, 43, so numbering carries on
                // across pages.
                return Response;
            }
            catch
            {
                // Any exception in scope selection, the service call or the row filling is
                // swallowed here and reported as null.
                return null;
            }
        }

        /// <summary>
        /// Busy flag for the positions list; the setter stores the value, then raises
        /// PropertyChanged under the same name, which must match the property for bindings to
        /// update.
        /// </summary>
        public bool _LoadingStatusDataList
        {
            get { return _p_LoadingStatusDataList; }
            set
            {
                _p_LoadingStatusDataList = value;
                SendPropertyChanged("_LoadingStatusDataList");
            }
        }

        /// <summary>
        /// Turns the status check boxes into one filter string. Each group adds the values of its
        /// ticked options, and ticking none or every option leaves the group out, since both mean
        /// no restriction. Group parts are joined with " and ", and the synced/pending text is
        /// added last.
        /// </summary>
        public string buildFiltersQuery()
        {
            string QueryBase = "";

            // Synced and pending are exclusive filter texts: one alone picks its text, while both
            // or neither give no sync filter.
            if (_StatusSynced) QueryBase = SqlQueryPart.StatusChartQuerySyncedFilterPart;
            if (_StatusNoSynced) QueryBase = SqlQueryPart.StatusChartQueryNoSyncedFilterPart;
            if (_StatusSynced && _StatusNoSynced) QueryBase = "";

            // Battery values are quoted text, charging '1' and not charging '0'.
            var BatteryStatusPart = new SqlQueryPart("BatteryState", new List<string>(), "and");
            if (_StatusCharging) BatteryStatusPart._Values.Add("'1'");
            if (_StatusNotCharging) BatteryStatusPart._Values.Add("'0'");
            if (_StatusCharging && _StatusNotCharging) BatteryStatusPart._Values.Clear();

            var StorePlanPart = new SqlQueryPart("PosChanged", new List<string>(), "and");
            // Store plan applied maps to PosChanged '0' and not applied to '1', the reverse of the
            // check box order.
            if (_StatusSpApplied) StorePlanPart._Values.Add("'0'");
            if (_StatusSpNotApplied) StorePlanPart._Values.Add("'1'");
            if (_StatusSpApplied && _StatusSpNotApplied) StorePlanPart._Values.Clear();

            // Signal and mode groups pass "or" as the third argument where battery and store plan
            // pass "and", and their values are unquoted numbers.
            var SignalTypePart = new SqlQueryPart("SignalType", new List<string>(), "or");
            if (_Connection2G) SignalTypePart._Values.Add("0");
            if (_Connection3G) SignalTypePart._Values.Add("1");
            if (_Connection4G) SignalTypePart._Values.Add("2");
            if (_ConnectionWiFi) SignalTypePart._Values.Add("3");
            if (_ConnectionEthernet) SignalTypePart._Values.Add("4");
            if (_Connection2G && _Connection3G && _Connection4G && _ConnectionWiFi && _ConnectionEthernet) SignalTypePart._Values.Clear();

            var ModePart = new SqlQueryPart("Mode", new List<string>(), "or");
            if (_StatusClosed) ModePart._Values.Add("0");
            if (_StatusUnlocked) ModePart._Values.Add("1");
            if (_StatusShow) ModePart._Values.Add("2");
            if (_StatusProtect) ModePart._Values.Add("3");
            if (_StatusSleeping) ModePart._Values.Add("4");
            if (_StatusAlarming) ModePart._Values.Add("5");
            if (_StatusClosed && _StatusUnlocked && _StatusShow && _StatusProtect && _StatusSleeping && _StatusAlarming) ModePart._Values.Clear();

            var CecStatusPart = new SqlQueryPart("CecStatus", new List<string>(), "or");
            // CEC values follow this mapping rather than the check box order: on 3, off 1, standby
            // 2, unknown 0.
            if (_CecOn) CecStatusPart._Values.Add("3");
            if (_CecOff) CecStatusPart._Values.Add("1");
            if (_CecStandby) CecStatusPart._Values.Add("2");
            if (_CecUnknown) CecStatusPart._Values.Add("0");
            if (_CecOn && _CecOff && _CecStandby && _CecUnknown) CecStatusPart._Values.Clear();

            var ListSqlQueryParts = new List<SqlQueryPart>();

            // Parts are kept in this order (battery, store plan, mode, signal, CEC), not the order
            // they were built in, and only when their _QueryPart text is non-empty.
            if (!String.IsNullOrEmpty(BatteryStatusPart._QueryPart)) ListSqlQueryParts.Add(BatteryStatusPart);
            if (!String.IsNullOrEmpty(StorePlanPart._QueryPart)) ListSqlQueryParts.Add(StorePlanPart);
            if (!String.IsNullOrEmpty(ModePart._QueryPart)) ListSqlQueryParts.Add(ModePart);
            if (!String.IsNullOrEmpty(SignalTypePart._QueryPart)) ListSqlQueryParts.Add(SignalTypePart);
            if (!String.IsNullOrEmpty(CecStatusPart._QueryPart)) ListSqlQueryParts.Add(CecStatusPart);

            var Query = "";
            if (ListSqlQueryParts != null && ListSqlQueryParts.Count > 0)
            {
                // Joins the kept parts with " and " and no trailing separator. Three parts A, B, C
                // give "A and B and C", while a single part goes only through the last-item
                // branch.
                for (int i = 0; i < ListSqlQueryParts.Count; i++)
                {
                    if (i == 0 && ListSqlQueryParts.Count > 1) Query = Query + ListSqlQueryParts[i]._QueryPart + " and ";
                    else if (i == ListSqlQueryParts.Count - 1) Query = Query + ListSqlQueryParts[i]._QueryPart;
                    else Query = Query + ListSqlQueryParts[i]._QueryPart + " and ";
                }
            }

            // The sync text goes after the groups and is joined with " and " only when something
            // comes before it, so a sync filter alone is returned as it is.
            if (!String.IsNullOrEmpty(QueryBase))
            {
                if (Query != "") Query += " and ";
                Query += QueryBase;
            }

            return Query;
        }

        /// <summary>
        /// Fetches the counts for one chart under the same store, device and spot scope as
        /// FetchStatusPositions, with the online/offline boxes but without the filter string,
        /// paging or sort. Chart names which counts to fetch, and the response is what
        /// LoadStatusChartsDetails takes. Returns null on any exception.
        /// </summary>
        public MyServices.StoreStatusChartsResponse GetStatusChartData(string Chart)
        {
            try
            {
                string pBranchID = null;
                string pDeviceID = null;
                string pBranchGroupID = null;
                string pDeviceGroupID = null;
                string pSpotId = null;

                if (_StatusSelectedSpot != null)
                {
                    pSpotId = _StatusSelectedSpot._ID.ToString();
                }

                //cuando se carga inicialmente el StatusControl el _SelectedBranchGroup es null y elijo primera sucursal de la Empresa
                bool pAllStores = false;
                bool pStore = false;
                bool pBranchGroup = false;
                // Same scope rules as in FetchStatusPositions. The two copies must be changed
                // together, or the charts and the list will cover different stores and devices.
                if ((_StatusSelectedStore == null && _StatusSelectedStoreGroup == null) || (_StatusSelectedStoreGroup != null && _StatusSelectedStoreGroup._Name == _StatusStoreGroups.First()._Name))
                {
                    pAllStores = true;
                    pStore = false;
                    pBranchGroup = false;
                    pBranchID = null;
                    pBranchGroupID = null;
                }
                else if (_StatusSelectedStore != null)
                {
                    pAllStores = false;
                    pStore = true;
                    pBranchGroup = false;
                    pBranchID = _StatusSelectedStore._ID.ToString();
                    pBranchGroupID = null;
                }
                else if (_StatusSelectedStoreGroup != null)
                {
                    pAllStores = false;
                    pStore = false;
                    pBranchGroup = true;
                    pBranchID = null;
                    pBranchGroupID = _StatusSelectedStoreGroup._ID.ToString();
                }

                //cuando se carga inicialmente el StatusControl el _SelectedDeviceGroup es null y elijo primer dispositivo de la Empresa
                bool pAllDevices = false;
                bool pDevice = false;
                bool pDeviceGroup = false;
                // Device scope again mirrors FetchStatusPositions: all devices, one device, or one
                // device group, with only the matching ID filled.
                if ((_StatusSelectedDevice == null && _StatusSelectedDeviceGroup == null) || (_StatusSelectedDeviceGroup != null && _StatusSelectedDeviceGroup._Name == _StatusDeviceGroups.First()._Name))
                {
                    pAllDevices = true;
                    pDevice = false;
                    pDeviceGroup = false;
                    pDeviceID = null;
                    pDeviceGroupID = null;
                }
                else if (_StatusSelectedDevice != null)
                {
                    pAllDevices = false;
                    pDevice = true;
                    pDeviceGroup = false;
                    pDeviceID = _StatusSelectedDevice._ID.ToString();
                    pDeviceGroupID = null;
                }
                else if (_StatusSelectedDeviceGroup != null)
                {
                    pAllDevices = false;
                    pDevice = false;
                    pDeviceGroup = true;
                    pDeviceID = null;
                    pDeviceGroupID = _StatusSelectedDeviceGroup._ID.ToString();
                }


                MyServices.MyServices s = new MyServices.MyServices();

                // Arguments are positional and many share a type; keep their order in step with
                // the service signature.
                MyServices.StoreStatusChartsResponse result = s.GetStoreStatusChartDetails(_Company._ID.ToString(), _SelectedCountry._ID.ToString(), pBranchID, pDeviceID, pBranchGroupID, pDeviceGroupID, pAllStores, pStore, pBranchGroup, pAllDevices, pDevice, pDeviceGroup, _StatusOnline, _StatusOffline, Chart, _Environment, pSpotId);

                return result;

            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Bound collection that follows the same setter pattern: store, then notify under the
        /// property's own name.
        /// </summary>
        public ObservableCollection<StatusData> _StatusDataList
        {
            get { return _p_StatusDataList; }
            set
            {
                _p_StatusDataList = value;
                SendPropertyChanged("_StatusDataList");
            }
        }

        /// <summary>
        /// Each chart loader below replaces its whole collection instead of editing items, so this
        /// setter's PropertyChanged fires and bindings pick up the new instance.
        /// </summary>
        public ObservableCollection<StatusData> _StatusSyncDataList
        {
            get { return _p_StatusSyncDataList; }
            set
            {
                _p_StatusSyncDataList = value;
                SendPropertyChanged("_StatusSyncDataList");
            }
        }

        public ObservableCollection<StatusData> _StatusBatteryDataList
        {
            get { return _p_StatusBatteryDataList; }
            set
            {
                _p_StatusBatteryDataList = value;
                SendPropertyChanged("_StatusBatteryDataList");
            }
        }

        public ObservableCollection<StatusData> _StatusStorePlanDataList
        {
            get { return _p_StatusStorePlanDataList; }
            set
            {
                _p_StatusStorePlanDataList = value;
                SendPropertyChanged("_StatusStorePlanDataList");
            }
        }

        public ObservableCollection<StatusData> _StatusModeDataList
        {
            get { return _p_StatusModeDataList; }
            set
            {
                _p_StatusModeDataList = value;
                SendPropertyChanged("_StatusModeDataList");
            }
        }

        public ObservableCollection<StatusData> _StatusAppUpdatedDataList
        {
            get { return _p_StatusAppUpdatedDataList; }
            set
            {
                _p_StatusAppUpdatedDataList = value;
                SendPropertyChanged("_StatusAppUpdatedDataList");
            }
        }

        /// <summary>
        /// Sends a chart response to its loader by exact, case-sensitive name: Sync, Battery, Sp,
        /// Mode or AppUpdated. A null response or any other name does nothing.
        /// </summary>
        public void LoadStatusChartsDetails(MyServices.StoreStatusChartsResponse result, string Chart)
        {
            if (result != null)
            {
                switch (Chart)
                {
                    case "Sync":
                        LoadSyncChart(result);
                        break;
                    case "Battery":
                        LoadBatteryChart(result);
                        break;
                    case "Sp":
                        LoadSpChart(result);
                        break;
                    case "Mode":
                        LoadModeChart(result);
                        break;
                    case "AppUpdated":
                        LoadAppUpdatedChart(result);
                        break;
                }
            }
        }

        /// <summary>
        /// Rebuilds the two-slice sync chart only when there is no previous list or either count
        /// differs, so repeated polls with the same numbers leave the bound collection untouched.
        /// Slices are found by label text because each label also carries its percentage.
        /// </summary>
        public void LoadSyncChart(MyServices.StoreStatusChartsResponse result)
        {
            //check to see if data is different from data from last time function was called
            if (//if _StatusSyncDataList == null we don't check
                _StatusSyncDataList == null ||//if _StatusSyncDataList != null and _StatusSyncDataList older number values are different from new result numbers, we update chart data.
                _StatusSyncDataList.FirstOrDefault(i => i.Status.Contains("Synced")).Number != result._Synced || _StatusSyncDataList.FirstOrDefault(i => i.Status.Contains("Pending Sync")).Number != result._NoSynced)
            {
                //Sync
                int _total = result._SyncCount;
                string _noSynced = "";
                string _synced = "";
                if (result._NoSynced > 0)
                {
                    // The percentage is truncated toward zero: 2 of 3 gives 66.66 and shows 66, so
                    // the two labels can sum to 99. The zero branch skips the division, so a zero
                    // count is never divided by a zero total.
                    var _no = (Int32)(100.0f * (float)(result._NoSynced) / _total);
                    _noSynced = "Pending Sync " + _no.ToString() + "%";
                }
                else
                {
                    _noSynced = "Pending Sync 0%";
                }
                if (result._Synced > 0)
                {
                    var _s = (Int32)(100.0f * (float)(result._Synced) / _total);
                    _synced = "Synced " + _s.ToString() + "%";
                }
                else
                {
                    _synced = "Synced 0%";
                }
                // The setter raises PropertyChanged while the new collection is still empty, and
                // the explicit call after both slices are added raises it again with the filled
                // list. Synced must stay first and pending second.
                _StatusSyncDataList = new ObservableCollection<StatusData>();
                _StatusSyncDataList.Add(new StatusData { Status = _synced, Number = result._Synced });
                _StatusSyncDataList.Add(new StatusData { Status = _noSynced, Number = result._NoSynced });
                SendPropertyChanged("_StatusSyncDataList");
            }
        }

        /// <summary>
        /// Same change check and label rules as the sync chart, using the battery counts over
        /// _BatteryCount. The lookup for "Charging" also matches "Not Charging", so it depends on
        /// the Charging slice being added first.
        /// </summary>
        public void LoadBatteryChart(MyServices.StoreStatusChartsResponse result)
        {
            //check to see if data is different from data from last time function was called
            if (//if _StatusBatteryDataList == null we don't check
                _StatusBatteryDataList == null ||//if _StatusBatteryDataList != null and _StatusBatteryDataList older number values are different from new result numbers, we update chart data.
                _StatusBatteryDataList.FirstOrDefault(i => i.Status.Contains("Charging")).Number != result._Charging || _StatusBatteryDataList.FirstOrDefault(i => i.Status.Contains("Not Charging")).Number != result._NotCharging)
            {
                //Battery
                int _total = result._BatteryCount;
                string _noCharging = "";
                string _charging = "";
                if (result._NotCharging > 0)
                {
                    var _no = (Int32)(100.0f * (float)(result._NotCharging) / _total);
                    _noCharging = "Not Charging " + _no.ToString() + "%";
                }
                else
                {
                    _noCharging = "Not Charging 0%";
                }
                if (result._Charging > 0)
                {
                    var _s = (Int32)(100.0f * (float)(result._Charging) / _total);
                    _charging = "Charging " + _s.ToString() + "%";
                }
                else
                {
                    _charging = "Charging 0%";
                }
                _StatusBatteryDataList = new ObservableCollection<StatusData>();
                // Charging goes first so that the Contains("Charging") lookup in the change check
                // finds this slice.
                _StatusBatteryDataList.Add(new StatusData { Status = _charging, Number = result._Charging });
                _StatusBatteryDataList.Add(new StatusData { Status = _noCharging, Number = result._NotCharging });
                SendPropertyChanged("_StatusBatteryDataList");
            }
        }

        /// <summary>
        /// Store plan chart: "Compliant" holds the applied count and "Pending" the not-applied
        /// count, each as a share of _SpCount, with the same change check as the sync chart.
        /// </summary>
        public void LoadSpChart(MyServices.StoreStatusChartsResponse result)
        {
            //check to see if data is different from data from last time function was called
            if (//if _StatusStorePlanDataList == null we don't check
                _StatusStorePlanDataList == null ||//if _StatusStorePlanDataList != null and _StatusStorePlanDataList older number values are different from new result numbers, we update chart data.
                _StatusStorePlanDataList.FirstOrDefault(i => i.Status.Contains("Compliant")).Number != result._SpApplied || _StatusStorePlanDataList.FirstOrDefault(i => i.Status.Contains("Pending")).Number != result._SpNotApplied)
            {
                //Sp
                int _total = result._SpCount;
                string _notApplied = "";
                string _applied = "";
                if (result._SpNotApplied > 0)
                {
                    var _no = (Int32)(100.0f * (float)(result._SpNotApplied) / _total);
                    _notApplied = "Pending " + _no.ToString() + "%";
                }
                else
                {
                    _notApplied = "Pending 0%";
                }
                if (result._SpApplied > 0)
                {
                    var _s = (Int32)(100.0f * (float)(result._SpApplied) / _total);
                    _applied = "Compliant " + _s.ToString() + "%";
                }
                else
                {
                    _applied = "Compliant 0%";
                }
                _StatusStorePlanDataList = new ObservableCollection<StatusData>();
                _StatusStorePlanDataList.Add(new StatusData { Status = _applied, Number = result._SpApplied });
                _StatusStorePlanDataList.Add(new StatusData { Status = _notApplied, Number = result._SpNotApplied });
                SendPropertyChanged("_StatusStorePlanDataList");
            }
        }

        /// <summary>
        /// Six-slice mode chart. Unlike the others it skips a null response itself, and it rebuilds
        /// when any of the six counts differs from the slice found by its label.
        /// </summary>
        public void LoadModeChart(MyServices.StoreStatusChartsResponse result)
        {
            //check to see if data is different from data from last time function was called
            if (result != null && (//if _StatusModeDataList == null we don't check
                _StatusModeDataList == null || (//if _StatusModeDataList != null and _StatusModeDataList older number values are different from new result numbers, we update chart data.
                                                                                                _StatusModeDataList.FirstOrDefault(i => i.Status.Contains("Not running")).Number != result._Closed ||
                                                                                                _StatusModeDataList.FirstOrDefault(i => i.Status.Contains("Main menu")).Number != result._Unlocked ||
                                                                                                _StatusModeDataList.FirstOrDefault(i => i.Status.Contains("Show")).Number != result._Show ||
                                                                                                _StatusModeDataList.FirstOrDefault(i => i.Status.Contains("Protection")).Number != result._Protection ||
                                                                                                _StatusModeDataList.FirstOrDefault(i => i.Status.Contains("Sleep")).Number != result._Sleeping ||
                                                                                                _StatusModeDataList.FirstOrDefault(i => i.Status.Contains("Alarm")).Number != result._Alarming)))
            {
                //Mode
                int _total = result._ModeCount;
                string _closed = "";
                string _unlocked = "";
                string _show = "";
                string _protection = "";
                string _sleeping = "";
                string _alarming = "";
                if (result._Closed > 0)
                {
                    // Each share divides by _ModeCount and is truncated, so 1 of 6 shows 16%.
                    var _i = (Int32)(100.0f * (float)(result._Closed) / _total);
                    _closed = "Not running " + _i.ToString() + "%";
                }
                else
                {
                    _closed = "Not running 0%";
                }
                if (result._Unlocked > 0)
                {
                    var _i = (Int32)(100.0f * (float)(result._Unlocked) / _total);
                    _unlocked = "Main menu " + _i.ToString() + "%";
                }
                else
                {
                    _unlocked = "Main menu 0%";
                }
                if (result._Show > 0)
                {
                    var _i = (Int32)(100.0f * (float)(result._Show) / _total);
                    _show = "Show " + _i.ToString() + "%";
                }
                else
                {
                    _show = "Show 0%";
                }
                if (result._Protection > 0)
                {
                    var _i = (Int32)(100.0f * (float)(result._Protection) / _total);
                    _protection = "Protection " + _i.ToString() + "%";
                }
                else
                {
                    _protection = "Protection 0%";
                }
                if (result._Sleeping > 0)
                {
                    var _i = (Int32)(100.0f * (float)(result._Sleeping) / _total);
                    _sleeping = "Sleep " + _i.ToString() + "%";
                }
                else
                {
                    _sleeping = "Sleep 0%";
                }
                if (result._Alarming > 0)
                {
                    var _i = (Int32)(100.0f * (float)(result._Alarming) / _total);
                    _alarming = "Alarm " + _i.ToString() + "%";
                }
                else
                {
                    _alarming = "Alarm 0%";
                }
                // Slice order is fixed: not running, main menu, show, protection, sleep, alarm.
                // Each label must keep the word that the change check above searches for.
                _StatusModeDataList = new ObservableCollection<StatusData>();
                _StatusModeDataList.Add(new StatusData { Status = _closed, Number = result._Closed });
                _StatusModeDataList.Add(new StatusData { Status = _unlocked, Number = result._Unlocked });
                _StatusModeDataList.Add(new StatusData { Status = _show, Number = result._Show });
                _StatusModeDataList.Add(new StatusData { Status = _protection, Number = result._Protection });
                _StatusModeDataList.Add(new StatusData { Status = _sleeping, Number = result._Sleeping });
                _StatusModeDataList.Add(new StatusData { Status = _alarming, Number = result._Alarming });
                SendPropertyChanged("_StatusModeDataList");
            }
        }

        /// <summary>
        /// App version chart with Updated and Pending Update slices over _AppUpdatedCount.
        /// "Updated" does not occur in "Pending Update", so each lookup finds its own slice.
        /// </summary>
        public void LoadAppUpdatedChart(MyServices.StoreStatusChartsResponse result)
        {
            //check to see if data is different from data from last time function was called
            if (//if _StatusAppUpdatedDataList == null we don't check
                _StatusAppUpdatedDataList == null ||//if _StatusAppUpdatedDataList != null and _StatusAppUpdatedDataList older number values are different from new result numbers, we update chart data.
                _StatusAppUpdatedDataList.FirstOrDefault(i => i.Status.Contains("Updated")).Number != result._AppUpdated || _StatusAppUpdatedDataList.FirstOrDefault(i => i.Status.Contains("Pending Update")).Number != result._AppNotUpdated)
            {
                //Updated
                int _total = result._AppUpdatedCount;
                string _noApplied = "";
                string _applied = "";
                if (result._AppNotUpdated > 0)
                {
                    var _no = (Int32)(100.0f * (float)(result._AppNotUpdated) / _total);
                    _noApplied = "Pending Update " + _no.ToString() + "%";
                }
                else
                {
                    _noApplied = "Pending Update 0%";
                }
                if (result._AppUpdated > 0)
                {
                    var _s = (Int32)(100.0f * (float)(result._AppUpdated) / _total);
                    _applied = "Updated " + _s.ToString() + "%";
                }
                else
                {
                    _applied = "Updated 0%";
                }
                _StatusAppUpdatedDataList = new ObservableCollection<StatusData>();
                _StatusAppUpdatedDataList.Add(new StatusData { Status = _applied, Number = result._AppUpdated });
                _StatusAppUpdatedDataList.Add(new StatusData { Status = _noApplied, Number = result._AppNotUpdated });
                SendPropertyChanged("_StatusAppUpdatedDataList");
            }
        }

        /// <summary>
        /// Bound flag with the same store-then-notify setter.
        /// </summary>
        public bool _ChartGridAll
        {
            get { return _p_ChartGridAll; }
            set
            {
                _p_ChartGridAll = value;
                SendPropertyChanged("_ChartGridAll");
            }
        }

        /// <summary>
        /// Busy flag for the charts, set and notified like the list flag.
        /// </summary>
        public bool _LoadingStatusChart
        {
            get { return _p_LoadingStatusChart; }
            set
            {
                _p_LoadingStatusChart = value;
                SendPropertyChanged("_LoadingStatusChart");
            }
        }

        #region Popups

        /// <summary>
        /// The device details popup of the status list: open or not, the device and store it shows, and
        /// the spot and position code the device stands on.
        /// </summary>
        public bool _ShowDeviceDetailsPopup { get { return _p_ShowDeviceDetailsPopup; } set { _p_ShowDeviceDetailsPopup = value; SendPropertyChanged("_ShowDeviceDetailsPopup"); } }
        public Device_Ex _SelectedDeviceForDetails { get { return _p_SelectedDeviceForDetails; } set { _p_SelectedDeviceForDetails = value; SendPropertyChanged("_SelectedDeviceForDetails"); } }
        public Branch_Ex _SelectedStoreForDetails { get { return _p_SelectedStoreForDetails; } set { _p_SelectedStoreForDetails = value; SendPropertyChanged("_SelectedStoreForDetails"); } }
        public string _DeviceDetailsPopupSpotName { get { return _p_DeviceDetailsPopupSpotName; } set { _p_DeviceDetailsPopupSpotName = value; SendPropertyChanged("_DeviceDetailsPopupSpotName"); } }
        public string _DeviceDetailsPopupSpotNo { get { return _p_DeviceDetailsPopupSpotNo; } set { _p_DeviceDetailsPopupSpotNo = value; SendPropertyChanged("_DeviceDetailsPopupSpotNo"); } }

        /// <summary>
        /// The store details popup (the store in _SelectedStoreForDetails) and the store comment popup.
        /// </summary>
        public bool _ShowStoreDetailsPopup { get { return _p_ShowStoreDetailsPopup; } set { _p_ShowStoreDetailsPopup = value; SendPropertyChanged("_ShowStoreDetailsPopup"); } }
        public bool _ShowStoreCommentPopup { get { return _p_ShowStoreCommentPopup; } set { _p_ShowStoreCommentPopup = value; SendPropertyChanged("_ShowStoreCommentPopup"); } }
        public Branch_Ex _SelectedStoreForComment { get { return _p_SelectedStoreForComment; } set { _p_SelectedStoreForComment = value; SendPropertyChanged("_SelectedStoreForComment"); } }

        /// <summary>
        /// Opens the details popup of the store; any other popup closes.
        /// </summary>
        public void showStoreDetailsPopup(Branch_Ex store)
        {
            // The other popups close first, the store is set next, and the open flag is raised
            // last, so a view reacting to the flag already sees the chosen store.
            _ShowDeviceDetailsPopup = false;
            _ShowStoreCommentPopup = false;
            _SelectedStoreForDetails = store;
            _ShowStoreDetailsPopup = true;
        }

        /// <summary>
        /// Opens the comment popup of the store; any other popup closes.
        /// </summary>
        public void showStoreCommentPopup(Branch_Ex store)
        {
            // Same order as the store details popup: close the others, set the store, then open.
            _ShowDeviceDetailsPopup = false;
            _ShowStoreDetailsPopup = false;
            _SelectedStoreForComment = store;
            _ShowStoreCommentPopup = true;
        }

        /// <summary>
        /// Opens the details popup of the device in the store; with the position it stands on, the popup
        /// also names its spot and position code.
        /// </summary>
        public void showDeviceDetailsPopup(Device_Ex device, Branch_Ex store, Position_Ex position = null)
        {
            // Store and device are set before the popup opens. Without a position, or with a
            // position that has no code, the spot name and number become null so values from a
            // previous device do not linger.
            _ShowStoreDetailsPopup = false;
            _ShowStoreCommentPopup = false;
            _SelectedStoreForDetails = store;
            _SelectedDeviceForDetails = device;
            _DeviceDetailsPopupSpotName = position != null ? position._SpotName : null;
            _DeviceDetailsPopupSpotNo = position != null && position._Code.HasValue ? position._Code.Value.ToString() : null;
            _ShowDeviceDetailsPopup = true;
        }
        #endregion
    }
}

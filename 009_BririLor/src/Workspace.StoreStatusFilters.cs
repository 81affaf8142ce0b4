/*
 * Builds the bindable filter state behind a store status view and turns that state into one status
 * request to a service. Search texts produce filtered lists of store groups, device groups,
 * devices and spots, which are rebuilt on every read. Each search setter also raises a change for
 * its derived list, so bound views read it again. The selection getters clear their single-item or
 * group partner, and GetStatusResponse reads them to pick a store scope and a device scope before
 * calling GetStoreStatus. LoadStatusChart turns a response's online and offline counts into the
 * two labelled entries of _StatusDataList.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using PersistentLib;
using Excel;

using System.Net.Sockets;

using System.Collections.ObjectModel;
using BririLor.MyServices;

namespace BririLor
{
    public partial class Workspace : INotifyPropertyChanged
    {
        /// <summary>
        /// Builds a new collection from _StoreGroups on every read, so each read returns a new
        /// instance. It drops the first source group and puts a new placeholder named "All Stores"
        /// at index 0. GetStatusResponse treats selecting that placeholder as "all stores". Only
        /// the placeholder's _Name is set.
        /// </summary>
        public ObservableCollection<PmGroup_Ex> _StatusStoreGroups
        {
            get
            {
                if (_StoreGroups != null)
                {
                    // Works on a copy so that RemoveAt does not change _StoreGroups. The Count
                    // check keeps RemoveAt(0) from throwing when the source is empty.
                    List<PmGroup_Ex> myStoreGroups = new List<PmGroup_Ex>(_StoreGroups);
                    if (myStoreGroups.Count > 0) {
                        myStoreGroups.RemoveAt(0);
                    }
                    // A null or whitespace-only search counts as no search, so every remaining
                    // group is listed.
                    if ((_StatusStoreGroupSearchText ?? "").Trim() == "")
                    {
                        ObservableCollection<PmGroup_Ex> a = new ObservableCollection<PmGroup_Ex>(myStoreGroups);
                        PmGroup_Ex b = new PmGroup_Ex();
                        b._Name = "All Stores";
                        a.Insert(0, b);
                        return a;
                    }
                    else
                    {
                        // Matching is case-insensitive and by substring, because both sides are
                        // upper-cased and the search is trimmed. For example, " nor " becomes
                        // "NOR", which matches "North Mall". Every group's _Name is dereferenced
                        // here, so each group needs a non-null name.
                        ObservableCollection<PmGroup_Ex> a = new ObservableCollection<PmGroup_Ex>((myStoreGroups.ToList() ?? new List<PmGroup_Ex>()).FindAll(c => c._Name.ToUpper().Contains((_StatusStoreGroupSearchText ?? "").Trim().ToUpper())));
                        PmGroup_Ex b = new PmGroup_Ex();
                        b._Name = "All Stores";
                        a.Insert(0, b);
                        return a;

                    }

                }
                else
                {
                    // With no source groups the list still holds the placeholder, so the view
                    // always has an "All Stores" entry to select.
                    ObservableCollection<PmGroup_Ex> a = new ObservableCollection<PmGroup_Ex>();
                    PmGroup_Ex b = new PmGroup_Ex();
                    b._Name = "All Stores";
                    a.Insert(0, b);
                    return a;
                }

            }
        }

        /// <summary>
        /// The getter has a side effect: whenever a group is selected, reading this property
        /// assigns null to _StatusSelectedStore. A store group and a single store are therefore
        /// treated as exclusive, and any code that reads this property can change the store
        /// selection.
        /// </summary>
        public PmGroup_Ex _StatusSelectedStoreGroup
        {
            get
            {
                if (_p_StatusSelectedStoreGroup != null)
                {
                    this._StatusSelectedStore = null;
                }
                return _p_StatusSelectedStoreGroup;
            }
            set
            {
                _p_StatusSelectedStoreGroup = value;
                SendPropertyChanged("_StatusSelectedStoreGroup");
            }
        }
        /// <summary>
        /// Only stores the value and notifies; this part of Workspace does nothing else with it.
        /// </summary>
        public bool _StatusDeviceFiltersOpened
        {
            get
            {
                return _p_StatusDeviceFiltersOpened;
            }
            set
            {
                _p_StatusDeviceFiltersOpened = value;
                SendPropertyChanged("_StatusDeviceFiltersOpened");
            }
        }
        /// <summary>
        /// Also raises _StatusDevices, so bound views read the filtered device list again with the
        /// new name search.
        /// </summary>
        public string _StatusDeviceNameSearch
        {
            get
            {
                return _p_StatusDeviceNameSearch;
            }
            set
            {
                _p_StatusDeviceNameSearch = value;
                SendPropertyChanged("_StatusDeviceNameSearch");
                SendPropertyChanged("_StatusDevices");
            }
        }

        /// <summary>
        /// Also raises _StatusDevices, so a change in the code search filters the device list
        /// again.
        /// </summary>
        public string _StatusDeviceCodeSearch
        {
            get
            {
                return _p_StatusDeviceCodeSearch;
            }
            set
            {
                _p_StatusDeviceCodeSearch = value;
                SendPropertyChanged("_StatusDeviceCodeSearch");
                SendPropertyChanged("_StatusDevices");
            }
        }
        /// <summary>
        /// Returns a copy of _ActiveDevices when both searches are null or empty. Otherwise a
        /// device must match both searches, case-insensitively and by substring. For example, code
        /// "ab1" with an empty name keeps a device coded "XAB12" and drops one with a null _Code.
        /// </summary>
        public ObservableCollection<Device_Ex> _StatusDevices
        {
            get
            {
                if (_ActiveDevices != null)
                {
                    // IsNullOrEmpty does not trim. A code search of "  " therefore takes the
                    // filter branch, trims to "", and keeps only devices whose _Code is not null.
                    // In that branch every device's _Name is dereferenced.
                    if (string.IsNullOrEmpty(_StatusDeviceCodeSearch) && string.IsNullOrEmpty(_StatusDeviceNameSearch))
                        return new ObservableCollection<Device_Ex>(_ActiveDevices);
                    else
                        return new ObservableCollection<Device_Ex>((_ActiveDevices.ToList() ?? new List<Device_Ex>()).FindAll(c => (string.IsNullOrEmpty(_StatusDeviceCodeSearch) || (c._Code != null && c._Code.ToUpper().Contains(_StatusDeviceCodeSearch.Trim().ToUpper()))) && c._Name.ToUpper().Contains((_StatusDeviceNameSearch ?? "").Trim().ToUpper())));

                }
                else
                {
                    return new ObservableCollection<Device_Ex>();
                }

            }
        }
        /// <summary>
        /// Reading this while a device is selected assigns null to _StatusSelectedDeviceGroup. This
        /// keeps a single device and a device group exclusive, just as the store and store-group
        /// pair are.
        /// </summary>
        public Device_Ex _StatusSelectedDevice
        {
            get
            {
                if (_p_StatusSelectedDevice != null)
                {
                    this._StatusSelectedDeviceGroup = null;
                }
                return _p_StatusSelectedDevice;
            }
            set
            {
                _p_StatusSelectedDevice = value;
                SendPropertyChanged("_StatusSelectedDevice");
            }
        }
        /// <summary>
        /// Also raises _StatusDeviceGroups so the group list is filtered again.
        /// </summary>
        public string _StatusDeviceGroupSearchText
        {
            get
            {
                return _p_StatusDeviceGroupSearchText;
            }
            set
            {
                _p_StatusDeviceGroupSearchText = value;
                SendPropertyChanged("_StatusDeviceGroupSearchText");
                SendPropertyChanged("_StatusDeviceGroups");
            }
        }
        /// <summary>
        /// Follows the same steps as _StatusStoreGroups with the placeholder "All Devices". It
        /// drops the first source group, filters by a trimmed, case-insensitive substring when a
        /// search is set, and always puts a new placeholder at index 0.
        /// </summary>
        public ObservableCollection<PmGroup_Ex> _StatusDeviceGroups
        {
            get
            {
                if (_DeviceGroups != null)
                {
                    // Copies the list so that _DeviceGroups keeps its first entry. The Count guard
                    // keeps an empty source from throwing.
                    List<PmGroup_Ex> myDeviceGroups = new List<PmGroup_Ex>(_DeviceGroups);
                    if (myDeviceGroups.Count > 0)
                    {
                        myDeviceGroups.RemoveAt(0);
                    }
                    if ((_StatusDeviceGroupSearchText ?? "").Trim() == "")
                    {
                        ObservableCollection<PmGroup_Ex> a = new ObservableCollection<PmGroup_Ex>(myDeviceGroups);
                        PmGroup_Ex b = new PmGroup_Ex();
                        b._Name = "All Devices";
                        a.Insert(0, b);
                        return a;
                    }
                    else
                    {
                        // Each device group's _Name is dereferenced, so names must not be null
                        // here.
                        ObservableCollection<PmGroup_Ex> a = new ObservableCollection<PmGroup_Ex>((myDeviceGroups.ToList() ?? new List<PmGroup_Ex>()).FindAll(c => c._Name.ToUpper().Contains((_StatusDeviceGroupSearchText ?? "").Trim().ToUpper())));
                        PmGroup_Ex b = new PmGroup_Ex();
                        b._Name = "All Devices";
                        a.Insert(0, b);
                        return a;

                    }
                }
                else
                {
                    // A null _DeviceGroups still yields the "All Devices" placeholder.
                    ObservableCollection<PmGroup_Ex> a = new ObservableCollection<PmGroup_Ex>();
                    PmGroup_Ex b = new PmGroup_Ex();
                    b._Name = "All Devices";
                    a.Insert(0, b);
                    return a;
                }

            }
        }
        /// <summary>
        /// Reading this while a device group is set assigns null to _StatusSelectedDevice. In
        /// GetStatusResponse, a group that is not the placeholder therefore leads to the
        /// device-group branch.
        /// </summary>
        public PmGroup_Ex _StatusSelectedDeviceGroup
        {
            get
            {
                if (_p_StatusSelectedDeviceGroup != null)
                {
                    this._StatusSelectedDevice = null;
                }
                return _p_StatusSelectedDeviceGroup;
            }
            set
            {
                _p_StatusSelectedDeviceGroup = value;
                SendPropertyChanged("_StatusSelectedDeviceGroup");
            }
        }
        /// <summary>
        /// Also raises _StatusSpots so the spot list is filtered again.
        /// </summary>
        public string _StatusSpotNameSearch
        {
            get
            {
                return _p_StatusSpotNameSearch;
            }
            set
            {
                _p_StatusSpotNameSearch = value;
                SendPropertyChanged("_StatusSpotNameSearch");
                SendPropertyChanged("_StatusSpots");
            }
        }
        /// <summary>
        /// Unlike the group lists, spots get no placeholder. A null or empty search returns every
        /// spot. A whitespace-only search trims to "" and still keeps every spot, but each spot's
        /// _Name is then dereferenced.
        /// </summary>
        public ObservableCollection<Spot_Ex> _StatusSpots
        {
            get
            {
                if (_Spots != null)
                {
                    if (string.IsNullOrEmpty(_StatusSpotNameSearch))
                        return new ObservableCollection<Spot_Ex>(_Spots);
                    else
                        return new ObservableCollection<Spot_Ex>((_Spots.ToList() ?? new List<Spot_Ex>()).FindAll(c => c._Name.ToUpper().Contains((_StatusSpotNameSearch ?? "").Trim().ToUpper())));

                }
                else
                {
                    return new ObservableCollection<Spot_Ex>();
                }

            }
        }
        /// <summary>
        /// When set, its _ID goes to the service call as the spot ID. When null, no spot ID is
        /// sent.
        /// </summary>
        public Spot_Ex _StatusSelectedSpot
        {
            get
            {
                return _p_StatusSelectedSpot;
            }
            set
            {
                _p_StatusSelectedSpot = value;
                SendPropertyChanged("_StatusSelectedSpot");
            }
        }

        /// <summary>
        /// Each status flag below only stores its value and notifies. Of these flags,
        /// GetStatusResponse passes _StatusOnline and _StatusOffline directly to the service call,
        /// and nothing here keeps the paired flags from both being true.
        /// </summary>
        public bool _StatusOnline
        {
            get
            {
                return _p_StatusOnline;
            }
            set
            {
                _p_StatusOnline = value;
                SendPropertyChanged("_StatusOnline");
            }
        }
        /// <summary>
        /// Stored next to _StatusOnline. Both flags go unchanged to GetStoreStatus, so setting
        /// both, or neither, is passed on as is.
        /// </summary>
        public bool _StatusOffline
        {
            get
            {
                return _p_StatusOffline;
            }
            set
            {
                _p_StatusOffline = value;
                SendPropertyChanged("_StatusOffline");
            }
        }
        /// <summary>
        /// Plain notifying flag. It is not one of the arguments that GetStatusResponse passes
        /// directly.
        /// </summary>
        public bool _StatusSynced
        {
            get
            {
                return _p_StatusSynced;
            }
            set
            {
                _p_StatusSynced = value;
                SendPropertyChanged("_StatusSynced");
            }
        }
        public bool _StatusNoSynced
        {
            get
            {
                return _p_StatusNoSynced;
            }
            set
            {
                _p_StatusNoSynced = value;
                SendPropertyChanged("_StatusNoSynced");
            }
        }
        /// <summary>
        /// Plain notifying flag. The charging and not-charging flags are independent booleans.
        /// </summary>
        public bool _StatusCharging
        {
            get
            {
                return _p_StatusCharging;
            }
            set
            {
                _p_StatusCharging = value;
                SendPropertyChanged("_StatusCharging");
            }
        }

        public bool _StatusNotCharging
        {
            get
            {
                return _p_StatusNotCharging;
            }
            set
            {
                _p_StatusNotCharging = value;
                SendPropertyChanged("_StatusNotCharging");
            }
        }
        /// <summary>
        /// Plain notifying flag, paired by name with _StatusSpNotApplied. Nothing here links the
        /// two.
        /// </summary>
        public bool _StatusSpApplied
        {
            get
            {
                return _p_StatusSpApplied;
            }
            set
            {
                _p_StatusSpApplied = value;
                SendPropertyChanged("_StatusSpApplied");
            }
        }
        public bool _StatusSpNotApplied
        {
            get
            {
                return _p_StatusSpNotApplied;
            }
            set
            {
                _p_StatusSpNotApplied = value;
                SendPropertyChanged("_StatusSpNotApplied");
            }
        }
        public bool _StatusSpChangedFromButler
        {
            get
            {
                return _p_StatusSpChangedFromButler;
            }
            set
            {
                _p_StatusSpChangedFromButler = value;
                SendPropertyChanged("_StatusSpChangedFromButler");
            }
        }
        /// <summary>
        /// The flags from here to _StatusAlarming only store and notify. None of them is read
        /// elsewhere in this part of Workspace.
        /// </summary>
        public bool _StatusClosed
        {
            get
            {
                return _p_StatusClosed;
            }
            set
            {
                _p_StatusClosed = value;
                SendPropertyChanged("_StatusClosed");
            }
        }
        public bool _StatusUnlocked
        {
            get
            {
                return _p_StatusUnlocked;
            }
            set
            {
                _p_StatusUnlocked = value;
                SendPropertyChanged("_StatusUnlocked");
            }
        }
        public bool _StatusShow
        {
            get
            {
                return _p_StatusShow;
            }
            set
            {
                _p_StatusShow = value;
                SendPropertyChanged("_StatusShow");
            }
        }

        public bool _StatusProtect
        {
            get
            {
                return _p_StatusProtect;
            }
            set
            {
                _p_StatusProtect = value;
                SendPropertyChanged("_StatusProtect");
            }
        }

        public bool _StatusSleeping
        {
            get
            {
                return _p_StatusSleeping;
            }
            set
            {
                _p_StatusSleeping = value;
                SendPropertyChanged("_StatusSleeping");
            }
        }

        public bool _StatusAlarming
        {
            get
            {
                return _p_StatusAlarming;
            }
            set
            {
                _p_StatusAlarming = value;
                SendPropertyChanged("_StatusAlarming");
            }
        }

        /// <summary>
        /// The connection-type flags are independent. Any mix of them can be true at once, because
        /// no setter clears another.
        /// </summary>
        public bool _ConnectionEthernet
        {
            get
            {
                return _p_ConnectionEthernet;
            }
            set
            {
                _p_ConnectionEthernet = value;
                SendPropertyChanged("_ConnectionEthernet");
            }
        }
        public bool _ConnectionWiFi
        {
            get
            {
                return _p_ConnectionWiFi;
            }
            set
            {
                _p_ConnectionWiFi = value;
                SendPropertyChanged("_ConnectionWiFi");
            }
        }
        public bool _Connection2G
        {
            get
            {
                return _p_Connection2G;
            }
            set
            {
                _p_Connection2G = value;
                SendPropertyChanged("_Connection2G");
            }
        }
        public bool _Connection3G
        {
            get
            {
                return _p_Connection3G;
            }
            set
            {
                _p_Connection3G = value;
                SendPropertyChanged("_Connection3G");
            }
        }
        public bool _Connection4G
        {
            get
            {
                return _p_Connection4G;
            }
            set
            {
                _p_Connection4G = value;
                SendPropertyChanged("_Connection4G");
            }
        }

        /// <summary>
        /// Passed with _AppNotUpdated directly to GetStoreStatus as the last two arguments.
        /// </summary>
        public bool _AppUpdated
        {
            get
            {
                return _p_AppUpdated;
            }
            set
            {
                _p_AppUpdated = value;
                SendPropertyChanged("_AppUpdated");
            }
        }

        /// <summary>
        /// Passed directly to GetStoreStatus. Nothing here stops both app flags from being set.
        /// </summary>
        public bool _AppNotUpdated
        {
            get
            {
                return _p_AppNotUpdated;
            }
            set
            {
                _p_AppNotUpdated = value;
                SendPropertyChanged("_AppNotUpdated");
            }
        }

        /// <summary>
        /// The CEC flags are four independent notifying booleans. Setting one does not clear the
        /// others.
        /// </summary>
        public bool _CecOn
        {
            get
            {
                return _p_CecOn;
            }
            set
            {
                _p_CecOn = value;
                SendPropertyChanged("_CecOn");
            }
        }
        public bool _CecOff
        {
            get
            {
                return _p_CecOff;
            }
            set
            {
                _p_CecOff = value;
                SendPropertyChanged("_CecOff");
            }
        }
        public bool _CecStandby
        {
            get
            {
                return _p_CecStandby;
            }
            set
            {
                _p_CecStandby = value;
                SendPropertyChanged("_CecStandby");
            }
        }

        public bool _CecUnknown
        {
            get
            {
                return _p_CecUnknown;
            }
            set
            {
                _p_CecUnknown = value;
                SendPropertyChanged("_CecUnknown");
            }
        }

        /// <summary>
        /// Plain notifying flag. Nothing in this part of Workspace reads it.
        /// </summary>
        public bool _StoreStatusResolved
        {
            get
            {
                return _p_StoreStatusResolved;
            }
            set
            {
                _p_StoreStatusResolved = value;
                SendPropertyChanged("_StoreStatusResolved");
            }
        }

        /// <summary>
        /// Plain notifying flag for bound views. Nothing in this part sets or reads it.
        /// </summary>
        public bool _LoadingStatusData
        {
            get
            {
                return _p_LoadingStatusData;
            }
            set
            {
                _p_LoadingStatusData = value;
                SendPropertyChanged("_LoadingStatusData");
            }
        }

        /// <summary>
        /// Holds a response and notifies. LoadStatusChart takes its response as an argument and
        /// does not read this property.
        /// </summary>
        public StoreStatusResponse _UpdateStatusUiChartResult
        {
            get
            {
                return _p_UpdateStatusUiChartResult;
            }
            set
            {
                _p_UpdateStatusUiChartResult = value;
                SendPropertyChanged("_UpdateStatusUiChartResult");
            }
        }

        /// <summary>
        /// Rebuilds the chart entries only when there is no list yet or when either count differs
        /// from the stored entry. Repeated calls with the same counts therefore raise no change.
        /// Percentages are computed in float and truncated. For example, 2 online and 1 offline
        /// give a total of 3, labels "Online 66%" and "Offline 33%", which add up to 99. The result
        /// must not be null.
        /// </summary>
        public void LoadStatusChart(StoreStatusResponse result)
        {
            // The lookups match entries by the words "Online" and "Offline" in their labels, and
            // the entries built below use those words. If the list lacks a matching entry,
            // FirstOrDefault yields null and .Number throws. Because && and || short-circuit, a
            // null list skips both lookups.
            if ((_StatusDataList != null && _StatusDataList.FirstOrDefault(i => i.Status.Contains("Online")).Number != result._Online) || (_StatusDataList != null && _StatusDataList.FirstOrDefault(i => i.Status.Contains("Offline")).Number != result._Offline) || _StatusDataList == null)
            {
                int myTotal = (result._Online + result._Offline);
                string myOfflineLabel = "";
                string myOnlineLabel = "";

                // The percent is only computed when the count is positive, so the total is then at
                // least 1 and the division is safe. For example, 0 online and 0 offline give
                // "Online 0%" and "Offline 0%" without dividing.
                if (result._Offline > 0)
                {
                    int myOfflinePercent = (int)(100f * result._Offline / myTotal);
                    myOfflineLabel = "Offline " + myOfflinePercent.ToString() + "%";
                }
                else
                {
                    myOfflineLabel = "Offline 0%";
                }
                if (result._Online > 0)
                {
                    int myOnlinePercent = (int)(100f * result._Online / myTotal);
                    myOnlineLabel = "Online " + myOnlinePercent.ToString() + "%";
                }
                else
                {
                    myOnlineLabel = "Online 0%";
                }

                // Replaces the collection instead of clearing it. Raising _StatusDataList
                // afterwards makes bindings take up the new instance, with online first and
                // offline second.
                _StatusDataList = new ObservableCollection<StatusData>();
                _StatusDataList.Add(new StatusData()
                {
                    Status = myOnlineLabel,
                    Number = result._Online
                }
                );
                _StatusDataList.Add(new StatusData()
                {
                    Status = myOfflineLabel,
                    Number = result._Offline
                }              
                );
                SendPropertyChanged("_StatusDataList");
            }
        }

        /// <summary>
        /// Plain notifying property for the position list. This part only stores and notifies it.
        /// </summary>
        public ObservableCollection<Position_Ex> _StatusPositions
        {
            get
            {
                return _p_StatusPositions;
            }
            set
            {
                _p_StatusPositions = value;
                SendPropertyChanged("_StatusPositions");
            }
        }

        /// <summary>
        /// The version-list setters store the list without calling SendPropertyChanged.
        /// GetMaxAppVersionsForStoreMonitor fills them.
        /// </summary>
        public List<ApplicationVersion_Ex> _AndroidVersions4StoreMonitor
        {
            get
            {
                return _p_AndroidVersions4StoreMonitor;
            }
            set
            {
                _p_AndroidVersions4StoreMonitor = value;

            }
        }
        public List<ApplicationVersion_Ex> _WindowsVersions4StoreMonitor
        {
            get
            {
                return _p_WindowsVersions4StoreMonitor;
            }
            set
            {
                _p_WindowsVersions4StoreMonitor = value;
            }
        }
        public List<ApplicationVersion_Ex> _WpVersions4StoreMonitor
        {
            get
            {
                return _p_WpVersions4StoreMonitor;
            }
            set
            {
                _p_WpVersions4StoreMonitor = value;
            }
        }
        public List<ApplicationVersion_Ex> _IosVersions4StoreMonitor
        {
            get
            {
                return _p_IosVersions4StoreMonitor;
            }
            set
            {
                _p_IosVersions4StoreMonitor = value;
            }
        }

        public List<ApplicationVersion_Ex> _RaspberryVersions4StoreMonitor
        {
            get
            {
                return _p_RaspberryVersions4StoreMonitor;
            }
            set
            {
                _p_RaspberryVersions4StoreMonitor = value;
            }
        }
        public List<ApplicationVersion_Ex> _NucVersions4StoreMonitor
        {
            get
            {
                return _p_NucVersions4StoreMonitor;
            }
            set
            {
                _p_NucVersions4StoreMonitor = value;
            }
        }

        /// <summary>
        /// Runs six separate FindByApplication queries through _SqlFactory, one per list, each with
        /// a different numeric application argument. There is no try/catch, so a failing query
        /// throws to the caller, and the lists set before the failure keep their new values.
        /// </summary>
        public void GetMaxAppVersionsForStoreMonitor()
        {
            _AndroidVersions4StoreMonitor = ApplicationVersion_Ex.FindByApplication((ISqlFactory)_SqlFactory, 0);
            _WindowsVersions4StoreMonitor = ApplicationVersion_Ex.FindByApplication((ISqlFactory)_SqlFactory, 5);
            _WpVersions4StoreMonitor = ApplicationVersion_Ex.FindByApplication((ISqlFactory)_SqlFactory, 1);
            _IosVersions4StoreMonitor = ApplicationVersion_Ex.FindByApplication((ISqlFactory)_SqlFactory, 3);
            _RaspberryVersions4StoreMonitor = ApplicationVersion_Ex.FindByApplication((ISqlFactory)_SqlFactory, 7);
            _NucVersions4StoreMonitor = ApplicationVersion_Ex.FindByApplication((ISqlFactory)_SqlFactory, 8);
        }
        
        /// <summary>
        /// Builds the filter query, works out the store scope, device scope and spot from the
        /// selections, then makes one GetStoreStatus call. Any exception from these steps,
        /// including a null _Company or _SelectedCountry or a failed service call, is caught and
        /// returns null. Callers must check for null before passing the result to LoadStatusChart.
        /// </summary>
        public StoreStatusResponse GetStatusResponse()
        {
            try
            {
                string myFiltersQuery = buildFiltersQuery();

                string myStoreID = null;
                string myPlayerID = null;
                string myStoreGroupID = null;
                string myDeviceGroupID = null;
                string mySpotID = null;

                // Without a selected spot, mySpotID stays null and no spot ID is sent.
                if (this._StatusSelectedSpot != null)
                {
                    mySpotID = this._StatusSelectedSpot._ID.ToString();
                }

                bool allStores = false;
                bool singleStore = false;
                bool storeGroup = false;

                // && binds tighter than ||. This branch is taken when nothing is selected or when
                // the selected group is the placeholder. The comparison uses _Name, not the
                // reference, because _StatusStoreGroups creates a new placeholder on every read,
                // so First() is never the selected object itself. Each combination reaches exactly
                // one branch, so exactly one of the three flags ends true.
                if (this._StatusSelectedStore == null && this._StatusSelectedStoreGroup == null || (_StatusSelectedStoreGroup != null && _StatusSelectedStoreGroup._Name == this._StatusStoreGroups.First()._Name))
                {
                    allStores = true;
                    singleStore = false;
                    storeGroup = false;
                    myStoreID = null;
                    myStoreGroupID = null;
                }
                else if (this._StatusSelectedStore != null)
                {
                    allStores = false;
                    singleStore = true;
                    storeGroup = false;
                    myStoreID = this._StatusSelectedStore._ID.ToString();
                    myStoreGroupID = null;
                }
                else if (this._StatusSelectedStoreGroup != null)
                {
                    allStores = false;
                    singleStore = false;
                    storeGroup = true;
                    myStoreID = null;
                    myStoreGroupID = this._StatusSelectedStoreGroup._ID.ToString();
                }


                bool panelGroup = false;
                bool panelSingle = false;
                bool panelDeviceGroup = false;

                // Chooses the device scope in the same way. Nothing selected, or the "All Devices"
                // placeholder matched by name, means all devices. Otherwise a single device or a
                // device group is chosen, and exactly one of the three flags ends true.
                if (this._StatusSelectedDevice == null && this._StatusSelectedDeviceGroup == null || (_StatusSelectedDeviceGroup != null && this._StatusSelectedDeviceGroup._Name == this._StatusDeviceGroups.First()._Name))
                {
                    panelGroup = true;
                    panelSingle = false;
                    panelDeviceGroup = false;
                    myPlayerID = null;
                    myDeviceGroupID = null;

                }
                else if (this._StatusSelectedDevice != null)
                {
                    panelGroup = false;
                    panelSingle = true;
                    panelDeviceGroup = false;
                    myPlayerID = this._StatusSelectedDevice._ID.ToString();
                    myDeviceGroupID = null;
                }
                else if (this._StatusSelectedDeviceGroup != null)
                {
                    panelGroup = false;
                    panelSingle = false;
                    panelDeviceGroup = true;
                    myPlayerID = null;
                    myDeviceGroupID = this._StatusSelectedDeviceGroup._ID.ToString();
                }


                // A new service client is created on each call, and nothing here keeps or disposes
                // it.
                MyServices.MyServices myServices = new MyServices.MyServices();

                // Null ID arguments mean that scope is not narrowed. The three store flags and
                // three device flags tell the service which ID, if any, to use.
                var myResult = myServices.GetStoreStatus(_Company._ID.ToString(),
               _SelectedCountry._ID.ToString(), myStoreID, myPlayerID, myStoreGroupID, myDeviceGroupID,
                allStores, singleStore, storeGroup, panelGroup, panelSingle, panelDeviceGroup, myFiltersQuery,
               _StatusOnline, _StatusOffline, this._Environment, mySpotID, _AppUpdated, _AppNotUpdated);

                return myResult;
            }
            catch
            {
                // Returns null on any failure instead of throwing, so the cause of the error is
                // not kept.
                return null;
            }

        }

      
    }




}

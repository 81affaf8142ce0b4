/*
 * Holds the workspace's bindable state. Each property keeps a private backing value and raises
 * PropertyChanged with its own name on every set, even when the value is unchanged. Several also
 * raise the names of lists derived from them, so bound views read those lists again. Two getters
 * build a value on first read: _AllSubscriptions queries the company's subscriptions, and
 * _SortColumnSelectedItem starts at Store ascending. _StoreGroups and _DeviceGroups are rebuilt
 * from _Groups on each read. Login and LoadBaseLists fill the user, country, store, group and
 * category values that the other partial files read.
 */
using BririLor.MyServices;
using Microsoft.WindowsAzure.Storage.Blob;
using PersistentLib;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using BririLor.WeldevikReportPersons;

namespace BririLor
{
    public partial class Workspace : INotifyPropertyChanged
    {
        /// <summary>
        /// One event serves the whole workspace; listeners tell the properties apart by the name in
        /// the event arguments.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Public, so other partial files can raise the names of computed properties directly, as
        /// Login does for _Company and LoadBaseLists does for the content-map and status pickers.
        /// With no subscriber it does nothing.
        /// </summary>
        public void SendPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Replacing the collection also raises _SearchedButlerSpLogs, so a view bound to the
        /// searched list reads it again. Adding or removing items in place raises only the
        /// collection's own CollectionChanged, not either property name.
        /// </summary>
        public ObservableCollection<ButlerSpLog_Ex> _ButlerSpLogs
        {
            get
            {
                return _p_ButlerSpLogs;
            }
            set
            {
                _p_ButlerSpLogs = value;
                SendPropertyChanged("_ButlerSpLogs");
                SendPropertyChanged("_SearchedButlerSpLogs");
            }
        }

        /// <summary>
        /// Like the other plain properties here, the setter stores the value and raises its name
        /// without an equality check. Assigning the same value again still notifies listeners.
        /// </summary>
        public bool _ShowSelectedStorePlanReplaceStores
        {
            get
            {
                return _p_ShowSelectedStorePlanReplaceStores;
            }
            set
            {
                _p_ShowSelectedStorePlanReplaceStores = value;
                SendPropertyChanged("_ShowSelectedStorePlanReplaceStores");
            }
        }

        /// <summary>
        /// _SelectedDevice2Insert and _SelectedDevice2Replace are independent: setting one leaves
        /// the other as it was.
        /// </summary>
        public Device_Ex _SelectedDevice2Insert
        {
            get
            {
                return _p_SelectedDevice2Insert;
            }
            set
            {
                _p_SelectedDevice2Insert = value;
                SendPropertyChanged("_SelectedDevice2Insert");
            }
        }

        public Device_Ex _SelectedDevice2Replace
        {
            get
            {
                return _p_SelectedDevice2Replace;
            }
            set
            {
                _p_SelectedDevice2Replace = value;
                SendPropertyChanged("_SelectedDevice2Replace");
            }
        }

        public bool _ReplacingStorePlanDevice
        {
            get
            {
                return _p_ReplacingStorePlanDevice;
            }
            set
            {
                _p_ReplacingStorePlanDevice = value;
                SendPropertyChanged("_ReplacingStorePlanDevice");
            }
        }

        /// <summary>
        /// Unlike _StorePlanInsertStores, replacing this list raises only its own name; no searched
        /// view is notified.
        /// </summary>
        public ObservableCollection<Branch_Ex> _StorePlanReplaceStores
        {
            get
            {
                return _p_StorePlanReplaceStores;
            }
            set
            {
                _p_StorePlanReplaceStores = value;
                SendPropertyChanged("_StorePlanReplaceStores");
            }
        }

        public bool _LoadingStorePlanReplaceStores
        {
            get
            {
                return _p_LoadingStorePlanReplaceStores;
            }
            set
            {
                _p_LoadingStorePlanReplaceStores = value;
                SendPropertyChanged("_LoadingStorePlanReplaceStores");
            }
        }

        public bool _ShowSelectedStorePlanInsertStores
        {
            get
            {
                return _p_ShowSelectedStorePlanInsertStores;
            }
            set
            {
                _p_ShowSelectedStorePlanInsertStores = value;
                SendPropertyChanged("_ShowSelectedStorePlanInsertStores");
            }
        }

        public bool _ShowSelectedStorePlanInsertStoresBtn
        {
            get
            {
                return _p_ShowSelectedStorePlanInsertStoresBtn;
            }
            set
            {
                _p_ShowSelectedStorePlanInsertStoresBtn = value;
                SendPropertyChanged("_ShowSelectedStorePlanInsertStoresBtn");
            }
        }

        public Device_Ex _StorePlanInsertDevice
        {
            get
            {
                return _p_StorePlanInsertDevice;
            }
            set
            {
                _p_StorePlanInsertDevice = value;
                SendPropertyChanged("_StorePlanInsertDevice");
            }
        }

        public Spot_Ex _StorePlanInsertSpot
        {
            get
            {
                return _p_StorePlanInsertSpot;
            }
            set
            {
                _p_StorePlanInsertSpot = value;
                SendPropertyChanged("_StorePlanInsertSpot");
            }
        }

        public bool _InsertingStorePlanDevices
        {
            get
            {
                return _p_InsertingStorePlanDevices;
            }
            set
            {
                _p_InsertingStorePlanDevices = value;
                SendPropertyChanged("_InsertingStorePlanDevices");
            }
        }

        /// <summary>
        /// Replacing the list also raises _StorePlanInsertSearchedStores, so the view of these
        /// stores read under that name is read again.
        /// </summary>
        public ObservableCollection<Branch_Ex> _StorePlanInsertStores
        {
            get
            {
                return _p_StorePlanInsertStores;
            }
            set
            {
                _p_StorePlanInsertStores = value;
                SendPropertyChanged("_StorePlanInsertStores");
                SendPropertyChanged("_StorePlanInsertSearchedStores");
            }
        }

        public bool _LoadingStorePlanInsertStores
        {
            get
            {
                return _p_LoadingStorePlanInsertStores;
            }
            set
            {
                _p_LoadingStorePlanInsertStores = value;
                SendPropertyChanged("_LoadingStorePlanInsertStores");
            }
        }

        /// <summary>
        /// _CreatePositionEnd and _CreatePositionNumber are separate flags. Setting one does not
        /// clear the other.
        /// </summary>
        public bool _CreatePositionEnd
        {
            get
            {
                return _p_CreatePositionEnd;
            }
            set
            {
                _p_CreatePositionEnd = value;
                SendPropertyChanged("_CreatePositionEnd");
            }
        }

        public bool _CreatePositionNumber
        {
            get
            {
                return _p_CreatePositionNumber;
            }
            set
            {
                _p_CreatePositionNumber = value;
                SendPropertyChanged("_CreatePositionNumber");
            }
        }

        public bool _ReplaceSpecificPosition
        {
            get
            {
                return _p_ReplaceSpecificPosition;
            }
            set
            {
                _p_ReplaceSpecificPosition = value;
                SendPropertyChanged("_ReplaceSpecificPosition");
            }
        }

        public bool _LoadingCollectors
        {
            get
            {
                return _p_LoadingCollectors;
            }
            set
            {
                _p_LoadingCollectors = value;
                SendPropertyChanged("_LoadingCollectors");
            }
        }

        /// <summary>
        /// Replacing the list also raises _SearchedCollectors, which copies it into a new
        /// collection on each read. SaveNewCollector and UpdateCollector check names and serials
        /// against the items here; while the list is null, those checks are skipped.
        /// </summary>
        public ObservableCollection<Collector_Ex> _Collectors
        {
            get
            {
                return _p_Collectors;
            }
            set
            {
                _p_Collectors = value;
                SendPropertyChanged("_Collectors");
                SendPropertyChanged("_SearchedCollectors");
            }
        }

        /// <summary>
        /// SaveNewCollector and UpdateCollector do not set _SavingNewCollector or
        /// _UpdatingCollector themselves; the flags change only when assigned here.
        /// </summary>
        public bool _SavingNewCollector
        {
            get
            {
                return _p_SavingNewCollector;
            }
            set
            {
                _p_SavingNewCollector = value;
                SendPropertyChanged("_SavingNewCollector");
            }
        }

        public bool _UpdatingCollector
        {
            get
            {
                return _p_UpdatingCollector;
            }
            set
            {
                _p_UpdatingCollector = value;
                SendPropertyChanged("_UpdatingCollector");
            }
        }

        public bool _SolvatiaOnlyDashboard
        {
            get
            {
                return _p_SolvatiaOnlyDashboard;
            }
            set
            {
                _p_SolvatiaOnlyDashboard = value;
                SendPropertyChanged("_SolvatiaOnlyDashboard");
            }
        }

        public bool _DslExpiredStores
        {
            get
            {
                return _p_DslExpiredStores;
            }
            set
            {
                _p_DslExpiredStores = value;
                SendPropertyChanged("_DslExpiredStores");
            }
        }

        /// <summary>
        /// Null means no date has been chosen. The value is stored as given.
        /// </summary>
        public DateTime? _DslFromDate
        {
            get
            {
                return _p_DslFromDate;
            }
            set
            {
                _p_DslFromDate = value;
                SendPropertyChanged("_DslFromDate");
            }
        }

        public bool _SavingNewSubState
        {
            get
            {
                return _p_SavingNewSubState;
            }
            set
            {
                _p_SavingNewSubState = value;
                SendPropertyChanged("_SavingNewSubState");
            }
        }

        public bool _LoadingSubStates
        {
            get
            {
                return _p_LoadingSubStates;
            }
            set
            {
                _p_LoadingSubStates = value;
                SendPropertyChanged("_LoadingSubStates");
            }
        }

        public ObservableCollection<SubscriptionState_Ex> _SubStates
        {
            get
            {
                return _p_SubStates;
            }
            set
            {
                _p_SubStates = value;
                SendPropertyChanged("_SubStates");
            }
        }

        /// <summary>
        /// The company's subscriptions, the choice of a new subscription state; read from the table on
        /// first read.
        /// </summary>
        public ObservableCollection<Subscription_Ex> _AllSubscriptions
        {
            // Read on demand. While the backing value is null and a company is set, the first read
            // queries all of the company's subscriptions and stores them without raising a notice.
            // LoadBaseLists sets this to null, so the next read after it queries again. With no
            // company, the read returns the backing value as it is, null included. A company whose
            // _ID is null makes .Value throw InvalidOperationException.
            get
            {
                if (_p_AllSubscriptions == null && _Company != null)
                    _p_AllSubscriptions = new ObservableCollection<Subscription_Ex>(Subscription_Ex.FindByCompanyAll(_SqlFactory, _Company._ID.Value));
                return _p_AllSubscriptions;
            }
            // Setting null here clears the stored list and notifies. The getter then fills it
            // again on the next read, without a second notice.
            set
            {
                _p_AllSubscriptions = value;
                SendPropertyChanged("_AllSubscriptions");
            }
        }

        public Subscription_Ex _SubStateSelectedSubForNew
        {
            get
            {
                return _p_SubStateSelectedSubForNew;
            }
            set
            {
                _p_SubStateSelectedSubForNew = value;
                SendPropertyChanged("_SubStateSelectedSubForNew");
            }
        }

        public Branch_Ex _SubStateSelectedStoreForNew
        {
            get
            {
                return _p_SubStateSelectedStoreForNew;
            }
            set
            {
                _p_SubStateSelectedStoreForNew = value;
                SendPropertyChanged("_SubStateSelectedStoreForNew");
            }
        }

        /// <summary>
        /// LoadBaseLists sets _Devices to null but leaves this selection as it was.
        /// </summary>
        public Device_Ex _SubStateSelectedDeviceForNew
        {
            get
            {
                return _p_SubStateSelectedDeviceForNew;
            }
            set
            {
                _p_SubStateSelectedDeviceForNew = value;
                SendPropertyChanged("_SubStateSelectedDeviceForNew");
            }
        }

        /// <summary>
        /// _SubStateFromForNew and _SubStateToForNew are stored independently; nothing here checks
        /// that the start comes before the end.
        /// </summary>
        public DateTime? _SubStateFromForNew
        {
            get
            {
                return _p_SubStateFromForNew;
            }
            set
            {
                _p_SubStateFromForNew = value;
                SendPropertyChanged("_SubStateFromForNew");
            }
        }

        public DateTime? _SubStateToForNew
        {
            get
            {
                return _p_SubStateToForNew;
            }
            set
            {
                _p_SubStateToForNew = value;
                SendPropertyChanged("_SubStateToForNew");
            }
        }

        /// <summary>
        /// The price stays as the text typed; nothing here parses or checks it.
        /// </summary>
        public string _SubStatePriceForNew
        {
            get
            {
                return _p_SubStatePriceForNew;
            }
            set
            {
                _p_SubStatePriceForNew = value;
                SendPropertyChanged("_SubStatePriceForNew");
            }
        }

        public SubscriptionState_Ex _SelectedSubStateToEdit
        {
            get
            {
                return _p_SelectedSubStateToEdit;
            }
            set
            {
                _p_SelectedSubStateToEdit = value;
                SendPropertyChanged("_SelectedSubStateToEdit");
            }
        }

        public ObservableCollection<DeviceStateReason_Ex> _DeviceStateReasons
        {
            get
            {
                return _p_DeviceStateReasons;
            }
            set
            {
                _p_DeviceStateReasons = value;
                SendPropertyChanged("_DeviceStateReasons");
            }
        }

        /// <summary>
        /// Held by reference; replacing _DeviceStateReasons neither clears nor updates this
        /// selection.
        /// </summary>
        public DeviceStateReason_Ex _SelectedDeviceStateReason
        {
            get
            {
                return _p_SelectedDeviceStateReason;
            }
            set
            {
                _p_SelectedDeviceStateReason = value;
                SendPropertyChanged("_SelectedDeviceStateReason");
            }
        }

        public bool _LoadingDeviceStateExtras
        {
            get
            {
                return _p_LoadingDeviceStateExtras;
            }
            set
            {
                _p_LoadingDeviceStateExtras = value;
                SendPropertyChanged("_LoadingDeviceStateExtras");
            }
        }

        public DeviceStateLog_Ex _DeviceStateLogForExtras
        {
            get
            {
                return _p_DeviceStateLogForExtras;
            }
            set
            {
                _p_DeviceStateLogForExtras = value;
                SendPropertyChanged("_DeviceStateLogForExtras");
            }
        }

        public bool _ExportingStoreHours
        {
            get
            {
                return _p_ExportingStoreHours;
            }
            set
            {
                _p_ExportingStoreHours = value;
                SendPropertyChanged("_ExportingStoreHours");
            }
        }

        /// <summary>
        /// A List, not an observable collection, so adding or removing persons raises nothing. Only
        /// assigning a new list raises both _WeldevikReportPersons and
        /// _FilteredWeldevikReportPersons.
        /// </summary>
        public List<WeldevikDeviceReportPerson> _WeldevikReportPersons
        {
            get
            {
                return _p_WeldevikReportPersons;
            }
            set
            {
                _p_WeldevikReportPersons = value;
                SendPropertyChanged("_WeldevikReportPersons");
                SendPropertyChanged("_FilteredWeldevikReportPersons");
            }
        }

        /// <summary>
        /// Held by reference; replacing _WeldevikReportPersons neither clears nor updates it.
        /// </summary>
        public WeldevikDeviceReportPerson _SelectedWeldevikReportPerson
        {
            get
            {
                return _p_SelectedWeldevikReportPerson;
            }
            set
            {
                _p_SelectedWeldevikReportPerson = value;
                SendPropertyChanged("_SelectedWeldevikReportPerson");
            }
        }

        /// <summary>
        /// The loading and resolved flags for report persons are set separately; neither setter
        /// changes the other.
        /// </summary>
        public bool _LoadingWeldevikReportPersons
        {
            get
            {
                return _p_LoadingWeldevikReportPersons;
            }
            set
            {
                _p_LoadingWeldevikReportPersons = value;
                SendPropertyChanged("_LoadingWeldevikReportPersons");
            }
        }

        public bool _WeldevikReportPersonsResolved
        {
            get
            {
                return _p_WeldevikReportPersonsResolved;
            }
            set
            {
                _p_WeldevikReportPersonsResolved = value;
                SendPropertyChanged("_WeldevikReportPersonsResolved");
            }
        }

        public bool _SavingNewWeldevikReportPerson
        {
            get
            {
                return _p_SavingNewWeldevikReportPerson;
            }
            set
            {
                _p_SavingNewWeldevikReportPerson = value;
                SendPropertyChanged("_SavingNewWeldevikReportPerson");
            }
        }

        /// <summary>
        /// SaveGroup trims this name and compares it with the existing groups of the same type. A
        /// null name makes Trim throw, and SaveGroup's catch turns that into a null result.
        /// </summary>
        public string _NewGroupName
        {
            get
            {
                return _p_NewGroupName;
            }
            set
            {
                _p_NewGroupName = value;
                SendPropertyChanged("_NewGroupName");
            }
        }

        /// <summary>
        /// SaveGroup does not set this flag itself.
        /// </summary>
        public bool _SavingGroup
        {
            get
            {
                return _p_SavingGroup;
            }
            set
            {
                _p_SavingGroup = value;
                SendPropertyChanged("_SavingGroup");
            }
        }

        public ObservableCollection<PmGroup_Ex> _Groups
        {
            get
            {
                return _p_Groups;
            }
            // Replacing the list also raises _StoreGroups and _DeviceGroups, since both are
            // rebuilt from it on each read. Adding a group to the existing collection in place
            // raises neither name.
            set
            {
                _p_Groups = value;
                SendPropertyChanged("_Groups");
                SendPropertyChanged("_StoreGroups");
                SendPropertyChanged("_DeviceGroups");
            }
        }

        /// <summary>
        /// The "None" choice of the group filters, then the store groups of _Groups.
        /// </summary>
        public ObservableCollection<PmGroup_Ex> _StoreGroups
        {
            get { return GroupsOfType("Store"); }
        }

        /// <summary>
        /// The "None" choice of the group filters, then the device groups of _Groups.
        /// </summary>
        public ObservableCollection<PmGroup_Ex> _DeviceGroups
        {
            get { return GroupsOfType("Device"); }
        }

        /// <summary>
        /// Builds a new collection on every read: first a new "None" entry, then the groups of
        /// _Groups whose _Type equals the given type, in _Groups order. For example, _Groups
        /// A(Store), B(Device), C(Store) gives None, A, C for "Store". Each read creates a fresh
        /// None object, so a None selected from an earlier read is a different instance from the
        /// one in the current list.
        /// </summary>
        private ObservableCollection<PmGroup_Ex> GroupsOfType(string type)
        {
            ObservableCollection<PmGroup_Ex> groups = new ObservableCollection<PmGroup_Ex>();
            // The placeholder is never added to _Groups; only its _Name and _Type are set here.
            PmGroup_Ex none = new PmGroup_Ex();
            none._Name = "None";
            none._Type = type;
            groups.Add(none);
            // With _Groups null, the result holds only the None entry.
            if (_Groups != null)
                foreach (PmGroup_Ex group in _Groups)
                    if (group._Type == type)
                        groups.Add(group);
            return groups;
        }

        /// <summary>
        /// LoadBaseLists replaces _Groups but leaves this selection, so the selection can point to
        /// an object that is no longer in the new list.
        /// </summary>
        public PmGroup_Ex _SelectedGroup
        {
            get
            {
                return _p_SelectedGroup;
            }
            set
            {
                _p_SelectedGroup = value;
                SendPropertyChanged("_SelectedGroup");
            }
        }

        public string _ImportStorePlanStep1Summary
        {
            get
            {
                return _p_ImportStorePlanStep1Summary;
            }
            set
            {
                _p_ImportStorePlanStep1Summary = value;
                SendPropertyChanged("_ImportStorePlanStep1Summary");
            }
        }

        public string _ImportStorePlanStep2Summary
        {
            get
            {
                return _p_ImportStorePlanStep2Summary;
            }
            set
            {
                _p_ImportStorePlanStep2Summary = value;
                SendPropertyChanged("_ImportStorePlanStep2Summary");
            }
        }

        public bool _ShowImportStorePlanSelectedStores
        {
            get
            {
                return _p_ShowImportStorePlanSelectedStores;
            }
            set
            {
                _p_ShowImportStorePlanSelectedStores = value;
                SendPropertyChanged("_ShowImportStorePlanSelectedStores");
            }
        }

        /// <summary>
        /// A plain flag; setting it starts no step change here.
        /// </summary>
        public bool _GoingToNextStep
        {
            get
            {
                return _p_GoingToNextStep;
            }
            set
            {
                _p_GoingToNextStep = value;
                SendPropertyChanged("_GoingToNextStep");
            }
        }

        /// <summary>
        /// Each chart has its own loading flag, so several charts can show loading at once; none of
        /// these setters touches another.
        /// </summary>
        public bool _LoadingSyncChart
        {
            get
            {
                return _p_LoadingSyncChart;
            }
            set
            {
                _p_LoadingSyncChart = value;
                SendPropertyChanged("_LoadingSyncChart");
            }
        }

        public bool _LoadingBatteryChart
        {
            get
            {
                return _p_LoadingBatteryChart;
            }
            set
            {
                _p_LoadingBatteryChart = value;
                SendPropertyChanged("_LoadingBatteryChart");
            }
        }

        public bool _LoadingSpChart
        {
            get
            {
                return _p_LoadingSpChart;
            }
            set
            {
                _p_LoadingSpChart = value;
                SendPropertyChanged("_LoadingSpChart");
            }
        }

        public bool _LoadingModeChart
        {
            get
            {
                return _p_LoadingModeChart;
            }
            set
            {
                _p_LoadingModeChart = value;
                SendPropertyChanged("_LoadingModeChart");
            }
        }

        public bool _LoadingAppUpdatedChart
        {
            get
            {
                return _p_LoadingAppUpdatedChart;
            }
            set
            {
                _p_LoadingAppUpdatedChart = value;
                SendPropertyChanged("_LoadingAppUpdatedChart");
            }
        }

        public string _Interval
        {
            get
            {
                return _p_Interval;
            }
            set
            {
                _p_Interval = value;
                SendPropertyChanged("_Interval");
            }
        }

        /// <summary>
        /// Whether the store status list has more than one page.
        /// </summary>
        public bool _HasPaging
        {
            // Backed by _p_StatusHasPaging rather than a field named after the property; the
            // notice still uses "_HasPaging".
            get
            {
                return _p_StatusHasPaging;
            }
            set
            {
                _p_StatusHasPaging = value;
                SendPropertyChanged("_HasPaging");
            }
        }

        /// <summary>
        /// _NumOfPages, _ActivePage and _FetchCount store any int as given. Keeping the active page
        /// within the page count is left to the callers.
        /// </summary>
        public int _NumOfPages
        {
            get
            {
                return _p_NumOfPages;
            }
            set
            {
                _p_NumOfPages = value;
                SendPropertyChanged("_NumOfPages");
            }
        }

        public int _ActivePage
        {
            get
            {
                return _p_ActivePage;
            }
            set
            {
                _p_ActivePage = value;
                SendPropertyChanged("_ActivePage");
            }
        }

        public int _FetchCount
        {
            get
            {
                return _p_FetchCount;
            }
            set
            {
                _p_FetchCount = value;
                SendPropertyChanged("_FetchCount");
            }
        }

        /// <summary>
        /// _StatusAutoRefresh and _StatusPageActive are independent flags; setting one does not
        /// change the other.
        /// </summary>
        public bool _StatusAutoRefresh
        {
            get
            {
                return _p_StatusAutoRefresh;
            }
            set
            {
                _p_StatusAutoRefresh = value;
                SendPropertyChanged("_StatusAutoRefresh");
            }
        }

        public bool _StatusPageActive
        {
            get
            {
                return _p_StatusPageActive;
            }
            set
            {
                _p_StatusPageActive = value;
                SendPropertyChanged("_StatusPageActive");
            }
        }

        /// <summary>
        /// Created on first read as Store ascending, like _StoreServerSortColumnSelectedItem.
        /// </summary>
        public SortColumnItem _SortColumnSelectedItem
        {
            // Created on first read as column "Store", ascending, and stored without a notice.
            // Setting null makes the next read create a fresh default, again without a notice.
            get
            {
                if (_p_SortColumnSelectedItem == null)
                {
                    _p_SortColumnSelectedItem = new SortColumnItem();
                    _p_SortColumnSelectedItem._ascending = true;
                    _p_SortColumnSelectedItem._column = "Store";
                }
                return _p_SortColumnSelectedItem;
            }
            set
            {
                _p_SortColumnSelectedItem = value;
                SendPropertyChanged("_SortColumnSelectedItem");
            }
        }

        public string _NewCampaignName
        {
            get
            {
                return _p_NewCampaignName;
            }
            set
            {
                _p_NewCampaignName = value;
                SendPropertyChanged("_NewCampaignName");
            }
        }

        /// <summary>
        /// _AllCampaigns and _CampaignsByFilter are separate collections. Replacing _AllCampaigns
        /// raises only its own name and does not rebuild the filtered list.
        /// </summary>
        public ObservableCollection<Campaign_Ex> _AllCampaigns
        {
            get
            {
                return _p_AllCampaigns;
            }
            set
            {
                _p_AllCampaigns = value;
                SendPropertyChanged("_AllCampaigns");
            }
        }

        public ObservableCollection<Campaign_Ex> _CampaignsByFilter
        {
            get
            {
                return _p_CampaignsByFilter;
            }
            set
            {
                _p_CampaignsByFilter = value;
                SendPropertyChanged("_CampaignsByFilter");
            }
        }

        public Campaign_Ex _SelectedCampaign
        {
            get
            {
                return _p_SelectedCampaign;
            }
            set
            {
                _p_SelectedCampaign = value;
                SendPropertyChanged("_SelectedCampaign");
            }
        }

        /// <summary>
        /// The campaign filter's device and store selections are held by reference, and nothing
        /// here checks them against _Branches or the devices.
        /// </summary>
        public Device_Ex _CampaignFilterSelectedDevice
        {
            get
            {
                return _p_CampaignFilterSelectedDevice;
            }
            set
            {
                _p_CampaignFilterSelectedDevice = value;
                SendPropertyChanged("_CampaignFilterSelectedDevice");
            }
        }

        public Branch_Ex _CampaignFilterSelectedBranch
        {
            get
            {
                return _p_CampaignFilterSelectedBranch;
            }
            set
            {
                _p_CampaignFilterSelectedBranch = value;
                SendPropertyChanged("_CampaignFilterSelectedBranch");
            }
        }

        /// <summary>
        /// The text is stored as typed. Setting it raises only its own name, and _CampaignsByFilter
        /// is not rebuilt here.
        /// </summary>
        public string _DeviceNameCampaignSearch
        {
            get
            {
                return _p_DeviceNameCampaignSearch;
            }
            set
            {
                _p_DeviceNameCampaignSearch = value;
                SendPropertyChanged("_DeviceNameCampaignSearch");
            }
        }

        /// <summary>
        /// Replacing the questionnaires also raises _DashboardSearchedQuests, so the dashboard's
        /// list under that name is read again.
        /// </summary>
        public ObservableCollection<Questionnarie_Ex> _Questionnaries
        {
            get
            {
                return _p_Questionnaries;
            }
            set
            {
                _p_Questionnaries = value;
                SendPropertyChanged("_Questionnaries");
                SendPropertyChanged("_DashboardSearchedQuests");
            }
        }

        /// <summary>
        /// LoadBaseLists replaces _Categories but leaves this selection as it was.
        /// </summary>
        public Category_Ex _SelectedCategory
        {
            get
            {
                return _p_SelectedCategory;
            }
            set
            {
                _p_SelectedCategory = value;
                SendPropertyChanged("_SelectedCategory");
            }
        }

        /// <summary>
        /// LoadBaseLists sets _Spots to null but leaves this selection as it was.
        /// </summary>
        public Spot_Ex _SelectedSpot
        {
            get
            {
                return _p_SelectedSpot;
            }
            set
            {
                _p_SelectedSpot = value;
                SendPropertyChanged("_SelectedSpot");
            }
        }

        public Branch_Ex _SelectedEditBranch
        {
            get
            {
                return _p_SelectedEditBranch;
            }
            set
            {
                _p_SelectedEditBranch = value;
                SendPropertyChanged("_SelectedEditBranch");
            }
        }

        public Device_Ex _SelectedEditDevice
        {
            get
            {
                return _p_SelectedEditDevice;
            }
            set
            {
                _p_SelectedEditDevice = value;
                SendPropertyChanged("_SelectedEditDevice");
            }
        }

        /// <summary>
        /// The country, store and Butler user lists each pair a loading flag with a resolved flag.
        /// Each setter changes only the flag it names.
        /// </summary>
        public bool _LoadingCountryUsers
        {
            get
            {
                return _p_LoadingCountryUsers;
            }
            set
            {
                _p_LoadingCountryUsers = value;
                SendPropertyChanged("_LoadingCountryUsers");
            }
        }

        public bool _CountryUsersResolved
        {
            get
            {
                return _p_CountryUsersResolved;
            }
            set
            {
                _p_CountryUsersResolved = value;
                SendPropertyChanged("_CountryUsersResolved");
            }
        }

        /// <summary>
        /// Replacing the list raises only its own name.
        /// </summary>
        public ObservableCollection<PmUser_Ex> _CountryUsers
        {
            get
            {
                return _p_CountryUsers;
            }
            set
            {
                _p_CountryUsers = value;
                SendPropertyChanged("_CountryUsers");
            }
        }

        public bool _LoadingBranchUsers
        {
            get
            {
                return _p_LoadingBranchUsers;
            }
            set
            {
                _p_LoadingBranchUsers = value;
                SendPropertyChanged("_LoadingBranchUsers");
            }
        }

        public bool _BranchUsersResolved
        {
            get
            {
                return _p_BranchUsersResolved;
            }
            set
            {
                _p_BranchUsersResolved = value;
                SendPropertyChanged("_BranchUsersResolved");
            }
        }

        public ObservableCollection<PmUser_Ex> _BranchUsers
        {
            get
            {
                return _p_BranchUsers;
            }
            set
            {
                _p_BranchUsers = value;
                SendPropertyChanged("_BranchUsers");
            }
        }

        public bool _LoadingButlerUsers
        {
            get
            {
                return _p_LoadingButlerUsers;
            }
            set
            {
                _p_LoadingButlerUsers = value;
                SendPropertyChanged("_LoadingButlerUsers");
            }
        }

        public bool _ButlerUsersResolved
        {
            get
            {
                return _p_ButlerUsersResolved;
            }
            set
            {
                _p_ButlerUsersResolved = value;
                SendPropertyChanged("_ButlerUsersResolved");
            }
        }

        public ObservableCollection<ButlerUser_Ex> _ButlerUsers
        {
            get
            {
                return _p_ButlerUsers;
            }
            set
            {
                _p_ButlerUsers = value;
                SendPropertyChanged("_ButlerUsers");
            }
        }

        /// <summary>
        /// Inputs for new users, stored as typed without trimming or checks.
        /// </summary>
        public string _NewCountryUserName
        {
            get
            {
                return _p_NewCountryUserName;
            }
            set
            {
                _p_NewCountryUserName = value;
                SendPropertyChanged("_NewCountryUserName");
            }
        }

        public string _NewBranchUserName
        {
            get
            {
                return _p_NewBranchUserName;
            }
            set
            {
                _p_NewBranchUserName = value;
                SendPropertyChanged("_NewBranchUserName");
            }
        }

        /// <summary>
        /// Typed LCountry_Ex, a different type from the Country_Ex of _Country and
        /// _SelectedCountry.
        /// </summary>
        public LCountry_Ex _NewCountryUser
        {
            get
            {
                return _p_NewCountryUser;
            }
            set
            {
                _p_NewCountryUser = value;
                SendPropertyChanged("_NewCountryUser");
            }
        }

        public Branch_Ex _NewBranchUser
        {
            get
            {
                return _p_NewBranchUser;
            }
            set
            {
                _p_NewBranchUser = value;
                SendPropertyChanged("_NewBranchUser");
            }
        }

        public string _NewCountryUserEmail
        {
            get
            {
                return _p_NewCountryUserEmail;
            }
            set
            {
                _p_NewCountryUserEmail = value;
                SendPropertyChanged("_NewCountryUserEmail");
            }
        }

        public string _NewBranchUserEmail
        {
            get
            {
                return _p_NewBranchUserEmail;
            }
            set
            {
                _p_NewBranchUserEmail = value;
                SendPropertyChanged("_NewBranchUserEmail");
            }
        }

        public string _NewButlerUserEmail
        {
            get
            {
                return _p_NewButlerUserEmail;
            }
            set
            {
                _p_NewButlerUserEmail = value;
                SendPropertyChanged("_NewButlerUserEmail");
            }
        }

        public Branch_Ex _NewButlerUserSelectedStore
        {
            get
            {
                return _p_NewButlerUserSelectedStore;
            }
            set
            {
                _p_NewButlerUserSelectedStore = value;
                SendPropertyChanged("_NewButlerUserSelectedStore");
            }
        }

        public ButlerUser_Ex _NewButlerUser
        {
            get
            {
                return _p_NewButlerUser;
            }
            set
            {
                _p_NewButlerUser = value;
                SendPropertyChanged("_NewButlerUser");
            }
        }

        public PmUser_Ex _NewStoreUser
        {
            get
            {
                return _p_NewStoreUser;
            }
            set
            {
                _p_NewStoreUser = value;
                SendPropertyChanged("_NewStoreUser");
            }
        }

        /// <summary>
        /// Separate from _NewButlerUser; setting one leaves the other as it is.
        /// </summary>
        public ButlerUser_Ex _NewButlerUserCreated
        {
            get
            {
                return _p_NewButlerUserCreated;
            }
            set
            {
                _p_NewButlerUserCreated = value;
                SendPropertyChanged("_NewButlerUserCreated");
            }
        }

        public LibraryMedia_Ex _BrowseLibrarySelectedItem
        {
            get
            {
                return _p_BrowseLibrarySelectedItem;
            }
            set
            {
                _p_BrowseLibrarySelectedItem = value;
                SendPropertyChanged("_BrowseLibrarySelectedItem");
            }
        }

        /// <summary>
        /// LoadBaseLists fills this with the selected country's stores, ordered by name. Replacing
        /// it also raises _ManagementSearchedBranches; changes made in place raise neither name.
        /// </summary>
        public ObservableCollection<Branch_Ex> _Branches
        {
            get
            {
                return _p_Branches;
            }
            set
            {
                _p_Branches = value;
                SendPropertyChanged("_Branches");
                SendPropertyChanged("_ManagementSearchedBranches");
            }
        }

        public bool _SupportVersion
        {
            get
            {
                return _p_SupportVersion;
            }
            set
            {
                _p_SupportVersion = value;
                SendPropertyChanged("_SupportVersion");
            }
        }

        /// <summary>
        /// Login sets this to null when the ContainerNameGlobal setting is empty or absent.
        /// FetchDefaultContentTemplate then downloads nothing and keeps the files already in the
        /// work folder.
        /// </summary>
        public CloudBlobContainer _GlobalContainer
        {
            get
            {
                return _p_GlobalContainer;
            }
            set
            {
                _p_GlobalContainer = value;
                SendPropertyChanged("_GlobalContainer");
            }
        }

        /// <summary>
        /// Each section pairs a loading flag with a resolved flag. Neither is set from the other
        /// here, so the code that loads a section must set both.
        /// </summary>
        public bool _LoadingSettings
        {
            get
            {
                return _p_LoadingSettings;
            }
            set
            {
                _p_LoadingSettings = value;
                SendPropertyChanged("_LoadingSettings");
            }
        }

        public bool _SettingsResolved
        {
            get
            {
                return _p_SettingsResolved;
            }
            set
            {
                _p_SettingsResolved = value;
                SendPropertyChanged("_SettingsResolved");
            }
        }

        public bool _LoadingStoreHours
        {
            get
            {
                return _p_LoadingStoreHours;
            }
            set
            {
                _p_LoadingStoreHours = value;
                SendPropertyChanged("_LoadingStoreHours");
            }
        }

        public bool _StoreHoursResolved
        {
            get
            {
                return _p_StoreHoursResolved;
            }
            set
            {
                _p_StoreHoursResolved = value;
                SendPropertyChanged("_StoreHoursResolved");
            }
        }

        public bool _LoadingVideoWalls
        {
            get
            {
                return _p_LoadingVideoWalls;
            }
            set
            {
                _p_LoadingVideoWalls = value;
                SendPropertyChanged("_LoadingVideoWalls");
            }
        }

        public bool _VideoWallsResolved
        {
            get
            {
                return _p_VideoWallsResolved;
            }
            set
            {
                _p_VideoWallsResolved = value;
                SendPropertyChanged("_VideoWallsResolved");
            }
        }

        public bool _LoadingEmployees
        {
            get
            {
                return _p_LoadingEmployees;
            }
            set
            {
                _p_LoadingEmployees = value;
                SendPropertyChanged("_LoadingEmployees");
            }
        }

        public bool _EmployeesResolved
        {
            get
            {
                return _p_EmployeesResolved;
            }
            set
            {
                _p_EmployeesResolved = value;
                SendPropertyChanged("_EmployeesResolved");
            }
        }

        public bool _LoadingQuests
        {
            get
            {
                return _p_LoadingQuests;
            }
            set
            {
                _p_LoadingQuests = value;
                SendPropertyChanged("_LoadingQuests");
            }
        }

        public bool _QuestsResolved
        {
            get
            {
                return _p_QuestsResolved;
            }
            set
            {
                _p_QuestsResolved = value;
                SendPropertyChanged("_QuestsResolved");
            }
        }

        public bool _LoadingCountMeFilters
        {
            get
            {
                return _p_LoadingCountMeFilters;
            }
            set
            {
                _p_LoadingCountMeFilters = value;
                SendPropertyChanged("_LoadingCountMeFilters");
            }
        }

        public bool _CountMeFiltersResolved
        {
            get
            {
                return _p_CountMeFiltersResolved;
            }
            set
            {
                _p_CountMeFiltersResolved = value;
                SendPropertyChanged("_CountMeFiltersResolved");
            }
        }

        /// <summary>
        /// LoadBaseLists does not reset this, so after _Branches is replaced it can refer to a
        /// store object that is no longer in the list.
        /// </summary>
        public Branch_Ex _SelectedBranch
        {
            get
            {
                return _p_SelectedBranch;
            }
            set
            {
                _p_SelectedBranch = value;
                SendPropertyChanged("_SelectedBranch");
            }
        }

        /// <summary>
        /// LoadBaseLists, SaveGroup and LoadDefaultContent read _SelectedCountry._ID.Value, so this
        /// must hold a country with an ID before they run; Login sets it to _Country. Changing it
        /// here reloads nothing, and the lists follow only when LoadBaseLists runs again.
        /// </summary>
        public Country_Ex _SelectedCountry
        {
            get
            {
                return _p_SelectedCountry;
            }
            set
            {
                _p_SelectedCountry = value;
                SendPropertyChanged("_SelectedCountry");
            }
        }

        /// <summary>
        /// Login sets "Logout" on success and "Login" when it fails.
        /// </summary>
        public string _LoginBtnGroupHeader
        {
            get
            {
                return _p_LoginBtnGroupHeader;
            }
            set
            {
                _p_LoginBtnGroupHeader = value;
                SendPropertyChanged("_LoginBtnGroupHeader");
            }
        }

        public bool _HasDashboardStoreComment
        {
            get
            {
                return _p_HasDashboardStoreComment;
            }
            set
            {
                _p_HasDashboardStoreComment = value;
                SendPropertyChanged("_HasDashboardStoreComment");
            }
        }

        /// <summary>
        /// Login sets this true only after LoadBaseLists, LoadLibrary, LoadAsyncContents and
        /// LoadAsyncCampaigns have returned. A failure in any step leaves it as it was.
        /// </summary>
        public bool _LogedIn
        {
            get
            {
                return _p_LogedIn;
            }
            set
            {
                _p_LogedIn = value;
                SendPropertyChanged("_LogedIn");
            }
        }

        public bool _Remember
        {
            get
            {
                return _p_Remember;
            }
            set
            {
                _p_Remember = value;
                SendPropertyChanged("_Remember");
            }
        }

        /// <summary>
        /// Login sets it to the user's country, or to the company's country when the user has none.
        /// </summary>
        public Country_Ex _Country
        {
            get
            {
                return _p_Country;
            }
            set
            {
                _p_Country = value;
                SendPropertyChanged("_Country");
            }
        }

        /// <summary>
        /// Login sets it on success and resets it to null when it fails. LoadBaseLists reads
        /// _User._ID.Value to find the active tasks.
        /// </summary>
        public PmUser_Ex _User
        {
            get
            {
                return _p_User;
            }
            set
            {
                _p_User = value;
                SendPropertyChanged("_User");
            }
        }

        /// <summary>
        /// Login builds it from the licence's subscription type, followed by " until " and the
        /// short finish date when the licence has one. It is null after a failed login.
        /// </summary>
        public string _LicenseDetails
        {
            get
            {
                return _p_LicenseDetails;
            }
            set
            {
                _p_LicenseDetails = value;
                SendPropertyChanged("_LicenseDetails");
            }
        }

        public string _AdminEnvironment
        {
            get
            {
                return _p_AdminEnvironment;
            }
            set
            {
                _p_AdminEnvironment = value;
                SendPropertyChanged("_AdminEnvironment");
            }
        }

        public string _CategoryName
        {
            get
            {
                return _p_CategoryName;
            }
            set
            {
                _p_CategoryName = value;
                SendPropertyChanged("_CategoryName");
            }
        }

        /// <summary>
        /// LoadBaseLists fills it with the company's categories, ordered by name.
        /// </summary>
        public ObservableCollection<Category_Ex> _Categories
        {
            get
            {
                return _p_Categories;
            }
            set
            {
                _p_Categories = value;
                SendPropertyChanged("_Categories");
            }
        }

        /// <summary>
        /// Store form values, stored as typed, without trimming or checks.
        /// </summary>
        public string _BranchName
        {
            get
            {
                return _p_BranchName;
            }
            set
            {
                _p_BranchName = value;
                SendPropertyChanged("_BranchName");
            }
        }

        public string _BranchCode
        {
            get
            {
                return _p_BranchCode;
            }
            set
            {
                _p_BranchCode = value;
                SendPropertyChanged("_BranchCode");
            }
        }

        /// <summary>
        /// Separate from the _Name that Login reads; Login neither reads nor sets this value.
        /// </summary>
        public string _LoginName
        {
            get
            {
                return _p_LoginName;
            }
            set
            {
                _p_LoginName = value;
                SendPropertyChanged("_LoginName");
            }
        }

        public string _ManagerName
        {
            get
            {
                return _p_ManagerName;
            }
            set
            {
                _p_ManagerName = value;
                SendPropertyChanged("_ManagerName");
            }
        }

        public string _BranchEmail
        {
            get
            {
                return _p_BranchEmail;
            }
            set
            {
                _p_BranchEmail = value;
                SendPropertyChanged("_BranchEmail");
            }
        }

        public string _BranchMobile
        {
            get
            {
                return _p_BranchMobile;
            }
            set
            {
                _p_BranchMobile = value;
                SendPropertyChanged("_BranchMobile");
            }
        }

        public string _BranchPhone
        {
            get
            {
                return _p_BranchPhone;
            }
            set
            {
                _p_BranchPhone = value;
                SendPropertyChanged("_BranchPhone");
            }
        }

        public string _BranchAddress
        {
            get
            {
                return _p_BranchAddress;
            }
            set
            {
                _p_BranchAddress = value;
                SendPropertyChanged("_BranchAddress");
            }
        }

        public string _BranchCity
        {
            get
            {
                return _p_BranchCity;
            }
            set
            {
                _p_BranchCity = value;
                SendPropertyChanged("_BranchCity");
            }
        }

        public string _BranchPostalCode
        {
            get
            {
                return _p_BranchPostalCode;
            }
            set
            {
                _p_BranchPostalCode = value;
                SendPropertyChanged("_BranchPostalCode");
            }
        }

        /// <summary>
        /// Holds a Category_Ex object by reference, not a name, so replacing _Categories does not
        /// update it.
        /// </summary>
        public Category_Ex _BranchCategory
        {
            get
            {
                return _p_BranchCategory;
            }
            set
            {
                _p_BranchCategory = value;
                SendPropertyChanged("_BranchCategory");
            }
        }
    }
}

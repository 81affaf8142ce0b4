/*
 * Backs a screen with three areas: device settings, device groups and the TV advisor list. All of
 * them read the shared Workspace PmSpace for the SQL factory, company and environment, so PmSpace
 * (and MyPmApp for device data) must be set before any member runs. Selecting a device builds a
 * new TvAdvisorDeviceData and starts its load, selecting a group starts its child load, and
 * selecting an advisor hands it workspace settings through SendPropertyChanged and starts its data
 * load. List loads run queries on worker tasks and swap in freshly sorted collections, while the
 * create and delete methods run synchronously and report results as strings or booleans.
 */
using PersistentLib;
using BriveTec.Helpers;
using BririLor;
using BririLor.MyServices;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace TvAdvisorLib
{
    public class TvAdvisorSpace : INotifyPropertyChanged
    {
        #region Event
        public event PropertyChangedEventHandler PropertyChanged;
        public void SendPropertyChanged(String propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
            // After listeners are notified, selecting a non-null advisor clears its chosen video
            // category, copies environment and library from PmSpace, sets the back-reference and
            // starts its data load. This runs every time the _SelectedTvAdvisor name is raised, so
            // reselecting the same object reloads it.
            if (propertyName == "_SelectedTvAdvisor" &&
                _SelectedTvAdvisor != null)
            {
                _SelectedTvAdvisor._SelectedVideoCateg = null;
                _SelectedTvAdvisor._Environment = PmSpace._Environment;
                _SelectedTvAdvisor.tvAdvisorSpace = this;
                _SelectedTvAdvisor._Library = PmSpace._Library;
                _SelectedTvAdvisor.LoadDataAsync();
            }
        }
        #endregion Event

        /// <summary>
        /// Shared workspace that supplies every query and every created object with its SqlFactory,
        /// company ID and environment.
        /// </summary>
        public Workspace PmSpace { get; set; }
        public PmApp_Ex MyPmApp { get; set; }

        #region TvDataTab

        private Device_Ex _p_SelectedDataDevice;
        public Device_Ex _SelectedDataDevice
        {
            get { return _p_SelectedDataDevice; }
            set
            {
                _p_SelectedDataDevice = value;
                SendPropertyChanged("_SelectedDataDevice");
                // Each non-null selection replaces the device data object with a new one and
                // starts its load, so unsaved edits in the old object are dropped; a null
                // selection clears it.
                if (_p_SelectedDataDevice != null)
                {
                    // The new object receives its ID, factory, environment and app before
                    // LoadDataAsync runs, because that method dereferences _MyPmApp and
                    // SqlFactory.
                    _SelectedTvAdvisorCustomDataDevice = new TvAdvisorDeviceData()
                    {
                        _ID = _p_SelectedDataDevice._ID.Value,
                        SqlFactory = PmSpace._SqlFactory,
                        _Environment = PmSpace._Environment,
                        _MyPmApp = this.MyPmApp
                    };
                    _SelectedTvAdvisorCustomDataDevice.LoadDataAsync();
                    SendPropertyChanged("_SelectedTvAdvisorCustomDataDevice");
                }
                else
                {
                    _SelectedTvAdvisorCustomDataDevice = null;
                    SendPropertyChanged("_SelectedTvAdvisorCustomDataDevice");
                }
            }
        }
        private TvAdvisorDeviceData _p_SelectedTvAdvisorCustomDataDevice;
        public TvAdvisorDeviceData _SelectedTvAdvisorCustomDataDevice
        {
            get { return _p_SelectedTvAdvisorCustomDataDevice; }
            set
            {
                _p_SelectedTvAdvisorCustomDataDevice = value;
                SendPropertyChanged("_SelectedTvAdvisorCustomDataDevice");
            }
        }

        #endregion TvDataTab

        #region TvGroupsTab

        private ObservableCollection<TvAdvisorGroup_Ex> _p_TvGroups;
        public ObservableCollection<TvAdvisorGroup_Ex> _TvGroups
        {
            get { return _p_TvGroups; }
            set
            {
                _p_TvGroups = value;
                SendPropertyChanged("_TvGroups");
            }
        }
        private bool _p_LoadingTvGroups;
        public bool _LoadingTvGroups
        {
            get { return _p_LoadingTvGroups; }
            set
            {
                _p_LoadingTvGroups = value;
                SendPropertyChanged("_LoadingTvGroups");
            }
        }
        /// <summary>
        /// A query failure leaves the list as it was. The finally clears _LoadingTvGroups.
        /// </summary>
        public async void LoadTvGroupsAsync()
        {
            // The query is scoped by company ID and runs on a worker task that starts before the
            // busy flag is raised.
            Task<List<TvAdvisorGroup_Ex>> taskLoadDataTv =
                Task<List<TvAdvisorGroup_Ex>>.Factory.StartNew(() =>
                {
                    return TvAdvisorGroup_Ex.FindByCompanyParents(PmSpace._SqlFactory,
                        PmSpace._Company._ID.Value);
                });
            _LoadingTvGroups = true;
            try
            {
                List<TvAdvisorGroup_Ex> ListTvGroups = await taskLoadDataTv;
                // A new collection sorted by _DeviceName replaces the old one, so bindings see a
                // single _TvGroups change rather than item-by-item edits.
                _TvGroups = new ObservableCollection<TvAdvisorGroup_Ex>(
                    ListTvGroups.OrderBy(i => i._DeviceName));
            }
            catch { }
            finally
            {
                _LoadingTvGroups = false;
            }
        }

        private TvAdvisorGroup_Ex _p_SelectedTvGroup;
        public TvAdvisorGroup_Ex _SelectedTvGroup
        {
            get { return _p_SelectedTvGroup; }
            set
            {
                _p_SelectedTvGroup = value;
                SendPropertyChanged("_SelectedTvGroup");
                // Every non-null assignment, even of the group already selected, asks it to load
                // its children using PmSpace.
                if (_p_SelectedTvGroup != null)
                {
                    _p_SelectedTvGroup.LoadChildrensAsync(PmSpace);
                }
            }
        }
        private Device_Ex _p_NewGroupSelectedDevice;
        public Device_Ex _NewGroupSelectedDevice
        {
            get { return _p_NewGroupSelectedDevice; }
            set
            {
                _p_NewGroupSelectedDevice = value;
                SendPropertyChanged("_NewGroupSelectedDevice");
            }
        }
        private bool _p_SavingNewGroup;
        public bool _SavingNewGroup
        {
            get { return _p_SavingNewGroup; }
            set
            {
                _p_SavingNewGroup = value;
                SendPropertyChanged("_SavingNewGroup");
            }
        }
        /// <summary>
        /// Set only when CreateTvGroup returns OK; any other result leaves the previous value in
        /// place.
        /// </summary>
        public TvAdvisorGroup_Ex _CreatedTvGroup { get; set; }
        /// <summary>
        /// Returns EXIST if the device already has a parent group, NO_DATA if the size, width or
        /// height record is missing, FAILED if a query or the insert throws, and OK once the group
        /// row is inserted.
        /// </summary>
        public String CreateTvGroup(Device_Ex device)
        {
            try
            {
                //Check If Exist A Parent Device
                var parentTvGroup = TvAdvisorGroup_Ex.FindParentDevice(PmSpace._SqlFactory, device._ID.Value);
                if (parentTvGroup != null)
                    return "EXIST";

                var deviceData = PmAppData_Ex.FindByAppPacketObjects(PmSpace._SqlFactory, MyPmApp._ID.Value,
                    device._ID.Value, false);
                // All three record types must be present; their values may still be null or empty
                // and are serialized as they are.
                if (deviceData != null && deviceData.Count > 0)
                {
                    var tvSize = deviceData.Find(i => i._Type == TvAdvisor_Ex.DataObjectType.TV_SIZE);
                    if (tvSize != null)
                    {
                        var tvResWidth = deviceData.Find(i => i._Type == TvAdvisor_Ex.DataObjectType.TV_RES_WIDTH);
                        if (tvResWidth != null)
                        {
                            var tvResHeight = deviceData.Find(i => i._Type == TvAdvisor_Ex.DataObjectType.TV_RES_HEIGHT);
                            if (tvResHeight != null)
                            {
                                //Get Data Json
                                var tvSizeV = deviceData.Find(i => i._Type == TvAdvisor_Ex.DataObjectType.TV_SIZE);
                                var tvResWidthV = deviceData.Find(i => i._Type == TvAdvisor_Ex.DataObjectType.TV_RES_WIDTH);
                                var tvResHeightV = deviceData.Find(i => i._Type == TvAdvisor_Ex.DataObjectType.TV_RES_HEIGHT);
                                String jsonData = JsonHelper.Serialize(new TvAdvisorDeviceDataJson()
                                {
                                    size = tvSizeV._Value,
                                    width = tvResWidthV._Value,
                                    height = tvResHeightV._Value
                                });
                                // The group is created as a top-level entry (_ParentID null) for
                                // the company, with the device's settings as JSON. _DeviceName and
                                // _DeviceCode are set on the in-memory object only after Insert
                                // has run.
                                TvAdvisorGroup_Ex tvGroup = new TvAdvisorGroup_Ex();
                                tvGroup._ID = Guid.NewGuid();
                                tvGroup._CompanyID = PmSpace._Company._ID;
                                tvGroup._ParentID = null;
                                tvGroup._DeviceID = device._ID;
                                tvGroup._DataJson = jsonData;
                                tvGroup.SqlFactory = PmSpace._SqlFactory;
                                tvGroup.Insert();
                                tvGroup._DeviceName = device._Name;
                                tvGroup._DeviceCode = device._Code;
                                _CreatedTvGroup = tvGroup;
                                return "OK";
                            }
                        }
                    }
                }
            }
            catch
            {
                return "FAILED";
            }
            return "NO_DATA";
        }
        /// <summary>
        /// Children returned by FindByParent are deleted before the group itself. If any delete
        /// throws, those already deleted stay deleted and false is returned. The sync call receives
        /// the group's _DeviceID with false, where SaveData passes true.
        /// </summary>
        public bool DeleteTvGroup(TvAdvisorGroup_Ex group)
        {
            try
            {
                foreach (TvAdvisorGroup_Ex innnerGroup in TvAdvisorGroup_Ex.FindByParent(PmSpace._SqlFactory,
                    group._ID.Value))
                {
                    innnerGroup.Delete();
                }
                group.Delete();

                new MyServices().UpdatePositionsLastSyncTimestampFromTvAdvisorAsync(group._DeviceID.ToString(), false, PmSpace._Environment);

                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion TvGroupsTab

        #region TvApp

        private String _p_NewTvAdvisorName;
        public String _NewTvAdvisorName
        {
            get { return _p_NewTvAdvisorName; }
            set
            {
                _p_NewTvAdvisorName = value;
                SendPropertyChanged("_NewTvAdvisorName");
            }
        }
        private bool _p_SavingNewTvAdvisor;
        public bool _SavingNewTvAdvisor
        {
            get { return _p_SavingNewTvAdvisor; }
            set
            {
                _p_SavingNewTvAdvisor = value;
                SendPropertyChanged("_SavingNewTvAdvisor");
            }
        }
        private ObservableCollection<TvAdvisor_Ex> _p_TvAdvisorsList;
        public ObservableCollection<TvAdvisor_Ex> _TvAdvisorsList
        {
            get { return _p_TvAdvisorsList; }
            set
            {
                _p_TvAdvisorsList = value;
                SendPropertyChanged("_TvAdvisorsList");
            }
        }
        private bool _p_LoadingTvAdvisorsList;
        public bool _LoadingTvAdvisorsList
        {
            get { return _p_LoadingTvAdvisorsList; }
            set
            {
                _p_LoadingTvAdvisorsList = value;
                SendPropertyChanged("_LoadingTvAdvisorsList");
            }
        }
        private TvAdvisor_Ex _p_SelectedTvAdvisor;
        public TvAdvisor_Ex _SelectedTvAdvisor
        {
            get { return _p_SelectedTvAdvisor; }
            set
            {
                _p_SelectedTvAdvisor = value;
                SendPropertyChanged("_SelectedTvAdvisor");
            }
        }
        /// <summary>
        /// Follows the pattern of LoadTvGroupsAsync: a company-scoped query runs on a worker task
        /// and the result is sorted by _Name. Failures are swallowed so the old list remains, and
        /// the flag is cleared in finally.
        /// </summary>
        public async void LoadTvAdvisorsListAsync()
        {
            Task<List<TvAdvisor_Ex>> taskLoadDataTv =
                Task<List<TvAdvisor_Ex>>.Factory.StartNew(() =>
                {
                    return TvAdvisor_Ex.FindByCompany(PmSpace._SqlFactory,
                        PmSpace._Company._ID.Value);
                });
            _LoadingTvAdvisorsList = true;
            try
            {
                List<TvAdvisor_Ex> ListTvAdvList = await taskLoadDataTv;
                _TvAdvisorsList = new ObservableCollection<TvAdvisor_Ex>(
                    ListTvAdvList.OrderBy(i => i._Name));
            }
            catch { }
            finally
            {
                _LoadingTvAdvisorsList = false;
            }
        }
        /// <summary>
        /// Steps run in order: the advisor's app data rows, then the service call, then the advisor
        /// row itself. A throw at any step skips the rest and returns false, leaving earlier
        /// deletions in place.
        /// </summary>
        public bool DeleteTvAdvisor(TvAdvisor_Ex tvAdv)
        {
            try
            {
                PmAppData_Ex.DeleteByAppPacket(PmSpace._SqlFactory, tvAdv._ID.Value);
                new MyServices().DeleteAppPacketAndFromContentAndUpdateTimestampsAsync(tvAdv._ID.ToString(), 
                    PmSpace._Environment);
                tvAdv.Delete();
                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion TvApp
    }
}

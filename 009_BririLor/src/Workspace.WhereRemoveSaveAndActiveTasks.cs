/*
 * Holds the state and actions behind a multi-step "remove where" flow, the list of bundle
 * operation logs and the user's active tasks, all as properties that raise change notifications
 * through SendPropertyChanged. Each list property has a search string and a derived "Searched"
 * property; setting either one raises the derived name too, so bound views read a fresh filtered
 * copy. SaveWhereRemove turns the current selections into ID lists, writes a log entry under a new
 * Guid, then starts the removal in the background with that same Guid. When the removal completes,
 * ChangeActiveTaskState finds the active-task entry by that Guid and copies the stored state into
 * it. Two timer handlers keep _ActiveTasks and the busy animation in step with the database, and
 * LogImportStorePlan writes a Running log entry for a store plan import.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using Newtonsoft.Json;
using System.Windows;
using System.Web.Script.Serialization;
using System.Windows.Controls;
using System.Linq;
using System.Data;
using MySql.Data.MySqlClient;
using System.Web;
using BririLor.Helpers;
using System.Net.Http;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Web.UI;
using Microsoft.WindowsAzure.Storage.Blob;
using System.ComponentModel;
using System.Collections.ObjectModel;

using OfficeOpenXml;

using Image = System.Windows.Controls.Image;
using Rectangle = System.Windows.Shapes.Rectangle;
using Newtonsoft.Json.Linq;
using System.Xml.Serialization;
using GoogleMaps.LocationServices;
using System.Threading.Tasks;
using System.Web.Hosting;
using System.Security.Principal;
using System.Device.Location;

using OfficeOpenXml.Style;
using BririLor.BundleOperations;

namespace BririLor
{
    #region Clases que usa el WORKSPACE



     



    

    #endregion



    public partial class Workspace : INotifyPropertyChanged
    {
        #region Object Remove Where

        /// <summary>
        /// Builds the device list for the selected stores from the links in _WhereRemoveData,
        /// keeping only devices found in _ActiveDevices. An empty list comes back when there are no
        /// branches or no branch is selected.
        /// </summary>
        public List<Device_Ex> LoadWhereRemoveDevices()
        {
            // Clears the remove flag on every active device first, so picks made against an
            // earlier store selection are dropped whenever the list is rebuilt.
            foreach (var device in _ActiveDevices)
            {
                device._WhereRemoveSelected = false;
            }
            // Setting the property to null also raises _WhereRemoveSearchedDevices, so the
            // filtered view reads as empty until a new device list is assigned.
            _WhereRemoveDevices = null;
            List<Device_Ex> _Devs = new List<Device_Ex>();
            if (_Branches==null || _Branches.Count<=0 || _ActiveDevices==null) return _Devs;

            List<Branch_Ex> _SelectedBranches = _Branches.ToList().FindAll(i => i._WhereRemoveSelected);
            if (_SelectedBranches==null || _SelectedBranches.Count<=0) return _Devs;

            List<DeviceCampaign_Ex> _DevCamps;
            foreach (Branch_Ex _Branch in _SelectedBranches)
            {
                // Each DeviceCampaign_Ex entry links a branch to a device, and only the entries of
                // the branch in hand are taken.
                _DevCamps = _WhereRemoveData.FindAll(i => i._BranchID == _Branch._ID);
                foreach (var _DevCamp in _DevCamps)
                {

                    Device_Ex dd;
                    // A link whose device is not among the active devices is skipped rather than
                    // added as null.
                    dd = this._ActiveDevices.FirstOrDefault(i => i._ID == _DevCamp._DeviceID);
                    if (dd!=null)
                        _Devs.Add(dd);
                }
            }

         
            // A device linked to more than one selected store is added once per store, so
            // duplicates are removed here by _ID, keeping the first one. Example: store A links
            // devices 1 and 2 and store B links device 2, giving [1, 2, 2], which becomes [1, 2]
            // in order of first appearance.
            var _DevsDistinc = _Devs.GroupBy(o => o._ID).Select(g => g.First()).ToList();

            return _DevsDistinc;
        }

        /// <summary>
        /// The setter raises both this name and _WhereRemoveSearchedStores, because the filtered
        /// view is computed from this list on every read.
        /// </summary>
        public ObservableCollection<Branch_Ex> _WhereRemoveStores
        {
            get
            {
             
                return this._p_WhereRemoveStores;
            }
            set
            {
                this._p_WhereRemoveStores = value;
                this.SendPropertyChanged("_WhereRemoveStores");
                this.SendPropertyChanged("_WhereRemoveSearchedStores");
            }
        }
        public string _WhereRemoveStoreSearch
        {
            get
            {
                return this._p_WhereRemoveStoreSearch;
            }
            set
            {
                this._p_WhereRemoveStoreSearch = value;
                this.SendPropertyChanged("_WhereRemoveStoreSearch");
                this.SendPropertyChanged("_WhereRemoveSearchedStores");
            }
        }
        /// <summary>
        /// Computed on every read as a new collection. A blank or whitespace search gives a copy of
        /// the whole list. Otherwise the match is a case-insensitive substring test on _Name: "nor"
        /// matches a store named "North Mall".
        /// </summary>
        public ObservableCollection<Branch_Ex> _WhereRemoveSearchedStores
        {
            get
            {
                if (_WhereRemoveStores != null)
                {
                    if ((this._WhereRemoveStoreSearch ?? "").Trim() == "") return new ObservableCollection<Branch_Ex>(_WhereRemoveStores);
                    else return new ObservableCollection<Branch_Ex>((this._WhereRemoveStores.ToList() ?? new List<Branch_Ex>()).FindAll(c => c._Name.ToUpper().Contains((this._WhereRemoveStoreSearch ?? "").Trim().ToUpper())));

                }
                else
                {
                    return new ObservableCollection<Branch_Ex>();
                }
            }
        }
        /// <summary>
        /// Replacing this list also raises _WhereRemoveSearchedDevices so the filtered grid
        /// re-reads it.
        /// </summary>
        public ObservableCollection<Device_Ex> _WhereRemoveDevices
        {
            get
            {          
                return this._p_WhereRemoveDevices;
            }
            set
            {
                this._p_WhereRemoveDevices = value;
                this.SendPropertyChanged("_WhereRemoveDevices");
                this.SendPropertyChanged("_WhereRemoveSearchedDevices");
            }
        }
        public string _WhereRemoveDeviceCodeSearch
        {
            get
            {
                return this._p_WhereRemoveDeviceCodeSearch;
            }
            set
            {
                this._p_WhereRemoveDeviceCodeSearch = value;
                this.SendPropertyChanged("_WhereRemoveDeviceCodeSearch");
                this.SendPropertyChanged("_WhereRemoveSearchedDevices");
            }
        }
        public string _WhereRemoveDeviceNameSearch
        {
            get
            {
                return this._p_WhereRemoveDeviceNameSearch;
            }
            set
            {
                this._p_WhereRemoveDeviceNameSearch = value;
                this.SendPropertyChanged("_WhereRemoveDeviceNameSearch");
                this.SendPropertyChanged("_WhereRemoveSearchedDevices");
            }
        }
        /// <summary>
        /// The code and name terms must both match. A blank term still matches, because
        /// Contains("") is true. Example: code "A1" with an empty name keeps every device whose
        /// code contains "A1", whatever its name. Once either term is set, devices with a null
        /// _Code are left out even if only the name was searched, and every device must then carry
        /// a _Name.
        /// </summary>
        public ObservableCollection<Device_Ex> _WhereRemoveSearchedDevices
        {
            get
            {
                if (_WhereRemoveDevices != null)
                {
                    if ((this._WhereRemoveDeviceCodeSearch ?? "").Trim() == "" && (this._WhereRemoveDeviceNameSearch ?? "").Trim() == "") return new ObservableCollection<Device_Ex>(_WhereRemoveDevices);
                    else return new ObservableCollection<Device_Ex>((this._WhereRemoveDevices.ToList() ?? new List<Device_Ex>()).FindAll(c => c._Code!=null && c._Code.ToUpper().Contains((this._WhereRemoveDeviceCodeSearch ?? "").Trim().ToUpper()) && c._Name.ToUpper().Contains((this._WhereRemoveDeviceNameSearch ?? "").Trim().ToUpper())));

                }
                else
                {
                    return new ObservableCollection<Device_Ex>();
                }
            }
        }

        /// <summary>
        /// Video walls offered for removal when _WhereRemoveForVideoSync is set. Their selection is
        /// read from _TasksWhereRemoveSelected, not _WhereRemoveSelected.
        /// </summary>
        public ObservableCollection<VideoWall_Ex> _WhereRemoveVideoSyncs
        {
            get
            {           
                return this._p_WhereRemoveVideoSyncs;
            }
            set
            {
                this._p_WhereRemoveVideoSyncs = value;
                this.SendPropertyChanged("_WhereRemoveVideoSyncs");
                this.SendPropertyChanged("_WhereRemoveSearchedVideoSyncs");
            }
        }
        public string _WhereRemoveVideoSyncNameSearch
        {
            get
            {
                return this._p_WhereRemoveVideoSyncNameSearch;
            }
            set
            {
                this._p_WhereRemoveVideoSyncNameSearch = value;
                this.SendPropertyChanged("_WhereRemoveVideoSyncNameSearch");
                this.SendPropertyChanged("_WhereRemoveSearchedVideoSyncs");
            }
        }
        /// <summary>
        /// Same filtering pattern as the store list, but entries with a null _Name are left out
        /// instead of being tested, so they only show when the search is blank.
        /// </summary>
        public ObservableCollection<VideoWall_Ex> _WhereRemoveSearchedVideoSyncs
        {
            get
            {
                if (_WhereRemoveVideoSyncs != null)
                {
                    if ((this._WhereRemoveVideoSyncNameSearch ?? "").Trim() == "") return new ObservableCollection<VideoWall_Ex>(_WhereRemoveVideoSyncs);
                    else return new ObservableCollection<VideoWall_Ex>((this._WhereRemoveVideoSyncs.ToList() ?? new List<VideoWall_Ex>()).FindAll(c => c._Name != null && c._Name.ToUpper().Contains((this._WhereRemoveVideoSyncNameSearch ?? "").Trim().ToUpper())));

                }
                else
                {
                    return new ObservableCollection<VideoWall_Ex>();
                }
            }
        }
        /// <summary>
        /// This setter raises only its own name. No filtered view or summary depends on it here.
        /// </summary>
        public ObservableCollection<VideoWall_Ex> _WhereRemoveSelectedVideoSyncs
        {
            get
            {
                return this._p_WhereRemoveSelectedVideoSyncs;
            }
            set
            {
                this._p_WhereRemoveSelectedVideoSyncs = value;
                this.SendPropertyChanged("_WhereRemoveSelectedVideoSyncs");
            }
        }
        public Boolean _ShowWhereRemoveSelectedVideoSyncs
        {
            get
            {
                return this._p_ShowWhereRemoveSelectedVideoSyncs;
            }
            set
            {
                this._p_ShowWhereRemoveSelectedVideoSyncs = value;
                this.SendPropertyChanged("_ShowWhereRemoveSelectedVideoSyncs");
            }
        }
            

        /// <summary>
        /// This setter raises only its own name, like the other selected-video-wall list.
        /// </summary>
        public ObservableCollection<VideoWall_Ex> _WhereRemoveSelectedLastStepVideoSyncs
        {
            get
            {
                return this._p_WhereRemoveSelectedLastStepVideoSyncs;
            }
            set
            {
                this._p_WhereRemoveSelectedLastStepVideoSyncs = value;
                this.SendPropertyChanged("_WhereRemoveSelectedLastStepVideoSyncs");
            }
        }
        public Boolean _ShowWhereRemoveSelectedLastStepVideoSyncs
        {
            get
            {
                return this._p_ShowWhereRemoveSelectedLastStepVideoSyncs;
            }
            set
            {
                this._p_ShowWhereRemoveSelectedLastStepVideoSyncs = value;
                this.SendPropertyChanged("_ShowWhereRemoveSelectedLastStepVideoSyncs");
            }
        }


        /// <summary>
        /// Spots offered when removing by spot. Replacing the list also raises
        /// _WhereRemoveSearchedSpots.
        /// </summary>
        public ObservableCollection<Spot_Ex> _WhereRemoveSpots
        {
            get
            {
                
                return this._p_WhereRemoveSpots;
            }
            set
            {
                this._p_WhereRemoveSpots = value;
                this.SendPropertyChanged("_WhereRemoveSpots");
                this.SendPropertyChanged("_WhereRemoveSearchedSpots");
            }
        }
        public string _WhereRemoveSpotSearch
        {
            get
            {
                return this._p_WhereRemoveSpotSearch;
            }
            set
            {
                this._p_WhereRemoveSpotSearch = value;
                this.SendPropertyChanged("_WhereRemoveSpotSearch");
                this.SendPropertyChanged("_WhereRemoveSearchedSpots");
            }
        }
        /// <summary>
        /// Case-insensitive substring match on _Name. With a non-blank search, every spot must
        /// carry a _Name.
        /// </summary>
        public ObservableCollection<Spot_Ex> _WhereRemoveSearchedSpots
        {
            get
            {
                if (_WhereRemoveSpots != null)
                {
                    if ((this._WhereRemoveSpotSearch ?? "").Trim() == "") return new ObservableCollection<Spot_Ex>(_WhereRemoveSpots);
                    else return new ObservableCollection<Spot_Ex>((this._WhereRemoveSpots.ToList() ?? new List<Spot_Ex>()).FindAll(c => c._Name.ToUpper().Contains((this._WhereRemoveSpotSearch ?? "").Trim().ToUpper())));

                }
                else
                {
                    return new ObservableCollection<Spot_Ex>();
                }
            }
        }

        /// <summary>
        /// The three mode flags and the three spot-position flags all raise
        /// _WhereRemoveStep2Summary as well, so the summary text is read again whenever any of them
        /// changes.
        /// </summary>
        public Boolean _WhereRemoveByStore
        {
            get
            {
                return this._p_WhereRemoveByStore;
            }
            set
            {
                this._p_WhereRemoveByStore = value;
                this.SendPropertyChanged("_WhereRemoveByStore");
                this.SendPropertyChanged("_WhereRemoveStep2Summary");
            }
        }
        public Boolean _WhereRemoveByDevice
        {
            get
            {
                return this._p_WhereRemoveByDevice;
            }
            set
            {
                this._p_WhereRemoveByDevice = value;
                this.SendPropertyChanged("_WhereRemoveByDevice");
                this.SendPropertyChanged("_WhereRemoveStep2Summary");
            }
        }

    


        public Boolean _WhereRemoveBySpot
        {
            get
            {
                return this._p_WhereRemoveBySpot;
            }
            set
            {
                this._p_WhereRemoveBySpot = value;
                this.SendPropertyChanged("_WhereRemoveBySpot");
                this.SendPropertyChanged("_WhereRemoveStep2Summary");
            }
        }

        /// <summary>
        /// The step 3 and step 4 text properties raise only their own names. Nothing in this flow
        /// sets them.
        /// </summary>
        public String _WhereRemoveStep3Txt
        {
            get
            {
                return this._p_WhereRemoveStep3Txt;
            }
            set
            {
                this._p_WhereRemoveStep3Txt = value;
                this.SendPropertyChanged("_WhereRemoveStep3Txt");
            }
        }
        public String _WhereRemoveStep4Txt
        {
            get
            {
                return this._p_WhereRemoveStep4Txt;
            }
            set
            {
                this._p_WhereRemoveStep4Txt = value;
                this.SendPropertyChanged("_WhereRemoveStep4Txt");
            }
        }
        /// <summary>
        /// _SavingWhereRemove and _SavingWhereRemoveGridEnable only store and announce their
        /// values. Nothing in SaveWhereRemove changes them.
        /// </summary>
        public Boolean _SavingWhereRemove
        {
            get
            {
                return this._p_SavingWhereRemove;
            }
            set
            {
                this._p_SavingWhereRemove = value;
                this.SendPropertyChanged("_SavingWhereRemove");
            }
        }
        public Boolean _SavingWhereRemoveGridEnable
        {
            get
            {
                return this._p_SavingWhereRemoveGridEnable;
            }
            set
            {
                this._p_SavingWhereRemoveGridEnable = value;
                this.SendPropertyChanged("_SavingWhereRemoveGridEnable");
            }
        }

        /// <summary>
        /// SaveWhereRemove does not read this flag: when neither the main nor the paired flag is
        /// set, the removal type stays 0.
        /// </summary>
        public Boolean _WhereRemoveSpotAllPositions
        {
            get
            {
                return this._p_WhereRemoveSpotAllPositions;
            }
            set
            {
                this._p_WhereRemoveSpotAllPositions = value;
                this.SendPropertyChanged("_WhereRemoveSpotAllPositions");
                this.SendPropertyChanged("_WhereRemoveStep2Summary");
            }
        }
        public Boolean _WhereRemoveSpotMainPositions
        {
            get
            {
                return this._p_WhereRemoveSpotMainPositions;
            }
            set
            {
                this._p_WhereRemoveSpotMainPositions = value;
                this.SendPropertyChanged("_WhereRemoveSpotMainPositions");
                this.SendPropertyChanged("_WhereRemoveStep2Summary");
            }
        }
        public Boolean _WhereRemoveSpotPairedPositions
        {
            get
            {
                return this._p_WhereRemoveSpotPairedPositions;
            }
            set
            {
                this._p_WhereRemoveSpotPairedPositions = value;
                this.SendPropertyChanged("_WhereRemoveSpotPairedPositions");
                this.SendPropertyChanged("_WhereRemoveStep2Summary");
            }
        }

        /// <summary>
        /// Gathers the selected IDs for the current mode, writes the log entry, then starts the
        /// removal without waiting for it, and returns that log entry. Any exception along the way
        /// makes the method return null.
        /// </summary>
        public BundleOperationsLog_Ex SaveWhereRemove()
        {
            try
            {
                List<string> Devices_IDS = new List<string>();

                List<string> Spots_IDS = new List<string>();

                List<string> Stores_IDS = new List<string>();

                // Stays null unless video walls are gathered. The non-spot path later tests this
                // null to decide whether screen IDs are sent at all.
                List<string> Screens_IDS= null;

                // The device mode and the store mode gather the same lists in the same way:
                // selected video walls or selected devices, plus selected stores.
                if (_WhereRemoveByDevice)
                {
                    if (_WhereRemoveForVideoSync)
                    {
                        Screens_IDS = new List<string>();
                        foreach (var _VideoSync in this._WhereRemoveVideoSyncs)
                        {
                            if (_VideoSync._TasksWhereRemoveSelected)
                                Screens_IDS.Add(_VideoSync._ID.ToString());
                        }
                    }
                    else
                    {
                        foreach (var _Dev in this._WhereRemoveDevices)
                        {
                            if (_Dev._WhereRemoveSelected)
                                Devices_IDS.Add(_Dev._ID.ToString());
                        }
                    }
                    foreach (var _Str in this._WhereRemoveStores)
                    {
                        if (_Str._WhereRemoveSelected)
                            Stores_IDS.Add(_Str._ID.ToString());
                    }
                }
                else if (_WhereRemoveByStore)
                {
                    if (_WhereRemoveForVideoSync)
                    {
                        Screens_IDS = new List<string>();
                        foreach (var _VideoSync in this._WhereRemoveVideoSyncs)
                        {
                            if (_VideoSync._TasksWhereRemoveSelected)
                                Screens_IDS.Add(_VideoSync._ID.ToString());
                        }
                    }
                    else
                    {
                        foreach (var _Dev in this._WhereRemoveDevices)
                        {
                            if (_Dev._WhereRemoveSelected)
                                Devices_IDS.Add(_Dev._ID.ToString());
                        }
                    }
                    foreach (var _Str in this._WhereRemoveStores)
                    {
                        if (_Str._WhereRemoveSelected)
                            Stores_IDS.Add(_Str._ID.ToString());
                    }

                }
                else
                {
                    // Any case that is neither device mode nor store mode collects spot and store
                    // IDs. Which call is made below depends on _WhereRemoveBySpot alone.
                    foreach (var _Spt in this._WhereRemoveSpots)
                    {
                        if (_Spt._WhereRemoveSelected)
                            Spots_IDS.Add(_Spt._ID.ToString());
                    }
                    foreach (var _Str in this._WhereRemoveStores)
                    {
                        if (_Str._WhereRemoveSelected)
                            Stores_IDS.Add(_Str._ID.ToString());
                    }
                }
                // Null when nothing is selected. Both IDs are passed to the service as they are,
                // so either one, both or neither may be null.
                string ContentID = null ;
                if (this._WhereRemoveSelectedContent != null)
                    ContentID = this._WhereRemoveSelectedContent._ID.ToString();
                string CampaignID = null;
                if (this._WhereRemoveSelectedCampaign != null)
                    CampaignID = this._WhereRemoveSelectedCampaign._ID.ToString();
                if (_WhereRemoveBySpot)
                {
                    // Main takes priority over paired because it is checked first. Example: both
                    // flags set gives 1, paired only gives 2, neither gives 0.
                    int _WhereRemoveType = 0;
                    if (this._WhereRemoveSpotMainPositions)
                    {
                        _WhereRemoveType = 1;
                    }
                    else if (this._WhereRemoveSpotPairedPositions)
                    {
                        _WhereRemoveType = 2;
                    }
                    // One Guid serves as the log entry's ID, is passed to the service, and is
                    // captured by the completion handler. This lets the matching active task be
                    // found even when the call fails.
                    Guid BundleOperationGuid = Guid.NewGuid();
                    // Content takes precedence in the log: if both a content and a campaign are
                    // selected, the log records the content ID while the service still receives
                    // both.
                    bool _IsContent = ContentID != null;
                    var _ID2 = _IsContent ? ContentID : CampaignID;
                    // Needs _User and _SelectedCountry to be set. A null there throws, lands in
                    // the catch, and the method returns null before any removal starts.
                    BundleOperationsLog_Ex _BoExWhereRemoveLog = LogRemoveContentCampaignWhere(BundleOperationGuid, _User._ID.ToString(), false, _SelectedCountry._ID.ToString(), _ID2, _IsContent, Stores_IDS, Devices_IDS, Screens_IDS, Spots_IDS, _WhereRemoveType);


                    BririLor.BundleOperations.BundleOperations _BundleOperations = new BririLor.BundleOperations.BundleOperations();
                    // A new BundleOperations object is created for each save, so this handler is
                    // attached only for this one removal.
                    _BundleOperations.RemoveWhereCompleted += (sender, e) => _BundleOperations_RemoveWhereCompleted(BundleOperationGuid, e);
                    // No screen IDs are sent on the spot path: the fourth array is null and the
                    // position type chosen above is passed.
                    _BundleOperations.RemoveWhereAsync(ContentID, CampaignID, Stores_IDS.ToArray(), Devices_IDS.ToArray(), Spots_IDS.ToArray(), null, _WhereRemoveType, this._Environment,BundleOperationGuid);
                    // Returns at once. The removal is still running, and its outcome arrives later
                    // through the completion handler.
                    return _BoExWhereRemoveLog;

                }
                else
                {

                    Guid BundleOperationGuid = Guid.NewGuid();
                    bool _IsContent = ContentID != null;
                    var _ID2 = _IsContent ? ContentID : CampaignID;
                    // The non-spot log records no spots and a position type of 0.
                    BundleOperationsLog_Ex _BoExWhereRemoveLog = LogRemoveContentCampaignWhere(BundleOperationGuid, _User._ID.ToString(), false, _SelectedCountry._ID.ToString(), _ID2, _IsContent, Stores_IDS, Devices_IDS, Screens_IDS, null, 0);


                    BririLor.BundleOperations.BundleOperations _BundleOperations = new BririLor.BundleOperations.BundleOperations();
                    _BundleOperations.RemoveWhereCompleted += (sender, e) => _BundleOperations_RemoveWhereCompleted(BundleOperationGuid, e);
                    // Screen IDs are sent only when video walls were gathered. Otherwise both the
                    // spot and screen arrays are null, and the device and store arrays carry the
                    // selection.
                    if (Screens_IDS == null)
                        _BundleOperations.RemoveWhereAsync(ContentID, CampaignID, Stores_IDS.ToArray(), Devices_IDS.ToArray(), null, null, 0, this._Environment,BundleOperationGuid);
                    else
                        _BundleOperations.RemoveWhereAsync(ContentID, CampaignID, Stores_IDS.ToArray(), Devices_IDS.ToArray(), null, Screens_IDS.ToArray(), 0, this._Environment,BundleOperationGuid);

                    return _BoExWhereRemoveLog;
                }
            }catch(Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Runs when the background removal finishes and passes its result on to update the
        /// matching active task. A failed or cancelled removal has no result: its task is read by
        /// the id it was started with. Exceptions are swallowed so a failing update does not surface
        /// in this event callback.
        /// </summary>
        void _BundleOperations_RemoveWhereCompleted(Guid logID, BririLor.BundleOperations.RemoveWhereCompletedEventArgs e)
        {
            try
            {
                ChangeActiveTaskState(e.Error == null && !e.Cancelled ? e.Result : logID);
            }
            catch(Exception ex)
            {

            }
        }


        #endregion



       



        #region BundleOperations Activities

        /// <summary>
        /// _BoLogResolved becomes true after the first non-null load, and _BoLogResolving is true
        /// while a load is being awaited.
        /// </summary>
        public Boolean _BoLogResolved
        {
            get
            {
                return this._p_BoLogResolved;
            }
            set
            {
                this._p_BoLogResolved = value;
                this.SendPropertyChanged("_BoLogResolved");
            }
        }
        public Boolean _BoLogResolving
        {
            get
            {
                return this._p_BoLogResolving;
            }
            set
            {
                this._p_BoLogResolving = value;
                this.SendPropertyChanged("_BoLogResolving");
            }
        }

        /// <summary>
        /// Loads the country's job logs off the calling thread, newest first. The task starts
        /// before the busy flag is set. A null result leaves the current list and the resolved flag
        /// as they were. A fault from the query is caught at the await and leaves the list as it
        /// was. The finally block still clears the busy flag.
        /// </summary>
        public async void LoadBoLogAsync()
        {
            // The query reads _SelectedCountry._ID.Value on a pool thread. A country without an ID
            // faults the task, and that fault surfaces at the await below.
            Task<List<BundleOperationsLog_Ex>> t = Task.Factory.StartNew(() =>
             {
                 return BundleOperationsLog_Ex.FindByCountryWithoutSummary(this._SqlFactory, this._SelectedCountry._ID.Value);

             });
          
            try
            {
                this._BoLogResolving = true;
                List<BundleOperationsLog_Ex> result = await t;
              
                if(result!=null)
                {
                    this._BoLogs = new ObservableCollection<BundleOperationsLog_Ex>(result.OrderByDescending(i => i._Timestamp));
                    // Also raises _Operations, a name declared elsewhere in this class, so views
                    // bound to it refresh together with _BoLogs.
                    this.SendPropertyChanged("_Operations");
                    _BoLogResolved = true;
                }

          
            }
            catch (Exception ex)
            {

            }
            finally
            {
                this._BoLogResolving = false;
            }
        }
        public BundleOperationsLog_Ex _SelectedBoLog
        {
            get
            {
                return this._p_SelectedBoLog;
            }
            set
            {
                this._p_SelectedBoLog = value;
                this.SendPropertyChanged("_SelectedBoLog");
            }
        }
       
        /// <summary>
        /// Replacing the log list raises _SearchedBoLogs too, because the filtered view is built
        /// from it on each read.
        /// </summary>
        public ObservableCollection<BundleOperationsLog_Ex> _BoLogs
        {
            get
            {
                return this._p_BoLogs;
            }
            set
            {
                this._p_BoLogs = value;
                this.SendPropertyChanged("_BoLogs");
                this.SendPropertyChanged("_SearchedBoLogs");
            }
        }
        public string _SearchBoFinishDate
        {
            get
            {
                return this._p_SearchBoFinishDate;
            }
            set
            {
                this._p_SearchBoFinishDate = value;
                this.SendPropertyChanged("_SearchBoFinishDate");
                this.SendPropertyChanged("_SearchedBoLogs");
            }
        }


        public string _SearchBoDate
        {
            get
            {
                return this._p_SearchBoDate;
            }
            set
            {
                this._p_SearchBoDate = value;
                this.SendPropertyChanged("_SearchBoDate");
                this.SendPropertyChanged("_SearchedBoLogs");
            }
        }
        public string _SearchBoOperation
        {
            get
            {
                return this._p_SearchBoOperation;
            }
            set
            {
                this._p_SearchBoOperation = value;
                this.SendPropertyChanged("_SearchBoOperation");
                this.SendPropertyChanged("_SearchedBoLogs");
            }
        }
        public string _SearchBoUser
        {
            get
            {
                return this._p_SearchBoUser;
            }
            set
            {
                this._p_SearchBoUser = value;
                this.SendPropertyChanged("_SearchBoUser");
                this.SendPropertyChanged("_SearchedBoLogs");
            }
        }
        /// <summary>
        /// The filter only runs when the start date, finish date, operation or user box has text.
        /// With all boxes empty it returns the full list. Dates are matched as text from
        /// DateTime.ToString with the current culture's format. Every log must carry _MyUSer, or
        /// filtering throws.
        /// </summary>
        public ObservableCollection<BundleOperationsLog_Ex> _SearchedBoLogs
        {
            get
            {
                if (_BoLogs != null)
                {
                    // All non-blank terms must match together, and a blank term matches
                    // everything. Example: a start-date search of "05" keeps any log whose
                    // timestamp text contains "05" anywhere, whether as day, month, hour or
                    // minute.
                    if ((this._SearchBoDate ?? "").Trim() == "" && (this._SearchBoFinishDate ?? "").Trim() == "" && (this._SearchBoOperation ?? "").Trim() == "" && (this._SearchBoUser ?? "").Trim() == "") return new ObservableCollection<BundleOperationsLog_Ex>(_BoLogs);
                    else return new ObservableCollection<BundleOperationsLog_Ex>((this._BoLogs.ToList() ?? new List<BundleOperationsLog_Ex>()).FindAll(c => c._Timestamp.ToString().ToUpper().Contains((this._SearchBoDate ?? "").Trim().ToUpper()) &&
                        c._Type.ToString().ToUpper().Contains((this._SearchBoOperation ?? "").Trim().ToUpper()) && c._FinishTimestamp.ToString().ToUpper().Contains((this._SearchBoFinishDate ?? "").Trim().ToUpper()) &&
                         c._MyUSer._UserName.ToString().ToUpper().Contains((this._SearchBoUser ?? "").Trim().ToUpper())));

                }
                else
                {
                    return new ObservableCollection<BundleOperationsLog_Ex>();
                }
            }
        }
        public Boolean _ShowActiveTasks
        {
            get
            {
                return this._p_ShowActiveTasks;
            }
            set
            {
                this._p_ShowActiveTasks = value;
                this.SendPropertyChanged("_ShowActiveTasks");
            }
        }
        /// <summary>
        /// The getter creates an empty collection when none is set, so readers such as the timer
        /// handlers get a collection even before the first load. The setter raises _HasActiveTasks
        /// so the flag and count are worked out again.
        /// </summary>
        public ObservableCollection<BundleOperationsLog_Ex> _ActiveTasks
        {
            get
            {
                if(this._p_ActiveTasks == null)
                {
                    this._p_ActiveTasks = new ObservableCollection<BundleOperationsLog_Ex>();
                }
                return this._p_ActiveTasks;
            }
            set
            {
                this._p_ActiveTasks = value;
                this.SendPropertyChanged("_ActiveTasks");
                this.SendPropertyChanged("_HasActiveTasks");

            }
        }
        /// <summary>
        /// Worked out from _ActiveTasks on every read, and as a side effect it sets _ActiveTasksNo,
        /// which raises its own change. Example: three entries give true and a count of 3. A value
        /// stored through the setter lasts only until the next read.
        /// </summary>
        public Boolean _HasActiveTasks
        {
            get
            {
                if (_ActiveTasks != null && _ActiveTasks.Count > 0)
                {
                    _p_HasActiveTasks = true;
                    _ActiveTasksNo = _ActiveTasks.Count;
                }
                else
                {
                    _p_HasActiveTasks = false;
                    _ActiveTasksNo = 0;
                }
                return this._p_HasActiveTasks;
            }
            set
            {
                this._p_HasActiveTasks = value;
                this.SendPropertyChanged("_HasActiveTasks");
            }
        }
        public int _ActiveTasksNo
        {
            get
            {
                return this._p_ActiveTasksNo;
            }
            set
            {
                this._p_ActiveTasksNo = value;
                this.SendPropertyChanged("_ActiveTasksNo");
            }
        }
        /// <summary>
        /// Started by the application: every two minutes the user's active bundle operations are read again.
        /// </summary>
        public System.Timers.Timer checkTasksTimer;

        /// <summary>
        /// Started by the application: every two seconds the busy animation follows the loaded operations.
        /// </summary>
        public System.Timers.Timer activeTasksTimer;

        /// <summary>
        /// Reloads the user's tasks from the database, newest first, passing the name of the
        /// Checked state to the query. Replacing the collection discards any state copied into the
        /// old entries, which is replaced by what the database now holds. Both _User and
        /// _SelectedCountry must be set, and _User must carry an ID.
        /// </summary>
        public void checkTasksTimer_Elapsed(Object sender, ElapsedEventArgs e)
        {
            if (_User != null && _SelectedCountry != null)
            {
                _ActiveTasks = new ObservableCollection<BundleOperationsLog_Ex>(BundleOperationsLog_Ex.FindActiveByUser(_SqlFactory, _User._ID.Value, BririLor.Helpers.PmHelper.TaskState.Checked.ToString()).OrderByDescending(i => i._Timestamp));
                BundleOperationsLog_Ex _RunningTask = _ActiveTasks.FirstOrDefault(i => i._Running);
                if (_RunningTask == null)
                {
                    _ActiveTasksAnimation = false;
                }
                else
                {
                    _ActiveTasksAnimation = true;
                }
            }
            
        }

        /// <summary>
        /// Reads nothing from the database. It only checks _Running on the entries already loaded,
        /// so state copied in place by ChangeActiveTaskState is reflected within two seconds.
        /// </summary>
        public void activeTasksTimer_Elapsed(Object sender, ElapsedEventArgs e)
        {
            if (_User != null && _SelectedCountry != null)
            {
                BundleOperationsLog_Ex _RunningTask = _ActiveTasks.FirstOrDefault(i => i._Running);
                if (_RunningTask == null)
                {
                    _ActiveTasksAnimation = false;
                }
                else
                {
                    _ActiveTasksAnimation = true;
                }
            }
            
        }

        /// <summary>
        /// Called when a bundle operation sent to the service completes, with the ID of its log entry: the entry is
        /// read again and its state put into the active-task list, then the busy animation follows the list.
        /// </summary>
        public void ChangeActiveTaskState(Guid logID)
        {
            BundleOperationsLog_Ex log = BundleOperationsLog_Ex.Find(_SqlFactory, logID);
            // Matched by _ID, the same Guid the log was written with. If the list was reloaded
            // without this entry, or the database record is missing, nothing is copied, but the
            // animation flag is still worked out again below.
            BundleOperationsLog_Ex task = _ActiveTasks.FirstOrDefault(i => i._ID == logID);
            if (log != null && task != null)
            {
                // The fields are copied into the object already in the list, so its bound row
                // updates in place. The five names are raised by hand because only _TaskState and
                // _FinishTime were assigned.
                task._TaskState = log._TaskState;
                task._FinishTime = log._FinishTime;
                task.SendPropertyChanged("_Running");
                task.SendPropertyChanged("_HasFinished");
                task.SendPropertyChanged("_HasFailed");
                task.SendPropertyChanged("_ActiveTaskDescription");
                task.SendPropertyChanged("_FinishTimestamp");
            }
            // True as long as at least one entry in the list reports _Running.
            _ActiveTasksAnimation = _ActiveTasks.FirstOrDefault(i => i._Running) != null;
        }

        public Boolean _ActiveTasksAnimation
        {
            get
            {
                return this._p_ActiveTasksAnimation;
            }
            set
            {
                this._p_ActiveTasksAnimation = value;
                this.SendPropertyChanged("_ActiveTasksAnimation");
            }
        }
        #endregion

        #region Stores Import loggers

        /// <summary>
        /// Writes a Running log entry for a store plan import under the caller's ID, with one step
        /// listing the chosen stores, and returns the inserted entry. ChangeActiveTaskState later
        /// finds entries by this same ID.
        /// </summary>
        public BundleOperationsLog_Ex LogImportStorePlan(Guid ID, string UserID, string CountryID, List<string> StoresIDs)
        {
            BoLog _BoLog = new BoLog();
            BoStep _Step1 = new BoStep(1, "Selected Store(s)", "");
            Branch_Ex _Str;
            BoObject _BoObject;
            foreach (var _StoreID in StoresIDs)
            {
                // IDs are compared as text. Each ID must match a loaded branch: a miss leaves _Str
                // null, and the next line then throws.
                _Str = _Branches.FirstOrDefault(i => i._ID.ToString() == _StoreID);
                // Each store is recorded with its runtime type name, its ID and its _Name.
                // Duplicate IDs produce duplicate entries in the step.
                _BoObject = new BoObject(_Str.GetType().Name, _StoreID, _Str._Name);
                _Step1._BoObjects.Add(_BoObject);
            }

            _BoLog._BoSteps.Add(_Step1);
            // The whole step structure is turned into JSON with JavaScriptSerializer and stored in
            // _Json.
            JavaScriptSerializer jsonBoLogSerializer = new JavaScriptSerializer();
            String jsonBoLog = jsonBoLogSerializer.Serialize(_BoLog);

            BundleOperationsLog_Ex _BoExImportStorePlanLog= new BundleOperationsLog_Ex();
            _BoExImportStorePlanLog._ID = ID;
            // UserID and CountryID must be Guid strings, or the Guid constructor throws a
            // FormatException before anything is inserted.
            _BoExImportStorePlanLog._UserID = new Guid(UserID);
            _BoExImportStorePlanLog._CountryID = new Guid(CountryID);
            _BoExImportStorePlanLog._Type = "Import Store plan";
            _BoExImportStorePlanLog._TypeGroup = (byte)BundleOperationsLog_Ex.Types.StorePlan;
            _BoExImportStorePlanLog._Timestamp = DateTime.UtcNow;
            _BoExImportStorePlanLog._Json = jsonBoLog;
            // Starts as Running, and the finish time is left unset. Later state comes from the
            // database record.
            _BoExImportStorePlanLog._TaskState = PmHelper.TaskState.Running.ToString();
            _BoExImportStorePlanLog.SqlFactory = _SqlFactory;
            // Insert relies on the SqlFactory assigned just above, so that assignment must come
            // first.
            _BoExImportStorePlanLog.Insert();

            return _BoExImportStorePlanLog;
        }

        #endregion

    }
}

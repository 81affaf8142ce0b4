/*
 * Holds the state of a wizard that puts one content or several campaigns on chosen stores,
 * devices, spots or video syncs, plus the first step of a remove wizard. Search texts feed
 * filtered lists that are rebuilt from the loaded source collections on every read, and setters
 * announce both themselves and the computed members that depend on them. SaveContentWhere reads
 * the tick marks on the source items for the chosen mode, logs the operation and starts an async
 * call whose completion updates the task by the same id. allStoresContentWhere instead saves a
 * video sync's content store by store, waiting for each answer.
 */
namespace BririLor
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Runtime.Serialization.Json;
    using System.Web.UI.HtmlControls;

    using System.Security.Cryptography;

    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using OfficeOpenXml;
    using OfficeOpenXml.Style;

    public partial class Workspace : System.ComponentModel.INotifyPropertyChanged
    {
        #region Where

        /// <summary>
        /// Visibility flags and selected-item lists for the wizard's summary panels. Each of these
        /// setters stores the value and announces only its own name, so nothing else is recomputed
        /// when they change.
        /// </summary>
        public Boolean _ShowWhereAddSelectedDevicesBtn
        {
            get { return _p_ShowWhereAddSelectedDevicesBtn; }
            set { _p_ShowWhereAddSelectedDevicesBtn = value; SendPropertyChanged("_ShowWhereAddSelectedDevicesBtn"); }
        }
        public Boolean _ShowWhereAddSelectedDevices
        {
            get { return _p_ShowWhereAddSelectedDevices; }
            set { _p_ShowWhereAddSelectedDevices = value; SendPropertyChanged("_ShowWhereAddSelectedDevices"); }
        }
        public ObservableCollection<VideoWall_Ex> _WhereAddSelectedVideoSyncs
        {
            get { return _p_WhereAddSelectedVideoSyncs; }
            set { _p_WhereAddSelectedVideoSyncs = value; SendPropertyChanged("_WhereAddSelectedVideoSyncs"); }
        }
        public Boolean _ShowWhereAddSelectedVideoSyncs
        {
            get { return _p_ShowWhereAddSelectedVideoSyncs; }
            set { _p_ShowWhereAddSelectedVideoSyncs = value; SendPropertyChanged("_ShowWhereAddSelectedVideoSyncs"); }
        }
        public ObservableCollection<Spot_Ex> _WhereAddSelectedSpots
        {
            get { return _p_WhereAddSelectedSpots; }
            set { _p_WhereAddSelectedSpots = value; SendPropertyChanged("_WhereAddSelectedSpots"); }
        }
        public Boolean _ShowWhereAddSelectedSpotsBtn
        {
            get { return _p_ShowWhereAddSelectedSpotsBtn; }
            set { _p_ShowWhereAddSelectedSpotsBtn = value; SendPropertyChanged("_ShowWhereAddSelectedSpotsBtn"); }
        }
        public Boolean _ShowWhereAddSelectedSpots
        {
            get { return _p_ShowWhereAddSelectedSpots; }
            set { _p_ShowWhereAddSelectedSpots = value; SendPropertyChanged("_ShowWhereAddSelectedSpots"); }
        }
        /// <summary>
        /// The LastStep members mirror the ones above for the wizard's final selection step, which
        /// works on the stores, devices and video syncs loaded for that step rather than on the
        /// full lists.
        /// </summary>
        public ObservableCollection<Branch_Ex> _WhereAddSelectedLastStepStores
        {
            get { return _p_WhereAddSelectedLastStepStores; }
            set { _p_WhereAddSelectedLastStepStores = value; SendPropertyChanged("_WhereAddSelectedLastStepStores"); }
        }
        public Boolean _ShowWhereAddSelectedLastStepStoresBtn
        {
            get { return _p_ShowWhereAddSelectedLastStepStoresBtn; }
            set { _p_ShowWhereAddSelectedLastStepStoresBtn = value; SendPropertyChanged("_ShowWhereAddSelectedLastStepStoresBtn"); }
        }
        public Boolean _ShowWhereAddSelectedLastStepStores
        {
            get { return _p_ShowWhereAddSelectedLastStepStores; }
            set { _p_ShowWhereAddSelectedLastStepStores = value; SendPropertyChanged("_ShowWhereAddSelectedLastStepStores"); }
        }
        public ObservableCollection<Device_Ex> _WhereAddSelectedLastStepDevices
        {
            get { return _p_WhereAddSelectedLastStepDevices; }
            set { _p_WhereAddSelectedLastStepDevices = value; SendPropertyChanged("_WhereAddSelectedLastStepDevices"); }
        }
        public Boolean _ShowWhereAddSelectedLastStepDevicesBtn
        {
            get { return _p_ShowWhereAddSelectedLastStepDevicesBtn; }
            set { _p_ShowWhereAddSelectedLastStepDevicesBtn = value; SendPropertyChanged("_ShowWhereAddSelectedLastStepDevicesBtn"); }
        }
        public Boolean _ShowWhereAddSelectedLastStepDevices
        {
            get { return _p_ShowWhereAddSelectedLastStepDevices; }
            set { _p_ShowWhereAddSelectedLastStepDevices = value; SendPropertyChanged("_ShowWhereAddSelectedLastStepDevices"); }
        }
        public ObservableCollection<VideoWall_Ex> _WhereAddSelectedLastStepVideoSyncs
        {
            get { return _p_WhereAddSelectedLastStepVideoSyncs; }
            set { _p_WhereAddSelectedLastStepVideoSyncs = value; SendPropertyChanged("_WhereAddSelectedLastStepVideoSyncs"); }
        }
        public Boolean _ShowWhereAddSelectedLastStepVideoSyncs
        {
            get { return _p_ShowWhereAddSelectedLastStepVideoSyncs; }
            set { _p_ShowWhereAddSelectedLastStepVideoSyncs = value; SendPropertyChanged("_ShowWhereAddSelectedLastStepVideoSyncs"); }
        }
        /// <summary>
        /// Computed on every read: true only past step 3 (step 4 or later) while in device or spot
        /// mode. For example, step 4 with _ContentWhereBySpot set gives true, and step 3 gives
        /// false whatever the mode. The getter overwrites the backing field, so a value given to
        /// the setter lasts only until the next read.
        /// </summary>
        public Boolean _ShowWhereContentByStoreLastStepSummary
        {
            get
            {
                if (_ContentWhereActiveStep > 3)
                {
                    // The non-short-circuit | on two bools gives the same result as ||, since both
                    // sides are plain property reads.
                    if (_ContentWhereByDevice | _ContentWhereBySpot)
                    {
                        _p_ShowWhereContentByStoreLastStepSummary = true;
                    }
                    else
                    {
                        _p_ShowWhereContentByStoreLastStepSummary = false;
                    }
                }
                else
                {
                    _p_ShowWhereContentByStoreLastStepSummary = false;
                }


                return _p_ShowWhereContentByStoreLastStepSummary;
            }
            set
            {
                _p_ShowWhereContentByStoreLastStepSummary = value;
                SendPropertyChanged("_ShowWhereContentByStoreLastStepSummary");
            }
        }
        /// <summary>
        /// Counterpart of the store summary flag: true only past step 3 in store mode, for example
        /// step 4 with _ContentWhereByStore set. Like that flag, the getter recomputes and
        /// overwrites whatever the setter stored.
        /// </summary>
        public Boolean _ShowWhereContentByDeviceLsatStepSummary
        {
            get
            {
                if (_ContentWhereActiveStep > 3)
                {
                    if (_ContentWhereByStore)
                    {
                        _p_ShowWhereContentByDeviceLsatStepSummary = true;
                    }
                    else
                    {
                        _p_ShowWhereContentByDeviceLsatStepSummary = false;
                    }
                }
                else
                {
                    _p_ShowWhereContentByDeviceLsatStepSummary = false;
                }


                return _p_ShowWhereContentByDeviceLsatStepSummary;
            }
            set
            {
                _p_ShowWhereContentByDeviceLsatStepSummary = value;
                SendPropertyChanged("_ShowWhereContentByDeviceLsatStepSummary");
            }
        }
        /// <summary>
        /// Changing the step re-announces every summary and visibility member that reads it. Those
        /// members are computed in their getters and would otherwise keep showing the old step's
        /// state.
        /// </summary>
        public int _ContentWhereActiveStep
        {
            get { return _p_ContentWhereActiveStep; }
            set
            {
                _p_ContentWhereActiveStep = value;
                SendPropertyChanged("_ContentWhereActiveStep");

                SendPropertyChanged("_WhereAddStep2Summary");
                SendPropertyChanged("_ShowWhereContentBySpotSummary");
                SendPropertyChanged("_ShowWhereContentByDeviceSummary");
                SendPropertyChanged("_ShowWhereContentByStoreSummary");

                SendPropertyChanged("_ShowWhereContentByDeviceLsatStepSummary");
                SendPropertyChanged("_ShowWhereContentByStoreLastStepSummary");
                SendPropertyChanged("_WhereAddStep3Summary");
                SendPropertyChanged("_WhereAddStep4Summary");
            }
        }
        /// <summary>
        /// Setting the search also announces _WhereAddContents, whose getter refilters, so the
        /// bound list updates as the text is typed.
        /// </summary>
        public String _WhereAddContentSearch
        {
            get { return _p_WhereAddContentSearch; }
            set { _p_WhereAddContentSearch = value; SendPropertyChanged("_WhereAddContentSearch"); SendPropertyChanged("_WhereAddContents"); }
        }
        /// <summary>
        /// Rebuilt on every read from _AllContents. The search is trimmed and compared in upper
        /// case as a substring of the name, so " abc " matches "My ABC Spot". A null, empty or
        /// blank search returns every item, and a null source gives an empty collection.
        /// </summary>
        public ObservableCollection<Campaign_Ex> _WhereAddContents
        {
            get
            {
                if (_AllContents != null)
                {
                    List<Campaign_Ex> MyReturn = _AllContents.ToList<Campaign_Ex>();

                    if ((_WhereAddContentSearch ?? "").Trim() == "")
                        return new ObservableCollection<Campaign_Ex>(MyReturn);
                    else
                        return new ObservableCollection<Campaign_Ex>((MyReturn.ToList() ?? new List<Campaign_Ex>())
                        .FindAll(c => (c._Name.ToUpper().Contains((_WhereAddContentSearch ?? "").Trim().ToUpper()))));

                }
                else
                {
                    return new ObservableCollection<Campaign_Ex>();
                }

            }
        }
        public String _WhereAddCampaignSearch
        {
            get { return _p_WhereAddCampaignSearch; }
            set
            {
                _p_WhereAddCampaignSearch = value; SendPropertyChanged("_WhereAddCampaignSearch"); SendPropertyChanged("_WhereAddCampaigns");
            }
        }

        /// <summary>
        /// Same filtering as _WhereAddContents, but over _AllCampaigns and driven by
        /// _WhereAddCampaignSearch.
        /// </summary>
        public ObservableCollection<Campaign_Ex> _WhereAddCampaigns
        {
            get
            {
                if (_AllCampaigns != null)
                {
                    List<Campaign_Ex> MyReturn = _AllCampaigns.ToList<Campaign_Ex>();

                    if ((_WhereAddCampaignSearch ?? "").Trim() == "")
                        return new ObservableCollection<Campaign_Ex>(MyReturn);
                    else
                        return new ObservableCollection<Campaign_Ex>((MyReturn.ToList() ?? new List<Campaign_Ex>())
                        .FindAll(c => (c._Name.ToUpper().Contains((_WhereAddCampaignSearch ?? "").Trim().ToUpper()))));
                }
                else
                {
                    return new ObservableCollection<Campaign_Ex>();
                }
            }
        }
        /// <summary>
        /// Also announces _WhereAddStep1Summary, since that summary is derived from the selected
        /// content.
        /// </summary>
        public Campaign_Ex _ContentWhereSelectedContent
        {
            get { return _p_ContentWhereSelectedContent; }
            set
            {

                _p_ContentWhereSelectedContent = value;
                SendPropertyChanged("_ContentWhereSelectedContent");
                SendPropertyChanged("_WhereAddStep1Summary");
            }
        }

        /// <summary>
        /// True for the single-content choice and false for campaigns, as the action text below
        /// shows. The title and the action text are re-announced because both read this flag.
        /// </summary>
        public Boolean _ContentWhereStep1
        {
            get { return _p_ContentWhereStep1; }
            set
            {

                _p_ContentWhereStep1 = value;
                SendPropertyChanged("_ContentWhereStep1");
                SendPropertyChanged("_WhereAddStep1SummaryTitle");
                SendPropertyChanged("_ContentWhereSelectedActionTxt");

            }
        }
        /// <summary>
        /// The where add wizard's title, after the choice of step 1 between a content and campaigns.
        /// </summary>
        public String _ContentWhereSelectedActionTxt
        {
            get { return _ContentWhereStep1 ? "Add a Content" : "Add Campaign(s)"; }
        }
        /// <summary>
        /// Both device search setters announce _WhereAddDevices, so its getter reruns with the new
        /// text.
        /// </summary>
        public String _WhereAddDeviceCodeSearch
        {
            get { return _p_WhereAddDeviceCodeSearch; }
            set
            {
                _p_WhereAddDeviceCodeSearch = value; SendPropertyChanged("_WhereAddDeviceCodeSearch"); SendPropertyChanged("_WhereAddDevices");
            }
        }
        public String _WhereAddDeviceNameSearch
        {
            get { return _p_WhereAddDeviceNameSearch; }
            set
            {
                _p_WhereAddDeviceNameSearch = value; SendPropertyChanged("_WhereAddDeviceNameSearch"); SendPropertyChanged("_WhereAddDevices");
            }
        }
        /// <summary>
        /// The active devices of _Devices, whose ticks Next, select-all, the summary and SaveContentWhere
        /// read. Both filters must match. A device with a null code is excluded whenever any search text
        /// is given, even if only the name search is filled. An empty code search still matches any
        /// non-null code.
        /// </summary>
        public ObservableCollection<Device_Ex> _WhereAddDevices
        {
            get
            {
                if (_Devices != null)
                {
                    // Inactive devices are dropped before any search is applied, so they never
                    // appear in this list.
                    List<Device_Ex> activeDevices = _Devices.ToList().FindAll(i => i._Active == true);
                    if ((_WhereAddDeviceCodeSearch ?? "").Trim() == "" && (_WhereAddDeviceNameSearch ?? "").Trim() == "")
                        return new ObservableCollection<Device_Ex>(activeDevices);
                    else
                        return new ObservableCollection<Device_Ex>(activeDevices
                     .FindAll(c => ((c._Code != null ? c._Code.ToUpper().Contains((_WhereAddDeviceCodeSearch ?? "").Trim().ToUpper()) : false) && c._Name.ToUpper().Contains((_WhereAddDeviceNameSearch ?? "").Trim().ToUpper()))));

                }
                else
                {
                    return new ObservableCollection<Device_Ex>();
                }
            }


        }
        public String _WhereAddStoreSearch
        {
            get { return _p_WhereAddStoreSearch; }
            set
            {
                _p_WhereAddStoreSearch = value; SendPropertyChanged("_WhereAddStoreSearch"); SendPropertyChanged("_WhereAddStores");
            }
        }
        /// <summary>
        /// Unlike the device list, stores are not filtered by an active flag. With a blank search
        /// every branch in _Branches is returned; otherwise the search must be a trimmed,
        /// upper-cased substring of the name.
        /// </summary>
        public ObservableCollection<Branch_Ex> _WhereAddStores
        {
            get
            {
                if (_Branches != null)
                {
                    if ((_WhereAddStoreSearch ?? "").Trim() == "")
                        return new ObservableCollection<Branch_Ex>(_Branches);
                    else
                        return new ObservableCollection<Branch_Ex>((_Branches.ToList() ?? new List<Branch_Ex>())
                    .FindAll(c => c._Name.ToUpper().Contains((_WhereAddStoreSearch ?? "").Trim().ToUpper())));
                }
                else
                {
                    return new ObservableCollection<Branch_Ex>();
                }
            }
        }
        public String _WhereAddSpotSearch
        {
            get { return _p_WhereAddSpotSearch; }
            set
            {
                _p_WhereAddSpotSearch = value; SendPropertyChanged("_WhereAddSpotSearch"); SendPropertyChanged("_WhereAddSpots");
            }
        }
        /// <summary>
        /// Built the same way as the store list, from _Spots and _WhereAddSpotSearch.
        /// </summary>
        public ObservableCollection<Spot_Ex> _WhereAddSpots
        {
            get
            {
                if (_Spots != null)
                {
                    if ((_WhereAddSpotSearch ?? "").Trim() == "")
                        return new ObservableCollection<Spot_Ex>(_Spots);
                    else
                        return new ObservableCollection<Spot_Ex>((_Spots.ToList() ?? new List<Spot_Ex>())
                    .FindAll(c => c._Name.ToUpper().Contains((_WhereAddSpotSearch ?? "").Trim().ToUpper())));
                }
                else
                {
                    return new ObservableCollection<Spot_Ex>();
                }
            }
        }
        /// <summary>
        /// The three mode flags are independent, and each only re-announces the step 2 summary.
        /// SaveContentWhere checks device mode first, then store mode, and treats any other state
        /// as spot mode.
        /// </summary>
        public Boolean _ContentWhereByStore
        {
            get { return _p_ContentWhereByStore; }
            set
            {
                _p_ContentWhereByStore = value;
                SendPropertyChanged("_ContentWhereByStore");
                SendPropertyChanged("_WhereAddStep2Summary");
            }
        }
        public Boolean _ContentWhereByDevice
        {
            get { return _p_ContentWhereByDevice; }
            set
            {
                _p_ContentWhereByDevice = value;
                SendPropertyChanged("_ContentWhereByDevice");
                SendPropertyChanged("_WhereAddStep2Summary");
            }
        }
        public Boolean _ContentWhereBySpot
        {
            get { return _p_ContentWhereBySpot; }
            set
            {
                _p_ContentWhereBySpot = value;
                SendPropertyChanged("_ContentWhereBySpot");
                SendPropertyChanged("_WhereAddStep2Summary");
            }
        }
        public String _SelectByOptionStep3Txt
        {
            get { return _p_SelectByOptionStep3Txt; }
            set
            {
                _p_SelectByOptionStep3Txt = value;
                SendPropertyChanged("_SelectByOptionStep3Txt");
            }
        }
        public String _SelectByOptionStep4Txt
        {
            get { return _p_SelectByOptionStep4Txt; }
            set
            {
                _p_SelectByOptionStep4Txt = value;
                SendPropertyChanged("_SelectByOptionStep4Txt");
            }
        }
        /// <summary>
        /// The setter announces only itself. The last-step device list is re-announced by the
        /// _LoadingContentWhereDevices setter, so that flag has to change after this collection is
        /// replaced for the list to show the new devices.
        /// </summary>
        public ObservableCollection<Device_Ex> _ContentWhereDevices
        {
            get { return _p_ContentWhereDevices; }
            set
            {
                _p_ContentWhereDevices = value;
                SendPropertyChanged("_ContentWhereDevices");
            }
        }
        public String _WhereAddLastStepDeviceCodeSearch
        {
            get { return _p_WhereAddLastStepDeviceCodeSearch; }
            set
            {
                _p_WhereAddLastStepDeviceCodeSearch = value; SendPropertyChanged("_WhereAddLastStepDeviceCodeSearch"); SendPropertyChanged("_WhereAddLastStepDevices");
            }
        }
        public String _WhereAddLastStepDeviceNameSearch
        {
            get { return _p_WhereAddLastStepDeviceNameSearch; }
            set
            {
                _p_WhereAddLastStepDeviceNameSearch = value; SendPropertyChanged("_WhereAddLastStepDeviceNameSearch"); SendPropertyChanged("_WhereAddLastStepDevices");
            }
        }
        /// <summary>
        /// Filters the devices loaded for the last step by the code and name searches together. As
        /// in _WhereAddDevices, a device without a code is left out as soon as either search has
        /// text, and a null _ContentWhereDevices gives an empty list.
        /// </summary>
        public ObservableCollection<Device_Ex> _WhereAddLastStepDevices
        {
            get
            {
                if (_ContentWhereDevices != null)
                {
                    if ((_WhereAddLastStepDeviceCodeSearch ?? "").Trim() == "" && (_WhereAddLastStepDeviceNameSearch ?? "").Trim() == "")
                        return new ObservableCollection<Device_Ex>(_ContentWhereDevices);
                    else
                        return new ObservableCollection<Device_Ex>((_ContentWhereDevices.ToList() ?? new List<Device_Ex>())
                     .FindAll(c => ((c._Code != null ? c._Code.ToUpper().Contains((_WhereAddLastStepDeviceCodeSearch ?? "").Trim().ToUpper()) : false) && c._Name.ToUpper().Contains((_WhereAddLastStepDeviceNameSearch ?? "").Trim().ToUpper()))));

                }
                else
                {
                    return new ObservableCollection<Device_Ex>();
                }
            }
        }
        /// <summary>
        /// Besides its own name, the setter re-announces _WhereAddLastStepDevices, so flipping this
        /// flag is what makes views re-read the last-step devices.
        /// </summary>
        public Boolean _LoadingContentWhereDevices
        {
            get { return _p_LoadingContentWhereDevices; }
            set
            {
                _p_LoadingContentWhereDevices = value;
                SendPropertyChanged("_LoadingContentWhereDevices");
                SendPropertyChanged("_WhereAddLastStepDevices");
            }
        }
        /// <summary>
        /// Returns a copy of _ActiveDevices only in store mode. In device or spot mode it returns
        /// null, which callers must handle.
        /// </summary>
        public List<Device_Ex> LoadContentWhereDevices()
        {
            if (this._ContentWhereByStore)
            {
                return this._ActiveDevices.ToList();
            }

            return null;
        }

        /// <summary>
        /// Like _ContentWhereDevices, its setter does not re-announce the filtered last-step list;
        /// the _LoadingContentWhereVideoWallSync setter does that.
        /// </summary>
        public ObservableCollection<VideoWall_Ex> _ContentWhereVideoWallSync
        {
            get { return _p_ContentWhereVideoWallSync; }
            set
            {
                _p_ContentWhereVideoWallSync = value;
                SendPropertyChanged("_ContentWhereVideoWallSync");
            }
        }
        public String _WhereAddLastStepVideoWallSyncSearch
        {
            get { return _p_WhereAddLastStepVideoWallSyncSearch; }
            set
            {
                _p_WhereAddLastStepVideoWallSyncSearch = value; SendPropertyChanged("_WhereAddLastStepVideoWallSyncSearch"); SendPropertyChanged("_WhereAddLastStepVideoWallSync");
            }
        }
        /// <summary>
        /// Filters the loaded video syncs by name with the same trimmed, upper-case substring test.
        /// A video sync with a null name is left out whenever the search has text, and a null
        /// source gives an empty list.
        /// </summary>
        public ObservableCollection<VideoWall_Ex> _WhereAddLastStepVideoWallSync
        {
            get
            {
                if (_ContentWhereVideoWallSync != null)
                {
                    if ((_WhereAddLastStepVideoWallSyncSearch ?? "").Trim() == "" && (_WhereAddLastStepVideoWallSyncSearch ?? "").Trim() == "")
                        return new ObservableCollection<VideoWall_Ex>(_ContentWhereVideoWallSync);
                    else
                        return new ObservableCollection<VideoWall_Ex>((_ContentWhereVideoWallSync.ToList() ?? new List<VideoWall_Ex>())
                     .FindAll(c => ((c._Name != null ? c._Name.ToUpper().Contains((_WhereAddLastStepVideoWallSyncSearch ?? "").Trim().ToUpper()) : false))));

                }
                else
                {
                    return new ObservableCollection<VideoWall_Ex>();
                }
            }
        }
        public Boolean _LoadingContentWhereVideoWallSync
        {
            get { return _p_LoadingContentWhereVideoWallSync; }
            set
            {
                _p_LoadingContentWhereVideoWallSync = value;
                SendPropertyChanged("_LoadingContentWhereVideoWallSync");
                SendPropertyChanged("_WhereAddLastStepVideoWallSync");
            }
        }
        /// <summary>
        /// Same rule as LoadContentWhereDevices: a copy of _VideoWalls in store mode, and null
        /// otherwise.
        /// </summary>
        public List<VideoWall_Ex> LoadContentWhereVideoWallSync()
        {
            if (this._ContentWhereByStore)
            {
                return this._VideoWalls.ToList();
            }


            return null;
        }


        /// <summary>
        /// Replacing the loaded stores re-announces _WhereAddLastStepStores directly, so the
        /// last-step store list refreshes without any change to a loading flag.
        /// </summary>
        public ObservableCollection<Branch_Ex> _ContentWhereStores
        {
            get { return _p_ContentWhereStores; }
            set
            {
                _p_ContentWhereStores = value;
                SendPropertyChanged("_ContentWhereStores");
                SendPropertyChanged("_WhereAddLastStepStores");
            }
        }
        public String _WhereAddLastStepStoreSearch
        {
            get { return _p_WhereAddLastStepStoreSearch; }
            set
            {
                _p_WhereAddLastStepStoreSearch = value; SendPropertyChanged("_WhereAddLastStepStoreSearch"); SendPropertyChanged("_WhereAddLastStepStores");
            }
        }
        /// <summary>
        /// Filters the loaded stores by name. A blank search returns them all, and a null
        /// _ContentWhereStores gives an empty list.
        /// </summary>
        public ObservableCollection<Branch_Ex> _WhereAddLastStepStores
        {
            get
            {
                if (_ContentWhereStores != null)
                {
                    if ((_WhereAddLastStepStoreSearch ?? "").Trim() == "")
                        return new ObservableCollection<Branch_Ex>(_ContentWhereStores);
                    else
                        return new ObservableCollection<Branch_Ex>((_ContentWhereStores.ToList() ?? new List<Branch_Ex>())
                    .FindAll(c => c._Name.ToUpper().Contains((_WhereAddLastStepStoreSearch ?? "").Trim().ToUpper())));
                }
                else
                {
                    return new ObservableCollection<Branch_Ex>();
                }
            }
        }
        /// <summary>
        /// Unlike the device and video sync loading flags, this one announces only its own name.
        /// </summary>
        public Boolean _LoadingContentWhereStores
        {
            get { return _p_LoadingContentWhereStores; }
            set
            {
                _p_LoadingContentWhereStores = value;
                SendPropertyChanged("_LoadingContentWhereStores");
            }
        }

        /// <summary>
        /// Returns a copy of all branches whatever the mode is. ToList throws if _Branches is null.
        /// </summary>
        public List<Branch_Ex> LoadContentWhereStores()
        {
            return this._Branches.ToList();
        }

        #endregion
        /// <summary>
        /// A plain flag that stores the value and announces its own name, like _SavingContentWhere
        /// below.
        /// </summary>
        public Boolean _SavingWhereAddGridEnable
        {
            get { return _p_SavingWhereAddGridEnable; }
            set
            {
                _p_SavingWhereAddGridEnable = value;
                SendPropertyChanged("_SavingWhereAddGridEnable");
            }
        }
        public Boolean _SavingContentWhere
        {
            get { return _p_SavingContentWhere; }
            set
            {
                _p_SavingContentWhere = value;
                SendPropertyChanged("_SavingContentWhere");
            }
        }
        /// <summary>
        /// Each of the three spot position flags re-announces the step 2 summary. SaveContentWhere
        /// turns them into loopType: main gives 1, paired gives 2 and anything else 0, and main
        /// wins if both are set.
        /// </summary>
        public Boolean _WhereAddSpotAllPositions
        {
            get { return _p_WhereAddSpotAllPositions; }
            set { _p_WhereAddSpotAllPositions = value; SendPropertyChanged("_WhereAddSpotAllPositions"); SendPropertyChanged("_WhereAddStep2Summary"); }
        }
        public Boolean _WhereAddSpotMainPositions
        {
            get { return _p_WhereAddSpotMainPositions; }
            set { _p_WhereAddSpotMainPositions = value; SendPropertyChanged("_WhereAddSpotMainPositions"); SendPropertyChanged("_WhereAddStep2Summary"); }
        }
        public Boolean _WhereAddSpotPairedPositions
        {
            get { return _p_WhereAddSpotPairedPositions; }
            set { _p_WhereAddSpotPairedPositions = value; SendPropertyChanged("_WhereAddSpotPairedPositions"); SendPropertyChanged("_WhereAddStep2Summary"); }
        }

        /// <summary>
        /// Puts the content on (select) or takes it off the given stores at once, for one video sync.
        /// Before the sync gets the content in a store, the service is asked whether
        /// the store's sync already plays another content; such stores are left as they are and their answers
        /// returned, unless ovverrideExisting. Each store that was saved gets its attached mark. Returns the
        /// stores left out (empty when all were saved), or null when a save fails.
        /// </summary>
        public List<string> allStoresContentWhere(Campaign_Ex content, VideoWall_Ex videoSync, List<Branch_Ex> stores, bool select, bool ovverrideExisting)
        {
            // Any exception ends in the catch and returns null, the same as a failed save.
            // Examples are a null store list or a video sync whose ID has no value.
            try
            {
                List<string> conflicts = new List<string>();
                MyServices.MyServices services = new MyServices.MyServices();
                foreach (Branch_Ex store in stores)
                {
                    // Only an add without override asks about conflicts. Removals and overriding
                    // adds go straight to the save.
                    if (select && !ovverrideExisting)
                    {
                        string answer = services.getGetStoreConflictOfVideoWallDevices(videoSync._ID.Value, store._ID.ToString(), _Environment);
                        // Any answer other than exactly "ok" counts as a conflict, and the store
                        // is skipped and reported as "name: answer". For example, with stores A, B
                        // and C where only B answers otherwise, the result holds one entry for B,
                        // while A and C are saved.
                        if (answer != "ok")
                        {
                            conflicts.Add(store._Name + ": " + answer);
                            continue;
                        }
                    }
                    // The first failed save stops the loop and returns null. Stores saved before
                    // it keep their new state and mark, and later stores are not attempted.
                    if (!services.SaveWallWhere(content._ID.ToString(), store._ID.ToString(), videoSync._ID.ToString(), select, _Environment))
                        return null;
                    // The mark is set only after the service confirms the save, so it follows what
                    // was stored for this video sync.
                    store._IsWallContentAttached = select;
                }
                return conflicts;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Collects the ticked targets for the chosen mode, logs the operation and starts the async
        /// add. It returns the log entry at once rather than the outcome, which arrives later
        /// through bo_AddWhereCompleted. Returns null if anything throws.
        /// </summary>
        public BundleOperationsLog_Ex SaveContentWhere()
        {
            try
            {

                List<String> DevicesToShow = new List<String>();
                List<String> StoresToShow = new List<String>();
                List<String> SpotsToShow = new List<String>();
                // Stays null unless the video sync option is chosen. Later this null decides
                // whether video sync IDs are passed to AddWhereAsync.
                List<String> VideoSynchToShow = null;


                // Device mode takes precedence, then store mode, and every other state is handled
                // as spot mode.
                if (this._ContentWhereByDevice)
                {
                    #region Select By Devices
                    // Devices win over video syncs if both options are set. With neither option
                    // set, only stores are collected.
                    if (_ContentWhereAddDevices)
                    {
                        #region Devices
                        // Ticks are read from every device in _Devices, not from the filtered
                        // _WhereAddDevices view, so the current search text does not change what
                        // is saved.
                        foreach (Device_Ex device in this._Devices)
                        {
                            if (device._ContentWhereSelected)
                            {
                                DevicesToShow.Add(device._ID.ToString());
                            }
                        }
                        #endregion
                    }
                    else if (_ContentWhereAddVideoWallSync)
                    {
                        #region Video Syncs
                        VideoSynchToShow = new List<String>();
                        foreach (VideoWall_Ex videoSynch in this._VideoWalls)
                        {
                            if (videoSynch._TasksWhereAddSelected)
                            {
                                VideoSynchToShow.Add(videoSynch._ID.ToString());
                            }
                        }
                        #endregion
                    }

                    // In device mode the stores come from the last-step list in
                    // _ContentWhereStores. If that list is null, the loop throws and the method
                    // returns null.
                    foreach (Branch_Ex store in this._ContentWhereStores)
                    {
                        if (store._ContentWhereSelected)
                        {
                            StoresToShow.Add(store._ID.ToString());
                        }
                    }
                    #endregion
                }
                else if (this._ContentWhereByStore)
                {
                    #region Select By Store
                    // In store mode the stores are picked from all branches. The devices or video
                    // syncs are then taken from the collections loaded for the last step.
                    foreach (Branch_Ex store in this._Branches)
                    {
                        if (store._ContentWhereSelected)
                        {
                            StoresToShow.Add(store._ID.ToString());
                        }
                    }

                    if (_ContentWhereAddDevices)
                    {
                        #region Devices
                        foreach (Device_Ex device in this._ContentWhereDevices)
                        {
                            if (device._ContentWhereSelected)
                            {
                                DevicesToShow.Add(device._ID.ToString());
                            }
                        }
                        #endregion
                    }
                    else if (_ContentWhereAddVideoWallSync)
                    {
                        #region Video Syncs
                        VideoSynchToShow = new List<String>();
                        foreach (VideoWall_Ex videoSynch in this._ContentWhereVideoWallSync)
                        {
                            if (videoSynch._TasksWhereAddSelected)
                            {
                                VideoSynchToShow.Add(videoSynch._ID.ToString());
                            }
                        }
                        #endregion
                    }
                    #endregion
                }
                else
                {
                    #region Select By Spot
                    // Spot mode collects spots from _Spots and stores from the last-step list. No
                    // devices or video syncs are gathered.
                    foreach (Spot_Ex spot in this._Spots)
                    {
                        if (spot._ContentWhereSelected)
                        {
                            SpotsToShow.Add(spot._ID.ToString());
                        }
                    }
                    foreach (Branch_Ex store in this._ContentWhereStores)
                    {
                        if (store._ContentWhereSelected)
                        {
                            StoresToShow.Add(store._ID.ToString());
                        }
                    }
                    #endregion
                }

                // A selected content sets MyBundleId, which makes both paths below log a single
                // content; without one, the campaigns log is used.
                String MyBundleId = null;

                if (this._ContentWhereSelectedContent != null)
                {
                    MyBundleId = this._ContentWhereSelectedContent._ID.ToString();
                }

                // Campaign IDs are gathered whatever MyBundleId is, and they are sent to
                // AddWhereAsync in both cases.
                List<String> CampaignIds = new List<string>();
                if (this._AllCampaigns != null)
                {
                    // The FirstOrDefault check only skips the copy when nothing is ticked; FindAll
                    // alone would give the same empty result.
                    if (this._AllCampaigns.FirstOrDefault(i => i._ContentWhereSelected) != null)
                    {
                        foreach (Campaign_Ex campaign in this._AllCampaigns.ToList().FindAll(i => i._ContentWhereSelected))
                        {
                            CampaignIds.Add(campaign._ID.ToString());
                        }
                    }
                }

                // Only an explicitly set spot flag takes this path. Every other state, including
                // none of the three flags set, takes the device and store path below.
                if (this._ContentWhereBySpot)
                {
                    #region Where add With spot
                    // For example, main and paired both set gives 1, only paired gives 2, and
                    // neither gives 0.
                    Int32 loopType = 0;
                    if (_WhereAddSpotMainPositions)
                        loopType = 1;
                    else if (_WhereAddSpotPairedPositions)
                        loopType = 2;



                    // One id ties together the log entry, the async call and its completion
                    // handler.
                    Guid _MyOperationId = Guid.NewGuid();

                    BundleOperationsLog_Ex bop = null;
                    // The third argument is false here, where the other path passes
                    // _ContentWhereByStore. The last two arguments carry the spot IDs and
                    // loopType.
                    if (MyBundleId != null)
                        bop = LogAddContentWhere(
                                                                          _MyOperationId
                                                                         , this._User._ID.ToString()
                                                                         , false
                                                                         , this._SelectedCountry._ID.ToString()
                                                                         , MyBundleId
                                                                         , StoresToShow.ToList()
                                                                         , DevicesToShow.ToList()
                                                                         , VideoSynchToShow != null ? VideoSynchToShow.ToList() : null
                                                                         , SpotsToShow.ToList()
                                                                         , loopType);
                    else
                        bop = LogAddCampaignsWhere(
                                                                          _MyOperationId
                                                                         , this._User._ID.ToString()
                                                                         , false
                                                                         , this._SelectedCountry._ID.ToString()
                                                                         , CampaignIds.ToList()
                                                                         , StoresToShow.ToList()
                                                                         , DevicesToShow.ToList()
                                                                         , VideoSynchToShow != null ? VideoSynchToShow.ToList() : null
                                                                         , SpotsToShow.ToList()
                                                                         , loopType
                                                                         );

                    // Each save creates a new client. The handler captures this save's id, so when
                    // several saves overlap, each completion reaches the task it started.
                    BririLor.BundleOperations.BundleOperations bo = new BririLor.BundleOperations.BundleOperations();
                    bo.AddWhereCompleted += (sender, e) => bo_AddWhereCompleted(_MyOperationId, e);
                    // On this path the video sync argument is always null.
                    bo.AddWhereAsync(
                                                                        MyBundleId
                                                                        , CampaignIds.ToArray()
                                                                        , StoresToShow.ToArray()
                                                                        , DevicesToShow.ToArray()
                                                                        , null
                                                                        , SpotsToShow.ToArray()
                                                                        , loopType
                                                                        , this._Environment, _MyOperationId);


                    return bop;
                    #endregion
                }
                else
                {
                    #region Where add With devices
                    // Device and store modes share this path, which sends no spots and a loopType
                    // of 0.
                    Guid _MyOperationId = Guid.NewGuid();

                    BundleOperationsLog_Ex bop = null;
                    if (MyBundleId != null)
                        bop = LogAddContentWhere(
                                _MyOperationId
                               , this._User._ID.ToString()
                               , this._ContentWhereByStore
                               , this._SelectedCountry._ID.ToString()
                               , MyBundleId
                               , StoresToShow.ToList()
                               , DevicesToShow.ToList()
                               , VideoSynchToShow != null ? VideoSynchToShow.ToList() : null
                               , null
                               , 0
                               );
                    else
                        bop = LogAddCampaignsWhere(
                                _MyOperationId
                               , this._User._ID.ToString()
                               , this._ContentWhereByStore
                               , this._SelectedCountry._ID.ToString()
                               , CampaignIds.ToList()
                               , StoresToShow.ToList()
                               , DevicesToShow.ToList()
                               , VideoSynchToShow != null ? VideoSynchToShow.ToList() : null
                               , null
                               , 0
                               );

                    BririLor.BundleOperations.BundleOperations bo = new BririLor.BundleOperations.BundleOperations();
                    bo.AddWhereCompleted += (sender, e) => bo_AddWhereCompleted(_MyOperationId, e);
                    // VideoSynchToShow is non-null only when the video sync option was chosen in
                    // device or store mode. In that case its IDs are sent in place of null.
                    if (VideoSynchToShow == null)
                        bo.AddWhereAsync(
                                                                              MyBundleId
                                                                              , CampaignIds.ToArray()
                                                                              , StoresToShow.ToArray()
                                                                              , DevicesToShow.ToArray()
                                                                              , null
                                                                              , null
                                                                              , 0
                                                                              , this._Environment, _MyOperationId);
                    else
                        bo.AddWhereAsync(
                                                                              MyBundleId
                                                                              , CampaignIds.ToArray()
                                                                              , StoresToShow.ToArray()
                                                                              , DevicesToShow.ToArray()
                                                                              , VideoSynchToShow.ToArray()
                                                                              , null
                                                                              , 0
                                                                              , this._Environment, _MyOperationId);

                    return bop;
                    #endregion
                }

            }
            catch
            {
                // Any exception gives null, including one raised after the log method has
                // returned. A null result therefore does not prove that the log method was never
                // called.
                return null;

            }


        }

        /// <summary>
        /// This runs when the async call finishes. A failed or cancelled call has no result: its task
        /// is read by the id it was started with, so the list shows what its log entry holds.
        /// </summary>
        void bo_AddWhereCompleted(Guid logID, BririLor.BundleOperations.AddWhereCompletedEventArgs e)
        {
            // Exceptions from the state update are swallowed so they cannot escape the completion
            // event.
            try
            {
                this.ChangeActiveTaskState(e.Error == null && !e.Cancelled ? e.Result : logID);
            }
            catch
            {
            }
        }
        /// <summary>
        /// The getter ignores the stored value and always derives the title from
        /// _WhereRemoveStep1Content. A value set through the setter is overwritten on the next
        /// read.
        /// </summary>
        public String _WhereRemoveStep1SummaryTitle
        {
            get
            {
                if (_WhereRemoveStep1Content)
                {
                    _p_WhereRemoveStep1SummaryTitle = "1. Selected Content";
                }
                else
                {
                    _p_WhereRemoveStep1SummaryTitle = "1. Selected Campaign";
                }
                return _p_WhereRemoveStep1SummaryTitle;

            }
            set
            {

                _p_WhereRemoveStep1SummaryTitle = value;
                SendPropertyChanged("_WhereRemoveStep1SummaryTitle");
            }
        }
        /// <summary>
        /// The selected content's name wins over the selected campaign's, and with neither selected
        /// the summary is null. Like the title, the getter recomputes the value on each read.
        /// </summary>
        public String _WhereRemoveStep1Summary
        {
            get
            {
                if (_WhereRemoveSelectedContent != null)
                {
                    _p_WhereRemoveStep1Summary = _WhereRemoveSelectedContent._Name;
                }
                else if (_WhereRemoveSelectedCampaign != null)
                {
                    _p_WhereRemoveStep1Summary = _WhereRemoveSelectedCampaign._Name;
                }
                else
                {
                    _p_WhereRemoveStep1Summary = (String)null;
                }
                return _p_WhereRemoveStep1Summary;
            }
            set
            {
                _p_WhereRemoveStep1Summary = value;
                SendPropertyChanged("_WhereRemoveStep1Summary");
            }
        }
    }
}

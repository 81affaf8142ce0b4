/*
 * Finds where a chosen campaign or content item is placed and builds the pick lists used to narrow
 * those placements down. Search text filters the campaign list, and the two selections pick the
 * item whose ID is looked up. LoadWhereRemoveData fills either the video wall rows or the device
 * rows for that ID, so it must run before the list builders, which iterate those rows directly.
 * LoadWhereDataList builds the first list, and LoadWhereRemoveStores and LoadWhereRemoveVideoSyncs
 * build later lists from items the user flagged in it. Each builder first clears the selection
 * flags it owns, then resolves row IDs against the workspace collections.
 */
using GoogleMaps.LocationServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PersistentLib;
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
        /// The setter also raises a change for _WhereRemoveCampaigns, so anything bound to the
        /// filtered list reads it again with the new text.
        /// </summary>
        public string _WhereRemoveCampaignSearch
        {
            get { return _p_WhereRemoveCampaignSearch; }
            set
            {
                _p_WhereRemoveCampaignSearch = value;
                SendPropertyChanged("_WhereRemoveCampaignSearch");
                SendPropertyChanged("_WhereRemoveCampaigns");
            }
        }

        /// <summary>
        /// Rebuilt on every get as a new collection, so changes to the returned collection never
        /// reach _AllCampaigns. The match trims the search text and upper-cases both sides, so a
        /// search of " sum " keeps a campaign named "Summer Sale" because "SUMMER SALE" contains
        /// "SUM".
        /// </summary>
        public ObservableCollection<Campaign_Ex> _WhereRemoveCampaigns
        {
            get
            {
                if (_AllCampaigns != null)
                {
                    // Null, empty or whitespace-only search text means no filter, and every
                    // campaign is returned.
                    if (((_WhereRemoveCampaignSearch ?? "").Trim() == ""))
                        return new ObservableCollection<Campaign_Ex>(_AllCampaigns);
                    else
                        return new ObservableCollection<Campaign_Ex>((_AllCampaigns.ToList() ?? new List<Campaign_Ex>()).FindAll(c => c._Name.ToUpper().Contains((_WhereRemoveCampaignSearch ?? "").Trim().ToUpper())));
                }
                else
                {
                    // With no campaigns loaded, bindings get an empty collection rather than null.
                    return new ObservableCollection<Campaign_Ex>();
                }
            }
        }

        /// <summary>
        /// Chooses which placement rows are fetched and walked: video wall rows when true, device
        /// rows when false.
        /// </summary>
        public bool _WhereRemoveForVideoSync
        {
            get { return _p_WhereRemoveForVideoSync; }
            set
            {
                _p_WhereRemoveForVideoSync = value;
                SendPropertyChanged("_WhereRemoveForVideoSync");
            }
        }

        /// <summary>
        /// Also notifies _WhereRemoveStep1Summary, because the summary depends on which item is
        /// selected.
        /// </summary>
        public Campaign_Ex _WhereRemoveSelectedContent
        {
            get { return _p_WhereRemoveSelectedContent; }
            set
            {
                _p_WhereRemoveSelectedContent = value;
                SendPropertyChanged("_WhereRemoveSelectedContent");
                SendPropertyChanged("_WhereRemoveStep1Summary");
            }
        }

        public Campaign_Ex _WhereRemoveSelectedCampaign
        {
            get { return _p_WhereRemoveSelectedCampaign; }
            set
            {
                _p_WhereRemoveSelectedCampaign = value;
                SendPropertyChanged("_WhereRemoveSelectedCampaign");
                SendPropertyChanged("_WhereRemoveStep1Summary");
            }
        }

        /// <summary>
        /// Only stores the value and notifies. None of the load methods here set it.
        /// </summary>
        public bool _LoadingWhereRemoveData
        {
            get { return _p_LoadingWhereRemoveData; }
            set
            {
                _p_LoadingWhereRemoveData = value;
                SendPropertyChanged("_LoadingWhereRemoveData");
            }
        }

        /// <summary>
        /// Returns false instead of throwing on any exception. That includes a null selected item
        /// or one whose _ID has no value, because .Value on an empty nullable throws. Only one of
        /// the two row lists is replaced per call, and the other keeps whatever it held before.
        /// </summary>
        public bool LoadWhereRemoveData()
        {
            try
            {
                Campaign_Ex eRef = null;

                // Content is used only when _WhereRemoveStep1Content is true; any other value
                // falls back to the selected campaign.
                if (_WhereRemoveStep1Content == true)
                    eRef = _WhereRemoveSelectedContent;
                else
                    eRef = _WhereRemoveSelectedCampaign;

                if (_WhereRemoveForVideoSync)
                    _WhereRemoveVideoSyncData = VideoWallWhere_Ex.FindByContent(_SqlFactory, eRef._ID.Value);
                else
                    _WhereRemoveData = DeviceCampaign_Ex.FindByContent(_SqlFactory, eRef._ID.Value);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The setter raises no change notification. The list builders read this directly and
        /// iterate it without a null check.
        /// </summary>
        public List<DeviceCampaign_Ex> _WhereRemoveData
        {
            get { return _p_WhereRemoveData; }
            set
            {
                _p_WhereRemoveData = value;
            }
        }

        /// <summary>
        /// Like _WhereRemoveData, it raises no notification and must be filled by
        /// LoadWhereRemoveData before the video wall paths run.
        /// </summary>
        public List<VideoWallWhere_Ex> _WhereRemoveVideoSyncData
        {
            get { return _p_WhereRemoveVideoSyncData; }
            set
            {
                _p_WhereRemoveVideoSyncData = value;
            }
        }

        public bool _LoadingWhereRemoveDataLists
        {
            get { return _p_LoadingWhereRemoveDataLists; }
            set
            {
                _p_LoadingWhereRemoveDataLists = value;
                SendPropertyChanged("_LoadingWhereRemoveDataLists");
            }
        }

        /// <summary>
        /// Returns a mixed List&lt;object&gt; whose element type depends on the mode. By-device
        /// mode gives video walls or devices, by-store gives branches, and by-spot gives spots. The
        /// mode flags are tested in the order device, store, spot, and the first one that is true
        /// wins. Null means no mode is set.
        /// </summary>
        public List<object> LoadWhereDataList()
        {
            #region Clean First

            // Clears every selection flag and drops the derived later-step lists, so choices from
            // an earlier pass cannot leak into LoadWhereRemoveStores or LoadWhereRemoveVideoSyncs,
            // which read these flags.
            foreach (Spot_Ex s in _Spots)
            {
                s._WhereRemoveSelected = false;
            }

            foreach (Device_Ex d in _ActiveDevices)
            {
                d._WhereRemoveSelected = false;
            }

            foreach (Branch_Ex b in _Branches)
            {
                b._WhereRemoveSelected = false;
            }

            foreach (VideoWall_Ex v in _VideoWalls)
            {
                v._TasksWhereRemoveSelected = false;
            }

            _WhereRemoveStores = null;
            _WhereRemoveDevices = null;
            _WhereRemoveSpots = null;
            _WhereRemoveVideoSyncs = null;

            #endregion Clean First

            #region Load Devices

            if (_WhereRemoveByDevice == true)
            {
                if (_WhereRemoveForVideoSync == true)
                {
                    #region Load Video Syncs From WhereRemoveVideoSyncData

                    List<VideoWall_Ex> deviceEx = new List<VideoWall_Ex>();

                    foreach (VideoWallWhere_Ex vsw in _WhereRemoveVideoSyncData)
                    {
                        // Rows whose wall is not in _VideoWalls are skipped silently.
                        VideoWall_Ex d = _VideoWalls.FirstOrDefault(i => i._ID == vsw._VideoWallID);

                        if (d != null)
                            deviceEx.Add(d);
                    }

                    // Grouping by _ID and taking First removes repeats but keeps first-seen order.
                    // For example, rows naming walls 5, 7, 5 give walls 5 and 7.
                    return new List<object>(deviceEx.GroupBy(o => o._ID).Select(g => g.First()).ToList());

                    #endregion Load Video Syncs From WhereRemoveVideoSyncData
                }
                else
                {
                    #region Load Devices From WhereRemoveData

                    List<Device_Ex> deviceEx = new List<Device_Ex>();

                    foreach (DeviceCampaign_Ex dc in _WhereRemoveData)
                    {
                        // Rows are matched only against _ActiveDevices, so rows for devices not in
                        // that collection drop out of the list.
                        Device_Ex d = _ActiveDevices.FirstOrDefault(i => i._ID == dc._DeviceID);

                        if (d != null)
                            deviceEx.Add(d);
                    }

                    return new List<object>(deviceEx.GroupBy(o => o._ID).Select(g => g.First()).ToList());

                    #endregion Load Devices From WhereRemoveData
                }
            }

            #endregion Load Devices

            #region Load Branches

            else if (_WhereRemoveByStore == true)
            {
                // In store mode, each row's own branch ID is used, whether the rows came from
                // video walls or from devices.
                if (_WhereRemoveForVideoSync == true)
                {
                    #region Load Branches From WhereRemoveVideoSyncData

                    List<Branch_Ex> branchEx = new List<Branch_Ex>();

                    foreach (VideoWallWhere_Ex vsw in _WhereRemoveVideoSyncData)
                    {
                        Branch_Ex b = _Branches.FirstOrDefault(i => i._ID == vsw._BranchID);

                        if (b != null)
                            branchEx.Add(b);
                    }

                    return new List<object>(branchEx.GroupBy(o => o._ID).Select(g => g.First()).ToList());

                    #endregion Load Branches From WhereRemoveVideoSyncData
                }
                else
                {
                    #region Load Branches From WhereRemoveData

                    List<Branch_Ex> branchEx = new List<Branch_Ex>();

                    foreach (DeviceCampaign_Ex dc in _WhereRemoveData)
                    {
                        Branch_Ex b = _Branches.FirstOrDefault(i => i._ID == dc._BranchID);

                        if (b != null)
                            branchEx.Add(b);
                    }

                    return new List<object>(branchEx.GroupBy(o => o._ID).Select(g => g.First()).ToList());

                    #endregion Load Branches From WhereRemoveData
                }
            }

            #endregion Load Branches

            #region Load Spots

            else if (_WhereRemoveBySpot == true)
            {
                #region Load Spots From WhereRemoveData

                // Spot mode has no video wall branch and always walks _WhereRemoveData, even when
                // _WhereRemoveForVideoSync is true. Each row is resolved in a chain: branch by
                // _BranchID, then that branch's position holding the row's device, then the spot
                // by the position's _SpotID. For example, a row with branch 3 and device 12 yields
                // the spot of branch 3's position for device 12. A missing link at any step drops
                // the row.
                List<Spot_Ex> spotEx = new List<Spot_Ex>();

                foreach (DeviceCampaign_Ex dc in _WhereRemoveData)
                {
                    Branch_Ex b = _Branches.FirstOrDefault(i => i._ID == dc._BranchID);

                    if (b != null && b._MyPositions != null)
                    {
                        Position_Ex p = b._MyPositions.FirstOrDefault(i => i._DeviceID == dc._DeviceID);

                        if (p != null && p._SpotID != null)
                        {
                            Spot_Ex s = _Spots.FirstOrDefault(i => i._ID == p._SpotID);

                            if (s != null)
                                spotEx.Add(s);
                        }
                    }
                }

                // Many devices can sit on one spot, so the same spot repeats here until the _ID
                // dedupe removes the repeats.
                return new List<object>(spotEx.GroupBy(o => o._ID).Select(g => g.First()).ToList());

                #endregion Load Spots From WhereRemoveData
            }

            #endregion Load Spots

            else
            {
                // With no mode flag set there is no list to show, and callers get null.
                return null;
            }
        }

        public bool _LoadingWhereRemoveLastStep
        {
            get { return _p_LoadingWhereRemoveLastStep; }
            set
            {
                _p_LoadingWhereRemoveLastStep = value;
                SendPropertyChanged("_LoadingWhereRemoveLastStep");
            }
        }

        /// <summary>
        /// Second step: turns the items the user flagged in the first list into the branches where
        /// the chosen item is placed. By-device mode maps flagged walls or devices through the
        /// loaded rows to their branches. By-spot mode keeps the branches in each flagged spot's
        /// category. Store mode returns null, because branches were already the first list.
        /// </summary>
        public List<Branch_Ex> LoadWhereRemoveStores()
        {
            #region Clean First

            foreach (Branch_Ex b in _Branches)
            {
                b._WhereRemoveSelected = false;
            }

            // Only branch flags are reset here, so the device, wall and spot flags set in the
            // first list stay readable below.
            _WhereRemoveStores = null;

            #endregion Clean First

            #region Load Branches

            if (_WhereRemoveByDevice == true)
            {
                List<Branch_Ex> branchEx = new List<Branch_Ex>();

                if (_WhereRemoveForVideoSync)
                {
                    if ((_VideoWalls != null) && (_VideoWalls.Count > 0))
                    {
                        // Walls are read through _TasksWhereRemoveSelected, the flag
                        // LoadWhereDataList clears, not _WhereRemoveSelected.
                        List<VideoWall_Ex> vsEx = _VideoWalls.ToList().FindAll(i => i._TasksWhereRemoveSelected);

                        if ((vsEx != null) && (vsEx.Count > 0))
                        {
                            foreach (VideoWall_Ex vs in vsEx)
                            {
                                // A wall placed in several branches contributes every one of those
                                // branches.
                                List<VideoWallWhere_Ex> vsws = _WhereRemoveVideoSyncData.FindAll(i => i._VideoWallID == vs._ID);

                                if ((vsws != null) && (vsws.Count > 0))
                                {
                                    foreach (VideoWallWhere_Ex vsw in vsws)
                                    {
                                        Branch_Ex b = _Branches.FirstOrDefault(i => i._ID == vsw._BranchID);

                                        if (b != null)
                                            branchEx.Add(b);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    if ((_Devices != null) && (_Devices.Count > 0))
                    {
                        // Flagged devices are read from _Devices, not from _ActiveDevices.
                        List<Device_Ex> devicesEx = _Devices.ToList().FindAll(i => i._WhereRemoveSelected);

                        if ((devicesEx != null) && (devicesEx.Count > 0))
                        {
                            foreach (Device_Ex d in devicesEx)
                            {
                                List<DeviceCampaign_Ex> dcs = _WhereRemoveData.FindAll(i => i._DeviceID == d._ID);

                                if ((dcs != null) && (dcs.Count > 0))
                                {
                                    foreach (DeviceCampaign_Ex dc in dcs)
                                    {
                                        Branch_Ex b = _Branches.FirstOrDefault(i => i._ID == dc._BranchID);

                                        if (b != null)
                                            branchEx.Add(b);
                                    }
                                }
                            }
                        }
                    }
                }

                return new List<Branch_Ex>(branchEx.GroupBy(o => o._ID).Select(g => g.First()).ToList());
            }

            #endregion Load Branches

            #region Load Spots

            else if (_WhereRemoveBySpot == true)
            {
                List<Branch_Ex> branchEx = new List<Branch_Ex>();

                if ((_Spots != null) && (_Spots.Count > 0))
                {
                    List<Spot_Ex> spotsEx = _Spots.ToList().FindAll(i => i._WhereRemoveSelected);

                    if ((spotsEx != null) && (spotsEx.Count > 0))
                    {
                        foreach (Spot_Ex s in spotsEx)
                        {
                            // A spot whose category is not in _Categories contributes nothing.
                            var category = _Categories.FirstOrDefault(i => i._ID == s._CategoryID);

                            if (category != null)
                            {
                                // The lookup finds the same category as above, so this keeps
                                // branches whose _CategoryID equals the spot's category ID.
                                List<Branch_Ex> bs = _Branches.ToList().FindAll(i => i._CategoryID == _Categories.FirstOrDefault(x => x._ID == s._CategoryID)._ID);

                                if ((bs != null) && (bs.Count > 0))
                                {
                                    foreach (Branch_Ex b in bs)
                                    {
                                        // A branch is kept if any loaded row names it. The test is
                                        // by branch alone and does not compare the row's device
                                        // with the spot.
                                        if (_WhereRemoveData.FirstOrDefault(i => i._BranchID == b._ID) != null)
                                            branchEx.Add(b);
                                    }
                                }
                            }
                        }
                    }
                }

                // Spots that share a category yield the same branches again, and the _ID dedupe
                // collapses them.
                return new List<Branch_Ex>(branchEx.GroupBy(o => o._ID).Select(g => g.First()).ToList());
            }

            #endregion Load Spots

            #region Default

            else
            {
                // Also reached in by-store mode, because that mode has no branch step after the
                // first list.
                return null;
            }

            #endregion Default
        }

        /// <summary>
        /// Third step: lists the video walls placed in the branches the user flagged, using the
        /// loaded video wall rows. It returns an empty list, never null, when _VideoWalls is null
        /// or no branch is flagged. Wall flags are cleared only when _VideoWalls exists.
        /// </summary>
        public List<VideoWall_Ex> LoadWhereRemoveVideoSyncs()
        {
            List<VideoWall_Ex> videoSyncEx = new List<VideoWall_Ex>();

            if (_VideoWalls != null)
            {
                #region Clean First

                foreach (VideoWall_Ex v in _VideoWalls)
                    v._TasksWhereRemoveSelected = false;

                _WhereRemoveVideoSyncs = null;

                #endregion Clean First

                #region Load Branches

                if (_Branches != null && _Branches.Count > 0)
                {
                    List<Branch_Ex> branchesEx = _Branches.ToList().FindAll(i => i._WhereRemoveSelected);

                    if ((branchesEx != null) && (branchesEx.Count > 0))
                    {
                        foreach (Branch_Ex s in branchesEx)
                        {
                            // _WhereRemoveVideoSyncData is read whatever _WhereRemoveForVideoSync
                            // holds, so it must have been loaded in video wall mode.
                            var vss = _WhereRemoveVideoSyncData.FindAll(i => i._BranchID == s._ID);

                            foreach (VideoWallWhere_Ex vsw in vss)
                            {
                                VideoWall_Ex vs = _VideoWalls.FirstOrDefault(i => i._ID == vsw._VideoWallID);

                                if (vs != null)
                                    videoSyncEx.Add(vs);
                            }
                        }
                    }
                }

                #endregion Load Branches
            }

            // Several rows for one wall across the flagged branches collapse to one entry, in
            // first-seen order.
            return videoSyncEx.GroupBy(o => o._ID).Select(g => g.First()).ToList();
        }
    }
}

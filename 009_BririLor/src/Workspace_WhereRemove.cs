/*
 * Drives the summaries and show/hide flags for a multi-step "where remove" wizard. Data flows from
 * the mode flags (`_WhereRemoveByStore`, `_WhereRemoveByDevice`, `_WhereRemoveBySpot`,
 * `_WhereRemoveForVideoSync`) and the per-item selection flags into text summaries for steps 2–4.
 * Those summary getters are not pure: each read recomputes the text and also rewrites the
 * selected-item collections and button/list visibility properties, which raise their own change
 * notifications. The `_WhereRemoveActiveStep` setter is the usual trigger, because it notifies
 * every summary and visibility property so bound views re-read them. A separate content search
 * filters `_AllContents` into a fresh list on each read.
 */
using BririLor;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace BririLor
{
    public partial class Workspace : System.ComponentModel.INotifyPropertyChanged
    {
        #region "STEP SUMMARIES and VISIBILITIES"
        /// <summary>
        /// Step 2 text comes from the chosen removal mode and is only produced once the wizard is
        /// past step 1. Store mode wins if several mode flags are true, then device, then spot.
        /// </summary>
        public string _WhereRemoveStep2Summary
        {
            get
            {
                // Steps 0 and 1 give null, so the step 2 summary stays empty until the user has
                // moved past the mode choice.
                if (_WhereRemoveActiveStep > 1)
                {
                    if (_WhereRemoveByStore)
                        _p_WhereRemoveStep2Summary = "Store";
                    else if (_WhereRemoveByDevice)
                    {
                        if (_WhereRemoveForVideoSync)
                            _p_WhereRemoveStep2Summary = "VideoSync";
                        else
                            _p_WhereRemoveStep2Summary = "Device";
                    }
                    else if (_WhereRemoveBySpot)
                    {
                        // If spot mode is on but none of the three position flags is true, no
                        // branch assigns, and the backing field keeps whatever text it held from
                        // the previous read.
                        if (_WhereRemoveSpotAllPositions)
                            _p_WhereRemoveStep2Summary = "Spot - All Positions";
                        else if (_WhereRemoveSpotMainPositions)
                            _p_WhereRemoveStep2Summary = "Spot - Main Positions";
                        else if (_WhereRemoveSpotPairedPositions)
                            _p_WhereRemoveStep2Summary = "Spot - Paired Positions";
                    }
                }
                else
                {
                    // The backing field is cleared here rather than left alone, so going back to
                    // step 1 also wipes any text set earlier through the setter.
                    _p_WhereRemoveStep2Summary = null;
                }
                return _p_WhereRemoveStep2Summary;
            }
            // A value set here is only kept until the next read, because the getter always
            // recomputes the text from the mode flags.
            set
            {
                _p_WhereRemoveStep2Summary = value;
                SendPropertyChanged("_WhereRemoveStep2Summary");
            }
        }

        /// <summary>
        /// Reading this property runs `GetWhereRemoveStep3Summary`, so each binding refresh also
        /// resets the step 3 selection lists and button flags as a side effect.
        /// </summary>
        public string _WhereRemoveStep3Summary
        {
            get
            {

                _p_WhereRemoveStep3Summary = GetWhereRemoveStep3Summary();
                return _p_WhereRemoveStep3Summary;
            }
            // As with step 2, a stored value is replaced by the recomputed summary on the next
            // get.
            set
            {
                _p_WhereRemoveStep3Summary = value;
                SendPropertyChanged("_WhereRemoveStep3Summary");
            }
        }
        /// <summary>
        /// Builds the step 3 text from the items selected in the primary mode's list. One selected
        /// item gives its `_Name`, several give their count as a string, and none gives null. For
        /// example, stores "B", "A" and "C" selected give "3", a new `_WhereRemoveSelectedStores`
        /// ordered A, B, C, and the show button turned on. If the active mode's list is null, or no
        /// mode matches, the method returns null and changes no visibility flags.
        /// </summary>
        public string GetWhereRemoveStep3Summary()
        {
            string buffer = null;
            #region "STEP 3 DATA & VISIBILITY"
            // If store mode is on but `_WhereRemoveStores` is null, this test fails and control
            // falls through to the device and spot tests below.
            if (_WhereRemoveByStore && _WhereRemoveStores != null)
            {
                // Each `FindAll` call here re-enumerates the whole store list. The three branches
                // test exactly 1, more than 1, and otherwise (0).
                if (_WhereRemoveStores.ToList().FindAll(i => i._WhereRemoveSelected).Count == 1)
                {
                    // The count was just checked to be 1, so `FirstOrDefault` finds that one item
                    // and `_Name` is read from a non-null element.
                    buffer = _WhereRemoveStores.FirstOrDefault(i => i._WhereRemoveSelected)._Name;
                    // With a single store the name appears directly in the summary, so both the
                    // expander button and the list are hidden. `_WhereRemoveSelectedStores` is
                    // left as it was.
                    _ShowWhereRemoveSelectedStoresBtn = false;
                    _ShowWhereRemoveSelectedStores = false;
                }
                else if (_WhereRemoveStores.ToList().FindAll(i => i._WhereRemoveSelected).Count > 1)
                {
                    buffer = _WhereRemoveStores.ToList().FindAll(i => i._WhereRemoveSelected).Count.ToString();
                    // A new sorted collection replaces the previous one on every read, so the list
                    // always reflects the current selection order by `_Name`.
                    _WhereRemoveSelectedStores = new ObservableCollection<Branch_Ex>(_WhereRemoveStores.ToList().FindAll(i => i._WhereRemoveSelected).OrderBy(i => i._Name));
                    // Only the button is turned on. `_ShowWhereRemoveSelectedStores` keeps its
                    // current value, so the list itself opens only when something else sets that
                    // flag.
                    _ShowWhereRemoveSelectedStoresBtn = true;
                }
                else
                {
                    // With nothing selected, the collection is dropped to null and both the button
                    // and the list are hidden.
                    buffer = null;
                    _WhereRemoveSelectedStores = null;
                    _ShowWhereRemoveSelectedStoresBtn = false;
                    _ShowWhereRemoveSelectedStores = false;
                }
            }
            else if (_WhereRemoveByDevice)
            {
                // VideoSync items are tested on `_TasksWhereRemoveSelected`, while stores, devices
                // and spots use `_WhereRemoveSelected`. Checking the wrong flag would count a
                // different selection.
                if (_WhereRemoveForVideoSync && _WhereRemoveVideoSyncs != null)
                {
                    if (_WhereRemoveVideoSyncs.ToList().FindAll(i => i._TasksWhereRemoveSelected).Count == 1)
                    {
                        buffer = _WhereRemoveVideoSyncs.FirstOrDefault(i => i._TasksWhereRemoveSelected)._Name;
                        // VideoSyncs and plain devices share `_ShowWhereRemoveSelectedDevicesBtn`,
                        // but each has its own list-visibility flag.
                        _ShowWhereRemoveSelectedDevicesBtn = false;
                        _ShowWhereRemoveSelectedVideoSyncs = false;
                    }
                    else if (_WhereRemoveVideoSyncs.ToList().FindAll(i => i._TasksWhereRemoveSelected).Count > 1)
                    {
                        buffer = _WhereRemoveVideoSyncs.ToList().FindAll(i => i._TasksWhereRemoveSelected).Count.ToString();
                        _WhereRemoveSelectedVideoSyncs = new ObservableCollection<VideoWall_Ex>(_WhereRemoveVideoSyncs.ToList().FindAll(i => i._TasksWhereRemoveSelected).OrderBy(i => i._Name));
                        _ShowWhereRemoveSelectedDevicesBtn = true;
                    }
                    else
                    {
                        buffer = null;
                        _WhereRemoveSelectedVideoSyncs = null;
                        _ShowWhereRemoveSelectedDevicesBtn = false;
                        _ShowWhereRemoveSelectedVideoSyncs = false;
                    }
                }
                else if (!_WhereRemoveForVideoSync && _WhereRemoveDevices != null)
                {
                    // Plain-device branch, reached only when `_WhereRemoveForVideoSync` is false.
                    // Its single, many and none cases mirror the store logic above.
                    if (_WhereRemoveDevices.ToList().FindAll(i => i._WhereRemoveSelected).Count == 1)
                    {
                        buffer = _WhereRemoveDevices.FirstOrDefault(i => i._WhereRemoveSelected)._Name;
                        _ShowWhereRemoveSelectedDevicesBtn = false;
                        _ShowWhereRemoveSelectedDevices = false;
                    }
                    else if (_WhereRemoveDevices.ToList().FindAll(i => i._WhereRemoveSelected).Count > 1)
                    {
                        buffer = _WhereRemoveDevices.ToList().FindAll(i => i._WhereRemoveSelected).Count.ToString();
                        _WhereRemoveSelectedDevices = new ObservableCollection<Device_Ex>(_WhereRemoveDevices.ToList().FindAll(i => i._WhereRemoveSelected).OrderBy(i => i._Name));
                        _ShowWhereRemoveSelectedDevicesBtn = true;
                    }
                    else
                    {
                        buffer = null;
                        _WhereRemoveSelectedDevices = null;
                        _ShowWhereRemoveSelectedDevicesBtn = false;
                        _ShowWhereRemoveSelectedDevices = false;
                    }
                }
            }
            else if (_WhereRemoveBySpot && _WhereRemoveSpots != null)
            {
                //IF SELECTED SPOT IS ONLY ONE SHOW ITS NAME
                if (_WhereRemoveSpots.ToList().FindAll(i => i._WhereRemoveSelected).Count == 1)
                {
                    // Spot mode fills `_WhereRemoveSelectedSpots` and its own button/list flags,
                    // which are separate from the store and device ones.
                    buffer = _WhereRemoveSpots.FirstOrDefault(i => i._WhereRemoveSelected)._Name;
                    _ShowWhereRemoveSelectedSpotsBtn = false;
                    _ShowWhereRemoveSelectedSpots = false;
                }
                //IF SELECTED SPOTS ARE MORE THAN ONE SHOW THE SHOW BTN 
                else if (_WhereRemoveSpots.ToList().FindAll(i => i._WhereRemoveSelected).Count > 1)
                {
                    buffer = _WhereRemoveSpots.ToList().FindAll(i => i._WhereRemoveSelected).Count.ToString();
                    _WhereRemoveSelectedSpots = new ObservableCollection<Spot_Ex>(_WhereRemoveSpots.ToList().FindAll(i => i._WhereRemoveSelected).OrderBy(i => i._Name));
                    _ShowWhereRemoveSelectedSpotsBtn = true;
                }
                //IF SELECTED SPOTS ARE NOT SELECTED AT ALL
                else
                {
                    buffer = null;
                    _WhereRemoveSelectedSpots = null;
                    _ShowWhereRemoveSelectedSpotsBtn = false;
                    _ShowWhereRemoveSelectedSpots = false;
                }
            }
            #endregion
            // `buffer` stays null unless one of the count branches assigned it, so a null result
            // means nothing selected, no list, or no matching mode.
            return buffer;
        }

        /// <summary>
        /// Step 4 works like step 3: each read recomputes the text through
        /// `GetWhereRemoveStep4Summary` and refreshes the last-step collections and flags.
        /// </summary>
        public string _WhereRemoveStep4Summary
        {
            get
            {

                // The recomputed value overwrites anything stored through the setter below.
                _p_WhereRemoveStep4Summary = GetWhereRemoveStep4Summary();
                return _p_WhereRemoveStep4Summary;
            }
            set
            {
                _p_WhereRemoveStep4Summary = value;
                SendPropertyChanged("_WhereRemoveStep4Summary");
            }
        }
        /// <summary>
        /// Produces the step 4 text from the list opposite to the step 2 mode: store mode
        /// summarises devices or VideoSyncs, and device or spot mode summarises stores. It writes
        /// only the `LastStep` collections and flags, so the step 3 lists are untouched even when
        /// both steps read the same source list.
        /// </summary>
        public string GetWhereRemoveStep4Summary()
        {
            string buffer = null;
            #region "STEP 4 DATA & VISIBILITY"
            //IF REMOVE BY STORE THEN LAST STEP REMOVE BY DEVICE
            if (_WhereRemoveByStore)
            {
                // This reads the same `_WhereRemoveVideoSyncs` list and
                // `_TasksWhereRemoveSelected` flag as step 3's device branch, but it stores the
                // result in `_WhereRemoveSelectedLastStepVideoSyncs`.
                if (_WhereRemoveForVideoSync && _WhereRemoveVideoSyncs != null)
                {
                    // The same 1 / more than 1 / none split as step 3. For example, two VideoSyncs
                    // selected give "2" and turn on `_ShowWhereRemoveSelectedLastStepDevicesBtn`.
                    if (_WhereRemoveVideoSyncs.ToList().FindAll(i => i._TasksWhereRemoveSelected).Count == 1)
                    {
                        buffer = _WhereRemoveVideoSyncs.FirstOrDefault(i => i._TasksWhereRemoveSelected)._Name;
                        _ShowWhereRemoveSelectedLastStepDevicesBtn = false;
                        _ShowWhereRemoveSelectedLastStepVideoSyncs = false;
                    }
                    else if (_WhereRemoveVideoSyncs.ToList().FindAll(i => i._TasksWhereRemoveSelected).Count > 1)
                    {
                        buffer = _WhereRemoveVideoSyncs.ToList().FindAll(i => i._TasksWhereRemoveSelected).Count.ToString();
                        _WhereRemoveSelectedLastStepVideoSyncs = new ObservableCollection<VideoWall_Ex>(_WhereRemoveVideoSyncs.ToList().FindAll(i => i._TasksWhereRemoveSelected).OrderBy(i => i._Name));
                        _ShowWhereRemoveSelectedLastStepDevicesBtn = true;
                    }
                    else
                    {
                        buffer = null;
                        _WhereRemoveSelectedLastStepVideoSyncs = null;
                        _ShowWhereRemoveSelectedLastStepDevicesBtn = false;
                        _ShowWhereRemoveSelectedLastStepVideoSyncs = false;
                    }
                }
                else if (!_WhereRemoveForVideoSync && _WhereRemoveDevices != null)
                {
                    // Plain devices use `_WhereRemoveSelected`, and here too the result goes to
                    // the last-step device collection and flags.
                    if (_WhereRemoveDevices.ToList().FindAll(i => i._WhereRemoveSelected).Count == 1)
                    {
                        buffer = _WhereRemoveDevices.FirstOrDefault(i => i._WhereRemoveSelected)._Name;
                        _ShowWhereRemoveSelectedLastStepDevicesBtn = false;
                        _ShowWhereRemoveSelectedLastStepDevices = false;
                    }
                    else if (_WhereRemoveDevices.ToList().FindAll(i => i._WhereRemoveSelected).Count > 1)
                    {
                        buffer = _WhereRemoveDevices.ToList().FindAll(i => i._WhereRemoveSelected).Count.ToString();
                        _WhereRemoveSelectedLastStepDevices = new ObservableCollection<Device_Ex>(_WhereRemoveDevices.ToList().FindAll(i => i._WhereRemoveSelected).OrderBy(i => i._Name));
                        _ShowWhereRemoveSelectedLastStepDevicesBtn = true;
                    }
                    else
                    {
                        buffer = null;
                        _WhereRemoveSelectedLastStepDevices = null;
                        _ShowWhereRemoveSelectedLastStepDevicesBtn = false;
                        _ShowWhereRemoveSelectedLastStepDevices = false;
                    }
                }
            }
            //IF REMOVE BY DEVICE THEN LAST STEP REMOVE BY STORE
            else if (_WhereRemoveByDevice && _WhereRemoveStores != null)
            {
                // Device mode summarises stores at step 4. A null `_WhereRemoveStores` skips this
                // branch, and the spot test below also fails because the modes are tested in
                // order, so the result is null.
                if (_WhereRemoveStores.ToList().FindAll(i => i._WhereRemoveSelected).Count == 1)
                {
                    buffer = _WhereRemoveStores.FirstOrDefault(i => i._WhereRemoveSelected)._Name;
                    _ShowWhereRemoveSelectedLastStepStoresBtn = false;
                    // In the store branches, the list flag being reset is
                    // _ShowWhereRemoveSelectedLastStepStores, not the one shared with step 3.
                    // Hiding the list here leaves the step 3 store list as it was.
                    _ShowWhereRemoveSelectedLastStepStores = false;
                }
                else if (_WhereRemoveStores.ToList().FindAll(i => i._WhereRemoveSelected).Count > 1)
                {
                    buffer = _WhereRemoveStores.ToList().FindAll(i => i._WhereRemoveSelected).Count.ToString();
                    // Like step 3, only the button flag is set here. The last-step list visibility
                    // is left at its current value.
                    _WhereRemoveSelectedLastStepStores = new ObservableCollection<Branch_Ex>(_WhereRemoveStores.ToList().FindAll(i => i._WhereRemoveSelected).OrderBy(i => i._Name));
                    _ShowWhereRemoveSelectedLastStepStoresBtn = true;
                }
                else
                {
                    buffer = null;
                    _WhereRemoveSelectedLastStepStores = null;
                    _ShowWhereRemoveSelectedLastStepStoresBtn = false;
                    _ShowWhereRemoveSelectedLastStepStores = false;
                }
            }
            //IF REMOVE BY SPOT THEN LAST STEP REMOVE BY STORE
            else if (_WhereRemoveBySpot && _WhereRemoveStores != null)
            {
                // Spot mode also ends with stores and uses exactly the same last-step store
                // collection and flags as device mode.
                if (_WhereRemoveStores.ToList().FindAll(i => i._WhereRemoveSelected).Count == 1)
                {
                    buffer = _WhereRemoveStores.FirstOrDefault(i => i._WhereRemoveSelected)._Name;
                    _ShowWhereRemoveSelectedLastStepStoresBtn = false;
                    _ShowWhereRemoveSelectedLastStepStores = false;
                }
                else if (_WhereRemoveStores.ToList().FindAll(i => i._WhereRemoveSelected).Count > 1)
                {
                    buffer = _WhereRemoveStores.ToList().FindAll(i => i._WhereRemoveSelected).Count.ToString();
                    _WhereRemoveSelectedLastStepStores = new ObservableCollection<Branch_Ex>(_WhereRemoveStores.ToList().FindAll(i => i._WhereRemoveSelected).OrderBy(i => i._Name));
                    _ShowWhereRemoveSelectedLastStepStoresBtn = true;
                }
                else
                {
                    buffer = null;
                    _WhereRemoveSelectedLastStepStores = null;
                    _ShowWhereRemoveSelectedLastStepStoresBtn = false;
                    _ShowWhereRemoveSelectedLastStepStores = false;
                }
            }

            #endregion
            // Null when no branch assigned, for example in store mode when the device or VideoSync
            // list for the current setting is null.
            return buffer;
        }

        /// <summary>
        /// Visible from step 3 on, and only in spot mode. The getter always overwrites the backing
        /// field, so a value set through the setter lasts only until the next read.
        /// </summary>
        public bool _ShowWhereRemoveBySpotSummary
        {
            get
            {
                // Step 3 is the first step whose summary depends on the mode, so all three
                // mode-specific summaries use the same `> 2` test.
                if (_WhereRemoveActiveStep > 2)
                {
                    if (_WhereRemoveBySpot)
                    {
                        _p_ShowWhereRemoveBySpotSummary = true;
                    }
                    else
                    {
                        _p_ShowWhereRemoveBySpotSummary = false;
                    }
                }
                else
                {
                    _p_ShowWhereRemoveBySpotSummary = false;
                }
                return _p_ShowWhereRemoveBySpotSummary;
            }
            set
            {
                _p_ShowWhereRemoveBySpotSummary = value;
                SendPropertyChanged("_ShowWhereRemoveBySpotSummary");
            }
        }
        /// <summary>
        /// Same rule as the spot summary, keyed on `_WhereRemoveByDevice`. In VideoSync device mode
        /// this panel is shown as well.
        /// </summary>
        public bool _ShowWhereRemoveByDeviceSummary
        {
            get
            {
                if (_WhereRemoveActiveStep > 2)
                {
                    if (_WhereRemoveByDevice)
                    {
                        _p_ShowWhereRemoveByDeviceSummary = true;
                    }
                    else
                    {
                        _p_ShowWhereRemoveByDeviceSummary = false;
                    }
                }
                else
                {
                    _p_ShowWhereRemoveByDeviceSummary = false;
                }
                return _p_ShowWhereRemoveByDeviceSummary;
            }
            set
            {
                _p_ShowWhereRemoveByDeviceSummary = value;
                SendPropertyChanged("_ShowWhereRemoveByDeviceSummary");
            }
        }
        /// <summary>
        /// Same rule keyed on `_WhereRemoveByStore`. At most one of the three panels is true only
        /// if at most one mode flag is set.
        /// </summary>
        public bool _ShowWhereRemoveByStoreSummary
        {
            get
            {
                if (_WhereRemoveActiveStep > 2)
                {
                    if (_WhereRemoveByStore)
                    {
                        _p_ShowWhereRemoveByStoreSummary = true;
                    }
                    else
                    {
                        _p_ShowWhereRemoveByStoreSummary = false;
                    }
                }
                else
                {
                    _p_ShowWhereRemoveByStoreSummary = false;
                }
                return _p_ShowWhereRemoveByStoreSummary;
            }
            set
            {
                _p_ShowWhereRemoveByStoreSummary = value;
                SendPropertyChanged("_ShowWhereRemoveByStoreSummary");
            }
        }

        /// <summary>
        /// Filled only by the step 3 store branch when more than one store is selected, and set to
        /// null when none are selected.
        /// </summary>
        public ObservableCollection<Branch_Ex> _WhereRemoveSelectedStores
        {
            get
            {
                return _p_WhereRemoveSelectedStores;
            }
            set
            {
                _p_WhereRemoveSelectedStores = value;
                SendPropertyChanged("_WhereRemoveSelectedStores");
            }
        }
        /// <summary>
        /// Written from inside `GetWhereRemoveStep3Summary`, so the notification it raises is fired
        /// while another property's getter is still running.
        /// </summary>
        public bool _ShowWhereRemoveSelectedStoresBtn
        {
            get
            {
                return _p_ShowWhereRemoveSelectedStoresBtn;
            }
            set
            {
                _p_ShowWhereRemoveSelectedStoresBtn = value;
                SendPropertyChanged("_ShowWhereRemoveSelectedStoresBtn");
            }
        }
        /// <summary>
        /// The step 3 summary only ever sets this to false. Setting it to true is left to callers
        /// outside this file.
        /// </summary>
        public bool _ShowWhereRemoveSelectedStores
        {
            get
            {
                return _p_ShowWhereRemoveSelectedStores;
            }
            set
            {
                _p_ShowWhereRemoveSelectedStores = value;
                SendPropertyChanged("_ShowWhereRemoveSelectedStores");
            }
        }

        /// <summary>
        /// Holds the sorted multi-selection of plain devices for step 3. It is separate from
        /// `_WhereRemoveSelectedLastStepDevices`, which step 4 fills from the same source list.
        /// </summary>
        public ObservableCollection<Device_Ex> _WhereRemoveSelectedDevices
        {
            get
            {
                return _p_WhereRemoveSelectedDevices;
            }
            set
            {
                _p_WhereRemoveSelectedDevices = value;
                SendPropertyChanged("_WhereRemoveSelectedDevices");
            }
        }
        public bool _ShowWhereRemoveSelectedDevicesBtn
        {
            get
            {
                return _p_ShowWhereRemoveSelectedDevicesBtn;
            }
            set
            {
                _p_ShowWhereRemoveSelectedDevicesBtn = value;
                SendPropertyChanged("_ShowWhereRemoveSelectedDevicesBtn");
            }
        }
        public bool _ShowWhereRemoveSelectedDevices
        {
            get
            {
                return _p_ShowWhereRemoveSelectedDevices;
            }
            set
            {
                _p_ShowWhereRemoveSelectedDevices = value;
                SendPropertyChanged("_ShowWhereRemoveSelectedDevices");
            }
        }

        /// <summary>
        /// Holds the sorted multi-selection of spots, rebuilt on every step 3 summary read while
        /// spot mode has more than one selected.
        /// </summary>
        public ObservableCollection<Spot_Ex> _WhereRemoveSelectedSpots
        {
            get
            {
                return _p_WhereRemoveSelectedSpots;
            }
            set
            {
                _p_WhereRemoveSelectedSpots = value;
                SendPropertyChanged("_WhereRemoveSelectedSpots");
            }
        }
        public bool _ShowWhereRemoveSelectedSpotsBtn
        {
            get
            {
                return _p_ShowWhereRemoveSelectedSpotsBtn;
            }
            set
            {
                _p_ShowWhereRemoveSelectedSpotsBtn = value;
                SendPropertyChanged("_ShowWhereRemoveSelectedSpotsBtn");
            }
        }
        public bool _ShowWhereRemoveSelectedSpots
        {
            get
            {
                return _p_ShowWhereRemoveSelectedSpots;
            }
            set
            {
                _p_ShowWhereRemoveSelectedSpots = value;
                SendPropertyChanged("_ShowWhereRemoveSelectedSpots");
            }
        }

        /// <summary>
        /// Shown from step 4 on whenever the last step lists stores, that is, in device or spot
        /// mode. `|` on two bools gives the same result as `||` here, because both operands are
        /// plain property reads.
        /// </summary>
        public bool _ShowWhereRemoveByStoreLastStepSummary
        {
            get
            {
                if (_WhereRemoveActiveStep > 3)
                {
                    if (_WhereRemoveByDevice | _WhereRemoveBySpot)
                    {
                        _p_ShowWhereRemoveByStoreLastStepSummary = true;
                    }
                    else
                    {
                        _p_ShowWhereRemoveByStoreLastStepSummary = false;
                    }
                }
                else
                {
                    _p_ShowWhereRemoveByStoreLastStepSummary = false;
                }
                return _p_ShowWhereRemoveByStoreLastStepSummary;
            }
            set
            {
                _p_ShowWhereRemoveByStoreLastStepSummary = value;
                SendPropertyChanged("_ShowWhereRemoveByStoreLastStepSummary");
            }
        }
        /// <summary>
        /// The device last-step panel is the counterpart: shown from step 4 on only in store mode.
        /// </summary>
        public bool _ShowWhereRemoveByDeviceLastStepSummary
        {
            get
            {
                if (_WhereRemoveActiveStep > 3)
                {
                    if (_WhereRemoveByStore)
                    {
                        _p_ShowWhereRemoveByDeviceLastStepSummary = true;
                    }
                    else
                    {
                        _p_ShowWhereRemoveByDeviceLastStepSummary = false;
                    }
                }
                else
                {
                    _p_ShowWhereRemoveByDeviceLastStepSummary = false;
                }
                return _p_ShowWhereRemoveByDeviceLastStepSummary;
            }
            set
            {
                _p_ShowWhereRemoveByDeviceLastStepSummary = value;
                SendPropertyChanged("_ShowWhereRemoveByDeviceLastStepSummary");
            }
        }

        /// <summary>
        /// Filled by both the device-mode and spot-mode branches of the step 4 summary, because
        /// both end with a store selection.
        /// </summary>
        public ObservableCollection<Branch_Ex> _WhereRemoveSelectedLastStepStores
        {
            get
            {
                return _p_WhereRemoveSelectedLastStepStores;
            }
            set
            {
                _p_WhereRemoveSelectedLastStepStores = value;
                SendPropertyChanged("_WhereRemoveSelectedLastStepStores");
            }
        }
        /// <summary>
        /// The button appears only when more than one store is selected at the last step.
        /// </summary>
        public bool _ShowWhereRemoveSelectedLastStepStoresBtn
        {
            get
            {
                return _p_ShowWhereRemoveSelectedLastStepStoresBtn;
            }
            set
            {
                _p_ShowWhereRemoveSelectedLastStepStoresBtn = value;
                SendPropertyChanged("_ShowWhereRemoveSelectedLastStepStoresBtn");
            }
        }
        public bool _ShowWhereRemoveSelectedLastStepStores
        {
            get
            {
                return _p_ShowWhereRemoveSelectedLastStepStores;
            }
            set
            {
                _p_ShowWhereRemoveSelectedLastStepStores = value;
                SendPropertyChanged("_ShowWhereRemoveSelectedLastStepStores");
            }
        }

        /// <summary>
        /// The last-step device list is filled only in store mode with `_WhereRemoveForVideoSync`
        /// off.
        /// </summary>
        public ObservableCollection<Device_Ex> _WhereRemoveSelectedLastStepDevices
        {
            get
            {
                return _p_WhereRemoveSelectedLastStepDevices;
            }
            set
            {
                _p_WhereRemoveSelectedLastStepDevices = value;
                SendPropertyChanged("_WhereRemoveSelectedLastStepDevices");
            }
        }
        /// <summary>
        /// Plain devices and VideoSyncs share this button at the last step, mirroring how
        /// `_ShowWhereRemoveSelectedDevicesBtn` is shared at step 3.
        /// </summary>
        public bool _ShowWhereRemoveSelectedLastStepDevicesBtn
        {
            get
            {
                return _p_ShowWhereRemoveSelectedLastStepDevicesBtn;
            }
            set
            {
                _p_ShowWhereRemoveSelectedLastStepDevicesBtn = value;
                SendPropertyChanged("_ShowWhereRemoveSelectedLastStepDevicesBtn");
            }
        }
        public bool _ShowWhereRemoveSelectedLastStepDevices
        {
            get
            {
                return _p_ShowWhereRemoveSelectedLastStepDevices;
            }
            set
            {
                _p_ShowWhereRemoveSelectedLastStepDevices = value;
                SendPropertyChanged("_ShowWhereRemoveSelectedLastStepDevices");
            }
        }

        #endregion

        #region "STEPS AND VISIBILITIES"
        /// <summary>
        /// NOTIFIES WHEN __WhereRemoveActiveStep CHANGES
        /// ALSO REFRESHES THE SUMMARIES
        /// </summary>
        public int _WhereRemoveActiveStep
        {
            get { return _p_WhereRemoveActiveStep; }
            set
            {
                // The step is stored before any notification, so bound views re-reading the
                // summaries see the new value.
                _p_WhereRemoveActiveStep = value;
                SendPropertyChanged("_WhereRemoveActiveStep");
                // Each of these notifications makes bound views re-read a summary or visibility
                // getter, and those getters recompute from the new step. The step 3 and step 4
                // reads in turn reset the selection collections and button flags. The order below
                // is the order in which views are told to refresh.
                SendPropertyChanged("_WhereRemoveStep2Summary");
                SendPropertyChanged("_ShowWhereRemoveBySpotSummary");
                SendPropertyChanged("_ShowWhereRemoveByDeviceSummary");
                SendPropertyChanged("_ShowWhereRemoveByStoreSummary");
                SendPropertyChanged("_WhereRemoveStep3Summary");
                SendPropertyChanged("_ShowWhereRemoveByDeviceLastStepSummary");
                SendPropertyChanged("_ShowWhereRemoveByStoreLastStepSummary");
                SendPropertyChanged("_WhereRemoveStep4Summary");
            }
        }

        /// <summary>
        /// NOTIFIES WHEN __WhereRemoveStep1 CHANGES
        /// ALSO REFRESHES THE SUMMARIES
        /// </summary>
        public bool _WhereRemoveStep1Content
        {
            get { return _p_WhereRemoveStep1Content; }
            set
            {
                // Changing the step 1 choice clears both the selected content and the selected
                // campaign. This way a selection made under the previous choice does not carry
                // over, even if the same value is set again.
                _p_WhereRemoveStep1Content = value;
                _WhereRemoveSelectedContent = null;
                _WhereRemoveSelectedCampaign = null;
                SendPropertyChanged("_WhereRemoveStep1Content");
                // Notifies a title property rather than the step summaries; the step 2–4 summaries
                // refresh only when `_WhereRemoveActiveStep` changes.
                SendPropertyChanged("_WhereRemoveStep1SummaryTitle");
            }
        }
        /// <summary>
        /// The search text itself is stored as typed. Trimming and case folding happen only when
        /// `_WhereRemoveContents` is read.
        /// </summary>
        public string _WhereRemoveContentSearch
        {
            get { return _p_WhereRemoveContentSearch; }
            set
            {
                _p_WhereRemoveContentSearch = value;
                SendPropertyChanged("_WhereRemoveContentSearch");
                // `_WhereRemoveContents` has no backing field, so this notification is what makes
                // a bound list re-run the filter after each change to the search text.
                SendPropertyChanged("_WhereRemoveContents");
            }
        }
        /// <summary>
        /// Builds a new collection on every read: empty when `_AllContents` is null, all contents
        /// when the search is null or blank, otherwise only those whose `_Name` contains the search
        /// text, ignoring case. For example, a search of " ab " becomes "AB" and matches a name
        /// like "Tab Promo".
        /// </summary>
        public ObservableCollection<Campaign_Ex> _WhereRemoveContents
        {
            get
            {
                if (_AllContents != null)
                {
                    // A null search is treated as "", so null, "" and whitespace-only text all
                    // give the unfiltered list.
                    if ((_WhereRemoveContentSearch ?? "").Trim() == "")
                        return new ObservableCollection<Campaign_Ex>(_AllContents);
                    else
                        return new ObservableCollection<Campaign_Ex>(_AllContents.ToList().FindAll(c => c._Name.ToUpper().Contains((_WhereRemoveContentSearch ?? "").Trim().ToUpper())));
                }
                else
                {
                    // An empty collection rather than null is returned, so a bound list simply
                    // shows nothing before `_AllContents` is loaded.
                    return new ObservableCollection<Campaign_Ex>();
                }
            }
        }
        #endregion
    }
}

/*
 * Backs the insert-device flow. It holds the user's choices for device, spot, stores and position,
 * and it exposes filtered lists that the view rebinds to when a search text changes. Each setter
 * raises PropertyChanged for itself and for the lists or summaries computed from it, so bound
 * controls read those getters again. LoadStorePlanInsertStores needs the spot chosen first,
 * because it picks stores by that spot's category. StorePlanInsertDevices writes a log entry and
 * sends the request under one new id. When the service replies, bo_StorePlanInsertCompleted passes
 * either the result or that id to ChangeActiveTaskState.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Collections.ObjectModel;
using BririLor;
using System.ComponentModel.Design;
using BririLor.BundleOperations;
using Humanizer;
using System.Text.RegularExpressions;

namespace BririLor
{
    public partial class Workspace : INotifyPropertyChanged
    {

        /// <summary>
        /// Position number for the create mode, kept only while it is all digits. Reading it clears
        /// the stored value when it fails the pattern: "12" is returned as is, while "12a" or " 7"
        /// sets the backing field to null and returns null. Because of this, StorePlanInsertDevices
        /// reads either digits or null. The setter stores any text unchecked and also refreshes the
        /// step 4 summary.
        /// </summary>
        public string _PositionNumberToCreate
        {
            get
            {
                if(_p_PositionNumberToCreate != null)
                {
                    Regex r = new Regex("^[0-9]+$");
                    if (!r.IsMatch(_p_PositionNumberToCreate))
                    {
                        _p_PositionNumberToCreate = null;
                    }
                }
                return _p_PositionNumberToCreate;
            }
            set
            {
                _p_PositionNumberToCreate = value;
                SendPropertyChanged("_PositionNumberToCreate");
                SendPropertyChanged("_StorePlanInsertStep4Summary");
            }
        }

        /// <summary>
        /// Follows the same digit-only rule as _PositionNumberToCreate, for the number read by the
        /// replace mode; an invalid value is cleared on the next read.
        /// </summary>
        public string _PositionNumberToReplace
        {
            get
            {
                if (_p_PositionNumberToReplace != null)
                {
                    Regex r = new Regex("^[0-9]+$");
                    if (!r.IsMatch(_p_PositionNumberToReplace))
                    {
                        _p_PositionNumberToReplace = null;
                    }
                }
                return _p_PositionNumberToReplace;
            }
            set
            {
                _p_PositionNumberToReplace = value;
                SendPropertyChanged("_PositionNumberToReplace");
                SendPropertyChanged("_StorePlanInsertStep4Summary");
            }
        }

        /// <summary>
        /// Sent with every insert, whatever the mode, and shown in the step 4 summary, so changing
        /// it notifies that summary too.
        /// </summary>
        public bool _InsertMainPositionSelected
        {
            get
            {
                return _p_InsertMainPositionSelected;
            }
            set
            {
                _p_InsertMainPositionSelected = value;
                SendPropertyChanged("_InsertMainPositionSelected");
                SendPropertyChanged("_StorePlanInsertStep4Summary");
            }
        }

        /// <summary>
        /// Raises the step 4 summary change so that text follows this choice.
        /// </summary>
        public bool _InsertPairedPositionSelected
        {
            get
            {
                return _p_InsertPairedPositionSelected;
            }
            set
            {
                _p_InsertPairedPositionSelected = value;
                SendPropertyChanged("_InsertPairedPositionSelected");
                SendPropertyChanged("_StorePlanInsertStep4Summary");
            }
        }

        /// <summary>
        /// Current step of the insert flow, starting at 1.
        /// </summary>
        public int _StorePlanInsertActiveStep { get { return _p_StorePlanInsertActiveStep; } set { _p_StorePlanInsertActiveStep = value; SendPropertyChanged("_StorePlanInsertActiveStep"); } }
        private int _p_StorePlanInsertActiveStep = 1;

        public bool _InsertingStorePlanDevicesGridEnable { get { return _p_InsertingStorePlanDevicesGridEnable; } set { _p_InsertingStorePlanDevicesGridEnable = value; SendPropertyChanged("_InsertingStorePlanDevicesGridEnable"); } }
        private bool _p_InsertingStorePlanDevicesGridEnable = true;

        /// <summary>
        /// Each search setter also raises the change of the list it filters, so the view rebuilds
        /// that list from the new text; the list getters read these texts directly.
        /// </summary>
        public string _StorePlanInsertDeviceCodeSearch { get { return _p_StorePlanInsertDeviceCodeSearch; } set { _p_StorePlanInsertDeviceCodeSearch = value; SendPropertyChanged("_StorePlanInsertDeviceCodeSearch"); SendPropertyChanged("_StorePlanInsertDevices"); } }
        private string _p_StorePlanInsertDeviceCodeSearch;
        public string _StorePlanInsertDeviceNameSearch { get { return _p_StorePlanInsertDeviceNameSearch; } set { _p_StorePlanInsertDeviceNameSearch = value; SendPropertyChanged("_StorePlanInsertDeviceNameSearch"); SendPropertyChanged("_StorePlanInsertDevices"); } }
        private string _p_StorePlanInsertDeviceNameSearch;
        public string _StorePlanInsertSpotNameSearch { get { return _p_StorePlanInsertSpotNameSearch; } set { _p_StorePlanInsertSpotNameSearch = value; SendPropertyChanged("_StorePlanInsertSpotNameSearch"); SendPropertyChanged("_StorePlanInsertSpots"); } }
        private string _p_StorePlanInsertSpotNameSearch;
        public string _StorePlanInsertStoreNameSearch { get { return _p_StorePlanInsertStoreNameSearch; } set { _p_StorePlanInsertStoreNameSearch = value; SendPropertyChanged("_StorePlanInsertStoreNameSearch"); SendPropertyChanged("_StorePlanInsertSearchedStores"); } }
        private string _p_StorePlanInsertStoreNameSearch;

        /// <summary>
        /// The devices of step 1: the active devices whose code and name contain the search texts.
        /// </summary>
        public ObservableCollection<Device_Ex> _StorePlanInsertDevices
        {
            get { return ActiveDevicesMatching(_StorePlanInsertDeviceCodeSearch, _StorePlanInsertDeviceNameSearch); }
        }

        /// <summary>
        /// Active devices whose code and name contain the given texts, case-insensitive; blank texts
        /// match every device.
        /// </summary>
        private ObservableCollection<Device_Ex> ActiveDevicesMatching(string code, string name)
        {
            if (_ActiveDevices == null)
                return new ObservableCollection<Device_Ex>();
            // Only the search text is trimmed, and both sides are upper-cased. For example, code
            // search " ab " becomes "AB" and matches code "xab1" (compared as "XAB1"). A null code
            // or name counts as empty and so matches only a blank search.
            return new ObservableCollection<Device_Ex>(_ActiveDevices.Where(c => (c._Code ?? "").ToUpper().Contains((code ?? "").Trim().ToUpper()) && (c._Name ?? "").ToUpper().Contains((name ?? "").Trim().ToUpper())));
        }

        /// <summary>
        /// The spots of step 2 whose name contains the spot search text, case-insensitive.
        /// </summary>
        public ObservableCollection<Spot_Ex> _StorePlanInsertSpots
        {
            get
            {
                if (_Spots == null)
                    return new ObservableCollection<Spot_Ex>();
                // Each read builds a new collection holding the same spot objects, so selection
                // kept on those objects survives a change of search.
                return new ObservableCollection<Spot_Ex>(_Spots.Where(c => (c._Name ?? "").ToUpper().Contains((_StorePlanInsertSpotNameSearch ?? "").Trim().ToUpper())));
            }
        }

        /// <summary>
        /// The stores of step 3 whose name contains the store search text, case-insensitive.
        /// </summary>
        public ObservableCollection<Branch_Ex> _StorePlanInsertSearchedStores
        {
            get
            {
                if (_StorePlanInsertStores == null)
                    return new ObservableCollection<Branch_Ex>();
                return new ObservableCollection<Branch_Ex>(_StorePlanInsertStores.Where(c => (c._Name ?? "").ToUpper().Contains((_StorePlanInsertStoreNameSearch ?? "").Trim().ToUpper())));
            }
        }

        /// <summary>
        /// The stores of the country whose category holds the selected spot; each store once.
        /// </summary>
        public List<Branch_Ex> LoadStorePlanInsertStores()
        {
            // Needs a selected spot; with none, reading its _CategoryID throws.
            Guid? categoryID = _StorePlanInsertSpot._CategoryID;
            // Grouping by _ID and keeping the first of each group drops repeated branches; for
            // example, two entries with one _ID give one store.
            return _Branches.Where(i => i._CategoryID == categoryID).GroupBy(i => i._ID).Select(g => g.First()).ToList();
        }

        /// <summary>
        /// Sends the insert and returns its log entry, or null when anything before the send
        /// throws; the outcome arrives later through bo_StorePlanInsertCompleted.
        /// </summary>
        public BundleOperationsLog_Ex StorePlanInsertDevices()
        {
            try
            {
                List<string> storesId = new List<string>();
                // Reads every loaded store, not only those matching the store search, so a
                // selected store hidden by the filter is still sent; the check below keeps each id
                // once.
                foreach (Branch_Ex branch in _StorePlanInsertStores)
                {
                    if (branch._StorePlanInsertSelected && 
                        storesId.FirstOrDefault(i => i == branch._ID.ToString()) == null)
                    {
                        storesId.Add(branch._ID.ToString());
                    }
                }

                string insertPositionsType = "";
                string insertPositionNumber = "";
                // The three mode flags are checked in this order and the first one set wins. Only
                // Create and Replace carry a position number, read through the digit-checking
                // getters, so that number can be null.
                if (_CreatePositionEnd)
                {
                    insertPositionsType = "End";
                }
                else if (_CreatePositionNumber)
                {
                    insertPositionsType = "Create";
                    insertPositionNumber = _PositionNumberToCreate;
                }
                else if(_ReplaceSpecificPosition)
                {
                    insertPositionsType = "Replace";
                    insertPositionNumber = _PositionNumberToReplace;
                }
                // One id ties together the log entry, the service request and the completion
                // callback.
                Guid IDLog = Guid.NewGuid();

                BundleOperationsLog_Ex log = null;
                // The log call follows the same flag order as the mode choice above.
                if (_CreatePositionEnd)
                {
                   log = LogStorePlanInsertEnd(IDLog, _User._ID.ToString(), _SelectedCountry._ID.ToString(), _StorePlanInsertDevice._ID.ToString(), storesId, _StorePlanInsertSpot._ID.ToString(), _InsertMainPositionSelected);
                }
                else if (_CreatePositionNumber)
                {
                    log = LogStorePlanInsertCreate(IDLog, _User._ID.ToString(), _SelectedCountry._ID.ToString(), _StorePlanInsertDevice._ID.ToString(), storesId, _StorePlanInsertSpot._ID.ToString(), insertPositionNumber,_InsertMainPositionSelected);
                }
                else if (_ReplaceSpecificPosition)
                {
                    log = LogStorePlanInsertReplace(IDLog, _User._ID.ToString(), _SelectedCountry._ID.ToString(), _StorePlanInsertDevice._ID.ToString(), storesId, _StorePlanInsertSpot._ID.ToString(), insertPositionNumber,_InsertMainPositionSelected);
                }
 
                BundleOperations.BundleOperations bo = new BundleOperations.BundleOperations();
                // The handler captures IDLog so the task can still be found when the reply has no
                // usable result.
                bo.StorePlanInsertCompleted += (sender, e) => bo_StorePlanInsertCompleted(IDLog, e);
                // Starts the call without waiting; the method returns the log entry before the
                // service answers.
                bo.StorePlanInsertAsync(_User._ID.ToString(), _SelectedCountry._ID.ToString(), _StorePlanInsertDevice._ID.ToString(), storesId.ToArray(), _StorePlanInsertSpot._ID.ToString(), insertPositionsType, _InsertMainPositionSelected, insertPositionNumber, _Environment, IDLog);

                return log;
            }
            catch
            {
                // Swallows every exception from collecting, logging or starting the call; callers
                // get null instead.
                return null;
            }
        }

        /// <summary>
        /// Runs when the service replies and passes the result to the active-task state. A failed or
        /// cancelled call has no result: its task is read by the id it was started with. Failures
        /// here are ignored so the callback never throws.
        /// </summary>
        private void bo_StorePlanInsertCompleted(Guid logID, BundleOperations.StorePlanInsertCompletedEventArgs e)
        {
            try 
            {
                ChangeActiveTaskState(e.Error == null && !e.Cancelled ? e.Result : logID);
            }
            catch { }
        }
    }
}

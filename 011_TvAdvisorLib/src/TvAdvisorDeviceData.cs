/*
 * Holds one device's three television settings (size, resolution width and resolution height) as
 * PmAppData_Ex records and writes edits back. LoadDataAsync queries the records for the app and
 * device on a worker task and picks each one by its _Type. It builds an unsaved placeholder for
 * any record that is missing, so once it completes all three properties are non-null. SaveData
 * turns each record's _IsNew, _HasChanged and _NewValue into an insert, update or delete, returns
 * EXIST without writing anything when a delete is needed and the device is found in a group, and
 * afterwards rewrites that group's JSON copy of the three values. The _LoadingData flag and the
 * change events let a bound view follow progress.
 */
using PersistentLib;
using BriveTec.Helpers;
using BririLor;
using BririLor.MyServices;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;

namespace TvAdvisorLib
{
    /// <summary>
    /// Bound view model for one device (_ID) within the app given by _MyPmApp. SqlFactory, _MyPmApp
    /// and _ID must be set before LoadDataAsync or SaveData is called, because both dereference
    /// them.
    /// </summary>
    public class TvAdvisorDeviceData : INotifyPropertyChanged
    {
        #region Event
        public event PropertyChangedEventHandler PropertyChanged;
        public void SendPropertyChanged(String propertyName)
        {
            // Copying the delegate to a local first means a subscriber removed on another thread
            // between the null test and the call cannot cause a NullReferenceException.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion Event

        /// <summary>
        /// Device identifier, used as the app-object ID when records are looked up or created, and
        /// as the key for the group lookup and the JSON update in SaveData.
        /// </summary>
        public Guid _ID { get; set; }

        private bool _p_LoadingData;
        /// <summary>
        /// True from just before the load task is awaited until the finally block runs, whether the
        /// query succeeds or not, so a view can show a busy state.
        /// </summary>
        public bool _LoadingData
        {
            get { return _p_LoadingData; }
            set
            {
                _p_LoadingData = value;
                SendPropertyChanged("_LoadingData");
            }
        }

        private bool _p_RevertingData;
        public bool _RevertingData
        {
            get { return _p_RevertingData; }
            set
            {
                _p_RevertingData = value;
                SendPropertyChanged("_RevertingData");
            }
        }

        private bool _p_SavingData;
        public bool _SavingData
        {
            get { return _p_SavingData; }
            set
            {
                _p_SavingData = value;
                SendPropertyChanged("_SavingData");
            }
        }

        private PmApp_Ex _p_MyPmApp;
        /// <summary>
        /// The app whose _ID scopes the record lookup and the new placeholders. Unlike the flag and
        /// record properties, assigning it raises no PropertyChanged.
        /// </summary>
        public PmApp_Ex _MyPmApp
        {
            get { return _p_MyPmApp; }
            set
            {
                _p_MyPmApp = value;
            }
        }

        /// <summary>
        /// Passed unchanged to the sync-timestamp service call after a save that wrote something.
        /// </summary>
        public String _Environment { get; set; }

        public SqlServerFactory SqlFactory { get; set; }
        /// <summary>
        /// Being async void, it cannot be awaited and its exceptions cannot be observed by callers.
        /// They learn of completion only through the _LoadingData and record change events. Each
        /// assignment below goes through a property setter, so a view sees each record arrive.
        /// </summary>
        public async void LoadDataAsync()
        {
            // The query starts on a worker task before the flag is raised. The lambda swallows any
            // exception and returns an empty list, so a failed query looks the same as a device
            // with no stored settings and ends with three fresh placeholders.
            Task<List<PmAppData_Ex>> findDataAsync = Task<List<PmAppData_Ex>>.Factory.StartNew(() =>
            {
                try
                {
                    return PmAppData_Ex.FindByAppPacketObjects(SqlFactory, _MyPmApp._ID.Value, _ID, false);
                }
                catch
                {
                    return new List<PmAppData_Ex>();
                }
            });

            _LoadingData = true;
            try
            {
                List<PmAppData_Ex> pmAppDatas = await findDataAsync;
                #region Assign

                // List.Find returns the first record of the matching type, or null if there is
                // none. If a type has duplicates, the later ones are ignored.
                _TvSize = pmAppDatas.Find(i => i._Type == TvAdvisor_Ex.DataObjectType.TV_SIZE);
                _TvResWidth = pmAppDatas.Find(i => i._Type == TvAdvisor_Ex.DataObjectType.TV_RES_WIDTH);
                _TvResHeight = pmAppDatas.Find(i => i._Type == TvAdvisor_Ex.DataObjectType.TV_RES_HEIGHT);

                #endregion Assign

                #region NullChecker

                // A missing record becomes a placeholder with a new Guid, a null value and _IsNew
                // set, tied to this app and device. Nothing is written here; SaveData inserts it
                // once _HasChanged is set and _NewValue is non-empty.
                if (_TvSize == null)
                {
                    _TvSize = new PmAppData_Ex();
                    _TvSize._ID = Guid.NewGuid();
                    _TvSize._AppContentID = _MyPmApp._ID;
                    _TvSize._Type = TvAdvisor_Ex.DataObjectType.TV_SIZE;
                    _TvSize._Value = null;
                    _TvSize._AppObjectID = _ID;
                    _TvSize._IsFile = false;
                    _TvSize._Name = TvAdvisor_Ex.DataObjectType.TV_SIZE;
                    _TvSize._Hash = null;
                    _TvSize._No = null;
                    _TvSize._IsPacketMedia = false;
                    _TvSize._IsNew = true;
                }
                if (_TvResWidth == null)
                {
                    _TvResWidth = new PmAppData_Ex();
                    _TvResWidth._ID = Guid.NewGuid();
                    _TvResWidth._AppContentID = _MyPmApp._ID;
                    _TvResWidth._Type = TvAdvisor_Ex.DataObjectType.TV_RES_WIDTH;
                    _TvResWidth._Value = null;
                    _TvResWidth._AppObjectID = _ID;
                    _TvResWidth._IsFile = false;
                    _TvResWidth._Name = TvAdvisor_Ex.DataObjectType.TV_RES_WIDTH;
                    _TvResWidth._Hash = null;
                    _TvResWidth._No = null;
                    _TvResWidth._IsPacketMedia = false;
                    _TvResWidth._IsNew = true;
                }
                if (_TvResHeight == null)
                {
                    _TvResHeight = new PmAppData_Ex();
                    _TvResHeight._ID = Guid.NewGuid();
                    _TvResHeight._AppContentID = _MyPmApp._ID;
                    _TvResHeight._Type = TvAdvisor_Ex.DataObjectType.TV_RES_HEIGHT;
                    _TvResHeight._Value = null;
                    _TvResHeight._AppObjectID = _ID;
                    _TvResHeight._IsFile = false;
                    _TvResHeight._Name = TvAdvisor_Ex.DataObjectType.TV_RES_HEIGHT;
                    _TvResHeight._Hash = null;
                    _TvResHeight._No = null;
                    _TvResHeight._IsPacketMedia = false;
                    _TvResHeight._IsNew = true;
                }

                #endregion NullChecker
            }
            finally
            {
                // Cleared in finally so the busy state ends even if an assignment throws; such an
                // exception is not caught in this method.
                _LoadingData = false;
            }
        }

        private PmAppData_Ex _p_TvSize;
        public PmAppData_Ex _TvSize
        {
            get { return _p_TvSize; }
            set
            {
                _p_TvSize = value;
                SendPropertyChanged("_TvSize");
            }
        }
        private PmAppData_Ex _p_TvResWidth;
        public PmAppData_Ex _TvResWidth
        {
            get { return _p_TvResWidth; }
            set
            {
                _p_TvResWidth = value;
                SendPropertyChanged("_TvResWidth");
            }
        }
        private PmAppData_Ex _p_TvResHeight;
        public PmAppData_Ex _TvResHeight
        {
            get { return _p_TvResHeight; }
            set
            {
                _p_TvResHeight = value;
                SendPropertyChanged("_TvResHeight");
            }
        }
        /// <summary>
        /// Returns a status string: OK when the save finished or there was nothing to save, EXIST
        /// when a delete is needed but the device is found in a group, and FAILED when anything
        /// throws. FAILED covers a null record or a database error alike, since one catch wraps the
        /// whole body.
        /// </summary>
        public String SaveData()
        {
            try
            {
                bool hasChanges = false;

                // Action codes per record: -1 leave alone, 0 insert, 1 delete, 2 update. Only
                // records with _HasChanged set get a code; null records stay at -1.
                int tvSizeAction = -1,
                    tvResWidthAction = -1,
                    tvResHeightAction = -1;

                //TvSize
                if (_TvSize != null)
                {
                    // For a new record, a non-empty _NewValue means insert, while an empty one
                    // still maps to code 1. For example, a placeholder whose _NewValue became 55
                    // gets 0, a stored record whose value was cleared gets 1, and a stored record
                    // changed from 40 to 50 gets 2.
                    if (_TvSize._IsNew && _TvSize._HasChanged)
                    {
                        if (!String.IsNullOrEmpty(_TvSize._NewValue))
                        {
                            //Insert
                            tvSizeAction = 0;
                        }
                        else
                            tvSizeAction = 1;
                    }
                    else if (_TvSize._HasChanged)
                    {
                        if (!String.IsNullOrEmpty(_TvSize._NewValue))
                        {
                            //Update
                            tvSizeAction = 2;
                        }
                        else
                            //Delete
                            tvSizeAction = 1;
                    }
                }
                //TvResWidth
                if (_TvResWidth != null)
                {
                    // Same decision as for _TvSize, applied to the width record.
                    if (_TvResWidth._IsNew && _TvResWidth._HasChanged)
                    {
                        if (!String.IsNullOrEmpty(_TvResWidth._NewValue))
                        {
                            //Insert
                            tvResWidthAction = 0;
                        }
                        else
                            tvResWidthAction = 1;
                    }
                    else if (_TvResWidth._HasChanged)
                    {
                        if (!String.IsNullOrEmpty(_TvResWidth._NewValue))
                        {
                            //Update
                            tvResWidthAction = 2;
                        }
                        else
                            //Delete
                            tvResWidthAction = 1;
                    }
                }
                //TvResHeight
                if (_TvResHeight != null)
                {
                    // Same decision again, for the height record.
                    if (_TvResHeight._IsNew && _TvResHeight._HasChanged)
                    {
                        if (!String.IsNullOrEmpty(_TvResHeight._NewValue))
                        {
                            //Insert
                            tvResHeightAction = 0;
                        }
                        else
                            tvResHeightAction = 1;
                    }
                    else if (_TvResHeight._HasChanged)
                    {
                        if (!String.IsNullOrEmpty(_TvResHeight._NewValue))
                        {
                            //Update
                            tvResHeightAction = 2;
                        }
                        else
                            //Delete
                            tvResHeightAction = 1;
                    }
                }
                #region CheckIfGroupExist

                // Any pending delete triggers the group lookup. If FindIfDeviceExist returns a
                // group, the method returns EXIST before touching any record, so inserts and
                // updates requested in the same call are not written either.
                if (tvSizeAction == 1 ||
                    tvResWidthAction == 1 ||
                    tvResHeightAction == 1)
                {
                    var isLinkedToGroup = TvAdvisorGroup_Ex.FindIfDeviceExist(SqlFactory, _ID);
                    if (isLinkedToGroup != null)
                    {
                        return "EXIST";
                    }
                }

                #endregion CheckIfGroupExist
                // Records are written in the fixed order size, width, height. If one write throws,
                // the earlier ones stay written, the catch returns FAILED, and the remaining
                // records keep _HasChanged set.
                if (tvSizeAction != -1 ||
                    tvResWidthAction != -1 ||
                    tvResHeightAction != -1)
                {
                    hasChanges = true;
                    if (tvSizeAction != -1)
                    {
                        // _NewValue is copied into _Value before the write in every case, delete
                        // included, so _Value mirrors the edit. The record also gets this object's
                        // SqlFactory to run against.
                        _TvSize._Value = _TvSize._NewValue;
                        _TvSize.SqlFactory = SqlFactory;
                        switch (tvSizeAction)
                        {
                            case 0:
                                _TvSize.Insert();
                                _TvSize._IsNew = false;
                                break;
                            case 1:
                                _TvSize.Delete();
                                // After a delete the record counts as new again, so entering a
                                // value later leads to an insert rather than an update.
                                _TvSize._IsNew = true;
                                break;
                            case 2:
                                _TvSize.Update();
                                _TvSize._IsNew = false;
                                break;
                        }
                        // Clearing _HasChanged marks the edit as saved, so a second SaveData with
                        // no new edits leaves this record's code at -1.
                        _TvSize._HasChanged = false;
                    }
                    if (tvResWidthAction != -1)
                    {
                        _TvResWidth._Value = _TvResWidth._NewValue;
                        _TvResWidth.SqlFactory = SqlFactory;
                        switch (tvResWidthAction)
                        {
                            case 0:
                                _TvResWidth.Insert();
                                _TvResWidth._IsNew = false;
                                break;
                            case 1:
                                _TvResWidth.Delete();
                                _TvResWidth._IsNew = true;
                                break;
                            case 2:
                                _TvResWidth.Update();
                                _TvResWidth._IsNew = false;
                                break;
                        }
                        _TvResWidth._HasChanged = false;
                    }
                    if (tvResHeightAction != -1)
                    {
                        _TvResHeight._Value = _TvResHeight._NewValue;
                        _TvResHeight.SqlFactory = SqlFactory;
                        switch (tvResHeightAction)
                        {
                            case 0:
                                _TvResHeight.Insert();
                                _TvResHeight._IsNew = false;
                                break;
                            case 1:
                                _TvResHeight.Delete();
                                _TvResHeight._IsNew = true;
                                break;
                            case 2:
                                _TvResHeight.Update();
                                _TvResHeight._IsNew = false;
                                break;
                        }
                        _TvResHeight._HasChanged = false;
                    }
                }

                // hasChanges is true when at least one record had a code other than -1; reaching
                // this point means every write above ran without throwing.
                if (hasChanges)
                {
                    // The JSON reads _Value from all three records, so each must be non-null here,
                    // as it is after LoadDataAsync has finished. The resulting string is stored
                    // through UpdateJsonData, keyed by _ID.
                    String jsonData = JsonHelper.Serialize(new TvAdvisorDeviceDataJson()
                    {
                        size = _TvSize._Value,
                        width = _TvResWidth._Value,
                        height = _TvResHeight._Value
                    });
                    TvAdvisorGroup_Ex.UpdateJsonData(SqlFactory,
                        jsonData, _ID);
                    // Called without await and its return value is discarded; true and
                    // _Environment are passed straight through.
                    new MyServices().UpdatePositionsLastSyncTimestampFromTvAdvisorAsync(_ID.ToString(), true, _Environment);
                }

                return "OK";
            }
            catch
            {
                return "FAILED";
            }
        }
    }
    /// <summary>
    /// Carrier for the three setting values that SaveData and CreateTvGroup fill from record _Value
    /// strings and hand to JsonHelper.Serialize. It holds no other state.
    /// </summary>
    public class TvAdvisorDeviceDataJson : INotifyPropertyChanged
    {
        #region Event
        public event PropertyChangedEventHandler PropertyChanged;
        public void SendPropertyChanged(String propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion Event

        private String _p_size;
        public String size
        {
            get { return _p_size; }
            set
            {
                _p_size = value;
                SendPropertyChanged("size");
            }
        }

        private String _p_height;
        public String height
        {
            get { return _p_height; }
            set
            {
                _p_height = value;
                SendPropertyChanged("height");
            }
        }

        private String _p_width;
        public String width
        {
            get { return _p_width; }
            set
            {
                _p_width = value;
                SendPropertyChanged("width");
            }
        }
    }
}

/*
 * Loads, edits and saves the display data of one device entry under a PlayMe, and reads and writes
 * PlayMeDevice rows. LoadDataAsync finds the parent PlayMe and two lists of app data items. One
 * list is keyed by this entry and the other by its device. From these it fills four entry-level
 * slots and four device-level "_dd" slots, each notifying on change. SaveData writes back only the
 * four entry-level slots, choosing insert, update or delete from each item's _IsNew and
 * _HasChanged flags, and it needs _MyPlayMe, which is set during the load. The static finders
 * build a throwaway sample instance that carries the SqlFactory and the key, then hand a SQL
 * string, a parameter builder and a row reader to the base class's Select methods.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Xml.Serialization;
using System.Data;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using System.Collections.Generic;
using PersistentLib;
using BririLor.Helpers;
using System.Threading.Tasks;
using System.Drawing;

namespace BririLor
{
    /// <summary>
    /// The state properties added below carry [XmlIgnore], so XmlSerializer skips them; _DeviceName
    /// and _DeviceCode have no such attribute.
    /// </summary>
    [Serializable]
    public class PlayMeDevice_Ex : PlayMeDevice
    {
        /// <summary>
        /// Backing field for an edit flag. The setter raises a change notification on every
        /// assignment, even when the value is the same.
        /// </summary>
        private bool _p_HasChanged = false;
        [XmlIgnore]
        public bool _HasChanged
        {
            get { return _p_HasChanged; }
            set
            {
                _p_HasChanged = value;
                SendPropertyChanged("_HasChanged");
            }
        }

        /// <summary>
        /// Manages internal changes. Used to give INotification a hint on what's 
        /// going on
        /// </summary>
        private bool _p_LoadingData = false;
        [XmlIgnore]
        public bool _LoadingData
        {
            get { return _p_LoadingData; }
            set
            {
                _p_LoadingData = value;
                SendPropertyChanged("_LoadingData");
            }
        }

        /// <summary>
        /// Parent PlayMe, set inside LoadDataAsync. SaveData (when something was written),
        /// DeleteButtonIcon and DeleteMediaFile all dereference it, so while it is null their
        /// exception is caught and they return false.
        /// </summary>
        private PlayMe_Ex _p_MyPlayMe = null;
        [XmlIgnore]
        public PlayMe_Ex _MyPlayMe
        {
            get { return _p_MyPlayMe; }
            set
            {
                _p_MyPlayMe = value;
                SendPropertyChanged("_MyPlayMe");
            }
        }

        /// <summary>
        /// Rows keyed by this entry's _ID under the PlayMe's _ID fill the entry-level slots. Rows
        /// keyed by _DeviceID under the PlayMe's _AppID fill the _dd slots. Because the method is
        /// async void, callers cannot await it, and _LoadingData returning to false is the only
        /// sign that it has ended. A missing PlayMe, or a null _ID or _DeviceID, makes the
        /// background block throw, which leads to the early return.
        /// </summary>
        public async void LoadDataAsync(Guid PlayMeID)
        {
            // The database lookups run on a pool thread. Any failure yields an empty outer list,
            // so the method returns after the await and the properties stay as they were.
            Task<List<List<PmAppData_Ex>>> t = Task<List<List<PmAppData_Ex>>>.Factory.StartNew(() =>
            {
                try
                {
                    // Assigned on the pool thread, so its change notification is raised from that
                    // thread. It stays set even if one of the lookups below then throws.
                    _MyPlayMe = PlayMe_Ex.Find(SqlFactory, PlayMeID);

                    List<PmAppData_Ex> playMeDeviceData = PmAppData_Ex.FindByAppPacketObjects(SqlFactory, _MyPlayMe._ID.Value, _ID.Value, false);
                    List<PmAppData_Ex> deviceDataList = PmAppData_Ex.FindByAppPacketObjects(SqlFactory, _MyPlayMe._AppID.Value, _DeviceID.Value, false);

                    List<List<PmAppData_Ex>> result = new List<List<PmAppData_Ex>>();
                    // MUSIC_FILES items are dropped from both lists, so no slot can ever hold one.
                    // Index 0 holds the entry-level list and index 1 the device-level list, and
                    // the code after the await depends on that order.
                    result.Add(playMeDeviceData.FindAll(delegate(PmAppData_Ex i) { return i._Type != PlayMe_Ex.DataObjectType.MUSIC_FILES; }));
                    result.Add(deviceDataList.FindAll(delegate(PmAppData_Ex i) { return i._Type != PlayMe_Ex.DataObjectType.MUSIC_FILES; }));
                    return result;
                }
                catch
                {
                    return new List<List<PmAppData_Ex>>();
                }
            });
            _LoadingData = true;
            try
            {
                List<List<PmAppData_Ex>> result = await t;
                // The try block always adds exactly two lists, so a count below two means the
                // catch ran. The finally still clears _LoadingData on this early return.
                if (result.Count < 2)
                    return;
                List<PmAppData_Ex> playMeDeviceData = result[0];
                List<PmAppData_Ex> deviceDataList = result[1];

                // List.Find returns the first match or null. If several items share a type, only
                // the first in list order fills the slot.
                _Description = playMeDeviceData.Find(delegate(PmAppData_Ex i)
                { return i._Type == PlayMe_Ex.DataObjectType.DESCRIPTION; });

                _ButtonIcon = playMeDeviceData.Find(delegate(PmAppData_Ex i)
                { return i._Type == PlayMe_Ex.DataObjectType.BUTTON_ICON; });

                _ButtonText = playMeDeviceData.Find(delegate(PmAppData_Ex i)
                { return i._Type == PlayMe_Ex.DataObjectType.BUTTON_TEXT; });

                // Video and image share one slot, and whichever of the two comes first in the list
                // wins.
                _MediaFile = playMeDeviceData.Find(delegate(PmAppData_Ex i) 
                { return (i._Type == PlayMe_Ex.DataObjectType.MEDIA_VIDEO || i._Type == PlayMe_Ex.DataObjectType.MEDIA_IMAGE); });

                // A missing description becomes an unsaved placeholder with _IsNew true and _Value
                // null. Its _AppContentID and _AppObjectID are the same two IDs passed to the
                // first lookup. Nothing is written to the database here. SaveData inserts the
                // placeholder only after an edit sets _HasChanged and a non-null _NewValue.
                if (_Description == null)
                {
                    _Description = new PmAppData_Ex();
                    _Description._ID = Guid.NewGuid();
                    _Description._AppContentID = _MyPlayMe._ID;
                        _Description._Type = PlayMe_Ex.DataObjectType.DESCRIPTION;
                        _Description._Value = null;
                        _Description._AppObjectID = _ID;
                        _Description._IsFile = false;
                        _Description._Name = PlayMe_Ex.DataObjectType.DESCRIPTION;
                        _Description._Hash = null;
                        _Description._No = null;
                        _Description._IsPacketMedia = false;
                        _Description._IsNew = true;

                }

                // Button text gets the same placeholder. Button icon and media file get none, so
                // they stay null when absent and SaveData skips them.
                if (_ButtonText == null)
                {
                    _ButtonText = new PmAppData_Ex();
                    _ButtonText._ID = Guid.NewGuid();
                    _ButtonText._AppContentID = _MyPlayMe._ID;
                        _ButtonText._Type = PlayMe_Ex.DataObjectType.BUTTON_TEXT;
                        _ButtonText._Value = null;
                        _ButtonText._AppObjectID = _ID;
                        _ButtonText._IsFile = false;
                        _ButtonText._Name = PlayMe_Ex.DataObjectType.BUTTON_TEXT;
                        _ButtonText._Hash = null;
                        _ButtonText._No = null;
                        _ButtonText._IsPacketMedia = false;
                        _ButtonText._IsNew = true;   
                }

                // The device-level slots never get placeholders, so any of them may be null after
                // the load.
                _Description_dd = deviceDataList.Find(delegate(PmAppData_Ex i)
                { return i._Type == PlayMe_Ex.DataObjectType.DESCRIPTION; });

                _ButtonIcon_dd = deviceDataList.Find(delegate(PmAppData_Ex i)
                { return i._Type == PlayMe_Ex.DataObjectType.BUTTON_ICON; });

                _ButtonText_dd = deviceDataList.Find(delegate(PmAppData_Ex i)
                { return i._Type == PlayMe_Ex.DataObjectType.BUTTON_TEXT; });

                _MediaFile_dd = deviceDataList.Find(delegate(PmAppData_Ex i)
                { return (i._Type == PlayMe_Ex.DataObjectType.MEDIA_VIDEO || i._Type == PlayMe_Ex.DataObjectType.MEDIA_IMAGE); });

            }
            finally
            {
                _LoadingData = false;
            }
         }

        /// <summary>
        /// The four _dd slots hold device-level items from the second lookup. SaveData never writes
        /// them.
        /// </summary>
        private PmAppData_Ex _p_Description_dd = null;
        [XmlIgnore]
        public PmAppData_Ex _Description_dd
        {
            get { return _p_Description_dd; }
            set
            {
                _p_Description_dd = value;
                SendPropertyChanged("_Description_dd");
            }
        }

        private PmAppData_Ex _p_ButtonIcon_dd = null;
        [XmlIgnore]
        public PmAppData_Ex _ButtonIcon_dd
        {
            get { return _p_ButtonIcon_dd; }
            set
            {
                _p_ButtonIcon_dd = value;
                SendPropertyChanged("_ButtonIcon_dd");
            }
        }

        private PmAppData_Ex _p_ButtonText_dd = null;
        [XmlIgnore]
        public PmAppData_Ex _ButtonText_dd
        {
            get { return _p_ButtonText_dd; }
            set
            {
                _p_ButtonText_dd = value;
                SendPropertyChanged("_ButtonText_dd");
            }
        }

        private PmAppData_Ex _p_MediaFile_dd = null;
        [XmlIgnore]
        public PmAppData_Ex _MediaFile_dd
        {
            get { return _p_MediaFile_dd; }
            set
            {
                _p_MediaFile_dd = value;
                SendPropertyChanged("_MediaFile_dd");
            }
        }

        /// <summary>
        /// The four entry-level slots, Description, ButtonIcon, ButtonText and MediaFile, are the
        /// ones that SaveData persists.
        /// </summary>
        private PmAppData_Ex _p_Description = null;
        [XmlIgnore]
        public PmAppData_Ex _Description
        {
            get { return _p_Description; }
            set
            {
                _p_Description = value;
                SendPropertyChanged("_Description");
            }
        }

        private PmAppData_Ex _p_ButtonIcon = null;
        [XmlIgnore]
        public PmAppData_Ex _ButtonIcon
        {
            get { return _p_ButtonIcon; }
            set
            {
                _p_ButtonIcon = value;
                SendPropertyChanged("_ButtonIcon");
            }
        }

        private PmAppData_Ex _p_ButtonText = null;
        [XmlIgnore]
        public PmAppData_Ex _ButtonText
        {
            get { return _p_ButtonText; }
            set
            {
                _p_ButtonText = value;
                SendPropertyChanged("_ButtonText");
            }
        }

        private PmAppData_Ex _p_MediaFile = null;
        [XmlIgnore]
        public PmAppData_Ex _MediaFile
        {
            get { return _p_MediaFile; }
            set
            {
                _p_MediaFile = value;
                SendPropertyChanged("_MediaFile");
            }
        }

        /// <summary>
        /// Downloads the item's blob by container, container name and storage path, then decodes it
        /// with System.Drawing. It returns "ok" for a square image and "dimensions" otherwise; for
        /// example, 64x64 gives "ok" and 64x32 gives "dimensions". Any exception in the download or
        /// the decode, including one caused by a null argument, gives "failed". The method uses no
        /// instance state.
        /// </summary>
        public string CheckIconDimensions (LibraryMedia_Ex file)
        {
            try 
            {
                AzureStorageHelper helper = new AzureStorageHelper();
                Byte[] picture = helper.GetBlob(file._MyContainer, file._ContainerName, file._StoragePath);

                using (Stream mystream = new MemoryStream(picture))
                {
                    // Height and Width are read inside the using block, while the stream that
                    // Image.FromStream decoded from is still open.
                    Image image = Image.FromStream(mystream);
                    
                    if (image.Height == image.Width) 
                        return "ok";
                    
                    return "dimensions";   
                }                
            }
            catch
            {   
                return "failed";
            }
        }

        /// <summary>
        /// This flag is only stored and announced here; no shown method sets it.
        /// </summary>
        private bool _p_SavingData = false;
        [XmlIgnore]
        public bool _SavingData
        {
            get { return _p_SavingData; }
            set
            {
                _p_SavingData = value;
                SendPropertyChanged("_SavingData");
            }
        }

        /// <summary>
        /// Slots are processed in a fixed order: Description, MediaFile, ButtonIcon, ButtonText.
        /// The method returns true whenever no exception occurs, even if nothing was written. On an
        /// exception it returns false; slots handled before the failure stay written with their
        /// flags reset, and later slots are untouched. For example, a ButtonText placeholder edited
        /// to "Play" is inserted, marked not new, and the parent timestamp is then updated.
        /// </summary>
        public bool SaveData()
        {
            try
            {
                bool hasUpdatedContent = false;

                #region Description
                if (_Description != null)
                {
                    // A new text item is written only once edited. Its _NewValue is copied into
                    // _Value; if non-null the row is inserted and marked not new, and if null
                    // Delete is called and the item stays new. An untouched placeholder never
                    // reaches the database.
                    if (_Description._IsNew && _Description._HasChanged)
                    {
                        _Description._Value = _Description._NewValue;
                        _Description.SqlFactory = SqlFactory;

                        if (_Description._Value != null)
                        {
                            _Description.Insert();
                            _Description._IsNew = false;
                        }
                        else
                        {
                            _Description.Delete();
                            _Description._IsNew = true;
                        }

                        _Description._HasChanged = false;
                        hasUpdatedContent = true;
                    }
                    else if (_Description._HasChanged)
                    {
                        // An existing edited item is updated when its new value is non-null. When
                        // the value is null it is deleted and flagged _IsNew again, so a later
                        // non-null edit goes through the insert branch.
                        _Description._Value = _Description._NewValue;
                        _Description.SqlFactory = SqlFactory;

                        if (_Description._Value != null)
                        {
                            _Description.Update();
                            _Description._IsNew = false;
                        }
                        else
                        {
                            _Description.Delete();
                            _Description._IsNew = true;
                        }

                        _Description._HasChanged = false;
                        hasUpdatedContent = true;
                    }
                }
                #endregion

                #region _MediaFile
                // Unlike the text slots, media is inserted whenever _IsNew is set, with no
                // _HasChanged check and no _NewValue copy. Its fields are written as they stand.
                if (_MediaFile != null)
                {
                    if (_MediaFile._IsNew)
                    {
                        _MediaFile.SqlFactory = SqlFactory;
                        _MediaFile.Insert();
                        _MediaFile._HasChanged = false;
                        _MediaFile._IsNew = false;
                        hasUpdatedContent = true;
                    }
                    else if (_MediaFile._HasChanged)
                    {
                        _MediaFile.SqlFactory = SqlFactory;
                        _MediaFile.Update();
                        _MediaFile._HasChanged = false;
                        _MediaFile._IsNew = false;
                        hasUpdatedContent = true;
                    }
                }
                #endregion

                #region ButtonIcon
                // The button icon follows the same rule as the media file: insert when new, update
                // when changed.
                if (_ButtonIcon != null)
                {
                    if (_ButtonIcon._IsNew)
                    {
                        _ButtonIcon.SqlFactory = SqlFactory;
                        _ButtonIcon.Insert();
                        _ButtonIcon._HasChanged = false;
                        _ButtonIcon._IsNew = false;
                        hasUpdatedContent = true;
                    }
                    else if (_ButtonIcon._HasChanged)
                    {
                        _ButtonIcon.SqlFactory = SqlFactory;
                        _ButtonIcon.Update();
                        _ButtonIcon._HasChanged = false;
                        _ButtonIcon._IsNew = false;
                        hasUpdatedContent = true;
                    }
                }
                #endregion

                #region ButtonText
                if (_ButtonText != null)
                {
                    // Button text follows the same insert, update or delete rules as Description.
                    if (_ButtonText._IsNew && _ButtonText._HasChanged)
                    {
                        _ButtonText._Value = _ButtonText._NewValue;
                        _ButtonText.SqlFactory = SqlFactory;

                        if (_ButtonText._Value != null)
                        {
                            _ButtonText.Insert();
                            _ButtonText._IsNew = false;
                        }
                        else
                        {
                            _ButtonText.Delete();
                            _ButtonText._IsNew = true;
                        }

                        _ButtonText._HasChanged = false;
                        hasUpdatedContent = true;
                    }
                    else if (_ButtonText._HasChanged)
                    {
                        _ButtonText._Value = _ButtonText._NewValue;
                        _ButtonText.SqlFactory = SqlFactory;

                        if (_ButtonText._Value != null)
                        {
                            _ButtonText.Update();
                            _ButtonText._IsNew = false;
                        }
                        else
                        {
                            _ButtonText.Delete();
                            _ButtonText._IsNew = true;
                        }

                        _ButtonText._HasChanged = false;
                        hasUpdatedContent = true;
                    }
                }
                #endregion

                // The parent's timestamp is touched once, and only when at least one slot was
                // written in this call.
                if (hasUpdatedContent)
                    _MyPlayMe.UpdateLastChangeTimestamp();

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// This flag is only stored and announced here; no shown method sets it.
        /// </summary>
        private bool _p_RevertingData = false;
        [XmlIgnore]
        public bool _RevertingData
        {
            get { return _p_RevertingData; }
            set
            {
                _p_RevertingData = value;
                SendPropertyChanged("_RevertingData");
            }
        }

        private bool _p_DeletingButtonIcon = false;
        [XmlIgnore]
        public bool _DeletingButtonIcon
        {
            get { return _p_DeletingButtonIcon; }
            set
            {
                _p_DeletingButtonIcon = value;
                SendPropertyChanged("_DeletingButtonIcon");
            }
        }

        /// <summary>
        /// Deletes the current icon row, then touches the parent timestamp. A null _ButtonIcon or
        /// _MyPlayMe ends in the catch and returns false. The slot keeps its reference and flags
        /// afterwards.
        /// </summary>
        public bool DeleteButtonIcon()
        {
            try
            {
                _ButtonIcon.Delete();
                _MyPlayMe.UpdateLastChangeTimestamp();
                return true;
            }
            catch
            {
                return false;
            }
        }

        private bool _p_DeletingMediaFile = false;
        [XmlIgnore]
        public bool _DeletingMediaFile
        {
            get { return _p_DeletingMediaFile; }
            set
            {
                _p_DeletingMediaFile = value;
                SendPropertyChanged("_DeletingMediaFile");
            }
        }

        /// <summary>
        /// Deletes the current media row, then touches the parent timestamp. A null _MediaFile or
        /// _MyPlayMe ends in the catch and returns false.
        /// </summary>
        public bool DeleteMediaFile()
        {
            try
            {
                _MediaFile.Delete();
                _MyPlayMe.UpdateLastChangeTimestamp();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Holds Device.Name. Among the finders here, only FindByPlayMe reads it (through
        /// ReadReader), so entries from the other finders leave it null. Unlike the flag
        /// properties, the setter also raises SendPropertyChanging with the incoming value before
        /// storing it.
        /// </summary>
        protected string _p_devicename;
        public virtual string _DeviceName
        {
            get
            {
                return this._p_devicename;
            }
            set
            {
                this.SendPropertyChanging("_DeviceName", value);
                this._p_devicename = ((string)(value));
                this.SendPropertyChanged("_DeviceName");
            }
        }
        /// <summary>
        /// Holds Device.Code and is filled under the same conditions as _DeviceName.
        /// </summary>
        protected string _p_devicecode;
        public virtual string _DeviceCode
        {
            get
            {
                return this._p_devicecode;
            }
            set
            {
                this.SendPropertyChanging("_DeviceCode", value);
                this._p_devicecode = ((string)(value));
                this.SendPropertyChanged("_DeviceCode");
            }
        }

        /// <summary>
        /// Returns _ID, the same column that the pk clause used by Update and Delete filters on.
        /// </summary>
        public override object RowID
        {
            get
            {
                return _ID;
            }
        }

        #region Events

        /// <summary>
        /// These instance events are raised by Update and Delete around the base call. Each handler
        /// is invoked with no arguments, and the null checks skip the call when there are no
        /// subscribers.
        /// </summary>
        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;
        #endregion

        #region Extra Values
        /// <summary>
        /// The unfiltered query has no parameters, so this method sets nothing.
        /// </summary>
        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {
        }

        #endregion
        #region SelectAll
        /// <summary>
        /// The column order ID, PlayMeID, DeviceID, No matches indexes 0 to 3 in ParseRow_ALL and
        /// ReadReader_ALL. Reordering the select list means changing both readers.
        /// </summary>
        private static string SelectAll = "Select PlayMeDevice.ID, PlayMeDevice.PlayMeID, PlayMeDevice.DeviceID, PlayMeDevice.No " +
"from PlayMeDevice ";

        /// <summary>
        /// The sample instance only carries the SqlFactory. BuildParams_ supplies an empty
        /// parameter list, and rows are read by position.
        /// </summary>
        public static List<PlayMeDevice_Ex> FindAll(ISqlFactory sf)
        {
            PlayMeDevice_Ex sample = new PlayMeDevice_Ex();
            sample.SqlFactory = sf;

            List<PlayMeDevice_Ex> result = sample.SelectList<PlayMeDevice_Ex>(SelectAll, new ParamsBuilder(sample.BuildParams_), ReadReader_ALL);
            return result;
        }

        /// <summary>
        /// Maps columns by position into the item passed in, which must be a PlayMeDevice_Ex.
        /// </summary>
        private static void ParseRow_ALL(PersistentObject item, DataRow row)
        {
            ((PlayMeDevice_Ex)item)._ID = (System.Guid?)GetRowValue(row, 0);
            ((PlayMeDevice_Ex)item)._PlayMeID = (System.Guid?)GetRowValue(row, 1);
            ((PlayMeDevice_Ex)item)._DeviceID = (System.Guid?)GetRowValue(row, 2);
            ((PlayMeDevice_Ex)item)._No = (int?)GetRowValue(row, 3);
        }

        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            ((PlayMeDevice_Ex)item)._ID = ((System.Guid?)(reader.GetField(0)));
            ((PlayMeDevice_Ex)item)._PlayMeID = ((System.Guid?)(reader.GetField(1)));
            ((PlayMeDevice_Ex)item)._DeviceID = ((System.Guid?)(reader.GetField(2)));
            ((PlayMeDevice_Ex)item)._No = ((int?)(reader.GetField(3)));
        }

        #endregion

        #region Select By ID
        /// <summary>
        /// Uses the same column order as SelectAll, so the positional ReadReader_ALL fits it.
        /// </summary>
        private static string SelectBy_ID = "Select PlayMeDevice.ID, PlayMeDevice.PlayMeID, PlayMeDevice.DeviceID, PlayMeDevice.No " +
"from PlayMeDevice where ID = @ID ";

        public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@ID", _ID);
        }

        /// <summary>
        /// _ID is set on the sample before BuildParams__ID runs, because that builder reads the
        /// value from the sample.
        /// </summary>
        public static PlayMeDevice_Ex Find(ISqlFactory sf, Guid id)
        {
            PlayMeDevice_Ex sample = new PlayMeDevice_Ex();
            sample.SqlFactory = sf;
            sample._ID = id;

            PlayMeDevice_Ex result = sample.SelectSingleRow<PlayMeDevice_Ex>(SelectBy_ID, new ParamsBuilder(sample.BuildParams__ID), ReadReader_ALL);
            return result;
        }

        #endregion

        #region Select By PlayMeID
        /// <summary>
        /// This query also returns DeviceName and DeviceCode from the joined Device row. It is read
        /// with ReadReader, by column name.
        /// </summary>
        private static string SelectBy_PlayMeID = "Select PlayMeDevice.*, Device.Name as DeviceName, Device.Code as DeviceCode\r\n" +
"                        From PlayMeDevice join Device on Device.ID=PlayMeDevice.DeviceID where PlayMeDevice.PlayMeID=@PlayMeID";

        public virtual void UpdateParams__PlayMeID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@PlayMeID", _PlayMeID);
        }

        /// <summary>
        /// Uses the instance ReadReader instead of ReadReader_ALL, because the query returns
        /// PlayMeDevice.* plus two aliased columns that are read by name. Being an inner join, it
        /// leaves out entries whose DeviceID matches no Device row.
        /// </summary>
        public static List<PlayMeDevice_Ex> FindByPlayMe(ISqlFactory sf, Guid playmeid)
        {
            PlayMeDevice_Ex sample = new PlayMeDevice_Ex();
            sample.SqlFactory = sf;
            sample._PlayMeID = playmeid;

            List<PlayMeDevice_Ex> result = sample.SelectList<PlayMeDevice_Ex>(SelectBy_PlayMeID, new ParamsBuilder(sample.BuildParams__PlayMeID), sample.ReadReader);
            return result;
        }

        /// <summary>
        /// After the base parameters, adds two NVarChar parameters whose SourceColumn names the
        /// joined aliases DeviceName and DeviceCode.
        /// </summary>
        public override void BuildDataParams()
        {
            base.BuildDataParams();

            IDbDataParameter p_DeviceName = SqlFactory.CreateParam("@DeviceName", SqlDbType.NVarChar);
            p_DeviceName.SourceColumn = "DeviceName";
            DataParams.Add("@DeviceName", p_DeviceName);

            IDbDataParameter p_DeviceCode = SqlFactory.CreateParam("@DeviceCode", SqlDbType.NVarChar);
            p_DeviceCode.SourceColumn = "DeviceCode";
            DataParams.Add("@DeviceCode", p_DeviceCode);
        }

        /// <summary>
        /// After the base values, copies _DeviceName and _DeviceCode into the parameters created in
        /// BuildDataParams.
        /// </summary>
        public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
            base.UpdateDataParameters(paramlist);

            SetParameterValue(paramlist, "@DeviceName", _DeviceName);
            SetParameterValue(paramlist, "@DeviceCode", _DeviceCode);
        }

        /// <summary>
        /// Reads the two joined columns by name after the base row parsing, so a row without them
        /// depends on how GetRowValue treats a missing column.
        /// </summary>
        public override void ParseRow(DataRow row)
        {
            base.ParseRow(row);

            _DeviceName = (string)GetRowValue(row, "DeviceName");
            _DeviceCode = (string)GetRowValue(row, "DeviceCode");
        }

        /// <summary>
        /// Fills the item passed in, not this instance, which is why the sample's method can act as
        /// the row callback for every row FindByPlayMe returns.
        /// </summary>
        public override void ReadReader(PersistentObject item, ReaderWrapper reader)
        {
            base.ReadReader(item, reader);

            ((PlayMeDevice_Ex)item)._DeviceName = ((string)(reader.GetField("DEVICENAME")));
            ((PlayMeDevice_Ex)item)._DeviceCode = ((string)(reader.GetField("DEVICECODE")));
        }


        /// <summary>
        /// Returns an empty list for the unfiltered SelectAll query.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams_()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();

            return paramlist;
        }


        /// <summary>
        /// Builds one UniqueIdentifier parameter from this instance's _ID, which the caller must
        /// set first.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams__ID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter p_ID = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            SetParameterValue(p_ID, _ID);
            paramlist.Add(p_ID);

            return paramlist;
        }

        /// <summary>
        /// Builds one UniqueIdentifier parameter from _PlayMeID. Both FindByPlayMe and
        /// DeleteByPlayMe rely on it.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams__PlayMeID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter p_PlayMeID = SqlFactory.CreateParam("@PlayMeID", SqlDbType.UniqueIdentifier);
            SetParameterValue(p_PlayMeID, _PlayMeID);
            paramlist.Add(p_PlayMeID);

            return paramlist;
        }

        #endregion

        #region Select By DeviceID
        /// <summary>
        /// Select * is read by ReadReader_ALL by position, so this relies on ID, PlayMeID, DeviceID
        /// and No being the table's first four columns in that order.
        /// </summary>
        private static string SelectBy_DeviceID = "Select * From PlayMeDevice where DeviceID=@DeviceID";

        public virtual void UpdateParams__DeviceID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@DeviceID", _DeviceID);
        }

        /// <summary>
        /// _DeviceID is set on the sample before BuildParams__DeviceID reads it.
        /// </summary>
        public static List<PlayMeDevice_Ex> FindByDevice(ISqlFactory sf, Guid deviceid)
        {
            PlayMeDevice_Ex sample = new PlayMeDevice_Ex();
            sample.SqlFactory = sf;
            sample._DeviceID = deviceid;

            List<PlayMeDevice_Ex> result = sample.SelectList<PlayMeDevice_Ex>(SelectBy_DeviceID, new ParamsBuilder(sample.BuildParams__DeviceID), ReadReader_ALL);
            return result;
        }


        public virtual List<IDbDataParameter> BuildParams__DeviceID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter p_DeviceID = SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
            SetParameterValue(p_DeviceID, _DeviceID);
            paramlist.Add(p_DeviceID);

            return paramlist;
        }

        #endregion

        #region Update
        /// <summary>
        /// This WHERE fragment on ID is shared by Update and Delete.
        /// </summary>
        private static string pk = "ID = @ID ";                
        /// <summary>
        /// Raises On_Updating before the base update and On_Updated after it. If the base call
        /// throws, On_Updated is not raised. Returns the count that the base call reports.
        /// </summary>
        public override int Update()
        {
            if (On_Updating != null)
            {
                On_Updating();
            }
            int updateCount = base.Update(null, pk);
            if (On_Updated != null)
            {
                On_Updated();
            }
            return updateCount;
        }
        #endregion

        #region Delete
        /// <summary>
        /// Raises On_Deleting before the base delete and On_Deleted after it. A throw in the base
        /// call skips On_Deleted.
        /// </summary>
        public override int Delete()
        {
            if (On_Deleting != null)
            {
                On_Deleting();
            }
            int updateCount = base.Delete(pk);
            if (On_Deleted != null)
            {
                On_Deleted();
            }
            return updateCount;
        }
        #endregion


        #region Extra Functions


        /// <summary>
        /// This is a DELETE statement that removes every PlayMeDevice row whose PlayMeID matches.
        /// It is run through SelectSingleRow with the PlayMeID parameter builder.
        /// </summary>
        private static string SelectBy_Update = "Delete PlayMeDevice where PlayMeID=@PlayMeID";
        public static PlayMeDevice_Ex DeleteByPlayMe(ISqlFactory sf,Guid playmeid)
        {
            PlayMeDevice_Ex sample = new PlayMeDevice_Ex();
            sample.SqlFactory = sf;
            sample._PlayMeID = playmeid;

            PlayMeDevice_Ex result = sample.SelectSingleRow<PlayMeDevice_Ex>(SelectBy_Update, new ParamsBuilder(sample.BuildParams__PlayMeID), ReadReader_ALL);
            return result;
        }


        #endregion
    }
}

/*
 * Adds view-model state and editing to one Ralleria packet record. Each setter below raises
 * SendPropertyChanged, so a bound UI follows every assignment. Setting _SelectedDevice or
 * _SelectedMusicCateg clears the old data and starts a background load, and that load's result is
 * kept only if the same item is still selected when it ends. The edit methods work on PmAppData_Ex
 * and PmAppBtnIcon_Ex rows through this packet's SqlFactory: they add, renumber and remove
 * devices, save and remove songs, and remove the button icon. After a change they call
 * UpdateLastChangeTimestamp so that the devices resync. The static finders at the end fill a
 * search instance and bind its fields as SQL parameters.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;

using PersistentLib;
using BririLor;

namespace QuameVio
{
    /// <summary>
    /// A Ralleria packet: songs by music category for its devices, in order, each device with an
    /// icon. The music categories are the company's (PlayMeCateg). The devices are PmAppData rows
    /// of the packet whose object ID is the packet ID and whose value is the device ID; a device's
    /// icon is a row whose object ID is that device row's ID. A category's songs and icon are rows
    /// whose object ID is the category ID.
    /// </summary>
    [Serializable()]
    public class Ralleria_Ex : Ralleria, IComparable<Ralleria_Ex>
    {
        /// <summary>
        /// Passed as the environment argument of the sync call in UpdateLastChangeTimestamp. Like
        /// the other XmlIgnore members, it is skipped by XML serialization.
        /// </summary>
        [XmlIgnore]
        public string _Environment { get; set; }

        private ObservableCollection<LibraryMedia_Ex> _p_Library;
        [XmlIgnore]
        public ObservableCollection<LibraryMedia_Ex> _Library
        {
            get { return _p_Library; }
            // Like every setter below, this raises the notification on each assignment, even when
            // the new value equals the old one.
            set
            {
                _p_Library = value;
                SendPropertyChanged("_Library");
            }
        }

        private RalleriaSpace _p_ralleriaSpace;
        [XmlIgnore]
        public RalleriaSpace ralleriaSpace
        {
            get { return _p_ralleriaSpace; }
            set
            {
                _p_ralleriaSpace = value;
                SendPropertyChanged("ralleriaSpace");
            }
        }

        /// <summary>
        /// Tells the devices showing this packet to sync.
        /// </summary>
        public bool UpdateLastChangeTimestamp()
        {
            try
            {
                // A new service proxy is built on every call.
                BririLor.MyServices.MyServices ws = new BririLor.MyServices.MyServices();
                // Nothing here waits for this call, so true means only that it was issued without
                // throwing. A later failure of the service call is not seen here.
                ws.UpdatePositionsLastSyncTimestampFromAppPacketAsync(this._ID.ToString(), _Environment);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// One flag is shared by LoadDataAsync, LoadDeviceIconAsync and LoadMusicCategDataAsync.
        /// Each sets it while it waits and clears it when it ends, so with overlapping loads it
        /// turns false as soon as the first one ends.
        /// </summary>
        private bool _p_LoadingData;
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
        /// Loads the packet's devices in _No order and its button icon (the packet's own, else the
        /// app default). A failed query leaves both as they were.
        /// </summary>
        public async void LoadDataAsync()
        {
            // Written inside the background task and read only after the await, which orders the
            // write before the read.
            PmAppBtnIcon_Ex buttonIcon = null;

            // The queries run on a thread-pool thread. Any exception in them becomes a null list,
            // which the code below treats as "keep the old data".
            Task<List<PmAppData_Ex>> task = Task<List<PmAppData_Ex>>.Factory.StartNew(() =>
            {
                try
                {
                    buttonIcon = PmAppBtnIcon_Ex.FindByAppPacket(SqlFactory, _ID.Value);
                    if (buttonIcon == null)
                        buttonIcon = PmAppBtnIcon_Ex.FindByAppDefault(SqlFactory, _AppID.Value);

                    // The Where keeps only DEVICE rows whose object ID is the packet ID, dropping
                    // rows that hang off a device, such as its icon. _No then sets the display
                    // order.
                    return PmAppData_Ex.FindByAppPacket(SqlFactory, _ID.Value).Where(i => i._Type == DataObjectType.DEVICE && i._AppObjectID == _ID).OrderBy(i => i._No).ToList();
                }
                catch
                {
                    return null;
                }
            });

            // Set after the task has already started. The finally block clears it even when the
            // await throws.
            _LoadingData = true;
            try
            {
                List<PmAppData_Ex> devices = await task;
                if (devices != null)
                {
                    // A new collection is assigned rather than the old one refilled, so the
                    // setter's notification makes bound lists rebind.
                    _MyDevices = new ObservableCollection<PmAppData_Ex>(devices);
                    _ButtonIcon = buttonIcon;
                    if (_ButtonIcon != null)
                    {
                        // Raised explicitly so that views bound to the icon's blob and company
                        // fields read the new row's values.
                        _ButtonIcon.SendPropertyChanged("_Blob");
                        _ButtonIcon.SendPropertyChanged("_CompanyID");
                    }
                }
            }
            finally
            {
                _LoadingData = false;
            }
        }

        /// <summary>
        /// No method in this class sets this flag. The same holds for _RemovingButtonIcon,
        /// _RemovingDeviceIcon, _RemovingCategIcon, _AddingSong, _SavingSongs, _RemovingSongs and
        /// _RevertingSongs.
        /// </summary>
        private bool _p_Deleting;
        [XmlIgnore]
        public bool _Deleting
        {
            get { return _p_Deleting; }
            set
            {
                _p_Deleting = value;
                SendPropertyChanged("_Deleting");
            }
        }

        /// <summary>
        /// "used" when a content or campaign shows this packet (or the lookup gives no list), "ok"
        /// when none does, "failed" on an error.
        /// </summary>
        public string CheckUsedInContent()
        {
            // A null _ID also lands in the catch, because _ID.Value throws, and gives "failed".
            try
            {
                List<PmAppCnt_Ex> list = PmAppCnt_Ex.FindByAppPacket(SqlFactory, this._ID.Value);
                if (list == null || list.Count > 0)
                    return "used";

                return "ok";
            }
            catch
            {
                return "failed";
            }
        }

        #region Button Icon

        private PmAppBtnIcon_Ex _p_ButtonIcon;
        [XmlIgnore]
        public PmAppBtnIcon_Ex _ButtonIcon
        {
            get { return _p_ButtonIcon; }
            set
            {
                _p_ButtonIcon = value;
                SendPropertyChanged("_ButtonIcon");
            }
        }

        private bool _p_RemovingButtonIcon;
        [XmlIgnore]
        public bool _RemovingButtonIcon
        {
            get { return _p_RemovingButtonIcon; }
            set
            {
                _p_RemovingButtonIcon = value;
                SendPropertyChanged("_RemovingButtonIcon");
            }
        }

        /// <summary>
        /// Deletes the packet's own icon and falls back to the app default.
        /// </summary>
        public bool RmoveButtonIcon()
        {
            try
            {
                // Only the packet's own icon is deleted; the shared app default icon is kept.
                PmAppBtnIcon_Ex mycustomicon = PmAppBtnIcon_Ex.FindByAppPacket(this.SqlFactory, _ID.Value);
                if (mycustomicon != null)
                    mycustomicon.Delete();
                // The shown icon is replaced by the default even when the packet had no icon of
                // its own to delete.
                this._ButtonIcon = PmAppBtnIcon_Ex.FindByAppDefault(this.SqlFactory, _AppID.Value);

                // The devices are told to sync even when nothing was deleted.
                UpdateLastChangeTimestamp();
                return true;
            }
            catch
            {
                // If the delete went through but the default lookup threw, the result is false,
                // the packet's own icon is already gone and _ButtonIcon still shows it.
                return false;
            }
        }

        #endregion Button Icon

        #region Devices

        private ObservableCollection<PmAppData_Ex> _p_MyDevices;
        [XmlIgnore]
        public ObservableCollection<PmAppData_Ex> _MyDevices
        {
            get { return _p_MyDevices; }
            set
            {
                _p_MyDevices = value;
                SendPropertyChanged("_MyDevices");
            }
        }

        private PmAppData_Ex _p_SelectedDevice;
        [XmlIgnore]
        public PmAppData_Ex _SelectedDevice
        {
            get { return _p_SelectedDevice; }
            set
            {
                _p_SelectedDevice = value;
                SendPropertyChanged("_SelectedDevice");
                // The previous device's icon is cleared before the new one loads.
                _DeviceIcon = null;
                // LoadDeviceIconAsync is async void, so the setter returns before the icon
                // arrives, with _DeviceIcon null until then.
                if (_p_SelectedDevice != null)
                    LoadDeviceIconAsync(_p_SelectedDevice._ID.Value);
            }
        }

        /// <summary>
        /// Loads the icon of a device of this packet; none when the query fails.
        /// </summary>
        public async void LoadDeviceIconAsync(Guid deviceId)
        {
            Task<PmAppData_Ex> task = Task<PmAppData_Ex>.Factory.StartNew(() =>
            {
                try
                {
                    // Reads the rows whose object ID is the device row's ID. Find gives the first
                    // DEVICE_ICON among them, or null when there is none.
                    return PmAppData_Ex.FindByAppPacketObject(SqlFactory, _ID.Value, deviceId).Find(i => i._Type == DataObjectType.DEVICE_ICON);
                }
                catch
                {
                    return null;
                }
            });

            _LoadingData = true;
            try
            {
                PmAppData_Ex icon = await task;
                // A load that ends after another device was selected is dropped.
                if (_SelectedDevice != null && _SelectedDevice._ID == deviceId)
                    _DeviceIcon = icon;
            }
            finally
            {
                _LoadingData = false;
            }
        }

        /// <summary>
        /// Inserts the device as the last of the packet. Returns null on failure.
        /// </summary>
        public PmAppData_Ex AddDevice(Device_Ex device)
        {
            try
            {
                PmAppData_Ex row = new PmAppData_Ex();
                row._ID = Guid.NewGuid();
                // Content and object ID are both the packet ID; the object ID is what
                // LoadDataAsync's filter on _AppObjectID picks up as a device.
                row._AppContentID = this._ID;
                row._AppObjectID = this._ID;
                row._Type = DataObjectType.DEVICE;
                // The device is referred to by its ID as a string in _Value. _Name is a copy of
                // the device's name taken at this moment.
                row._Value = device._ID.ToString();
                row._Name = device._Name;
                row._IsFile = false;
                row._IsPacketMedia = false;
                // Example: with devices numbered 0, 1, 2 the new one gets 3. The row is not put
                // into _MyDevices here, so the list must be current for the number to follow the
                // last device.
                row._No = (_MyDevices != null) ? _MyDevices.Count : 0;
                row.SqlFactory = this.SqlFactory;

                // If Insert throws, the method returns null and no sync is sent.
                row.Insert();

                UpdateLastChangeTimestamp();
                return row;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Writes the devices flagged as changed after a move.
        /// </summary>
        public bool UpdateDeviceNos()
        {
            try
            {
                bool updated = false;

                // A null _MyDevices throws here and gives false. Rows written before an exception
                // stay written and have their flag cleared.
                foreach (PmAppData_Ex device in this._MyDevices)
                {
                    if (device._HasChanged)
                    {
                        // Only rows whose _HasChanged was set are written, and their _No must
                        // already hold the new position.
                        device.Update();
                        device._HasChanged = false;
                        updated = true;
                    }
                }

                if (updated)
                    UpdateLastChangeTimestamp();

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes each device with its own rows (its icon).
        /// </summary>
        public bool RemoveDevices(List<PmAppData_Ex> list)
        {
            try
            {
                // A throw part way leaves the earlier devices deleted, sends no sync and returns
                // false. The removed rows stay in _MyDevices; this method does not take them out.
                foreach (PmAppData_Ex device in list)
                {
                    // The device's own rows, those whose object ID is the device row's ID, are
                    // deleted first, then the device row itself.
                    PmAppData_Ex.DeleteByAppPacketObjects(this.SqlFactory, this._ID.Value, device._ID.Value, false);
                    device.Delete();
                }

                // Sent even when the list was empty.
                UpdateLastChangeTimestamp();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Renumbers the devices after a removal so that each _No equals its list index.
        /// </summary>
        public bool ReorderDevices()
        {
            try
            {
                bool updated = false;

                foreach (PmAppData_Ex device in this._MyDevices)
                {
                    // IndexOf gives the first position of the row and scans the list once per
                    // device. Example: removing the device with _No 1 from 0, 1, 2 leaves rows 0
                    // and 2. The second is at index 1, so it is set to 1 and written, while the
                    // first is left alone.
                    int CurrentIndex = this._MyDevices.IndexOf(device);
                    if (device._No != CurrentIndex)
                    {
                        device._No = CurrentIndex;
                        // _No is changed before Update, so a failed update leaves the object
                        // renumbered but the stored row not.
                        device.Update();
                        updated = true;
                    }
                }

                if (updated)
                    UpdateLastChangeTimestamp();

                return true;
            }
            catch
            {
                return false;
            }
        }

        private PmAppData_Ex _p_DeviceIcon;
        [XmlIgnore]
        public PmAppData_Ex _DeviceIcon
        {
            get { return _p_DeviceIcon; }
            set
            {
                _p_DeviceIcon = value;
                SendPropertyChanged("_DeviceIcon");
            }
        }

        private bool _p_RemovingDeviceIcon;
        [XmlIgnore]
        public bool _RemovingDeviceIcon
        {
            get { return _p_RemovingDeviceIcon; }
            set
            {
                _p_RemovingDeviceIcon = value;
                SendPropertyChanged("_RemovingDeviceIcon");
            }
        }

        #endregion Devices

        #region Music Category Songs

        private PlayMeCateg_Ex _p_SelectedMusicCateg;
        [XmlIgnore]
        public PlayMeCateg_Ex _SelectedMusicCateg
        {
            get { return _p_SelectedMusicCateg; }
            set
            {
                _p_SelectedMusicCateg = value;
                SendPropertyChanged("_SelectedMusicCateg");
                // The previous category's songs and icon are cleared before the new ones load.
                _CategSongs = new ObservableCollection<PmAppData_Ex>();
                _CategIcon = null;
                _MusicSize = 0;
                if (_p_SelectedMusicCateg != null)
                    LoadMusicCategDataAsync(_p_SelectedMusicCateg._ID.Value);
            }
        }

        /// <summary>
        /// Loads this packet's songs (in _No order) and icon of a category. A failed query leaves
        /// both empty.
        /// </summary>
        public async void LoadMusicCategDataAsync(Guid categId)
        {
            Task<List<PmAppData_Ex>> task = Task<List<PmAppData_Ex>>.Factory.StartNew(() =>
            {
                try
                {
                    // One query brings both the songs and the icon: all rows of this packet whose
                    // object ID is the category ID.
                    return PmAppData_Ex.FindByAppPacketObject(SqlFactory, _ID.Value, categId);
                }
                catch
                {
                    // An empty list rather than null, so the code after the await needs no null
                    // check and a failed query simply shows no songs.
                    return new List<PmAppData_Ex>();
                }
            });

            _LoadingData = true;
            try
            {
                List<PmAppData_Ex> objects = await task;
                // A load that ends after another category was selected is dropped.
                if (_SelectedMusicCateg == null || _SelectedMusicCateg._ID != categId)
                    return;

                // Example: songs with _No 2, 0, 1 are listed as 0, 1, 2.
                _CategSongs = new ObservableCollection<PmAppData_Ex>(objects.FindAll(i => i._Type == DataObjectType.SONG).OrderBy(i => i._No));
                _CategIcon = objects.Find(i => i._Type == DataObjectType.MUSIC_CATEG_ICON);
                // Example: songs with _BlobSize 100, 250 and 50 give 400.
                _MusicSize = _CategSongs.Sum(i => i._BlobSize);
            }
            finally
            {
                _LoadingData = false;
            }
        }

        private ObservableCollection<PmAppData_Ex> _p_CategSongs;
        [XmlIgnore]
        public ObservableCollection<PmAppData_Ex> _CategSongs
        {
            get { return _p_CategSongs; }
            set
            {
                _p_CategSongs = value;
                SendPropertyChanged("_CategSongs");
            }
        }

        private PmAppData_Ex _p_SelectedSong;
        [XmlIgnore]
        public PmAppData_Ex _SelectedSong
        {
            get { return _p_SelectedSong; }
            set
            {
                _p_SelectedSong = value;
                SendPropertyChanged("_SelectedSong");
            }
        }

        private PmAppData_Ex _p_CategIcon;
        [XmlIgnore]
        public PmAppData_Ex _CategIcon
        {
            get { return _p_CategIcon; }
            set
            {
                _p_CategIcon = value;
                SendPropertyChanged("_CategIcon");
            }
        }

        private bool _p_RemovingCategIcon;
        [XmlIgnore]
        public bool _RemovingCategIcon
        {
            get { return _p_RemovingCategIcon; }
            set
            {
                _p_RemovingCategIcon = value;
                SendPropertyChanged("_RemovingCategIcon");
            }
        }

        private long _p_MusicSize;
        [XmlIgnore]
        public long _MusicSize
        {
            get { return _p_MusicSize; }
            set
            {
                _p_MusicSize = value;
                SendPropertyChanged("_MusicSize");
            }
        }

        private bool _p_AddingSong;
        [XmlIgnore]
        public bool _AddingSong
        {
            get { return _p_AddingSong; }
            set
            {
                _p_AddingSong = value;
                SendPropertyChanged("_AddingSong");
            }
        }

        private bool _p_SavingSongs;
        [XmlIgnore]
        public bool _SavingSongs
        {
            get { return _p_SavingSongs; }
            set
            {
                _p_SavingSongs = value;
                SendPropertyChanged("_SavingSongs");
            }
        }

        private bool _p_RemovingSongs;
        [XmlIgnore]
        public bool _RemovingSongs
        {
            get { return _p_RemovingSongs; }
            set
            {
                _p_RemovingSongs = value;
                SendPropertyChanged("_RemovingSongs");
            }
        }

        private bool _p_RevertingSongs;
        [XmlIgnore]
        public bool _RevertingSongs
        {
            get { return _p_RevertingSongs; }
            set
            {
                _p_RevertingSongs = value;
                SendPropertyChanged("_RevertingSongs");
            }
        }

        /// <summary>
        /// Splits the files by whether their blob exists. Index 0 holds the missing ones and index
        /// 1 the existing ones, each in input order, so [a exists, b missing] gives [[b], [a]].
        /// There is no catch here: an exception from Exists reaches the caller.
        /// </summary>
        public List<List<LibraryMedia_Ex>> CheckFilesExist(List<LibraryMedia_Ex> files)
        {
            List<List<LibraryMedia_Ex>> lists = new List<List<LibraryMedia_Ex>>();
            List<LibraryMedia_Ex> NotCopied = new List<LibraryMedia_Ex>();
            List<LibraryMedia_Ex> Copied = new List<LibraryMedia_Ex>();

            foreach (LibraryMedia_Ex file in files)
            {
                if (file._MyBlob.Exists())
                    Copied.Add(file);
                else
                    NotCopied.Add(file);
            }

            lists.Add(NotCopied);
            lists.Add(Copied);

            return lists;
        }

        /// <summary>
        /// Stores the category's songs in list order and returns those whose save failed. Once any
        /// song is new or out of place, every song is passed on, so that all _No values match the
        /// list again.
        /// </summary>
        public List<PmAppData_Ex> SaveSongs()
        {
            List<PmAppData_Ex> failed = new List<PmAppData_Ex>();
            List<PmAppData_Ex> save = new List<PmAppData_Ex>();
            // save holds only the songs that are new or out of place. It decides whether anything
            // is written at all and how many writes were wanted.
            for (int x = 0; x < this._CategSongs.Count; x++)
            {
                // Example: stored songs a(0), b(1), c(2) shown as c, a, b differ at every index,
                // so save holds all three. a, b, c followed by a new song d puts only d in save.
                if (this._CategSongs[x]._IsNew || this._CategSongs[x]._No != x)
                    save.Add(this._CategSongs[x]);
            }

            if (save.Count > 0)
            {
                for (int x = 0; x < this._CategSongs.Count; x++)
                {
                    // SaveSong does nothing for a song already in place and returns true, so only
                    // the mismatched songs are actually written.
                    if (!SaveSong(this._CategSongs[x], x))
                        failed.Add(this._CategSongs[x]);
                }
            }

            // Only songs in save can fail, so this is true when at least one wanted write worked.
            // With nothing to save, 0 < 0 sends no sync.
            if (failed.Count < save.Count)
                UpdateLastChangeTimestamp();

            return failed;
        }

        /// <summary>
        /// Inserts a new song, or updates a stored one whose _No is not its place in the list.
        /// </summary>
        public bool SaveSong(PmAppData_Ex m, int no)
        {
            try
            {
                if (m._IsNew)
                {
                    // _No is set before Insert, but _IsNew and _HasChanged are cleared only after
                    // it returns. A song whose insert threw therefore stays new and is inserted
                    // again on the next save.
                    m._No = no;
                    m.Insert();
                    m._IsNew = false;
                    m._HasChanged = false;
                }
                else if (m._No != no)
                {
                    m._No = no;
                    m.Update();
                    m._HasChanged = false;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes the stored songs among the items and returns those whose deletion failed. An
        /// unsaved song has no row to delete. The devices are told only when a stored one went.
        /// </summary>
        public List<PmAppData_Ex> RemoveSongs(List<PmAppData_Ex> items)
        {
            List<PmAppData_Ex> failed = new List<PmAppData_Ex>();
            foreach (PmAppData_Ex song in items)
            {
                try
                {
                    // A new song is skipped without error and never ends up in failed. Removed
                    // songs stay in _CategSongs; this method does not take them out.
                    if (!song._IsNew)
                        song.Delete();
                }
                catch
                {
                    failed.Add(song);
                }
            }

            // True only when some stored song was actually deleted. Example: one new song plus one
            // stored song whose delete threw sends no sync.
            if (items.Exists(i => !i._IsNew && !failed.Contains(i)))
                UpdateLastChangeTimestamp();

            return failed;
        }

        #endregion Music Category Songs

        /// <summary>
        /// The _Type values of the PmAppData rows this class reads and writes. They are static
        /// string fields, compared with == by value.
        /// </summary>
        public class DataObjectType
        {
            public static string DEVICE = "DEVICE";
            public static string DEVICE_ICON = "DEVICE_ICON";
            public static string SONG = "SONG";
            public static string MUSIC_CATEG_ICON = "MUSIC_CATEG_ICON";
        }

        public int CompareTo(Ralleria_Ex that)
        {
            // A culture-sensitive comparison of the names. A null _Name on this instance throws,
            // while a null that._Name sorts before any name.
            return this._Name.CompareTo(that._Name);
        }

        //
        // Finders
        //
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            // Fits the (item, reader) shape the select helpers take; the item fills itself from
            // the current row.
            item.ReadReader(item, reader);
        }

        public static List<Ralleria_Ex> FindByCompany(ISqlFactory sf, Guid companyid)
        {
            // The search instance only carries the SqlFactory and the value that
            // BuildParams__CompanyID binds.
            Ralleria_Ex searchparam = new Ralleria_Ex();
            searchparam.SqlFactory = sf;
            searchparam._CompanyID = companyid;
            return searchparam.SelectList<Ralleria_Ex>(SelectBy_CompanyID, searchparam.BuildParams__CompanyID, ReadReader_ALL);
        }

        private static string SelectBy_CompanyID = @"select * from Ralleria where CompanyID=@CompanyID";

        public static Ralleria_Ex FindByCompanyName(ISqlFactory sf, Guid companyid, string name)
        {
            Ralleria_Ex searchparam = new Ralleria_Ex();
            searchparam.SqlFactory = sf;
            searchparam._CompanyID = companyid;
            searchparam._Name = name;
            return searchparam.SelectSingleRow<Ralleria_Ex>(SelectBy_CompanyID_Name, searchparam.BuildParams__CompanyID_Name, ReadReader_ALL);
        }

        private static string SelectBy_CompanyID_Name = @"select * from Ralleria where CompanyID=@CompanyID and Name=@Name";

        public virtual List<IDbDataParameter> BuildParams__CompanyID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();

            IDbDataParameter param_CompanyID = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            SetParameterValue(param_CompanyID, _CompanyID);
            paramlist.Add(param_CompanyID);

            return paramlist;
        }

        public virtual List<IDbDataParameter> BuildParams__CompanyID_Name()
        {
            // Starts from the CompanyID list, so the parameters come as @CompanyID and then @Name,
            // the names SelectBy_CompanyID_Name uses.
            List<IDbDataParameter> paramlist = BuildParams__CompanyID();

            IDbDataParameter param_Name = SqlFactory.CreateParam("@Name", SqlDbType.NVarChar);
            SetParameterValue(param_Name, _Name);
            paramlist.Add(param_Name);

            return paramlist;
        }

        public override int Update()
        {
            // pk is the key condition, so the row written is the one with this object's ID.
            return Update(null, pk);
        }

        public override int Delete()
        {
            return Delete(pk);
        }

        /// <summary>
        /// The WHERE condition shared by Update and Delete: it matches the single row with this ID.
        /// </summary>
        private static string pk = @"ID = @ID ";
    }
}

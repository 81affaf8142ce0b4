/*
 * Wraps a pick-up packet row for editing. The finders and parameter builders read PickUp rows.
 * LoadDataAsync reads the packet's PmAppData rows, its button icon and the company's devices on a
 * worker thread and turns them into position objects. The position and icon methods write changes
 * back, and each one that writes rows then calls UpdateLastChangeTimestamp so the content service
 * hears of it. The notifying properties are XmlIgnore, so they stay out of XML serialization.
 * NewPosition hands the packet's factory, _Environment and _Library on to every position it
 * builds.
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

namespace PickUpLib
{
    /// <summary>
    /// A pick-up packet with its positions and settings. The positions, their per-position objects
    /// (image, video, selection, mode) and the logo are PmAppData rows of this packet: the position
    /// rows and the logo carry the packet ID as object ID, the per-position objects the position ID.
    /// A position keeps its product as a device ID in _Value and its button code in _Name; a random
    /// Guid in either means none.
    /// </summary>
    [Serializable()]
    public class PickUp_Ex : PickUp, IComparable<PickUp_Ex>
    {
        /// <summary>
        /// Passed along with each content service call and copied into each position that
        /// NewPosition builds.
        /// </summary>
        [XmlIgnore]
        public string _Environment { get; set; }

        /// <summary>
        /// Handed to each position when NewPosition builds it, so replacing it here does not reach
        /// positions that already exist.
        /// </summary>
        private ObservableCollection<LibraryMedia_Ex> _p_Library;
        [XmlIgnore]
        public ObservableCollection<LibraryMedia_Ex> _Library
        {
            get { return _p_Library; }
            set
            {
                _p_Library = value;
                SendPropertyChanged("_Library");
            }
        }

        private PickUpSpace _p_pickUpSpace;
        [XmlIgnore]
        public PickUpSpace pickUpSpace
        {
            get { return _p_pickUpSpace; }
            set
            {
                _p_pickUpSpace = value;
                SendPropertyChanged("pickUpSpace");
            }
        }

        /// <summary>
        /// Notifies the content service under the packet ID and, when given, the secondary ID. Each
        /// call has a proxy of its own: a proxy sends one state-less asynchronous call at a time.
        /// </summary>
        public bool UpdateLastChangeTimestamp(string id, string secId)
        {
            // A failure while creating a proxy or starting a call is caught and reported as false.
            try
            {
                BririLor.MyServices.MyServices ws = new BririLor.MyServices.MyServices();
                ws.UpdatePositionsLastSyncTimestampFromAppPacketAsync(id, _Environment);
                // Callers pass _SecID.ToString(), and a Guid? with no value gives an empty string,
                // so no second call is made. RmoveButtonIcon passes null for the same effect.
                if (!string.IsNullOrEmpty(secId))
                    new BririLor.MyServices.MyServices().UpdatePositionsLastSyncTimestampFromAppPacketAsync(secId, _Environment);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// True only while LoadDataAsync waits on its worker.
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
        /// The worker writes logo and buttonIcon, and they are read only after the await, which
        /// orders the two. A failure in the worker yields null: the old positions, logo and icon
        /// then stay, although the New settings are still reset from the stored ones. The method is
        /// async void, so callers cannot await it and see its progress only through _LoadingData.
        /// </summary>
        public async void LoadDataAsync()
        {
            PmAppData_Ex logo = null;
            PmAppBtnIcon_Ex buttonIcon = null;

            Task<List<PickUpPosition>> task = Task<List<PickUpPosition>>.Factory.StartNew(() =>
            {
                try
                {
                    List<PmAppData_Ex> objects = PmAppData_Ex.FindByAppPacket(SqlFactory, _ID.Value);
                    // The logo is the LOGO_ICON row whose object ID is the packet itself, not one
                    // of its positions.
                    logo = objects.Find(i => i._Type == DataObjectType.LOGO_ICON && i._AppObjectID == _ID);

                    // A button icon set for this packet takes precedence over the app default.
                    buttonIcon = PmAppBtnIcon_Ex.FindByAppPacket(SqlFactory, _ID.Value);
                    if (buttonIcon == null)
                        buttonIcon = PmAppBtnIcon_Ex.FindByAppDefault(SqlFactory, _AppID.Value);

                    // The company's devices are read once here and matched to the positions by ID
                    // in ReadPositions.
                    return ReadPositions(objects, Device_Ex.FindByCompany(SqlFactory, _CompanyID.Value));
                }
                catch
                {
                    return null;
                }
            });

            // Set after the worker has started, so the flag and the load overlap; finally clears
            // it in every case.
            _LoadingData = true;
            try
            {
                List<PickUpPosition> positions = await task;

                // The editable copies start again from the stored settings on every load.
                _SplitWindowNew = _SplitWindow;
                _VideoOnlyModeNew = _VideoOnlyMode;

                if (positions != null)
                {
                    _Logo = logo;
                    _ButtonIcon = buttonIcon;
                    // Raises changes for the icon's _Blob and _CompanyID so that bindings to them
                    // refresh even when the same kind of icon comes back.
                    if (_ButtonIcon != null)
                    {
                        _ButtonIcon.SendPropertyChanged("_Blob");
                        _ButtonIcon.SendPropertyChanged("_CompanyID");
                    }

                    // A new collection replaces the list in one step, which raises a single change
                    // for _MyPositions.
                    _MyPositions = new ObservableCollection<PickUpPosition>(positions);
                }
            }
            finally
            {
                _LoadingData = false;
            }
        }

        /// <summary>
        /// Builds the positions from the packet's rows in _No order, with each one's mode and the
        /// code and name of its product.
        /// </summary>
        private List<PickUpPosition> ReadPositions(List<PmAppData_Ex> objects, List<Device_Ex> devices)
        {
            List<PickUpPosition> list = new List<PickUpPosition>();

            // Only POSITION rows become positions. For example, rows with _No 2, 0 and 1 give a
            // list in the order 0, 1, 2.
            foreach (PmAppData_Ex row in objects.Where(i => i._Type == DataObjectType.POSITION).OrderBy(i => i._No))
            {
                PickUpPosition position = NewPosition();
                position.Copy(row);

                // A position's mode row is the MODE row whose object ID is the position's ID; with
                // no such row the position uses PICKUP.
                PmAppData_Ex mode = objects.Find(i => i._Type == DataObjectType.MODE && i._AppObjectID == row._ID);
                position._PairMode = (mode != null) ? mode._Value : ModeType.PICKUP;

                Guid productId;
                // A position with no product holds a random Guid in _Value. It parses but matches
                // no device, so the code and name stay unset. A _Value that is not a Guid is
                // skipped in the same way.
                if (Guid.TryParse(row._Value, out productId))
                {
                    Device_Ex device = devices.FirstOrDefault(d => d._ID == productId);
                    if (device != null)
                    {
                        position._DeviceCode = device._Code;
                        position._DeviceName = device._Name;
                    }
                }

                list.Add(position);
            }

            return list;
        }

        /// <summary>
        /// Every position gets the packet's factory, environment and library, plus a link back to
        /// this packet.
        /// </summary>
        private PickUpPosition NewPosition()
        {
            PickUpPosition position = new PickUpPosition();
            position.SqlFactory = this.SqlFactory;
            position._MyPickUp = this;
            position._Environment = this._Environment;
            position._Library = this._Library;
            return position;
        }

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
        /// Content refers to a pick-up by its ID or, in client mode, by its secondary ID, so both
        /// are looked up. A null list counts as "used".
        /// </summary>
        public string CheckUsedInContent()
        {
            try
            {
                List<PmAppCnt_Ex> list = PmAppCnt_Ex.FindByAppPacket(SqlFactory, this._ID.Value);
                List<PmAppCnt_Ex> secList = this._SecID.HasValue ? PmAppCnt_Ex.FindByAppPacket(SqlFactory, this._SecID.Value) : new List<PmAppCnt_Ex>();

                if (list == null || secList == null || list.Count > 0 || secList.Count > 0)
                    return "used";

                return "ok";
            }
            catch
            {
                return "failed";
            }
        }

        #region Positions

        private ObservableCollection<PickUpPosition> _p_MyPositions;
        [XmlIgnore]
        public ObservableCollection<PickUpPosition> _MyPositions
        {
            get { return _p_MyPositions; }
            set
            {
                _p_MyPositions = value;
                SendPropertyChanged("_MyPositions");
            }
        }

        private PickUpPosition _p_SelectedPosition;
        [XmlIgnore]
        public PickUpPosition _SelectedPosition
        {
            get { return _p_SelectedPosition; }
            set
            {
                _p_SelectedPosition = value;
                // Each assignment starts a load with this packet's ID, even when the same position
                // is set again; null starts no load.
                if (_p_SelectedPosition != null)
                    _p_SelectedPosition.LoadDataAsync(this._ID.Value);

                SendPropertyChanged("_SelectedPosition");
            }
        }

        /// <summary>
        /// Inserts a new last position with no product and no button. Returns null on failure.
        /// </summary>
        public PickUpPosition AddPosition()
        {
            try
            {
                PickUpPosition position = NewPosition();
                position._ID = Guid.NewGuid();
                position._AppContentID = this._ID;
                position._AppObjectID = this._ID;
                position._Type = DataObjectType.POSITION;
                position._Value = Guid.NewGuid().ToString();
                position._Name = Guid.NewGuid().ToString();
                position._IsFile = false;
                position._IsPacketMedia = false;
                // Numbers run from 0 along _MyPositions, so with three positions the new one gets
                // _No 3. With no list loaded it gets 0.
                position._No = (_MyPositions != null) ? _MyPositions.Count : 0;
                position._PairMode = ModeType.PICKUP;

                // The row is written before the service is notified. The new position is returned
                // but is not added to _MyPositions here.
                position.Insert();

                UpdateLastChangeTimestamp(_ID.ToString(), _SecID.ToString());
                return position;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Writes the positions flagged as changed after a move.
        /// </summary>
        public bool UpdatePositionNos()
        {
            // Rows are written one at a time. If an Update throws, the rows before it stay written
            // with their flags cleared, the rest keep their flags, no notice is sent, and false is
            // returned. The service is notified only when at least one row was written.
            try
            {
                bool updated = false;

                foreach (PickUpPosition position in this._MyPositions)
                {
                    if (position._HasChanged)
                    {
                        position.Update();
                        position._HasChanged = false;
                        updated = true;
                    }
                }

                if (updated)
                    UpdateLastChangeTimestamp(_ID.ToString(), _SecID.ToString());

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes each position with its own objects and its product's packet link.
        /// </summary>
        public bool DeletePositions(List<PickUpPosition> list)
        {
            try
            {
                // For each position, its own per-position rows go first, then its position row,
                // then the link between its product and the packet. A failure stops the loop and
                // returns false, with the earlier positions already deleted. The positions are not
                // taken out of _MyPositions here.
                foreach (PickUpPosition position in list)
                {
                    PmAppData_Ex.DeleteByAppPacketObjects(this.SqlFactory, this._ID.Value, position._ID.Value, false);
                    position.Delete();

                    Guid productId;
                    // A position with no product still parses here. A null link from Find is
                    // simply skipped.
                    if (Guid.TryParse(position._Value, out productId))
                    {
                        PmAppPacketDevice_Ex paDevice = PmAppPacketDevice_Ex.Find(this.SqlFactory, productId, this._ID.Value);
                        if (paDevice != null)
                            paDevice.Delete();
                    }
                }

                UpdateLastChangeTimestamp(_ID.ToString(), _SecID.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Renumbers the positions after a removal so that each _No equals its list index.
        /// </summary>
        public bool ReorderPositions()
        {
            try
            {
                bool updated = false;

                // For example, after the second of four positions is removed, the rest have _No 0,
                // 2 and 3 at indexes 0, 1 and 2, so two rows are rewritten, as 1 and 2.
                foreach (PickUpPosition position in this._MyPositions)
                {
                    int CurrentIndex = this._MyPositions.IndexOf(position);
                    if (position._No != CurrentIndex)
                    {
                        position._No = CurrentIndex;
                        position.Update();
                        updated = true;
                    }
                }

                if (updated)
                    UpdateLastChangeTimestamp(_ID.ToString(), _SecID.ToString());

                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region Settings

        /// <summary>
        /// This and _VideoOnlyModeNew are editable copies of _SplitWindow and _VideoOnlyMode, reset
        /// from them on each LoadDataAsync.
        /// </summary>
        private bool? _p_SplitWindowNew;
        [XmlIgnore]
        public bool? _SplitWindowNew
        {
            get { return _p_SplitWindowNew; }
            set
            {
                _p_SplitWindowNew = value;
                SendPropertyChanged("_SplitWindowNew");
            }
        }

        private bool? _p_VideoOnlyModeNew;
        [XmlIgnore]
        public bool? _VideoOnlyModeNew
        {
            get { return _p_VideoOnlyModeNew; }
            set
            {
                _p_VideoOnlyModeNew = value;
                SendPropertyChanged("_VideoOnlyModeNew");
            }
        }

        private PmAppData_Ex _p_Logo;
        [XmlIgnore]
        public PmAppData_Ex _Logo
        {
            get { return _p_Logo; }
            set
            {
                _p_Logo = value;
                SendPropertyChanged("_Logo");
            }
        }

        private bool _p_RemovingLogo;
        [XmlIgnore]
        public bool _RemovingLogo
        {
            get { return _p_RemovingLogo; }
            set
            {
                _p_RemovingLogo = value;
                SendPropertyChanged("_RemovingLogo");
            }
        }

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
            // A null _ButtonIcon throws on the next line, and the method then returns false.
            try
            {
                // Only the packet's own icon is deleted; the shared app default icon has no
                // AppContentID and is kept.
                if (_ButtonIcon._AppContentID != null)
                    _ButtonIcon.Delete();
                this._ButtonIcon = PmAppBtnIcon_Ex.FindByAppDefault(this.SqlFactory, _AppID.Value);

                // Only the packet ID is notified here; no secondary ID is passed.
                UpdateLastChangeTimestamp(_ID.ToString(), null);
                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion

        /// <summary>
        /// The _Type values of PmAppData rows that LoadDataAsync and ReadPositions compare and that
        /// AddPosition sets.
        /// </summary>
        public class DataObjectType
        {
            public static string POSITION = "POSITION";
            public static string IMAGE = "IMAGE";
            public static string VIDEO = "VIDEO";
            public static string SELECTION = "SELECTION";
            public static string MODE = "MODE";
            public static string LOGO_ICON = "LOGO_ICON";
        }

        public class SelectionType
        {
            public static string DEVICE_DATA = "DEVICE_DATA";
            public static string IMAGE = "IMAGE";
            public static string VIDEO = "VIDEO";
            public static string IMAGE_DD = "IMAGE_DD";
            public static string VIDEO_DD = "VIDEO_DD";
        }

        /// <summary>
        /// The _PairMode values of a position; PICKUP is the default whenever there is no MODE row.
        /// </summary>
        public class ModeType
        {
            public static string PICKUP = "PICKUP";
            public static string BUTTON = "BUTTON";
        }

        /// <summary>
        /// Orders packets by name with string.CompareTo, which is culture-sensitive; a null _Name
        /// on this side throws.
        /// </summary>
        public int CompareTo(PickUp_Ex that)
        {
            return this._Name.CompareTo(that._Name);
        }

        //
        // Finders
        //
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            item.ReadReader(item, reader);
        }

        /// <summary>
        /// Each finder builds a search instance that carries the factory and the key values. Its
        /// BuildParams method turns these into the query parameters, and ReadReader_ALL fills each
        /// result.
        /// </summary>
        public static PickUp_Ex Find(ISqlFactory sf, Guid id)
        {
            PickUp_Ex searchparam = new PickUp_Ex();
            searchparam.SqlFactory = sf;
            searchparam._ID = id;
            return searchparam.SelectSingleRow<PickUp_Ex>(SelectBy_ID, searchparam.BuildParams__ID, ReadReader_ALL);
        }

        private static string SelectBy_ID = @"select * from PickUp where ID=@ID";

        /// <summary>
        /// Returns every packet of the company as SelectList gives them.
        /// </summary>
        public static List<PickUp_Ex> FindByCompany(ISqlFactory sf, Guid companyid)
        {
            PickUp_Ex searchparam = new PickUp_Ex();
            searchparam.SqlFactory = sf;
            searchparam._CompanyID = companyid;
            return searchparam.SelectList<PickUp_Ex>(SelectBy_CompanyID, searchparam.BuildParams__CompanyID, ReadReader_ALL);
        }

        private static string SelectBy_CompanyID = @"select * from PickUp where CompanyID=@CompanyID";

        public static PickUp_Ex FindByCompanyName(ISqlFactory sf, Guid companyid, string name)
        {
            PickUp_Ex searchparam = new PickUp_Ex();
            searchparam.SqlFactory = sf;
            searchparam._CompanyID = companyid;
            searchparam._Name = name;
            return searchparam.SelectSingleRow<PickUp_Ex>(SelectBy_CompanyID_Name, searchparam.BuildParams__CompanyID_Name, ReadReader_ALL);
        }

        private static string SelectBy_CompanyID_Name = @"select * from PickUp where CompanyID=@CompanyID and Name=@Name";

        public virtual List<IDbDataParameter> BuildParams__ID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();

            IDbDataParameter param_ID = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            SetParameterValue(param_ID, _ID);
            paramlist.Add(param_ID);

            return paramlist;
        }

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
            // Starts from the @CompanyID list and appends @Name, so both parameters of
            // SelectBy_CompanyID_Name are supplied.
            List<IDbDataParameter> paramlist = BuildParams__CompanyID();

            IDbDataParameter param_Name = SqlFactory.CreateParam("@Name", SqlDbType.NVarChar);
            SetParameterValue(param_Name, _Name);
            paramlist.Add(param_Name);

            return paramlist;
        }

        /// <summary>
        /// Raises On_Updating before and On_Updated after the base update matched by pk, and
        /// returns the base result. If the update throws, On_Updated is not raised.
        /// </summary>
        public override int Update()
        {
            if (On_Updating != null)
            {
                On_Updating();
            }
            int retint = Update(null, pk);
            if (On_Updated != null)
            {
                On_Updated();
            }
            return retint;
        }

        /// <summary>
        /// Follows the same order as Update: On_Deleting, the delete by pk, then On_Deleted, which
        /// is skipped if the delete throws.
        /// </summary>
        public override int Delete()
        {
            if (On_Deleting != null)
            {
                On_Deleting();
            }
            int retint = Delete(pk);
            if (On_Deleted != null)
            {
                On_Deleted();
            }
            return retint;
        }

        private static string pk = @"ID = @ID ";

        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;
    }
}

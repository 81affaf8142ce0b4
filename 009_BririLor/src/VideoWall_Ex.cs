/*
 * Extends the VideoWall record with a branch id and with the state a screen needs to edit a wall.
 * Each static finder builds a throwaway searcher instance, sets the key fields on it, and passes a
 * SQL string, a parameter-builder delegate and a positional reader to SelectList or
 * SelectSingleRow. Update and Delete raise before and after events around the base write, which is
 * keyed by the pk clause. The coding-specific region loads tiles and devices off the calling
 * thread and exposes search-filtered device and branch lists. Its tile edit methods save the tile,
 * stamp and save the wall's ChangeTimestamp, then notify MyServices.
 */
using System;
using System.Collections.Generic;
using System.Data;
using PersistentLib;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using BririLor.MyServices;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace BririLor
{
	/// <summary>
	/// The record maps to the VideoWall table, with ID as its integer key. It also carries bindable
	/// view state, and that state is marked XmlIgnore so it stays out of XML serialization.
	/// </summary>
	[Serializable]
	public class VideoWall_Ex : VideoWall
	{
        /// <summary>
        /// ParseRow_ALL and ReadReader_ALL do not read this column. It is filled by name in
        /// ParseRow and ReadReader, or from the argument in FindByBranch. The setter raises the
        /// changing notification before it assigns and the changed notification after.
        /// </summary>
        public virtual Guid? _BranchID { get { return _p_branchid; } set { SendPropertyChanging("_BranchID", value); _p_branchid = value; SendPropertyChanged("_BranchID"); } }
        protected Guid? _p_branchid;
        public override object RowID { get { return _ID; } }

        /// <summary>
        /// Adds nothing, because the unfiltered SelectAll query has no placeholders to fill.
        /// </summary>
        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {}

        /// <summary>
        /// The searcher carries only the factory, and BuildParams_ returns an empty list. Each row
        /// becomes a new VideoWall_Ex filled by ReadReader_ALL, so _BranchID stays null.
        /// </summary>
        public static List<VideoWall_Ex> FindAll(ISqlFactory sf)
        {
            VideoWall_Ex searcher = new VideoWall_Ex();
            searcher.SqlFactory = sf;

            List<VideoWall_Ex> items = searcher.SelectList<VideoWall_Ex>(SelectAll, searcher.BuildParams_, ReadReader_ALL);
            return items;
        }

        /// <summary>
        /// Maps columns by position in the order of SelectAll's column list: 0 ID, 1 CompanyID, 2
        /// Name, 3 ChangeTimestamp, 4 IsWall, 5 Port. The as casts leave a field null when the cell
        /// is DBNull or holds a different type.
        /// </summary>
        private static void ParseRow_ALL(PersistentObject item, DataRow row) {
            ((VideoWall_Ex)item)._ID = PersistentObject.GetRowValue(row, 0) as Int32?;
            ((VideoWall_Ex)item)._CompanyID = PersistentObject.GetRowValue(row, 1) as Guid?;
            ((VideoWall_Ex)item)._Name = PersistentObject.GetRowValue(row, 2) as String;
            ((VideoWall_Ex)item)._ChangeTimestamp = PersistentObject.GetRowValue(row, 3) as DateTime?;
            ((VideoWall_Ex)item)._IsWall = PersistentObject.GetRowValue(row, 4) as Boolean?;
            ((VideoWall_Ex)item)._Port = PersistentObject.GetRowValue(row, 5) as String;
        }

        /// <summary>
        /// The same positional mapping as ParseRow_ALL, and it is the reader every static finder
        /// here passes. For the select * queries, the first six columns in table order must line up
        /// with ID through Port.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
{
            ((VideoWall_Ex)item)._ID = reader.GetField(0) as Int32?;
            ((VideoWall_Ex)item)._CompanyID = reader.GetField(1) as Guid?;
            ((VideoWall_Ex)item)._Name = reader.GetField(2) as String;
            ((VideoWall_Ex)item)._ChangeTimestamp = reader.GetField(3) as DateTime?;
            ((VideoWall_Ex)item)._IsWall = reader.GetField(4) as Boolean?;
            ((VideoWall_Ex)item)._Port = reader.GetField(5) as String;
        }        
        
        
        
        public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
        {
            PersistentObject.SetParameterValue(paramlist, "@ID", _ID);
        }

        /// <summary>
        /// The id is copied onto the searcher so BuildParams__ID can read it when the query runs.
        /// The result is whatever SelectSingleRow yields for that key.
        /// </summary>
        public static VideoWall_Ex Find(ISqlFactory sf, Int32 id)
        {
            VideoWall_Ex searcher = new VideoWall_Ex();
            searcher.SqlFactory = sf;
            searcher._ID = id;

            VideoWall_Ex item = searcher.SelectSingleRow<VideoWall_Ex>(SelectBy_ID, searcher.BuildParams__ID, ReadReader_ALL);
            return item;
        }



        /// <summary>
        /// Fills both placeholders of the UPDATE statement in SelectBy_ChangeTimestamp_ID from the
        /// instance fields.
        /// </summary>
        public virtual void UpdateParams__ChangeTimestamp_ID(SqlParamDictionary paramlist)
        {
            PersistentObject.SetParameterValue(paramlist, "@ChangeTimestamp", _ChangeTimestamp);
            PersistentObject.SetParameterValue(paramlist, "@ID", _ID);
        }

           
        /// <summary>
        /// Runs SelectBy_ChangeTimestamp_ID, which is an UPDATE setting ChangeTimestamp for the
        /// given ID. The statement goes through SelectSingleRow with ReadReader_ALL, and its result
        /// is returned as is.
        /// </summary>
        public static VideoWall_Ex UpdateChangeTimestamp(ISqlFactory sf, DateTime changetimestamp, Int32 id)
        {
            VideoWall_Ex searcher = new VideoWall_Ex();
            searcher.SqlFactory = sf;
            searcher._ChangeTimestamp = changetimestamp;
            searcher._ID = id;
            VideoWall_Ex item = searcher.SelectSingleRow<VideoWall_Ex>(SelectBy_ChangeTimestamp_ID, searcher.BuildParams__ChangeTimestamp_ID, ReadReader_ALL);
            return item;
        }



        public virtual void UpdateParams__CompanyID(SqlParamDictionary paramlist)
        {
            PersistentObject.SetParameterValue(paramlist, "@CompanyID", _CompanyID);
        }

        /// <summary>
        /// Uses select * by company, so the positional reader depends on the table's column order.
        /// </summary>
        public static List<VideoWall_Ex> FindByCompany(ISqlFactory sf, Guid companyid)
        {
            VideoWall_Ex searcher = new VideoWall_Ex();
            searcher.SqlFactory = sf;
            searcher._CompanyID = companyid;

            List<VideoWall_Ex> items = searcher.SelectList<VideoWall_Ex>(SelectBy_CompanyID, searcher.BuildParams__CompanyID, ReadReader_ALL);
            return items;
        }

        public virtual void UpdateParams__BranchID(SqlParamDictionary paramlist)
        {
            PersistentObject.SetParameterValue(paramlist, "@BranchID", _BranchID);
        }

        /// <summary>
        /// Matches walls through the videowallwhere link table, so a wall linked to the branch more
        /// than once can come back once per link row.
        /// </summary>
        public static List<VideoWall_Ex> FindByBranch(ISqlFactory sf, Guid branchid)
        {
            VideoWall_Ex searcher = new VideoWall_Ex();
            searcher.SqlFactory = sf;
            searcher._BranchID = branchid;

            List<VideoWall_Ex> items = searcher.SelectList<VideoWall_Ex>(SelectBy_BranchID, searcher.BuildParams__BranchID, ReadReader_ALL);
            // ReadReader_ALL never reads BranchID, so each loaded item gets the searched branch
            // stamped on it here.
            foreach (var item in items)
            {
                item._BranchID = branchid;
            }
            return items;
        }

           
        public virtual void UpdateParams__Name_CompanyID(SqlParamDictionary paramlist)
        {
            PersistentObject.SetParameterValue(paramlist, "@Name", _Name);
            PersistentObject.SetParameterValue(paramlist, "@CompanyID", _CompanyID);
        }
        
        /// <summary>
        /// Name matching is left to the database's equality comparison on Name, within one company.
        /// </summary>
        public static VideoWall_Ex FindByCompanyName(ISqlFactory sf, String name, Guid companyid)
        {
            VideoWall_Ex searcher = new VideoWall_Ex();
            searcher.SqlFactory = sf;
            searcher._Name = name;
            searcher._CompanyID = companyid;
            VideoWall_Ex item = searcher.SelectSingleRow<VideoWall_Ex>(SelectBy_Name_CompanyID, searcher.BuildParams__Name_CompanyID, ReadReader_ALL);
            return item;
        }
        /// <summary>
        /// Its column order is the contract for ParseRow_ALL and ReadReader_ALL, so reordering this
        /// list means changing both readers too.
        /// </summary>
        private static string SelectAll = "Select VideoWall.ID, VideoWall.CompanyID, VideoWall.Name, VideoWall.ChangeTimestamp, VideoWall.IsWall, VideoWall.Port from VideoWall ";
        private static string SelectBy_ID = "Select VideoWall.ID, VideoWall.CompanyID, VideoWall.Name, VideoWall.ChangeTimestamp, VideoWall.IsWall, VideoWall.Port from VideoWall where ID = @ID ";
        private static string SelectBy_ChangeTimestamp_ID = "UPDATE VideoWall SET ChangeTimestamp=@ChangeTimestamp WHERE ID=@ID";
        /// <summary>
        /// select * returns the columns in table order, and ReadReader_ALL reads only the first six
        /// of them.
        /// </summary>
        private static string SelectBy_CompanyID = @"select * from VideoWall where CompanyID=@CompanyID";
        /// <summary>
        /// The joined videowallwhere columns come after VideoWall's own columns, so positions 0 to
        /// 5 still refer to VideoWall.
        /// </summary>
        private static string SelectBy_BranchID = "select * from VideoWall join videowallwhere on videowallwhere.videowallid=videowall.id where videowallwhere.BranchID=@BranchID";
        private static string SelectBy_Name_CompanyID = @"select * from VideoWall where Name=@Name and CompanyID=@CompanyID";
        private static string pk = "ID = @ID ";


		public override void BuildDataParams() 
		{
			base.BuildDataParams();
			IDbDataParameter p;
        	p = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
            p.SourceColumn = "BranchID";
			DataParams.Add("@BranchID", p);
		}

        public override void UpdateDataParameters(SqlParamDictionary paramlist) 
		{
			base.UpdateDataParameters(paramlist);
			PersistentObject.SetParameterValue(paramlist, "@BranchID", _BranchID);
		}

        /// <summary>
        /// Reads BranchID by column name, so a row without that column needs GetRowValue to handle
        /// the missing name.
        /// </summary>
        public override void ParseRow(DataRow row) 
		{
			base.ParseRow(row);
            _BranchID = PersistentObject.GetRowValue(row, "BranchID") as Guid?;
        }
		
		/// <summary>
		/// Reads the field by the upper-case name BRANCHID, while ParseRow uses BranchID.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader) 
		{ 
			base.ReadReader(item, reader);
            ((VideoWall_Ex)item)._BranchID = reader.GetField("BRANCHID") as Guid?;
		}


        /// <summary>
        /// Returns an empty list because SelectAll has no placeholders.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams_()
        {
            List<IDbDataParameter> ps = new List<IDbDataParameter>();
        
            return ps;
        }
        
        /// <summary>
        /// Creates a fresh parameter on each call, so every query gets its own list bound to the
        /// searcher's current _ID.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams__ID()
        {
            List<IDbDataParameter> ps = new List<IDbDataParameter>();
        
            IDbDataParameter p; 
        
            p = SqlFactory.CreateParam("@ID", SqlDbType.Int);
            PersistentObject.SetParameterValue(p, _ID);
            ps.Add(p);
        
        
             return ps;
        }


        public virtual List<IDbDataParameter> BuildParams__ChangeTimestamp_ID()
        {
            List<IDbDataParameter> ps = new List<IDbDataParameter>();
        
            IDbDataParameter p; 
        
            p = SqlFactory.CreateParam("@ChangeTimestamp", SqlDbType.DateTime);
            PersistentObject.SetParameterValue(p, _ChangeTimestamp);
            ps.Add(p);
        
        
            p = SqlFactory.CreateParam("@ID", SqlDbType.Int);
            PersistentObject.SetParameterValue(p, _ID);
            ps.Add(p);
        
            return ps;
        }


        /// <summary>
        /// Binds _CompanyID as a UniqueIdentifier for the select-by-company query.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams__CompanyID()
        {
            List<IDbDataParameter> ps = new List<IDbDataParameter>();
        
            IDbDataParameter p; 
        
            p = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(p, _CompanyID);
            ps.Add(p);
        
            return ps;
        }

        /// <summary>
        /// Binds _BranchID, which FindByBranch sets on the searcher before the query runs.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams__BranchID()
        {
            List<IDbDataParameter> ps = new List<IDbDataParameter>();

            IDbDataParameter p;

            p = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(p, _BranchID);
            ps.Add(p);

            return ps;
        }


        /// <summary>
        /// Name is sent as NVarChar, and CompanyID as a UniqueIdentifier.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams__Name_CompanyID()
        {
            List<IDbDataParameter> ps = new List<IDbDataParameter>();
        
            IDbDataParameter p; 
        
            p = SqlFactory.CreateParam("@Name", SqlDbType.NVarChar);
            PersistentObject.SetParameterValue(p, _Name);
            ps.Add(p);
        
            p = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(p, _CompanyID);
            ps.Add(p);
        
            return ps;
        }

        /// <summary>
        /// These carry no arguments, so handlers read the changed state from the instance itself.
        /// </summary>
        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;
        
        /// <summary>
        /// On_Updating fires before the write. On_Updated fires only if Update(null, pk) returns
        /// without throwing. The result is the count returned by the base Update.
        /// </summary>
        public override int Update()
        {
            if (On_Updating != null) On_Updating();
            int res =  Update(null, pk);
            if (On_Updated != null) On_Updated();
            return res;
        }

        /// <summary>
        /// Follows the same before-and-after pattern as Update, deleting the row selected by pk.
        /// </summary>
        public override int Delete()
        {
            if (On_Deleting != null) On_Deleting();
            int res =  Delete(pk);
            if (On_Deleted != null) On_Deleted();
            return res;
        }

        #region Coding Specific

        /// <summary>
        /// UpdateTileDevice returns OK when the tile at the given axes is found and saved. It
        /// returns ERROR when no tile is there or an exception occurs.
        /// </summary>
        public enum AddDeviceResult
        {
            OK,
            EXIST,
            ERROR
        }

        /// <summary>
        /// Raised true while LoadDataAsync is waiting on its background read, and reset in its
        /// finally block.
        /// </summary>
        [XmlIgnore]
        public bool _LoadingData { get { return _p_LoadingData; } set { _p_LoadingData = value; SendPropertyChanged("_LoadingData"); } }

        private bool _p_LoadingData;
        /// <summary>
        /// A background task re-reads this wall for its timestamp, loads its tiles, and loads the
        /// company's active devices sorted by name. Any exception inside the task becomes false,
        /// and that result is not inspected afterwards.
        /// </summary>
        public async void LoadDataAsync(bool getTimestamp)
        {
            // The task starts before the flags below are set, so the flags change on the calling
            // thread while the read may already be running.
            var reading = Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    // This needs _ID and _CompanyID to have values. If they don't, Value throws
                    // and the task returns false.
                    VideoWall_Ex auxWall = Find(this.SqlFactory, this._ID.Value);
                    this._ChangeTimestamp = auxWall._ChangeTimestamp;

                    this._MyTiles = VideoWallTile_Ex.FindByVideoWall(this.SqlFactory, this._ID.Value);
                    // Assigning _Devices raises the change notification for
                    // _WallVideoSearchedDevices.
                    this._Devices = new ObservableCollection<Device_Ex>(Device_Ex.FindByCompanyActive(this.SqlFactory, this._CompanyID.Value, true).OrderBy(i => i._Name));
                    return true;
                }
                catch
                {
                    return false;
                }
            });

            try
            {
                // _VideoWallDataResolved goes false before the wait. The finally block sets it
                // true again even when the task returned false.
                _VideoWallDataResolved = false;
                _SavingChanges = true;
                _LoadingData = true;
                var result = await reading;
                // Raised again after the await, so that bound lists refresh once the awaiting code
                // resumes.
                SendPropertyChanged("_WallVideoSearchedDevices");
            }
            finally
            {
                _LoadingData = false;
                _SavingChanges = false;
                _VideoWallDataResolved = true;
            }
        }

        /// <summary>
        /// Becomes false while LoadDataAsync runs and true when it ends, whatever the outcome.
        /// </summary>
        private bool _p_VideoWallDataResolved;
        [XmlIgnore]
        public bool _VideoWallDataResolved { get { return _p_VideoWallDataResolved; } set { _p_VideoWallDataResolved = value; SendPropertyChanged("_VideoWallDataResolved"); } }

        /// <summary>
        /// The tiles loaded for this wall. InsertDeleteTiles, UpdateTileDevice, RemoveTileDevice
        /// and UpdateMaster search them by AxisX and AxisY.
        /// </summary>
        private List<VideoWallTile_Ex> _p_MyTiles;
        [XmlIgnore]
        public List<VideoWallTile_Ex> _MyTiles { get { return _p_MyTiles; } set { _p_MyTiles = value; SendPropertyChanged("_MyTiles"); } }

        /// <summary>
        /// The setter raises _WallVideoSearchedDevices rather than _Devices, because bindings
        /// consume the filtered view.
        /// </summary>
        private ObservableCollection<Device_Ex> _p_Devices;
        [XmlIgnore]
        public ObservableCollection<Device_Ex> _Devices { get { return _p_Devices; } set { _p_Devices = value; SendPropertyChanged("_WallVideoSearchedDevices"); } }
   
        /// <summary>
        /// Loads the company's devices through FindByCompanyOS and sorts them by name. If the read
        /// throws, it returns null and the existing _Devices are kept.
        /// </summary>
        public async void LoadDevicesAsync()
        {
            var reading = Task<List<Device_Ex>>.Factory.StartNew(() =>
            {
                try
                {
                    // The literal 7 is passed through as given to FindByCompanyOS.
                    var li = Device_Ex.FindByCompanyOS(this.SqlFactory, 7, this._CompanyID.Value).OrderBy(i => i._Name).ToList();
                    return li;
                }
                catch
                {
                    return null;
                }
            });
            try
            {
                var result = await reading;
                if(result!=null)
                    _Devices = new ObservableCollection<Device_Ex>(result);
                SendPropertyChanged("_WallVideoSearchedDevices");
            }
            finally
            {
            }
        }

        /// <summary>
        /// Raises notifications only when the text actually changes, and it also raises them for
        /// the derived filtered list.
        /// </summary>
        private string _p_WallVideoSearchDevicesTxt;
        [XmlIgnore]
        public string _WallVideoSearchDevicesTxt
        {
            get { return _p_WallVideoSearchDevicesTxt; }
            set
            {
                if (_p_WallVideoSearchDevicesTxt != value)
                {
                    _p_WallVideoSearchDevicesTxt = value;
                    SendPropertyChanged("_WallVideoSearchDevicesTxt");
                    SendPropertyChanged("_WallVideoSearchedDevices");
                }
            }
        }

        /// <summary>
        /// Behaves like the name search text, but filters on device code instead of name.
        /// </summary>
        private string _p_WallVideoSearchDevicesCodeTxt;
        [XmlIgnore]
        public string _WallVideoSearchDevicesCodeTxt
        {
            get { return _p_WallVideoSearchDevicesCodeTxt; }
            set
            {
                if (_p_WallVideoSearchDevicesCodeTxt != value)
                {
                    _p_WallVideoSearchDevicesCodeTxt = value;
                    SendPropertyChanged("_WallVideoSearchDevicesCodeTxt");
                    SendPropertyChanged("_WallVideoSearchedDevices");
                }
            }
        }

        /// <summary>
        /// Computed on every read. Example: A is active with code "X1" and name "Cam", B is active
        /// but assigned to a tile, and C is inactive. The working list starts as A and B, then B is
        /// removed. With both texts empty the result is A. With a name text of " cam " and a null
        /// code text, "CAM" and "" both match, so A again.
        /// </summary>
        [XmlIgnore]
        public ObservableCollection<Device_Ex> _WallVideoSearchedDevices
        {
            get
            {

                if (_Devices != null)
                {
                    //Eliminar los dispositivos que no estan activos
                    ObservableCollection<Device_Ex> tempDevs = new ObservableCollection<Device_Ex>((_Devices.ToList().FindAll(i => i._Active.Value)));

                    //Eliminar los que se encuentran en la pared
                    foreach (Device_Ex dev in _Devices)
                    {
                        // The loop walks all of _Devices, inactive ones included, but it only
                        // removes entries from the active working list.
                        if (_MyTiles.FirstOrDefault(i => i._DeviceID == dev._ID) != null)
                        {

                            Device_Ex myDev = tempDevs.FirstOrDefault(i => i._ID == dev._ID);
                            if (myDev != null)
                                tempDevs.Remove(myDev);
                        }
                    }

                    //Si el texto de busqueda esta vacio regresar la lista
                    if (string.IsNullOrEmpty(_WallVideoSearchDevicesTxt) && string.IsNullOrEmpty(_WallVideoSearchDevicesCodeTxt))
                        return new ObservableCollection<Device_Ex>(tempDevs);

                    //En caso de tener elementos a buscar aplicar el filtro
                    return new ObservableCollection<Device_Ex>((tempDevs.ToList() ?? new List<Device_Ex>()).FindAll(c => c._Code != null && c._Code.ToUpper().Contains((_WallVideoSearchDevicesCodeTxt ?? "").Trim().ToUpper()) && (c._Name != null && (c._Name.ToUpper().Contains((_WallVideoSearchDevicesTxt ?? "").Trim().ToUpper())))));
                }

                //Si es null la lista de dispositivos regresar una lista vacia
                return new ObservableCollection<Device_Ex>();
            }
        }

        /// <summary>
        /// Raised true during LoadDataAsync alongside _LoadingData.
        /// </summary>
        private bool _p_SavingChanges;
        [XmlIgnore]
        public bool _SavingChanges { get { return _p_SavingChanges; } set { _p_SavingChanges = value; SendPropertyChanged("_SavingChanges"); } }

        /// <summary>
        /// Reloads the wall's tiles from the database and inserts requested tiles whose AxisX and
        /// AxisY pair is not taken. It deletes every tile in tiles2Delete, stamps and saves the
        /// wall, then reloads _MyTiles. Any exception returns false, and writes done before it
        /// remain.
        /// </summary>
        public bool InsertDeleteTiles(List<VideoWallTile_Ex> tiles2Create, List<VideoWallTile_Ex> tiles2Delete, string Environment)
        {
            try
            {
                List<VideoWallTile_Ex> myTiles = VideoWallTile_Ex.FindByVideoWall(this.SqlFactory, this._ID.Value);
                if (myTiles == null)
                    myTiles = new List<VideoWallTile_Ex>();

                foreach (VideoWallTile_Ex t in tiles2Create)
                {
                    //Comprobar que el elemento no exista ya
                    if (myTiles.FirstOrDefault(i => i._AxisX == t._AxisX && i._AxisY == t._AxisY) == null)
                    {
                        // New tiles get this wall's factory, while deleted tiles use whatever
                        // factory they already carry.
                        t.SqlFactory = this.SqlFactory;
                        t.Insert();
                    }
                }

                if (tiles2Delete.Count > 0)
                {
                    //Eliminar los tiles sobrantes
                    foreach (VideoWallTile_Ex t in tiles2Delete)
                        t.Delete();

                    // The service is notified only when tiles were deleted, and the call is not
                    // awaited.
                    MyServices.MyServices Singleton = new MyServices.MyServices();
                    Singleton.updateLastChangeOfWallDevicesAsync(this._ID.Value, Environment);
                }

                // The timestamp is taken in UTC and then saved by this.Update, which also raises
                // the update events.
                this._ChangeTimestamp = DateTime.UtcNow;
                this.Update();

                // Refreshes the in-memory tiles so that later lookups by axis see the inserts and
                // deletes.
                this._MyTiles = VideoWallTile_Ex.FindByVideoWall(this.SqlFactory, this._ID.Value);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Unlike the other view flags, this one raises no change notification.
        /// </summary>
        private bool _p_TilesDrawnFirstTime;
        [XmlIgnore]
        public bool _TilesDrawnFirstTime
        {
            get { return _p_TilesDrawnFirstTime; }
            set { _p_TilesDrawnFirstTime = value; }
        }

        /// <summary>
        /// Looks up the tile in the in-memory _MyTiles, not in the database. It saves the tile,
        /// then stamps and saves the wall, then notifies the service.
        /// </summary>
        public AddDeviceResult UpdateTileDevice(Guid deviceID, int AxisX, int AxisY, string Environment)
        {
            try
            {
                //Buscar el tile al que se le asignara el dispositivo
                VideoWallTile_Ex t = _MyTiles.FirstOrDefault(i => i._AxisX == AxisX && i._AxisY == AxisY);
                if (t != null)
                {
                    t._DeviceID = deviceID;
                    t.Update();
                    this._ChangeTimestamp = DateTime.UtcNow;
                    this.Update();

                    MyServices.MyServices Singleton = new MyServices.MyServices();
                    Singleton.updateLastChangeOfWallDevicesAsync(this._ID.Value, Environment);
                    return VideoWall_Ex.AddDeviceResult.OK;
                }
                else
                    return VideoWall_Ex.AddDeviceResult.ERROR;
            }
            catch
            {
                return VideoWall_Ex.AddDeviceResult.ERROR;
            }
        }

        /// <summary>
        /// Clears the tile's device and saves it. It returns true even when no tile exists at the
        /// given axes, and false only when an exception occurs.
        /// </summary>
        public bool RemoveTileDevice(int AxisX, int AxisY, string Environment)
        {
            try
            {
                //Buscar el tile al que se le quitara el dispositivo
                VideoWallTile_Ex t = _MyTiles.FirstOrDefault(i => i._AxisX == AxisX && i._AxisY == AxisY);
                if (t != null)
                {
                    t._DeviceID = null;
                    t.Update();
                    this._ChangeTimestamp = DateTime.UtcNow;
                    this.Update();

                    MyServices.MyServices Singleton = new MyServices.MyServices();
                    Singleton.updateLastChangeOfWallDevicesAsync(this._ID.Value, Environment);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Marks the first tile at the given axes as master, then stamps and saves the wall. If no
        /// tile matches, the wall is not stamped, but oldMaster is still cleared and the service is
        /// still notified.
        /// </summary>
        public bool UpdateMaster(int MyAxisX, int MyAxisY, VideoWallTile_Ex oldMaster, string Environment)
        {
            try
            {
                //Buscar el tile al que se le establecera como maestro
                foreach (VideoWallTile_Ex t in _MyTiles)
                {
                    if (t._AxisX == MyAxisX && t._AxisY == MyAxisY)
                    {
                        t._IsMaster = true;
                        t.Update();
                        this._ChangeTimestamp = DateTime.UtcNow;
                        this.Update();
                        break;
                    }
                }

                // The old master is cleared after the new one is set, using oldMaster's own
                // factory.
                if (oldMaster != null)
                {
                    //Remover a el master anterior
                    oldMaster._IsMaster = false;
                    oldMaster.Update();
                }

                MyServices.MyServices Singleton = new MyServices.MyServices();
                Singleton.updateLastChangeOfWallDevicesAsync(this._ID.Value, Environment);
                return true;
            }
            catch
            {
                return false;
            }
        }

        #region Contents
        /// <summary>
        /// The setter also raises _IsWhereAttachedSort, since that value derives from this one.
        /// </summary>
        private bool _p_IsWhereAttached;
        [XmlIgnore]
        public bool _IsWhereAttached { get { return _p_IsWhereAttached; } set { _p_IsWhereAttached = value; SendPropertyChanged("_IsWhereAttached"); SendPropertyChanged("_IsWhereAttachedSort"); } }

        /// <summary>
        /// The getter recomputes "1" or "0" from _IsWhereAttached on every read, overwriting
        /// whatever the setter stored.
        /// </summary>
        private string _p_IsWhereAttachedSort;
        [XmlIgnore]
        public string _IsWhereAttachedSort
        {
            get
            {
                if (_IsWhereAttached)
                {
                    _p_IsWhereAttachedSort = "1";
                }
                else
                {
                    _p_IsWhereAttachedSort = "0";
                }
                return _p_IsWhereAttachedSort;
            }
            set
            {
                _p_IsWhereAttachedSort = value;
                SendPropertyChanged("_IsWhereAttachedSort");
            }
        }

        /// <summary>
        /// The full branch list that _Branches filters by search text.
        /// </summary>
        private ObservableCollection<Branch_Ex> _p_MyBranches;
        [XmlIgnore]
        public ObservableCollection<Branch_Ex> _MyBranches { get { return _p_MyBranches; } set { _p_MyBranches = value; SendPropertyChanged("_MyBranches"); } }

        /// <summary>
        /// The setter always raises notifications, even when the text is unchanged, and it also
        /// raises the filtered _Branches list.
        /// </summary>
        private string _p_BranchesSearchText;
        [XmlIgnore]
        public string _BranchesSearchText
        {
            get { return _p_BranchesSearchText; }
            set
            {
                _p_BranchesSearchText = value;
                SendPropertyChanged("_BranchesSearchText");
                SendPropertyChanged("_Branches");
            }
        }

        /// <summary>
        /// Returns a new copy on every read. The name match ignores case and trims the search text,
        /// so " nor " matches a branch named "North".
        /// </summary>
        public ObservableCollection<Branch_Ex> _Branches
        {
            get
            {
                if (_MyBranches != null)
                {
                    if (string.IsNullOrEmpty(_BranchesSearchText))
                        return new ObservableCollection<Branch_Ex>(_MyBranches);
                    return new ObservableCollection<Branch_Ex>((_MyBranches.ToList() ?? new List<Branch_Ex>()).FindAll(c => c._Name.ToUpper().Contains((_p_BranchesSearchText ?? "").Trim().ToUpper())));
                }
                return new ObservableCollection<Branch_Ex>();
            }
        }


        /// <summary>
        /// Filled lazily by the _MyContents getter.
        /// </summary>
        private ObservableCollection<VideoWallWhere_Ex> _p_MyContents;

        /// <summary>
        /// On the first read with _ID set, this loads the wall's links from the database. Assigning
        /// null makes the next read load them again.
        /// </summary>
        [XmlIgnore]
        public ObservableCollection<VideoWallWhere_Ex> _MyContents
        {
            get
            {
                if (_p_MyContents == null && this._ID.HasValue)
                {
                    _p_MyContents = new ObservableCollection<VideoWallWhere_Ex>(VideoWallWhere_Ex.FindByWall(this.SqlFactory, (int)this._ID.Value));
                }
                return _p_MyContents;
            }
            set
            {
                _p_MyContents = value;
                SendPropertyChanged("_MyContents");
            }
        }

        /// <summary>
        /// Overwritten on every read of _Type.
        /// </summary>
        private string _p_Type;

        /// <summary>
        /// Derived from _IsWall on every read: true gives "VideoWall", anything else "VideoSync". A
        /// value set through the setter does not survive the next read.
        /// </summary>
        [XmlIgnore]
        public string _Type
        {
            get
            {
                if (_IsWall.Value)
                    _p_Type = "VideoWall";
                else
                    _p_Type = "VideoSync";
                return _p_Type;
            }
            set
            {
                _p_Type = value;
                SendPropertyChanged("_Type");
            }
        }

        /// <summary>
        /// A plain notifying flag for selection in the task add list.
        /// </summary>
        private bool _p_TasksWhereAddSelected;
        [XmlIgnore]
        public bool _TasksWhereAddSelected
        {
            get { return _p_TasksWhereAddSelected; }
            set
            {
                _p_TasksWhereAddSelected = value;
                SendPropertyChanged("_TasksWhereAddSelected");
            }
        }

        /// <summary>
        /// A plain notifying flag for selection in the task remove list.
        /// </summary>
        private bool _p_TasksWhereRemoveSelected;
        [XmlIgnore]
        public bool _TasksWhereRemoveSelected
        {
            get { return _p_TasksWhereRemoveSelected; }
            set
            {
                _p_TasksWhereRemoveSelected = value;
                SendPropertyChanged("_TasksWhereRemoveSelected");
            }
        }
        #endregion

        #endregion
    }
}

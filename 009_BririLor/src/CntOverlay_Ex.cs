/*
 * Extends a stored overlay record with two things: editable staging values that announce their
 * changes to a bound view, and static helpers that read or touch rows in the CntOverlay table. The
 * "_New..." properties hold values apart from the stored fields of the base type. Turning any
 * corner flag on or off also re-announces the list of allowed corner intervals, which
 * getCornerChangeValues rebuilds from the number of enabled corners and which may reset the chosen
 * interval. Each finder builds a temporary instance, sets its SqlFactory and key field, and then
 * passes a parameter builder that reads that field and a reader handler that copies columns by
 * position. Update and Delete raise before and after events around the base calls, using a key
 * clause on ID.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using PersistentLib;
using System.Data.SqlClient;
using System.Data;
using System.Collections.ObjectModel;

namespace BririLor
{
    /// <summary>
    /// Adds view-facing state and query helpers on top of CntOverlay; the columns themselves (_ID,
    /// _Path, _Type and so on) are inherited and are filled by the reader methods further down.
    /// </summary>
    [Serializable]
    public class CntOverlay_Ex : CntOverlay
    {
        /// <summary>
        /// Backing fields for the notifying properties below; the SQL mapping code in this class
        /// neither reads nor writes them.
        /// </summary>
        private int _p_SelectedCornerIndex;
        private int _p_NewOverlayInterval;
        private int _p_NewCornerChangeInterval;
        private int _p_NewDisplayPercentageWidth;
        private int _p_NewDisplayPercentageHeight;
        private int _p_NewDistance;
        private int _p_NewMaxXMove;
        private int _p_NewMaxYMove;
        private int _p_NewTransparency;
        private bool _p_NewTopLeft;
        private bool _p_NewTopRight;
        private bool _p_NewBottomLeft;
        private bool _p_NewBottomRight;
        private bool _p_NewMovementInCorner;
        private bool _p_NewCornersAndMovement;
        private bool _p_HasChanged;
        private string _p_FileName;
        private string _p_FolderPath;
        private bool _p_IsNew;

        #region Notify Change Event
        /// <summary>
        /// XmlIgnore keeps these view-side values out of XML serialization, so only the inherited
        /// column values travel with the object.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int _SelectedCornerIndex
        {
            get { return _p_SelectedCornerIndex; }
            // Every setter raises a notification with its own property name even if the value is
            // unchanged, so a bound control refreshes on each assignment.
            set { _p_SelectedCornerIndex = value; SendPropertyChanged("_SelectedCornerIndex"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public int _NewOverlayInterval
        {
            get { return _p_NewOverlayInterval; }
            set { _p_NewOverlayInterval = value; SendPropertyChanged("_NewOverlayInterval"); }
        }
        [System.Xml.Serialization.XmlIgnore]
        public int _NewCornerChangeInterval
        {
            get { return _p_NewCornerChangeInterval; }
            set { _p_NewCornerChangeInterval = value; SendPropertyChanged("_NewCornerChangeInterval"); }
        }
        [System.Xml.Serialization.XmlIgnore]
        public int _NewDisplayPercentageWidth
        {
            get { return _p_NewDisplayPercentageWidth; }
            set { _p_NewDisplayPercentageWidth = value; SendPropertyChanged("_NewDisplayPercentageWidth"); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public int _NewDisplayPercentageHeight
        {
            get { return _p_NewDisplayPercentageHeight; }
            set { _p_NewDisplayPercentageHeight = value; SendPropertyChanged("_NewDisplayPercentageHeight"); }
        }
        [System.Xml.Serialization.XmlIgnore]
        public int _NewDistance
        {
            get { return _p_NewDistance; }
            set { _p_NewDistance = value; SendPropertyChanged("_NewDistance"); }
        }
        [System.Xml.Serialization.XmlIgnore]
        public int _NewMaxXMove
        {
            get { return _p_NewMaxXMove; }
            set { _p_NewMaxXMove = value; SendPropertyChanged("_NewMaxXMove"); }
        }
        [System.Xml.Serialization.XmlIgnore]
        public int _NewMaxYMove
        {
            get { return _p_NewMaxYMove; }
            set { _p_NewMaxYMove = value; SendPropertyChanged("_NewMaxYMove"); }
        }
        [System.Xml.Serialization.XmlIgnore]
        public int _NewTransparency
        {
            get { return _p_NewTransparency; }
            set { _p_NewTransparency = value; SendPropertyChanged("_NewTransparency"); }
        }

        /// <summary>
        /// Besides its own name, each corner setter also announces _CornerIntervalValues, so a
        /// bound list reads that getter again and gets intervals that match the new number of
        /// corners.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool _NewTopLeft
        {
            get { return _p_NewTopLeft; }
            set
            {
                _p_NewTopLeft = value; 
                SendPropertyChanged("_NewTopLeft");
                SendPropertyChanged("_CornerIntervalValues");
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool _NewTopRight
        {
            get { return _p_NewTopRight; }
            set
            {
                _p_NewTopRight = value;
                SendPropertyChanged("_NewTopRight");
                SendPropertyChanged("_CornerIntervalValues");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool _NewBottomLeft
        {
            get { return _p_NewBottomLeft; }
            set
            {
                _p_NewBottomLeft = value;
                SendPropertyChanged("_NewBottomLeft");
                SendPropertyChanged("_CornerIntervalValues");
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool _NewBottomRight
        {
            get { return _p_NewBottomRight; }
            set
            {
                _p_NewBottomRight = value;
                SendPropertyChanged("_NewBottomRight");
                SendPropertyChanged("_CornerIntervalValues");
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool _NewMovementInCorner
        {
            // The movement flags do not enter the interval calculation, so unlike the corner flags
            // they only announce themselves.
            get { return _p_NewMovementInCorner; }
            set 
            {
                _p_NewMovementInCorner = value; 
                SendPropertyChanged("_NewMovementInCorner");
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool _NewCornersAndMovement
        {
            get { return _p_NewCornersAndMovement; }
            set
            {
                _p_NewCornersAndMovement = value;
                SendPropertyChanged("_NewCornersAndMovement");
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool _HasChanged
        {
            // Nothing in this class sets the flag; callers set it and read it.
            get { return _p_HasChanged; }
            set {
                _p_HasChanged = value; 
                SendPropertyChanged("_HasChanged");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string _FileName
        {
            // Whenever _Path is non-empty, the getter overwrites the stored name with the last '/'
            // segment after trailing slashes are trimmed, e.g. "a/b/logo.png/" gives "logo.png"; a
            // value set through the setter only survives while _Path is null or empty, and the
            // getter itself raises no notification.
            get {
                if (!string.IsNullOrEmpty(_Path))
                {
                    _p_FileName = _Path.TrimEnd(new char[] { '/' }).Split(new char[] { '/' }).Last();
                }
                return _p_FileName;
            }
            set { _p_FileName = value; SendPropertyChanged("_FileName"); }
        }
        [System.Xml.Serialization.XmlIgnore]
        public string _FolderPath
        {
            // Rebuilds the folder from _Path on each read, always dropping the first two segments;
            // the stored value is returned unchanged when _Path is null or empty.
            get {
                if (!string.IsNullOrEmpty(_Path))
                {
                    // A null _Type compares unequal to both 0 and 1, so it falls through to the
                    // empty-string branch.
                    if (_Type == 0)
                    {
                        string[] split_parts = _Path.Split(new char[] { '/' });
                        _p_FolderPath = "";
                        // Type 0 drops only the last segment: "x/y/dir/sub/file.png" splits into
                        // five parts, i runs over 2 and 3, and the result is "dir/sub/" with a
                        // trailing slash.
                        for (int i = 2; i < split_parts.Length - 1; i++)
                        {
                            _p_FolderPath += split_parts[i] + "/";
                        }
                    }
                    else if (_Type == 1)
                    {
                        string[] split_parts = _Path.Split(new char[] { '/' });
                        _p_FolderPath = "";
                        // Type 1 drops the last two segments, so the same "x/y/dir/sub/file.png"
                        // yields "dir/"; paths with three or fewer segments yield "" because the
                        // loop never runs.
                        for (int i = 2; i < split_parts.Length - 2; i++)
                        {
                            _p_FolderPath += split_parts[i] + "/";
                        }
                    }
                    else
                    {
                        _p_FolderPath = "";
                    }
                }
                return _p_FolderPath;
            }
            set { 
                _p_FolderPath = value; 
                SendPropertyChanged("_FolderPath"); 
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool _IsNew { get { return _p_IsNew; } set { _p_IsNew = value; } }

        [System.Xml.Serialization.XmlIgnore]
        public ObservableCollection<int> _CornerIntervalValues
        {
            // Each read builds a new collection and also runs getCornerChangeValues, which can
            // change _NewCornerChangeInterval and raise notifications, so reading this property
            // has side effects.
            get
            {
                return new ObservableCollection<int>(getCornerChangeValues());
            }
        }

        /// <summary>
        /// Returns every multiplier m for which Count*m divides 60, where Count is the number of
        /// enabled corners (0 to 4). Four corners give [1, 3, 5, 15], since 4, 12, 20 and 60 divide
        /// 60 but 8 and 16 do not. Three corners give [1, 2, 4, 5, 10, 20], and one corner gives
        /// all divisors of 60. With no corners the list is empty and the chosen interval is left
        /// alone.
        /// </summary>
        public List<int> getCornerChangeValues()
        {
            int Precision = 60;
            int Count = 0;
            if (_NewTopLeft) Count++;
            if (_NewTopRight) Count++;
            if (_NewBottomLeft) Count++;
            if (_NewBottomRight) Count++;
            List<int> intList = new List<int>();
            if (Count > 0)
            {
                // The bound i = 60/Count keeps Count*multiplier at or below 60; i is fixed at the
                // start, so the loop runs at most 60 times, for a single corner.
                for (int i = Precision / Count, multiplier = 1; multiplier <= i; multiplier++)
                {
                    // Because Count is between 1 and 4, Count*1 always divides 60, so 1 is always
                    // in a non-empty list and First() below always has an element.
                    if (Precision % (Count * multiplier) == 0) intList.Add(multiplier);
                }
                if (!intList.Contains(_NewCornerChangeInterval))
                {
                    // If the chosen interval is not allowed for the new corner count, it falls
                    // back to the smallest one, 1, through the property setter, so the change is
                    // announced.
                    _NewCornerChangeInterval = intList.First();
                }
                else
                {
                    // If the interval is still allowed, it is announced again anyway, so a bound
                    // selector matches it against the new list instance.
                    SendPropertyChanged("_NewCornerChangeInterval");
                }
            }
            return intList;
        }

        public override object RowID
        {
            // The row identity used by the base class is the ID column.
            get { return _ID; }
        }      

        #endregion

        #region FIND ALL
        /// <summary>
        /// No-op counterpart to the other UpdateParams_ methods; the select-all query has no
        /// placeholders.
        /// </summary>
        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {
        }
        /// <summary>
        /// The temporary instance only supplies the SqlFactory and the parameter builder; each
        /// returned row becomes a new CntOverlay_Ex filled by ReadReader_ALL.
        /// </summary>
        public static List<CntOverlay_Ex> FindAll(ISqlFactory sf)
        {
            CntOverlay_Ex item = new CntOverlay_Ex();
            item.SqlFactory = sf;
            List<CntOverlay_Ex> results = item.SelectList<CntOverlay_Ex>(
                SelectAll,
                new ParamsBuilder(item.BuildParams_),
                new ReaderHandler(ReadReader_ALL)
                );
            return results;
        }

        /// <summary>
        /// The column order here is the one that ParseRow_ALL and ReadReader_ALL index by number,
        /// so adding or reordering a column means changing both mappers and this list together.
        /// </summary>
        private static string SelectAll = @"Select CntOverlay.ID, CntOverlay.ContentID, CntOverlay.Type, CntOverlay.Path, CntOverlay.OverlayInterval, CntOverlay.CornerChangeInterval, CntOverlay.DisplayPercentageWidth, CntOverlay.DisplayPercentageHeight, CntOverlay.Distance, CntOverlay.MaxXMove, CntOverlay.MaxYMove, CntOverlay.ChangeTimestamp, CntOverlay.Transparency, CntOverlay.TopLeft, CntOverlay.TopRight, CntOverlay.BottomLeft, CntOverlay.BottomRight, CntOverlay.MovementInCorner, CntOverlay.CornersAndMovement from CntOverlay ";

        /// <summary>
        /// Does the same mapping as ReadReader_ALL but from a DataRow. Each cast must match the
        /// column's stored type exactly, because unboxing a boxed value to a different nullable
        /// type throws, e.g. a tinyint read as short?.
        /// </summary>
        private static void ParseRow_ALL(PersistentObject item, DataRow row)
        {
            ((CntOverlay_Ex)item)._ID = (Guid?)GetRowValue(row, 0);
            ((CntOverlay_Ex)item)._ContentID = (Guid?)GetRowValue(row, 1);
            ((CntOverlay_Ex)item)._Type = (byte?)GetRowValue(row, 2);
            ((CntOverlay_Ex)item)._Path = (string)GetRowValue(row, 3);
            ((CntOverlay_Ex)item)._OverlayInterval = (long?)GetRowValue(row, 4);
            ((CntOverlay_Ex)item)._CornerChangeInterval = (long?)GetRowValue(row, 5);
            ((CntOverlay_Ex)item)._DisplayPercentageWidth = (byte?)GetRowValue(row, 6);
            ((CntOverlay_Ex)item)._DisplayPercentageHeight = (byte?)GetRowValue(row, 7);
            ((CntOverlay_Ex)item)._Distance = (short?)GetRowValue(row, 8);
            ((CntOverlay_Ex)item)._MaxXMove = (short?)GetRowValue(row, 9);
            ((CntOverlay_Ex)item)._MaxYMove = (short?)GetRowValue(row, 10);
            ((CntOverlay_Ex)item)._ChangeTimestamp = (long?)GetRowValue(row, 11);
            ((CntOverlay_Ex)item)._Transparency = (byte?)GetRowValue(row, 12);
            ((CntOverlay_Ex)item)._TopLeft = (bool?)GetRowValue(row, 13);
            ((CntOverlay_Ex)item)._TopRight = (bool?)GetRowValue(row, 14);
            ((CntOverlay_Ex)item)._BottomLeft = (bool?)GetRowValue(row, 15);
            ((CntOverlay_Ex)item)._BottomRight = (bool?)GetRowValue(row, 16);
            ((CntOverlay_Ex)item)._MovementInCorner = (bool?)GetRowValue(row, 17);
            ((CntOverlay_Ex)item)._CornersAndMovement = (bool?)GetRowValue(row, 18);
        }
        /// <summary>
        /// Called once per result row by SelectList or SelectSingleRow; it copies fields 0 to 18 by
        /// position into the item it is given.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            ((CntOverlay_Ex)item)._ID = (Guid?)reader.GetField(0);
            ((CntOverlay_Ex)item)._ContentID = (Guid?)reader.GetField(1);
            ((CntOverlay_Ex)item)._Type = (byte?)reader.GetField(2);
            ((CntOverlay_Ex)item)._Path = (string)reader.GetField(3);
            ((CntOverlay_Ex)item)._OverlayInterval = (long?)reader.GetField(4);
            ((CntOverlay_Ex)item)._CornerChangeInterval = (long?)reader.GetField(5);
            ((CntOverlay_Ex)item)._DisplayPercentageWidth = (byte?)reader.GetField(6);
            ((CntOverlay_Ex)item)._DisplayPercentageHeight = (byte?)reader.GetField(7);
            ((CntOverlay_Ex)item)._Distance = (short?)reader.GetField(8);
            ((CntOverlay_Ex)item)._MaxXMove = (short?)reader.GetField(9);
            ((CntOverlay_Ex)item)._MaxYMove = (short?)reader.GetField(10);
            ((CntOverlay_Ex)item)._ChangeTimestamp = (long?)reader.GetField(11);
            ((CntOverlay_Ex)item)._Transparency = (byte?)reader.GetField(12);
            ((CntOverlay_Ex)item)._TopLeft = (bool?)reader.GetField(13);
            ((CntOverlay_Ex)item)._TopRight = (bool?)reader.GetField(14);
            ((CntOverlay_Ex)item)._BottomLeft = (bool?)reader.GetField(15);
            ((CntOverlay_Ex)item)._BottomRight = (bool?)reader.GetField(16);
            ((CntOverlay_Ex)item)._MovementInCorner = (bool?)reader.GetField(17);
            ((CntOverlay_Ex)item)._CornersAndMovement = (bool?)reader.GetField(18);
        }
        #endregion

        #region FIND BY ID
        public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
        {
            // Puts the current _ID into a parameter dictionary under the same @ID name that
            // SelectBy_ID and pk use.
            PersistentObject.SetParameterValue(paramlist, "@ID", _ID);
        }
        /// <summary>
        /// _ID must be set before the query runs, because BuildParams__ID reads it when the
        /// parameters are built.
        /// </summary>
        public static CntOverlay_Ex Find(ISqlFactory sf, Guid id)
        {
            CntOverlay_Ex item = new CntOverlay_Ex();
            item.SqlFactory = sf;
            item._ID = id;
            CntOverlay_Ex result = item.SelectSingleRow<CntOverlay_Ex>(
            SelectBy_ID,
            new ParamsBuilder(item.BuildParams__ID),
                new ReaderHandler(ReadReader_ALL));
            return result;
        }
        private static string SelectBy_ID = @"Select CntOverlay.ID, CntOverlay.ContentID, CntOverlay.Type, CntOverlay.Path, CntOverlay.OverlayInterval, CntOverlay.CornerChangeInterval, CntOverlay.DisplayPercentageWidth, CntOverlay.DisplayPercentageHeight, CntOverlay.Distance, CntOverlay.MaxXMove, CntOverlay.MaxYMove, CntOverlay.ChangeTimestamp, CntOverlay.Transparency, CntOverlay.TopLeft, CntOverlay.TopRight, CntOverlay.BottomLeft, CntOverlay.BottomRight, CntOverlay.MovementInCorner, CntOverlay.CornersAndMovement from CntOverlay where ID = @ID ";

        #endregion

        #region FIND BY ContentID
        public virtual void UpdateParams__ContentID(SqlParamDictionary paramlist)
        {
            PersistentObject.SetParameterValue(paramlist, "@ContentID", _ContentID);
        }
        /// <summary>
        /// The query uses select *, so the positional reads in ReadReader_ALL depend on the table's
        /// own column order matching the SelectAll list.
        /// </summary>
        public static CntOverlay_Ex FindByContent(ISqlFactory sf, Guid contentid)
        {
            CntOverlay_Ex item = new CntOverlay_Ex();
            item.SqlFactory = sf;
            item._ContentID = contentid;
            CntOverlay_Ex result = item.SelectSingleRow<CntOverlay_Ex>(
            SelectBy_ContentID,
            new ParamsBuilder(item.BuildParams__ContentID),
                new ReaderHandler(ReadReader_ALL));
            return result;
        }
        private static string SelectBy_ContentID = @"select * from CntOverlay where ContentID=@ContentID";

        #endregion

        #region FIND BY Path
        public virtual void UpdateParams__Path(SqlParamDictionary paramlist)
        {
            PersistentObject.SetParameterValue(paramlist, "@Path", _Path);
        }
        /// <summary>
        /// Returns a list because the query filters only on Path, so any number of rows, including
        /// none, can match.
        /// </summary>
        public static List<CntOverlay_Ex> FindByPath(ISqlFactory sf, string path)
        {
            CntOverlay_Ex item = new CntOverlay_Ex();
            item.SqlFactory = sf;
            item._Path = path;
            List<CntOverlay_Ex> results = item.SelectList<CntOverlay_Ex>(
            SelectBy_Path,
            new ParamsBuilder(item.BuildParams__Path),
                new ReaderHandler(ReadReader_ALL));
            return results;
        }
        private static string SelectBy_Path = @"select * from CntOverlay where Path=@Path";

        #endregion

        #region UPDATE CHANGETIMESTAMP BY Path
        public virtual void UpdateParams__ChangeTimestamp_Path(SqlParamDictionary paramlist)
        {
            PersistentObject.SetParameterValue(paramlist, "@ChangeTimestamp", _ChangeTimestamp);
            PersistentObject.SetParameterValue(paramlist, "@Path", _Path);
        }
        /// <summary>
        /// Builds the two parameters from the arguments and runs an UPDATE, not a SELECT, through
        /// SelectSingleRow; every row whose Path equals path gets the new ChangeTimestamp.
        /// </summary>
        public static CntOverlay_Ex UpdateChangeTimestampByPath(ISqlFactory sf, long changetimestamp, string path)
        {
            CntOverlay_Ex item = new CntOverlay_Ex();
            item.SqlFactory = sf;
            item._ChangeTimestamp = changetimestamp;
            item._Path = path;
            CntOverlay_Ex result = item.SelectSingleRow<CntOverlay_Ex>(
            SelectBy_ChangeTimestamp_Path,
            new ParamsBuilder(item.BuildParams__ChangeTimestamp_Path),
                new ReaderHandler(ReadReader_ALL));
            return result;
        }
        /// <summary>
        /// The filter is Path only, so one call touches every overlay that shares the path.
        /// </summary>
        private static string SelectBy_ChangeTimestamp_Path = @"Update CntOverlay set ChangeTimestamp=@ChangeTimestamp where Path=@Path";

        #endregion

        #region Parameters builders
        /// <summary>
        /// Returns an empty list because SelectAll has no placeholders.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams_()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();

            return paramlist;
        }
        public virtual List<IDbDataParameter> BuildParams__ID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();

            // The parameter name has to match the placeholder in the SQL text exactly; the Guid
            // key goes in as UniqueIdentifier.
            IDbDataParameter parameter = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(parameter, _ID);
            paramlist.Add(parameter);
            return paramlist;
        }
        public virtual List<IDbDataParameter> BuildParams__ContentID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();

            IDbDataParameter parameter = SqlFactory.CreateParam("@ContentID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(parameter, _ContentID);
            paramlist.Add(parameter);
            return paramlist;
        }
        public virtual List<IDbDataParameter> BuildParams__Path()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();

            // Created as NVarChar with no explicit size.
            IDbDataParameter parameter = SqlFactory.CreateParam("@Path", SqlDbType.NVarChar);
            PersistentObject.SetParameterValue(parameter, _Path);
            paramlist.Add(parameter);
            return paramlist;
        }
        public virtual List<IDbDataParameter> BuildParams__ChangeTimestamp_Path()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();

            // The parameters are bound by name, so their order in the list does not have to follow
            // their order in the UPDATE text.
            IDbDataParameter parameter = SqlFactory.CreateParam("@ChangeTimestamp", SqlDbType.BigInt);
            PersistentObject.SetParameterValue(parameter, _ChangeTimestamp);
            paramlist.Add(parameter);

            parameter = SqlFactory.CreateParam("@Path", SqlDbType.NVarChar);
            PersistentObject.SetParameterValue(parameter, _Path);
            paramlist.Add(parameter);
            return paramlist;
        }
        #endregion Parameter Builders

        #region Event handlers
        /// <summary>
        /// Raised only by Update and Delete below, one just before and one just after the base
        /// call; if the base call throws, the "after" event does not fire.
        /// </summary>
        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;

        #endregion

        private static string pk = "ID = @ID ";

        public override int Update()
        {
            if (On_Updating != null)
            {
                On_Updating();
            }

            // The base call's result is passed back unchanged once On_Updated has run.
            int result = base.Update(null, pk);

            if (On_Updated != null)
            {
                On_Updated();
            }

            return result;
        }

        public override int Delete()
        {
            if (On_Deleting != null)
            {
                On_Deleting();
            }

            // The base delete's result is returned to the caller after the On_Deleted handlers
            // have run.
            int result = base.Delete(pk);

            if (On_Deleted != null)
            {
                On_Deleted();
            }

            return result;
        }
    }
}

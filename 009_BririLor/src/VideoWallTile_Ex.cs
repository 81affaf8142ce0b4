/*
 * Maps VideoWallTile rows onto VideoWallTile_Ex objects, adds a _BranchID value that is not a tile
 * column, and wraps update and delete with notification events. Finders create a throwaway
 * instance, store the ISqlFactory and search keys in its fields, and pass the base class a SQL
 * string, a ParamsBuilder bound to the matching BuildParams method, and ReadReader_ALL. The branch
 * finders reach tiles through a join with videowallwhere and then copy the branch argument onto
 * each result, because ReadReader_ALL reads only the seven tile columns. BuildDataParams,
 * UpdateDataParameters, ParseRow and ReadReader extend the base parameter and row handling with
 * the BranchID value.
 */
using PersistentLib;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Http;
using System.Reflection;

namespace BririLor
{
    [Serializable()]
    public class VideoWallTile_Ex : VideoWallTile {

        /// <summary>
        /// Backing store for _BranchID, which ReadReader_ALL does not fill.
        /// </summary>
        protected Guid? _p_branchid;
        /// <summary>
        /// The setter raises SendPropertyChanging with the new value before storing it, and
        /// SendPropertyChanged afterwards. Listeners of the first event therefore still see the old
        /// value through the getter.
        /// </summary>
        public virtual Guid? _BranchID {
            get { return _p_branchid; }
            set {
                SendPropertyChanging("_BranchID", value);
                _p_branchid = value;
                SendPropertyChanged("_BranchID");
            }
        }

        /// <summary>
        /// The row identity is the ID key, so it is null while _ID is unset.
        /// </summary>
        public override object RowID {
            get { return _ID; }
        }
        /// <summary>
        /// Update and Delete raise these around the base call, and skip them when nothing is
        /// subscribed.
        /// </summary>
        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;

        public virtual void UpdateParams_(SqlParamDictionary paramlist) {}
        /// <summary>
        /// Positions 0 to 6 of this list are the ones ReadReader_ALL and ParseRow_ALL use; for
        /// example, position 4 is AxisX, read as Byte?.
        /// </summary>
        private static string SelectAll = "Select VideoWallTile.ID, VideoWallTile.VideoWallID, VideoWallTile.DeviceID, VideoWallTile.IsMaster, VideoWallTile.AxisX, VideoWallTile.AxisY, VideoWallTile.Resolution from VideoWallTile ";

        public static List<VideoWallTile_Ex> FindAll(ISqlFactory sf) {
            VideoWallTile_Ex obj = new VideoWallTile_Ex();
            obj.SqlFactory = sf;
            List<VideoWallTile_Ex> list = obj.SelectList<VideoWallTile_Ex>(SelectAll, new ParamsBuilder(obj.BuildParams_), new ReaderHandler(ReadReader_ALL));
            return list;
        }

        /// <summary>
        /// A DataRow twin of ReadReader_ALL. Each value is unboxed straight into a nullable field,
        /// so the column types must match the casts.
        /// </summary>
        private static void ParseRow_ALL(PersistentObject item, DataRow row) {
            ((VideoWallTile_Ex)item)._ID =  (Guid?) GetRowValue(row, 0);
            ((VideoWallTile_Ex)item)._VideoWallID =  (int?) GetRowValue(row, 1);
            ((VideoWallTile_Ex)item)._DeviceID =  (Guid?) GetRowValue(row, 2);
            ((VideoWallTile_Ex)item)._IsMaster =  (bool?) GetRowValue(row, 3);
            ((VideoWallTile_Ex)item)._AxisX =  (Byte?) GetRowValue(row, 4);
            ((VideoWallTile_Ex)item)._AxisY =  (Byte?) GetRowValue(row, 5);
            ((VideoWallTile_Ex)item)._Resolution =  (string) GetRowValue(row, 6);
        }

        /// <summary>
        /// Leaves _BranchID untouched, so the branch finders assign it afterwards.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader) {
            ((VideoWallTile_Ex)item)._ID =  (Guid?) reader.GetField(0);
            ((VideoWallTile_Ex)item)._VideoWallID =  (int?) reader.GetField(1);
            ((VideoWallTile_Ex)item)._DeviceID =  (Guid?) reader.GetField(2);
            ((VideoWallTile_Ex)item)._IsMaster =  (bool?) reader.GetField(3);
            ((VideoWallTile_Ex)item)._AxisX =  (Byte?) reader.GetField(4);
            ((VideoWallTile_Ex)item)._AxisY =  (Byte?) reader.GetField(5);
            ((VideoWallTile_Ex)item)._Resolution =  (string) reader.GetField(6);
        }
        /// <summary>
        /// Uses the same column list as SelectAll, filtered on the key, so the positional reads
        /// still match.
        /// </summary>
        private static string SelectBy_ID = "Select VideoWallTile.ID, VideoWallTile.VideoWallID, VideoWallTile.DeviceID, VideoWallTile.IsMaster, VideoWallTile.AxisX, VideoWallTile.AxisY, VideoWallTile.Resolution from VideoWallTile where ID = @ID ";

        public virtual void UpdateParams__ID(SqlParamDictionary paramlist) {
            SetParameterValue(paramlist, "@ID", _ID);
        }

        public static VideoWallTile_Ex Find(ISqlFactory sf, Guid id) {
            VideoWallTile_Ex obj = new VideoWallTile_Ex();
            obj.SqlFactory = sf;
            obj._ID = id;
            VideoWallTile_Ex item = obj.SelectSingleRow<VideoWallTile_Ex>(SelectBy_ID, new ParamsBuilder(obj.BuildParams__ID), new ReaderHandler(ReadReader_ALL));
            return item;
        }
        /// <summary>
        /// Uses select *, so ReadReader_ALL relies on the table's column order matching that of
        /// SelectAll.
        /// </summary>
        private static string SelectBy_VideoWallID_DeviceID = "select * from VideoWallTile where VideoWallID=@VideoWallID and DeviceID=@DeviceID";

        public virtual void UpdateParams__VideoWallID_DeviceID(SqlParamDictionary paramlist) {
            SetParameterValue(paramlist, "@VideoWallID", _VideoWallID);
            SetParameterValue(paramlist, "@DeviceID", _DeviceID);
        }

        public static VideoWallTile_Ex FindByVideoWallDevice(ISqlFactory sf, int videowallid, Guid deviceid) {
            VideoWallTile_Ex obj = new VideoWallTile_Ex();
            obj.SqlFactory = sf;
            obj._VideoWallID = videowallid;
            obj._DeviceID = deviceid;
            VideoWallTile_Ex item =  obj.SelectSingleRow<VideoWallTile_Ex>(SelectBy_VideoWallID_DeviceID, new ParamsBuilder(obj.BuildParams__VideoWallID_DeviceID), new ReaderHandler(ReadReader_ALL));
            return item;
        }
        /// <summary>
        /// Also uses select *, so it has the same reliance on column order.
        /// </summary>
        private static string SelectBy_VideoWallID = "select * from VideoWallTile where VideoWallID=@VideoWallID";

        public virtual void UpdateParams__VideoWallID(SqlParamDictionary paramlist) {
            SetParameterValue(paramlist, "@VideoWallID", _VideoWallID);
        }

        public static List<VideoWallTile_Ex> FindByVideoWall(ISqlFactory sf, int videowallid) {
            VideoWallTile_Ex obj = new VideoWallTile_Ex();
            obj.SqlFactory = sf;
            obj._VideoWallID = videowallid;
            List<VideoWallTile_Ex> list =  obj.SelectList<VideoWallTile_Ex>(SelectBy_VideoWallID, new ParamsBuilder(obj.BuildParams__VideoWallID), new ReaderHandler(ReadReader_ALL));
            return list;
        }
        /// <summary>
        /// Returns only videowalltile columns, so the branch id used in the join filter does not
        /// come back in the row.
        /// </summary>
        private static string SelectBy_BranchID = @"select videowalltile.* from videowalltile
                    join videowallwhere on videowallwhere.videowallid=videowalltile.videowallid
                    where videowallwhere.branchid=@BranchID";

        public virtual void UpdateParams__BranchID(SqlParamDictionary paramlist) {
            SetParameterValue(paramlist, "@BranchID", _BranchID);
        }

        public static List<VideoWallTile_Ex> FindByBranch(ISqlFactory sf, Guid branchid) {
            VideoWallTile_Ex obj = new VideoWallTile_Ex();
            obj.SqlFactory = sf;
            obj._BranchID = branchid;
            List<VideoWallTile_Ex> list =  obj.SelectList<VideoWallTile_Ex>(SelectBy_BranchID, new ParamsBuilder(obj.BuildParams__BranchID), new ReaderHandler(ReadReader_ALL));
            
                foreach (VideoWallTile_Ex item in list)
                {
                    // Assigning through the property runs the setter, so each item raises its
                    // change notifications.
                    item._BranchID = branchid;
                }
            
            return list;
        }
        private static string SelectBy_BranchID_DeviceID = @"select videowalltile.* from videowalltile
                    join videowallwhere on videowallwhere.videowallid=videowalltile.videowallid
                    where videowallwhere.branchid=@BranchID and videowalltile.deviceid=@DeviceID";

        public virtual void UpdateParams__BranchID_DeviceID(SqlParamDictionary paramlist) {
            SetParameterValue(paramlist, "@BranchID", _BranchID);
            SetParameterValue(paramlist, "@DeviceID", _DeviceID);
        }

        /// <summary>
        /// Uses the same join as FindByBranch plus a device filter. The null check skips the branch
        /// assignment when SelectSingleRow gives back null.
        /// </summary>
        public static VideoWallTile_Ex FindByBranchDevice(ISqlFactory sf, Guid branchid, Guid deviceid) {
            VideoWallTile_Ex obj = new VideoWallTile_Ex();
            obj.SqlFactory = sf;
            obj._BranchID = branchid;
            obj._DeviceID = deviceid;
            VideoWallTile_Ex item =  obj.SelectSingleRow<VideoWallTile_Ex>(SelectBy_BranchID_DeviceID, new ParamsBuilder(obj.BuildParams__BranchID_DeviceID), new ReaderHandler(ReadReader_ALL));
            if (item != null){
                    item._BranchID = branchid;
                }
            
            return item;
        }
        /// <summary>
        /// Key condition passed to the base Update and Delete.
        /// </summary>
        private static string pk = "ID = @ID ";
        public override void BuildDataParams()
        {
            base.BuildDataParams();
            
            IDbDataParameter p_branchid = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
            p_branchid.SourceColumn = "BranchID";
            DataParams.Add("@BranchID", p_branchid);
        }

        public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
            base.UpdateDataParameters(paramlist);
            SetParameterValue(paramlist, "@BranchID", _BranchID);
        }

        /// <summary>
        /// Reads BranchID by column name rather than by position, so any row that carries a
        /// BranchID column works here.
        /// </summary>
        public override void ParseRow(DataRow row) {
            base.ParseRow(row);
                    _BranchID = (Guid?) GetRowValue(row, "BranchID");
                }
        /// <summary>
        /// Looks up the column by the upper-case name BRANCHID, while ParseRow uses BranchID.
        /// </summary>
        public override void ReadReader(PersistentObject item, ReaderWrapper reader) {
            base.ReadReader(item, reader);
                    ((VideoWallTile_Ex)item)._BranchID = (Guid?) reader.GetField("BRANCHID");
            
        }
        /// <summary>
        /// Empty because SelectAll has no placeholders.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams_() {
            List<IDbDataParameter> list = new List<IDbDataParameter>();

            return list;
        }

        public virtual List<IDbDataParameter> BuildParams__ID() {
            List<IDbDataParameter> list = new List<IDbDataParameter>();

            IDbDataParameter p_ID = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            SetParameterValue(p_ID, _ID);
            list.Add(p_ID);

            return list;
        }

        public virtual List<IDbDataParameter> BuildParams__VideoWallID_DeviceID() {
            List<IDbDataParameter> list = new List<IDbDataParameter>();

            IDbDataParameter p_VideoWallID = SqlFactory.CreateParam("@VideoWallID", SqlDbType.Int);
            SetParameterValue(p_VideoWallID, _VideoWallID);
            list.Add(p_VideoWallID);
            IDbDataParameter p_DeviceID = SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
            SetParameterValue(p_DeviceID, _DeviceID);
            list.Add(p_DeviceID);

            return list;
        }

        public virtual List<IDbDataParameter> BuildParams__VideoWallID() {
            List<IDbDataParameter> list = new List<IDbDataParameter>();

            IDbDataParameter p_VideoWallID = SqlFactory.CreateParam("@VideoWallID", SqlDbType.Int);
            SetParameterValue(p_VideoWallID, _VideoWallID);
            list.Add(p_VideoWallID);

            return list;
        }

        /// <summary>
        /// Reads _BranchID, which FindByBranch sets before the select.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams__BranchID() {
            List<IDbDataParameter> list = new List<IDbDataParameter>();

            IDbDataParameter p_BranchID = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
            SetParameterValue(p_BranchID, _BranchID);
            list.Add(p_BranchID);

            return list;
        }

        /// <summary>
        /// Builds two parameters in the order of the where clause. Both values come from the fields
        /// that FindByBranchDevice set.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams__BranchID_DeviceID() {
            List<IDbDataParameter> list = new List<IDbDataParameter>();

            IDbDataParameter p_BranchID = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
            SetParameterValue(p_BranchID, _BranchID);
            list.Add(p_BranchID);
            IDbDataParameter p_DeviceID = SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
            SetParameterValue(p_DeviceID, _DeviceID);
            list.Add(p_DeviceID);

            return list;
        }

        /// <summary>
        /// On_Updating runs before the base write and On_Updated after it. An exception from the
        /// base Update skips On_Updated.
        /// </summary>
        public override int Update () {
            if (On_Updating != null) { On_Updating(); }
            int result = Update(null, pk);
            if (On_Updated != null) { On_Updated(); }
            return result;
        }

        /// <summary>
        /// Follows the same pattern for delete and returns the base count unchanged.
        /// </summary>
        public override int Delete () {
            if (On_Deleting != null) { On_Deleting(); }
            int result = Delete(pk);
            if (On_Deleted != null) { On_Deleted(); }
            return result;
        }
    }
}

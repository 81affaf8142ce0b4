/*
 * Maps DeviceOperation rows to DeviceOperation_Ex objects and raises notification events around
 * the inherited update and delete. Each static finder builds a throwaway instance, gives it the
 * ISqlFactory and copies the search keys into its fields. It then passes the inherited SelectList
 * or SelectSingleRow three things: a SQL string from the SQL region, a ParamsBuilder bound to one
 * of the BuildParams methods, and ReadReader_ALL as the per-row mapper. The SqlFactory must be set
 * before the select runs, because the BuildParams methods call this.SqlFactory.CreateParam. Column
 * positions 0 to 4 in the two mappers are tied to the column order of the explicit SELECT lists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using PersistentLib;
using System.Data.SqlClient;
using System.Reflection;
using System.Web;
using System.IO.Compression;

namespace BririLor
{
    [Serializable()]
    public class DeviceOperation_Ex : DeviceOperation
    {

        public override object RowID
        {
            get
            {
                return this._ID;
            }
        }
        #region Implement
        /// <summary>
        /// Raised only by the overrides of Update and Delete below; with no subscriber the null
        /// checks skip them.
        /// </summary>
        public  event UpdateNotification On_Updating;
        public  event UpdateNotification On_Updated;
        public  event UpdateNotification On_Deleting;
        public  event UpdateNotification On_Deleted;

        /// <summary>
        /// Adds nothing to the dictionary, matching SelectAll, which has no placeholders.
        /// </summary>
        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        { 
        }

        /// <summary>
        /// Runs SelectAll with the empty parameter list from BuildParams_ and fills each result
        /// through ReadReader_ALL.
        /// </summary>
        public static List<DeviceOperation_Ex> FindAll(ISqlFactory sf)
        {
            DeviceOperation_Ex item = new DeviceOperation_Ex();
            item.SqlFactory = sf;
            List<DeviceOperation_Ex> itemes = item.SelectList<DeviceOperation_Ex>(DeviceOperation_Ex.SelectAll,
                new ParamsBuilder(item.BuildParams_), DeviceOperation_Ex.ReadReader_ALL);
            return itemes;

        }

        /// <summary>
        /// Fills a DataRow by the same ordinals as ReadReader_ALL: 0 ID, 1 BranchID, 2 DeviceID, 3
        /// Operation, 4 Timestamp; a null row value becomes null through the nullable and string
        /// casts.
        /// </summary>
        static void ParseRow_ALL(PersistentObject item, DataRow row)
        {
            ((DeviceOperation_Ex)item)._ID = (Guid?)PersistentObject.GetRowValue(row, 0) ;
            ((DeviceOperation_Ex)item)._BranchID = (Guid?)PersistentObject.GetRowValue(row, 1) ;
            ((DeviceOperation_Ex)item)._DeviceID = (Guid?)PersistentObject.GetRowValue(row, 2) ;
            ((DeviceOperation_Ex)item)._Operation = (string)PersistentObject.GetRowValue(row, 3) ;
            ((DeviceOperation_Ex)item)._Timestamp = (string)PersistentObject.GetRowValue(row, 4) ;
        }
      

        /// <summary>
        /// Reads fields by position, so reordering the columns in SelectAll or SelectBy_ID without
        /// changing these indexes puts values in the wrong fields or fails the casts.
        /// </summary>
        static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            ((DeviceOperation_Ex)item)._ID = (Guid?)reader.GetField(0);
            ((DeviceOperation_Ex)item)._BranchID = (Guid?)reader.GetField(1);
            ((DeviceOperation_Ex)item)._DeviceID = (Guid?)reader.GetField(2);
            ((DeviceOperation_Ex)item)._Operation = (string)reader.GetField(3);
            ((DeviceOperation_Ex)item)._Timestamp = (string)reader.GetField(4);
        }
        public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
        {
            PersistentObject.SetParameterValue(paramlist, "@ID", this._ID);
        }

        public static DeviceOperation_Ex Find(ISqlFactory sf, Guid id)
        {
            DeviceOperation_Ex item = new DeviceOperation_Ex();
            item.SqlFactory = sf;
            item._ID = id;
            DeviceOperation_Ex itemInst = item.SelectSingleRow<DeviceOperation_Ex>(DeviceOperation_Ex.SelectBy_ID,
                new ParamsBuilder(item.BuildParams__ID), DeviceOperation_Ex.ReadReader_ALL);
            return itemInst;

        }
        /// <summary>
        /// Sets both filter values under the names SelectBy_BranchID_DeviceID expects.
        /// </summary>
        public virtual void UpdateParams__BranchID_DeviceID(SqlParamDictionary paramlist)
        {
            PersistentObject.SetParameterValue(paramlist, "@BranchID", this._BranchID);
            PersistentObject.SetParameterValue(paramlist, "@DeviceID", this._DeviceID);
        }

        /// <summary>
        /// Both keys are copied into the probe instance first; BuildParams__BranchID_DeviceID reads
        /// them from there when the query is built.
        /// </summary>
        public static List<DeviceOperation_Ex> FindByBranchDevice(ISqlFactory sf, Guid branchid, Guid deviceid)
        {
            DeviceOperation_Ex item = new DeviceOperation_Ex();
            item.SqlFactory = sf;
            item._BranchID = branchid;
            item._DeviceID = deviceid;
            List<DeviceOperation_Ex> itemes = item.SelectList<DeviceOperation_Ex>(DeviceOperation_Ex.SelectBy_BranchID_DeviceID,
                new ParamsBuilder(item.BuildParams__BranchID_DeviceID), DeviceOperation_Ex.ReadReader_ALL);
            return itemes;

        }
        public virtual void UpdateParams__BranchID(SqlParamDictionary paramlist)
        {
            PersistentObject.SetParameterValue(paramlist, "@BranchID", this._BranchID);
        }

        /// <summary>
        /// Same pattern as FindByBranchDevice with only the branch filter.
        /// </summary>
        public static List<DeviceOperation_Ex> FindByBranch(ISqlFactory sf, Guid branchid)
        {
            DeviceOperation_Ex item = new DeviceOperation_Ex();
            item.SqlFactory = sf;
            item._BranchID = branchid;
            List<DeviceOperation_Ex> itemes = item.SelectList<DeviceOperation_Ex>(DeviceOperation_Ex.SelectBy_BranchID,
                new ParamsBuilder(item.BuildParams__BranchID), DeviceOperation_Ex.ReadReader_ALL);
            return itemes;

        }

        /// <summary>
        /// Returns an empty list because SelectAll takes no parameters.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams_()
        {
            List<IDbDataParameter> paramlist;
            paramlist = new List<IDbDataParameter>();
          

            return paramlist;
        }

        public virtual List<IDbDataParameter> BuildParams__ID()
        {
            List<IDbDataParameter> paramlist; paramlist = new List<IDbDataParameter>();
            IDbDataParameter paramID = this.SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(paramID, this._ID);
            paramlist.Add(paramID);
          

            return paramlist;
        }
        public virtual List<IDbDataParameter> BuildParams__BranchID_DeviceID()
        {
            List<IDbDataParameter> paramlist; paramlist = new List<IDbDataParameter>();
            IDbDataParameter paramBranchID = this.SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(paramBranchID, this._BranchID);
            paramlist.Add(paramBranchID);
            IDbDataParameter paramDeviceID = this.SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(paramDeviceID, this._DeviceID);
            paramlist.Add(paramDeviceID);
          

            return paramlist;
        }
        public virtual List<IDbDataParameter> BuildParams__BranchID()
        {
            List<IDbDataParameter> paramlist; paramlist = new List<IDbDataParameter>();
            IDbDataParameter paramBranchID = this.SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(paramBranchID, this._BranchID);
            paramlist.Add(paramBranchID);
          

            return paramlist;
        }
        /// <summary>
        /// Fires On_Updating, runs the inherited Update keyed by pk, then fires On_Updated; if the
        /// inner Update throws, On_Updated is not raised.
        /// </summary>
        public override int Update()
        {

            if (this.On_Updating != null)
            {
                this.On_Updating();
            }
            int ret = this.Update(null, pk);
            if (this.On_Updated != null)
            {
                this.On_Updated();
            }
            return ret;
        }

        /// <summary>
        /// Same bracketing for deletion: On_Deleting, the inherited Delete with pk, then
        /// On_Deleted, whose call is skipped if Delete throws.
        /// </summary>
        public override int Delete()
        {
            if (this.On_Deleting != null)
            {
                this.On_Deleting();
            }
            int ret = this.Delete(pk);
            if (this.On_Deleted != null)
            {
                On_Deleted();
            }

            return ret;
        }

        #endregion


        #region SQL
        /// <summary>
        /// Column order here fixes the ordinals read by ReadReader_ALL and ParseRow_ALL.
        /// </summary>
        static string SelectAll = "Select DeviceOperation.ID, DeviceOperation.BranchID, DeviceOperation.DeviceID, DeviceOperation.Operation, DeviceOperation.Timestamp from DeviceOperation ";

        static string SelectBy_ID = "Select DeviceOperation.ID, DeviceOperation.BranchID, DeviceOperation.DeviceID, DeviceOperation.Operation, DeviceOperation.Timestamp from DeviceOperation where ID = @ID ";
        /// <summary>
        /// Uses select *, so ReadReader_ALL reads the right values only when the table's own column
        /// order is ID, BranchID, DeviceID, Operation, Timestamp.
        /// </summary>
        static string SelectBy_BranchID_DeviceID =
"select * from DeviceOperation where BranchID=@BranchID and DeviceID=@DeviceID";

        static string SelectBy_BranchID =
"select * from DeviceOperation where BranchID=@BranchID";

        static string pk = "ID = @ID ";

        #endregion
    }

}

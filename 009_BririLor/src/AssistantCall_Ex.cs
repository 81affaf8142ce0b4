/*
 * Maps rows of the AssistantCall table to AssistantCall_Ex objects and back. Each static finder
 * creates a throwaway instance and stores the SQL factory and lookup values on it. It then passes
 * the base SelectList or SelectSingleRow a query string, that instance's BuildParams method and
 * ReadReader_ALL. The builder reads the lookup values from that same instance, so they must be set
 * before the select runs. Rows are read by column position in the order ID, BranchID, Timestamp,
 * Count, Served, ServedAvg, and Update and Delete raise before and after events around the base
 * calls.
 */
using PersistentLib;
using System;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace BririLor
{
    [Serializable()]
    public class AssistantCall_Ex : AssistantCall
    {


        #region <Auto Generated>

        /// <summary>
        /// The ID is the row identity for this object.
        /// </summary>
        public override object RowID { get { return this._ID; } }

        #region Events
        /// <summary>
        /// Update raises On_Updating just before the base update and On_Updated just after it; if
        /// the base call throws, the after-event is not raised.
        /// </summary>
        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        /// <summary>
        /// Delete follows the same pattern: On_Deleting before the base delete, On_Deleted after a
        /// delete that does not throw.
        /// </summary>
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;

        /// <summary>
        /// This is empty because the full-table select has no parameters to fill.
        /// </summary>
        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {
        }

        public static List<AssistantCall_Ex> FindAll(ISqlFactory sf)
        {
            AssistantCall_Ex selectObj = new AssistantCall_Ex();
            selectObj.SqlFactory = sf;
            // BuildParams_ yields no parameters, so SelectAll runs with no WHERE filter.
            List<AssistantCall_Ex> resultArray = selectObj.SelectList<AssistantCall_Ex>(SelectAll, selectObj.BuildParams_, ReadReader_ALL);
            return resultArray;
        }
        #endregion

        #region Static Parsers

        /// <summary>
        /// Fills all six fields from a DataRow by ordinal, so the row's columns must arrive in
        /// SelectAll order.
        /// </summary>
        static void ParseRow_ALL(PersistentObject item, System.Data.DataRow row)
        {
            AssistantCall_Ex _item = (AssistantCall_Ex)item;

            _item._ID = (Guid?)PersistentObject.GetRowValue(row, 0);
            _item._BranchID = (Guid?)PersistentObject.GetRowValue(row, 1);
            _item._Timestamp = (DateTime?)PersistentObject.GetRowValue(row, 2);
            _item._Count = (Int32?)PersistentObject.GetRowValue(row, 3);
            _item._Served = (Int32?)PersistentObject.GetRowValue(row, 4);
            _item._ServedAvg = (Int32?)PersistentObject.GetRowValue(row, 5);

        }

        /// <summary>
        /// Does the same mapping from a ReaderWrapper; a field of another type than the target
        /// makes its cast throw InvalidCastException.
        /// </summary>
        static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            AssistantCall_Ex _item = (AssistantCall_Ex)item;

            _item._ID = (Guid?)reader.GetField(0);
            _item._BranchID = (Guid?)reader.GetField(1);
            _item._Timestamp = (DateTime?)reader.GetField(2);
            _item._Count = (Int32?)reader.GetField(3);
            _item._Served = (Int32?)reader.GetField(4);
            _item._ServedAvg = (Int32?)reader.GetField(5);

        }
        #endregion

        #region SELECT BY PK Methods
        public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
        {
            PersistentObject.SetParameterValue(paramlist, "@ID", this._ID);
        }
        public static AssistantCall_Ex Find(ISqlFactory sf, Guid id)
        {
            AssistantCall_Ex selectObj = new AssistantCall_Ex();
            selectObj.SqlFactory = sf;
            // _ID must be set before the select because BuildParams__ID is bound to this instance
            // and reads _ID when it builds @ID.
            selectObj._ID = id;

            AssistantCall_Ex result = selectObj.SelectSingleRow<AssistantCall_Ex>(SelectBy_ID, selectObj.BuildParams__ID, ReadReader_ALL);
            return result;
        }
        #endregion

        #region SELECT BY INDEX Methods

        public virtual void UpdateParams__BranchID_Timestamp(SqlParamDictionary paramlist)
        {
            PersistentObject.SetParameterValue(paramlist, "@BranchID", this._BranchID);
            PersistentObject.SetParameterValue(paramlist, "@Timestamp", this._Timestamp);
        }

        /// <summary>
        /// Finds the call for one branch at one timestamp; both columns must be equal to the given
        /// values.
        /// </summary>
        public static AssistantCall_Ex GetExistCall(ISqlFactory sf, Guid branchid, DateTime timestamp)
        {
            AssistantCall_Ex selectObj = new AssistantCall_Ex();
            selectObj.SqlFactory = sf;
            selectObj._BranchID = branchid;
            selectObj._Timestamp = timestamp;

            // SelectBy_BranchID_Timestamp selects *, but ReadReader_ALL reads by position, so the
            // table's own column order must be ID, BranchID, Timestamp, Count, Served, ServedAvg.
            AssistantCall_Ex result = selectObj.SelectSingleRow<AssistantCall_Ex>(SelectBy_BranchID_Timestamp, selectObj.BuildParams__BranchID_Timestamp, ReadReader_ALL);
            return result;
        }

        #endregion

        #region Bind Parameters

        public virtual List<IDbDataParameter> BuildParams_()
        {
            List<IDbDataParameter> result = new List<IDbDataParameter>();
            #region Param
            #endregion

            return result;
        }
        public virtual List<IDbDataParameter> BuildParams__ID()
        {
            List<IDbDataParameter> result = new List<IDbDataParameter>();

            IDbDataParameter param_ID = this.SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(param_ID, this._ID);
            result.Add(param_ID);
            return result;
        }
        public virtual List<IDbDataParameter> BuildParams__BranchID_Timestamp()
        {
            List<IDbDataParameter> result = new List<IDbDataParameter>();

            IDbDataParameter param_BranchID = this.SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(param_BranchID, this._BranchID);
            result.Add(param_BranchID);

            IDbDataParameter param_Timestamp = this.SqlFactory.CreateParam("@Timestamp", SqlDbType.DateTime);
            PersistentObject.SetParameterValue(param_Timestamp, this._Timestamp);
            result.Add(param_Timestamp);
            return result;
        }
        #endregion

        #region CRUD
        static string SelectAll = "Select AssistantCall.ID, AssistantCall.BranchID, AssistantCall.Timestamp, AssistantCall.Count, AssistantCall.Served, AssistantCall.ServedAvg from AssistantCall ";
        static string SelectBy_ID = "Select AssistantCall.ID, AssistantCall.BranchID, AssistantCall.Timestamp, AssistantCall.Count, AssistantCall.Served, AssistantCall.ServedAvg from AssistantCall where ID = @ID ";
        static string SelectBy_BranchID_Timestamp = "Select * from AssistantCall Where BranchID=@BranchID and Timestamp=@Timestamp";
        /// <summary>
        /// This is the key condition handed to the base Update and Delete, so each targets only the
        /// row whose ID equals this object's _ID.
        /// </summary>
        static string pk = "ID = @ID ";

        public override int Update()
        {
            if (On_Updating != null)
                On_Updating.Invoke();
            int retVal = Update(null, pk);
            if (On_Updated != null)
                On_Updated.Invoke();
            return retVal;
        }

        public override int Delete()
        {
            if (On_Deleting != null)
                On_Deleting.Invoke();
            int retVal = Delete(pk);
            if (On_Deleted != null)
                On_Deleted.Invoke();
            return retVal;
        }
        #endregion

        #endregion
    }

}

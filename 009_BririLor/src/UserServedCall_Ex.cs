/*
 * Maps rows of the UserServedCall table to UserServedCall_Ex objects and back. Each static finder
 * creates a throwaway instance and stores the SQL factory and key values on it. It then runs a
 * select whose parameter builder reads those values from the same instance, so they must be set
 * before the select. Rows are read by column position in the order ID, UserID, AssistantCallID,
 * Count, and Update and Delete raise before and after events around the base calls keyed on ID.
 */
using PersistentLib;
using System;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Data;
using System.Linq;


namespace BririLor
{
    [Serializable()]
    public class UserServedCall_Ex : UserServedCall
    {

        #region <Auto Generated>

        /// <summary>
        /// The ID is the row identity for this object.
        /// </summary>
        public override object RowID { get { return this._ID; } }

        #region Events
        /// <summary>
        /// Update raises On_Updating before the base update and On_Updated after it; if the base
        /// call throws, the after-event is not raised.
        /// </summary>
        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        /// <summary>
        /// Delete raises On_Deleting before the base delete and On_Deleted after a delete that does
        /// not throw.
        /// </summary>
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;

        /// <summary>
        /// This is empty because the full-table select takes no parameters.
        /// </summary>
        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {
        }

        public static List<UserServedCall_Ex> FindAll(ISqlFactory sf)
        {
            UserServedCall_Ex selectObj = new UserServedCall_Ex();
            selectObj.SqlFactory = sf;
            // BuildParams_ yields no parameters, so SelectAll runs with no WHERE filter.
            List<UserServedCall_Ex> resultArray = selectObj.SelectList<UserServedCall_Ex>(SelectAll, selectObj.BuildParams_, ReadReader_ALL);
            return resultArray;
        }
        #endregion

        #region Static Parsers

        /// <summary>
        /// Fills the four fields from a DataRow by ordinal, so the columns must arrive in SelectAll
        /// order.
        /// </summary>
        static void ParseRow_ALL(PersistentObject item, System.Data.DataRow row)
        {
            UserServedCall_Ex _item = (UserServedCall_Ex)item;

            _item._ID = (Guid?)PersistentObject.GetRowValue(row, 0);
            _item._UserID = (Guid?)PersistentObject.GetRowValue(row, 1);
            _item._AssistantCallID = (Guid?)PersistentObject.GetRowValue(row, 2);
            _item._Count = (Int32?)PersistentObject.GetRowValue(row, 3);

        }

        /// <summary>
        /// Does the same mapping from a ReaderWrapper; a column of another type than the target
        /// makes its cast throw InvalidCastException.
        /// </summary>
        static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            UserServedCall_Ex _item = (UserServedCall_Ex)item;

            _item._ID = (Guid?)reader.GetField(0);
            _item._UserID = (Guid?)reader.GetField(1);
            _item._AssistantCallID = (Guid?)reader.GetField(2);
            _item._Count = (Int32?)reader.GetField(3);

        }
        #endregion

        #region SELECT BY PK Methods
        public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
        {
            PersistentObject.SetParameterValue(paramlist, "@ID", this._ID);
        }
        public static UserServedCall_Ex Find(ISqlFactory sf, Guid id)
        {
            UserServedCall_Ex selectObj = new UserServedCall_Ex();
            selectObj.SqlFactory = sf;
            // _ID must be set before the select because BuildParams__ID is bound to this instance
            // and reads it.
            selectObj._ID = id;

            UserServedCall_Ex result = selectObj.SelectSingleRow<UserServedCall_Ex>(SelectBy_ID, selectObj.BuildParams__ID, ReadReader_ALL);
            return result;
        }
        #endregion

        #region SELECT BY INDEX Methods

        public virtual void UpdateParams__UserID_AssistantCallID(SqlParamDictionary paramlist)
        {
            PersistentObject.SetParameterValue(paramlist, "@UserID", this._UserID);
            PersistentObject.SetParameterValue(paramlist, "@AssistantCallID", this._AssistantCallID);
        }

        /// <summary>
        /// Finds the row for one user and one AssistantCallID; both columns must be equal to the
        /// given values.
        /// </summary>
        public static UserServedCall_Ex GetExistUserServedCall(ISqlFactory sf, Guid userid, Guid assistantcallid)
        {
            UserServedCall_Ex selectObj = new UserServedCall_Ex();
            selectObj.SqlFactory = sf;
            selectObj._UserID = userid;
            selectObj._AssistantCallID = assistantcallid;

            // SelectBy_UserID_AssistantCallID selects *, but ReadReader_ALL reads by position, so
            // the table's column order must be ID, UserID, AssistantCallID, Count.
            UserServedCall_Ex result = selectObj.SelectSingleRow<UserServedCall_Ex>(SelectBy_UserID_AssistantCallID, selectObj.BuildParams__UserID_AssistantCallID, ReadReader_ALL);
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
        public virtual List<IDbDataParameter> BuildParams__UserID_AssistantCallID()
        {
            List<IDbDataParameter> result = new List<IDbDataParameter>();

            IDbDataParameter param_UserID = this.SqlFactory.CreateParam("@UserID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(param_UserID, this._UserID);
            result.Add(param_UserID);

            IDbDataParameter param_AssistantCallID = this.SqlFactory.CreateParam("@AssistantCallID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(param_AssistantCallID, this._AssistantCallID);
            result.Add(param_AssistantCallID);
            return result;
        }
        #endregion

        #region CRUD
        static string SelectAll = "Select UserServedCall.ID, UserServedCall.UserID, UserServedCall.AssistantCallID, UserServedCall.Count from UserServedCall ";
        static string SelectBy_ID = "Select UserServedCall.ID, UserServedCall.UserID, UserServedCall.AssistantCallID, UserServedCall.Count from UserServedCall where ID = @ID ";
        static string SelectBy_UserID_AssistantCallID = "Select * from UserServedCall Where UserID=@UserID and AssistantCallID=@AssistantCallID";
        /// <summary>
        /// This is the key condition handed to the base Update and Delete, so each targets only the
        /// row with this object's _ID.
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

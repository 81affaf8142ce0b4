/*
 * Reads SensorGroup rows by id or by branch and writes them back with change events around each
 * write. Each finder makes a throwaway instance and gives it the SQL factory and the key value.
 * That instance's BuildParams method then turns the key into the query parameter, so the key field
 * must be set before the select runs. Update and Delete match the row on its ID alone.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using PersistentLib;

namespace BririLor
{
    /// <summary>
    /// A named group of sensors of one store (SensorGroup row), looked up by id or by store.
    /// </summary>
    [Serializable]
    public class SensorGroup_Ex : SensorGroup
    {
        /// <summary>
        /// The row identity is the ID column, the same column that pk matches for Update and
        /// Delete.
        /// </summary>
        public override object RowID { get { return _ID; } }

        /// <summary>
        /// Update and Delete raise the before events ahead of the write and the after events behind
        /// it; if the write throws, the after event does not fire.
        /// </summary>
        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;

        /// <summary>
        /// Key condition for Update and Delete.
        /// </summary>
        private static string pk = "ID = @ID ";

        /// <summary>
        /// The finders select every column of the table, so the row is read by column name
        /// through the record's own reader.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            ((SensorGroup)item).ReadReader(item, reader);
        }

        /// <summary>
        /// Both queries select every column, which ReadReader_ALL depends on to fill the whole
        /// record.
        /// </summary>
        private static string SelectBy_ID = "select * from SensorGroup where ID=@ID";
        private static string SelectBy_BranchID = "select * from SensorGroup where BranchID=@BranchID";

        /// <summary>
        /// Returns whatever SelectSingleRow gives for the id; the instance built here only carries
        /// the factory and the key into the query.
        /// </summary>
        public static SensorGroup_Ex Find(ISqlFactory sf, Guid id)
        {
            SensorGroup_Ex item = new SensorGroup_Ex();
            item.SqlFactory = sf;
            item._ID = id;
            return item.SelectSingleRow<SensorGroup_Ex>(SelectBy_ID, item.BuildParams__ID, ReadReader_ALL);
        }

        /// <summary>
        /// The template item carries only BranchID, which BuildParams__BranchID reads when
        /// SelectList asks for the parameters.
        /// </summary>
        public static List<SensorGroup_Ex> FindByBranch(ISqlFactory sf, Guid branchid)
        {
            SensorGroup_Ex item = new SensorGroup_Ex();
            item.SqlFactory = sf;
            item._BranchID = branchid;
            return item.SelectList<SensorGroup_Ex>(SelectBy_BranchID, item.BuildParams__BranchID, ReadReader_ALL);
        }

        public virtual List<IDbDataParameter> BuildParams__ID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter ID_param = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            SetParameterValue(ID_param, _ID);
            paramlist.Add(ID_param);
            return paramlist;
        }

        public virtual List<IDbDataParameter> BuildParams__BranchID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter BranchID_param = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
            SetParameterValue(BranchID_param, _BranchID);
            paramlist.Add(BranchID_param);
            return paramlist;
        }

        /// <summary>
        /// The key condition limits the write to this row's ID; the count is the base write's
        /// result.
        /// </summary>
        public override int Update()
        {
            if (On_Updating != null) { On_Updating(); }
            int count = Update(null, pk);
            if (On_Updated != null) { On_Updated(); }
            return count;
        }

        public override int Delete()
        {
            if (On_Deleting != null) { On_Deleting(); }
            int count = Delete(pk);
            if (On_Deleted != null) { On_Deleted(); }
            return count;
        }
    }
}

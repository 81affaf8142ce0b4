/*
 * Reads one ButlerRole row by its ID and writes changes back under the "ID = @ID" key condition.
 * Find fills a new instance with the factory and the ID, so BuildParams__ID can turn that ID into
 * the single @ID parameter of the select. Update and Delete raise their before and after events
 * around the base call and return its row count.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using PersistentLib;

namespace BririLor
{
    /// <summary>
    /// A role of the Butler users (ButlerRole row).
    /// </summary>
    [Serializable]
    public class ButlerRole_Ex : ButlerRole
    {
        public override object RowID { get { return _ID; } }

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
            ((ButlerRole)item).ReadReader(item, reader);
        }

        private static string SelectBy_ID = "select * from ButlerRole where ID=@ID";

        public static ButlerRole_Ex Find(ISqlFactory sf, Guid id)
        {
            ButlerRole_Ex item = new ButlerRole_Ex();
            // The factory must be set before the select, since BuildParams__ID creates its
            // parameter through it.
            item.SqlFactory = sf;
            item._ID = id;
            return item.SelectSingleRow<ButlerRole_Ex>(SelectBy_ID, item.BuildParams__ID, ReadReader_ALL);
        }

        public virtual List<IDbDataParameter> BuildParams__ID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter ID_param = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            SetParameterValue(ID_param, _ID);
            paramlist.Add(ID_param);
            return paramlist;
        }

        public override int Update()
        {
            if (On_Updating != null) { On_Updating(); }
            // If the base call throws, On_Updated is not raised and the exception reaches the
            // caller.
            int count = Update(null, pk);
            if (On_Updated != null) { On_Updated(); }
            return count;
        }

        public override int Delete()
        {
            if (On_Deleting != null) { On_Deleting(); }
            // As with Update, On_Deleted is raised only after the base delete returns.
            int count = Delete(pk);
            if (On_Deleted != null) { On_Deleted(); }
            return count;
        }
    }
}

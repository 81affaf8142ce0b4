/*
 * Reads and writes rows of the RepEmailTarget table as RepEmailTarget_Ex objects, where each row
 * pairs a RepEmailSourceID with a RepEmailRecipientID. Every static finder builds a throwaway
 * instance, copies its arguments into that instance's key fields, and passes the base class a SQL
 * string, a parameter builder bound to that instance, and ReadReader_ALL as the row mapper. Update
 * and Delete both filter on the pk text, so the two IDs together identify a row. Each of them
 * raises a before and an after event around the base call.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows;
using System.Net.Mail;
using System.Web;
using System.Linq;

using System.Xml.Serialization;
using System.Reflection;

using PersistentLib;

namespace BririLor
{
    /// <summary>
    /// Adds queries, parameter builders and change events on top of RepEmailTarget. The
    /// _RepEmailSourceID and _RepEmailRecipientID fields are inherited from that base class.
    /// </summary>
    [Serializable]
    public class RepEmailTarget_Ex : RepEmailTarget
    {
        #region Events

        /// <summary>
        /// Raised with no arguments just before the base update runs. A handler that throws stops
        /// the update, and On_Updated is then not raised.
        /// </summary>
        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        /// <summary>
        /// Raised before Delete hands the pk clause to the base delete. On_Deleted follows only if
        /// that call returns without throwing.
        /// </summary>
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;

        #endregion

        #region UpdateParams_ Method

        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {

        }

        #endregion

        #region FindAll Method

        /// <summary>
        /// The column order matters here because ReadReader_ALL reads the source ID at index 0 and
        /// the recipient ID at index 1.
        /// </summary>
        private static string SelectAll = "Select RepEmailTarget.RepEmailSourceID, RepEmailTarget.RepEmailRecipientID from RepEmailTarget ";

        /// <summary>
        /// Returns every row. BuildParams_ supplies an empty parameter list because this query has
        /// no placeholders.
        /// </summary>
        public static List<RepEmailTarget_Ex> FindAll(ISqlFactory sf)
        {
            RepEmailTarget_Ex clause = new RepEmailTarget_Ex();
            clause.SqlFactory = sf;
            List<RepEmailTarget_Ex> ret = clause.SelectList<RepEmailTarget_Ex>(SelectAll, new ParamsBuilder(clause.BuildParams_), new ReaderHandler(ReadReader_ALL));
            return ret;
        }

        /// <summary>
        /// Maps a DataRow by position, with cell 0 going to the source ID and cell 1 to the
        /// recipient ID, the same layout ReadReader_ALL uses.
        /// </summary>
        private static void ParseRow_ALL(PersistentObject item, DataRow row)
        {
            // RepEmailSourceID
            ((RepEmailTarget_Ex)item)._RepEmailSourceID = (int?)RepEmailTarget_Ex.GetRowValue(row, 0);
            // RepEmailRecipientID
            ((RepEmailTarget_Ex)item)._RepEmailRecipientID = (int?)RepEmailTarget_Ex.GetRowValue(row, 1);
        }

        /// <summary>
        /// Serves as the row mapper for every query in this class. It reads by position, so the
        /// SELECT * queries depend on the table's own column order putting RepEmailSourceID first
        /// and RepEmailRecipientID second.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            // RepEmailSourceID
            ((RepEmailTarget_Ex)item)._RepEmailSourceID = (int?)reader.GetField(0);
            // RepEmailRecipientID
            ((RepEmailTarget_Ex)item)._RepEmailRecipientID = (int?)reader.GetField(1);
        }

        #endregion

        #region Find_RepEmailSourceID_RepEmailRecipientID Method

        /// <summary>
        /// Filters on both IDs, the same composite key that pk uses for Update and Delete.
        /// </summary>
        private static string SelectBy_RepEmailSourceID_RepEmailRecipientID = "Select RepEmailTarget.RepEmailSourceID, RepEmailTarget.RepEmailRecipientID from RepEmailTarget where RepEmailSourceID = @RepEmailSourceID  and RepEmailRecipientID = @RepEmailRecipientID ";

        /// <summary>
        /// Writes both key fields into a SqlParamDictionary under the same placeholder names the
        /// SQL uses.
        /// </summary>
        public virtual void UpdateParams__RepEmailSourceID_RepEmailRecipientID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@RepEmailSourceID", _RepEmailSourceID);
            SetParameterValue(paramlist, "@RepEmailRecipientID", _RepEmailRecipientID);
        }

        public static RepEmailTarget_Ex Find(ISqlFactory sf, int repemailsourceid, int repemailrecipientid)
        {
            RepEmailTarget_Ex clause = new RepEmailTarget_Ex();
            clause.SqlFactory = sf;
            clause._RepEmailSourceID = repemailsourceid;
            clause._RepEmailRecipientID = repemailrecipientid;
            RepEmailTarget_Ex ret = clause.SelectSingleRow<RepEmailTarget_Ex>(SelectBy_RepEmailSourceID_RepEmailRecipientID, new ParamsBuilder(clause.BuildParams__RepEmailSourceID_RepEmailRecipientID), new ReaderHandler(ReadReader_ALL));
            return ret;
        }

        #endregion


        #region FindByRepEmailSource Method

        /// <summary>
        /// Selects every column, so the positional mapper sees them in table order.
        /// </summary>
        private static string SelectBy_RepEmailSourceID = "SELECT * FROM RepEmailTarget WHERE RepEmailSourceID=@RepEmailSourceID";

        public virtual void UpdateParams__RepEmailSourceID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@RepEmailSourceID", _RepEmailSourceID);
        }

        /// <summary>
        /// Returns all targets for one source. Only _RepEmailSourceID is set on the clause, because
        /// BuildParams__RepEmailSourceID reads just that field.
        /// </summary>
        public static List<RepEmailTarget_Ex> FindByRepEmailSource(ISqlFactory sf, int repemailsourceid)
        {
            RepEmailTarget_Ex clause = new RepEmailTarget_Ex();
            clause.SqlFactory = sf;
            clause._RepEmailSourceID = repemailsourceid;
            List<RepEmailTarget_Ex> ret = clause.SelectList<RepEmailTarget_Ex>(SelectBy_RepEmailSourceID, new ParamsBuilder(clause.BuildParams__RepEmailSourceID), new ReaderHandler(ReadReader_ALL));
            return ret;
        }

        #endregion


        #region FindByRepEmailRecipient Method

        private static string SelectBy_RepEmailRecipientID = "SELECT * FROM RepEmailTarget WHERE RepEmailRecipientID=@RepEmailRecipientID";

        public virtual void UpdateParams__RepEmailRecipientID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@RepEmailRecipientID", _RepEmailRecipientID);
        }

        /// <summary>
        /// Returns all targets for one recipient. Only _RepEmailRecipientID is set, because that is
        /// the only field BuildParams__RepEmailRecipientID binds.
        /// </summary>
        public static List<RepEmailTarget_Ex> FindByRepEmailRecipient(ISqlFactory sf, int repemailrecipientid)
        {
            RepEmailTarget_Ex clause = new RepEmailTarget_Ex();
            clause.SqlFactory = sf;
            clause._RepEmailRecipientID = repemailrecipientid;
            List<RepEmailTarget_Ex> ret = clause.SelectList<RepEmailTarget_Ex>(SelectBy_RepEmailRecipientID, new ParamsBuilder(clause.BuildParams__RepEmailRecipientID), new ReaderHandler(ReadReader_ALL));
            return ret;
        }

        #endregion
        #region DeleteByRepEmailRecipient Method

        private static string SelectBy_RepEmailRecipientID2 = "DELETE RepEmailTarget WHERE RepEmailRecipientID=@RepEmailRecipientID";

        /// <summary>
        /// Runs the DELETE text through the same single-row path that Find uses, with the recipient
        /// ID bound from the clause.
        /// </summary>
        public static RepEmailTarget_Ex DeleteByRepEmailRecipient(ISqlFactory sf, int repemailrecipientid)
        {
            RepEmailTarget_Ex clause = new RepEmailTarget_Ex();
            clause.SqlFactory = sf;
            clause._RepEmailRecipientID = repemailrecipientid;
            RepEmailTarget_Ex ret = clause.SelectSingleRow<RepEmailTarget_Ex>(SelectBy_RepEmailRecipientID2, new ParamsBuilder(clause.BuildParams__RepEmailRecipientID), new ReaderHandler(ReadReader_ALL));
            return ret;
        }

        #endregion

        #region BuildParams Method

        /// <summary>
        /// Returns an empty list for queries without placeholders, such as SelectAll.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams_()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            return paramlist;
        }

        #endregion
        #region BuildParams__RepEmailSourceID_RepEmailRecipientID Method

        /// <summary>
        /// Creates Int parameters whose names match the SQL placeholders. Values are read from the
        /// instance fields when the base class calls this builder, so the fields must be set before
        /// the query call.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams__RepEmailSourceID_RepEmailRecipientID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            // @RepEmailSourceID
            IDbDataParameter param__RepEmailSourceID = SqlFactory.CreateParam("@RepEmailSourceID", SqlDbType.Int);
            SetParameterValue(param__RepEmailSourceID, _RepEmailSourceID);
            paramlist.Add(param__RepEmailSourceID);
            // @RepEmailRecipientID
            IDbDataParameter param__RepEmailRecipientID = SqlFactory.CreateParam("@RepEmailRecipientID", SqlDbType.Int);
            SetParameterValue(param__RepEmailRecipientID, _RepEmailRecipientID);
            paramlist.Add(param__RepEmailRecipientID);
            return paramlist;
        }

        #endregion


        #region BuildParams__RepEmailSourceID Method

        public virtual List<IDbDataParameter> BuildParams__RepEmailSourceID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            // @RepEmailSourceID
            IDbDataParameter param__RepEmailSourceID = SqlFactory.CreateParam("@RepEmailSourceID", SqlDbType.Int);
            SetParameterValue(param__RepEmailSourceID, _RepEmailSourceID);
            paramlist.Add(param__RepEmailSourceID);
            return paramlist;
        }

        #endregion


        #region BuildParams__RepEmailRecipientID Method

        public virtual List<IDbDataParameter> BuildParams__RepEmailRecipientID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            // @RepEmailRecipientID
            IDbDataParameter param__RepEmailRecipientID = SqlFactory.CreateParam("@RepEmailRecipientID", SqlDbType.Int);
            SetParameterValue(param__RepEmailRecipientID, _RepEmailRecipientID);
            paramlist.Add(param__RepEmailRecipientID);
            return paramlist;
        }

        #endregion



        #region Update Method

        /// <summary>
        /// Serves as the WHERE text for Update and Delete. Its placeholders name both key columns,
        /// so neither ID alone picks a row.
        /// </summary>
        private static string pk = "RepEmailSourceID = @RepEmailSourceID  and RepEmailRecipientID = @RepEmailRecipientID ";

        /// <summary>
        /// Raises On_Updating, lets the base Update write the row matched by pk, raises On_Updated,
        /// and returns the base result.
        /// </summary>
        public override int Update()
        {
            // Checks for subscribers first, because an event with no handlers is null.
            if (On_Updating != null) On_Updating();
            int ret = Update(null, pk);
            if (On_Updated != null) On_Updated();

            return ret;
        }

        #endregion

        #region Delete Method

        /// <summary>
        /// Wraps the delete the same way Update wraps the update: On_Deleting, then the base delete
        /// on pk, then On_Deleted, then the base result.
        /// </summary>
        public override int Delete()
        {
            if (On_Deleting != null) On_Deleting();
            int ret = this.Delete(pk);
            if (On_Deleted != null) On_Deleted();

            return ret;
        }

        #endregion

    }
}

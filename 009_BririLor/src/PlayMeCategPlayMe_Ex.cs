/*
 * Maps rows of PlayMeCategPlayMe, where each row pairs a PlayMeID with a PlayMeCategID and carries
 * a No value, onto PlayMeCategPlayMe_Ex objects keyed by that pair. Each static method builds a
 * probe instance, sets its SqlFactory and lookup fields, and passes the base SelectList or
 * SelectSingleRow a SQL string, a parameter builder bound to the probe, and the positional reader
 * ReadReader_ALL. Lookups exist for the exact pair, for every link of one PlayMeID and for every
 * link of one category. Two further static methods send DELETE statements through SelectSingleRow
 * and return what it returns. Update and Delete use the composite condition pk and raise optional
 * events around the base call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;

using PersistentLib;
using BririLor;

namespace BririLor
{
    [Serializable()]
    public class PlayMeCategPlayMe_Ex: PlayMeCategPlayMe
    {
        // dynamic.
        public event UpdateNotification    On_Updating;
        /// <summary>
        /// These events fire only from the Update and Delete overrides in this class.
        /// </summary>
        public event UpdateNotification    On_Updated;
        public event UpdateNotification    On_Deleting;
        public event UpdateNotification    On_Deleted;

        // virtual.
        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {}

        // query.
        private  static String  SelectAll =
            "Select PlayMeCategPlayMe.PlayMeID, PlayMeCategPlayMe.PlayMeCategID, "
           + "PlayMeCategPlayMe.No from PlayMeCategPlayMe ";
        /// <summary>
        /// Returns every row: SelectAll has no WHERE clause and BuildParams_ yields no parameters.
        /// </summary>
        public static List<PlayMeCategPlayMe_Ex>   FindAll (ISqlFactory sf)
        {
            PlayMeCategPlayMe_Ex item = new PlayMeCategPlayMe_Ex();
            item.SqlFactory = sf;
            // ReadReader_ALL fills each item by position: 0 PlayMeID, 1 PlayMeCategID, 2 No. This
            // is why every query here must return those columns in that order.
            List<PlayMeCategPlayMe_Ex> lst =
                item.SelectList<PlayMeCategPlayMe_Ex>(
                    SelectAll, new ParamsBuilder (item.BuildParams_),
                    new ReaderHandler (ReadReader_ALL));
            return lst;
        }
        // ParseRow.
        private static void ParseRow_ALL (PersistentObject item, DataRow row)
        {
            ((PlayMeCategPlayMe_Ex)item)._PlayMeID = (Guid?)GetRowValue (row, 0);
            ((PlayMeCategPlayMe_Ex)item)._PlayMeCategID = (Guid?)GetRowValue (row, 1);
            ((PlayMeCategPlayMe_Ex)item)._No = (int?)GetRowValue (row, 2);
        }
        // ReadReader.
        private static void ReadReader_ALL (PersistentObject item, ReaderWrapper reader)
        {
            ((PlayMeCategPlayMe_Ex)item)._PlayMeID  = (Guid?)reader.GetField(0);
            ((PlayMeCategPlayMe_Ex)item)._PlayMeCategID  = (Guid?)reader.GetField(1);
            ((PlayMeCategPlayMe_Ex)item)._No  = (int?)reader.GetField(2);
        }
        /// <summary>
        /// Uses the same three columns in the same order as SelectAll, so it shares the reader.
        /// </summary>
        private static string SelectBy_PlayMeID_PlayMeCategID =
            "Select PlayMeCategPlayMe.PlayMeID, PlayMeCategPlayMe.PlayMeCategID, "
           + "PlayMeCategPlayMe.No from PlayMeCategPlayMe where PlayMeID = @PlayMeID  and PlayMeCategID = @PlayMeCategID ";
        /// <summary>
        /// Key condition for Update and Delete; its placeholder names match those built by
        /// BuildParams__PlayMeID_PlayMeCategID.
        /// </summary>
        private static string	pk = "PlayMeID = @PlayMeID  and PlayMeCategID = @PlayMeCategID ";
        /// <summary>
        /// Writes both key fields into the caller's dictionary under the names used in pk.
        /// </summary>
        public virtual void UpdateParams__PlayMeID_PlayMeCategID (SqlParamDictionary paramlist)
        {
            SetParameterValue (paramlist, "@PlayMeID", _PlayMeID);
            SetParameterValue (paramlist, "@PlayMeCategID", _PlayMeCategID);
        }
        public static PlayMeCategPlayMe_Ex   Find (ISqlFactory sf, Guid playmeid, Guid playmecategid)
        {
            PlayMeCategPlayMe_Ex item = new PlayMeCategPlayMe_Ex();
            // The factory is needed before the select, because the parameter builder calls
            // SqlFactory.CreateParam.
            item.SqlFactory = sf;
            // Both keys go onto the probe because the bound delegate reads them from its fields
            // when the parameters are built.
            item._PlayMeID  = playmeid;
            item._PlayMeCategID  = playmecategid;
            PlayMeCategPlayMe_Ex obj = item.SelectSingleRow<PlayMeCategPlayMe_Ex>(
                SelectBy_PlayMeID_PlayMeCategID,
                new ParamsBuilder (item.BuildParams__PlayMeID_PlayMeCategID),
                new ReaderHandler (ReadReader_ALL));
            return obj;
        }

        /// <summary>
        /// SELECT * relies on the table's column order matching the three positions ReadReader_ALL
        /// reads.
        /// </summary>
        private static string SelectBy_PlayMeID = 
            "Select * From PlayMeCategPlayMe where PlayMeID=@PlayMeID";
        /// <summary>
        /// Writes only _PlayMeID into the dictionary, for queries filtered on PlayMeID alone.
        /// </summary>
        public virtual void UpdateParams__PlayMeID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@PlayMeID", _PlayMeID);
        }
        public static List<PlayMeCategPlayMe_Ex> FindByPlayMe(ISqlFactory sf, Guid playmeid)
        {
            PlayMeCategPlayMe_Ex item = new PlayMeCategPlayMe_Ex();
            item.SqlFactory = sf;
            item._PlayMeID = playmeid;
            List<PlayMeCategPlayMe_Ex> lst = item.SelectList<PlayMeCategPlayMe_Ex>(
                SelectBy_PlayMeID,
                new ParamsBuilder(item.BuildParams__PlayMeID),
                new ReaderHandler(ReadReader_ALL));
            return lst;
        }

        private static string SelectBy_PlayMeID2 =
            "Delete PlayMeCategPlayMe where PlayMeID=@PlayMeID";
        /// <summary>
        /// Sends the DELETE text through SelectSingleRow with the positional reader and returns
        /// that call's result; the number of removed rows is not returned.
        /// </summary>
        public static PlayMeCategPlayMe_Ex DeleteByPlayMe(ISqlFactory sf, Guid playmeid)
        {
            PlayMeCategPlayMe_Ex item = new PlayMeCategPlayMe_Ex();
            item.SqlFactory = sf;
            // Only _PlayMeID is set, since BuildParams__PlayMeID reads no other field.
            item._PlayMeID = playmeid;
            PlayMeCategPlayMe_Ex obj = item.SelectSingleRow<PlayMeCategPlayMe_Ex>(
                SelectBy_PlayMeID2,
                new ParamsBuilder(item.BuildParams__PlayMeID),
                new ReaderHandler(ReadReader_ALL));
            return obj;
        }

        //********* Category ********
        private static string SelectBy_PlayMeCategID =
            "Select * From PlayMeCategPlayMe where PlayMeCategID=@PlayMeCategID";
        /// <summary>
        /// Writes only _PlayMeCategID into the dictionary, for queries filtered on the category
        /// alone.
        /// </summary>
        public virtual void UpdateParams__PlayMeCategID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@PlayMeCategID", _PlayMeCategID);
        }
        public static List<PlayMeCategPlayMe_Ex> FindByCategory(ISqlFactory sf, Guid playmecategid)
        {
            PlayMeCategPlayMe_Ex item = new PlayMeCategPlayMe_Ex();
            item.SqlFactory = sf;
            item._PlayMeCategID = playmecategid;
            List<PlayMeCategPlayMe_Ex> lst = item.SelectList<PlayMeCategPlayMe_Ex>(
                SelectBy_PlayMeCategID,
                new ParamsBuilder(item.BuildParams__PlayMeCategID),
                new ReaderHandler(ReadReader_ALL));
            return lst;
        }

        /// <summary>
        /// A DELETE limited to one exact PlayMeID and PlayMeCategID pair; its placeholder names
        /// match those of BuildParams__PlayMeID_PlayMeCategID, which is reused below.
        /// </summary>
        private static string SelectBy_PlayMeID_PlayMeCategID2 =
            "Delete PlayMeCategPlayMe where PlayMeID=@PlayMeID and PlayMeCategID=@PlayMeCategID";
        /// <summary>
        /// Like DeleteByPlayMe, this sends the statement through SelectSingleRow and returns that
        /// call's result rather than a row count.
        /// </summary>
        public static PlayMeCategPlayMe_Ex DeleteByPlayMeCateg(ISqlFactory sf, Guid playmeid, Guid playmecategid)
        {
            PlayMeCategPlayMe_Ex item = new PlayMeCategPlayMe_Ex();
            item.SqlFactory = sf;
            item._PlayMeID = playmeid;
            // Both fields must be set, because the reused two-parameter builder reads each of
            // them.
            item._PlayMeCategID = playmecategid;
            PlayMeCategPlayMe_Ex obj = item.SelectSingleRow<PlayMeCategPlayMe_Ex>(
                SelectBy_PlayMeID_PlayMeCategID2,
                new ParamsBuilder(item.BuildParams__PlayMeID_PlayMeCategID),
                new ReaderHandler(ReadReader_ALL));
            return obj;
        }

		// params builder.
		public virtual List<IDbDataParameter> BuildParams_ ()
		{
			// An empty list serves SelectAll, which has no placeholders.
			List<IDbDataParameter> plist = new List<IDbDataParameter>();
			return plist;
		}
        public virtual List<IDbDataParameter> BuildParams__PlayMeID_PlayMeCategID ()
		{
			List<IDbDataParameter> plist = new List<IDbDataParameter>();
            IDbDataParameter sql_param;
		#region build.

            // Both keys are created as UniqueIdentifier to match their Guid fields.
            sql_param = SqlFactory.CreateParam ("@PlayMeID", SqlDbType.UniqueIdentifier);
            SetParameterValue(sql_param, _PlayMeID);
            plist.Add(sql_param);

            sql_param = SqlFactory.CreateParam ("@PlayMeCategID", SqlDbType.UniqueIdentifier);
            SetParameterValue(sql_param, _PlayMeCategID);
            plist.Add(sql_param);

		#endregion build.
			return plist;
        }

        public virtual List<IDbDataParameter> BuildParams__PlayMeID()
        {
            List<IDbDataParameter> plist = new List<IDbDataParameter>();
            IDbDataParameter sql_param;
            #region build.

            sql_param = SqlFactory.CreateParam("@PlayMeID", SqlDbType.UniqueIdentifier);
            SetParameterValue(sql_param, _PlayMeID);
            plist.Add(sql_param);

            #endregion build.
            return plist;
        }
        public virtual List<IDbDataParameter> BuildParams__PlayMeCategID()
        {
            List<IDbDataParameter> plist = new List<IDbDataParameter>();
            IDbDataParameter sql_param;
            #region build.

            sql_param = SqlFactory.CreateParam("@PlayMeCategID", SqlDbType.UniqueIdentifier);
            SetParameterValue(sql_param, _PlayMeCategID);
            plist.Add(sql_param);

            #endregion build.
            return plist;
        }
		// update.
 		public override int Update()
		{
			// The null check is needed because raising an event with no subscribers throws a
			// NullReferenceException.
			if (On_Updating != null)
				On_Updating();
			// Hands the composite key condition pk to the base Update and returns its row count
			// unchanged.
			int rows = Update (null, pk);
			// Raised only after the base Update returns normally; an exception from it skips the
			// after-event.
			if (On_Updated != null)
				On_Updated();
			return rows;
		}
 
		// delete.
 		public override int Delete()
		{
			if (On_Deleting != null)
				On_Deleting();
			// Same shape as Update: the base Delete gets pk, and On_Deleted fires only after it
			// returns.
			int rows = Delete (pk);
			if (On_Deleted != null)
				On_Deleted();
			return rows;
		}
	}
}

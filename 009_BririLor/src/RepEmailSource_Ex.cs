/*
 * Loads and saves RepEmailSource rows. Each static finder builds a throwaway instance holding the
 * SQL factory and the lookup values. It then hands one of its BuildParams methods and
 * ReadReader_ALL to SelectList or SelectSingleRow, which run the query with those parameters and
 * fill each result by column position. Update and Delete wrap the inherited calls with before and
 * after events and match the row by ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using PersistentLib;
using System.Reflection;
using System.Windows.Controls;

namespace BririLor
{
    [Serializable]
    public class RepEmailSource_Ex : RepEmailSource
    {
        public override object RowID
        {
            get { return _ID; }
        }

        #region Event Handlers
        /// <summary>
        /// Raised just before and just after the base Update or Delete; an exception from the base
        /// call skips the -ed event.
        /// </summary>
        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;
        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {
        }

        #endregion
        #region FindAll
        /// <summary>
        /// The column order here is the order in which ReadReader_ALL reads by position: ID,
        /// RepEmailID, Source.
        /// </summary>
        private static string SelectAll = @"Select RepEmailSource.ID, RepEmailSource.RepEmailID, RepEmailSource.Source from RepEmailSource ";
        public static List<RepEmailSource_Ex> FindAll(ISqlFactory sf)
        {
            RepEmailSource_Ex lobj = new RepEmailSource_Ex();
            lobj.SqlFactory = sf;
            List<RepEmailSource_Ex> items = lobj.SelectList<RepEmailSource_Ex>(SelectAll, lobj.BuildParams_, ReadReader_ALL);
            return items;
        }
        static void ParseRow_ALL(PersistentObject item, DataRow row)
        {
            ((RepEmailSource_Ex)(item))._ID = ((Nullable<Int32>)(GetRowValue(row, 0)));
            ((RepEmailSource_Ex)(item))._RepEmailID = ((Nullable<Guid>)(GetRowValue(row, 1)));
            ((RepEmailSource_Ex)(item))._Source = ((String)(GetRowValue(row, 2)));
        }
        /// <summary>
        /// Fills only these three fields, from positions 0 to 2 of each row.
        /// </summary>
        static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            ((RepEmailSource_Ex)(item))._ID = (Int32?)(reader.GetField(0));
            ((RepEmailSource_Ex)(item))._RepEmailID = (Guid?)(reader.GetField(1));
            ((RepEmailSource_Ex)(item))._Source = (String)(reader.GetField(2));
        }

        #endregion
        #region Find
        private static string SelectBy_ID = @"Select RepEmailSource.ID, RepEmailSource.RepEmailID, RepEmailSource.Source from RepEmailSource where ID = @ID ";
        public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@ID", _ID);
        }
        public static RepEmailSource_Ex Find(ISqlFactory sf, Int32 id)
        {
            RepEmailSource_Ex lobj = new RepEmailSource_Ex();
            lobj.SqlFactory = sf;
            lobj._ID = id;
            RepEmailSource_Ex obj = lobj.SelectSingleRow<RepEmailSource_Ex>(SelectBy_ID, lobj.BuildParams__ID, ReadReader_ALL);
            return obj;
        }
        #endregion
        #region FindByRepEmailSource
        /// <summary>
        /// SELECT * is read by position through ReadReader_ALL, so the table's first three columns
        /// must be ID, RepEmailID and Source in that order.
        /// </summary>
        private static string SelectBy_RepEmailID_Source = "SELECT * FROM RepEmailSource WHERE RepEmailID=@RepEmailID AND Source=@Source";
        public virtual void UpdateParams__RepEmailID_Source(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@RepEmailID", _RepEmailID);
            SetParameterValue(paramlist, "@Source", _Source);
        }
        /// <summary>
        /// Both lookup values must be on the template before SelectSingleRow calls
        /// BuildParams__RepEmailID_Source, which reads them at that moment.
        /// </summary>
        public static RepEmailSource_Ex FindByRepEmailSource(ISqlFactory sf, Guid repemailid, String source)
        {
            RepEmailSource_Ex lobj = new RepEmailSource_Ex();
            lobj.SqlFactory = sf;
            lobj._RepEmailID = repemailid;
            lobj._Source = source;
            RepEmailSource_Ex obj = lobj.SelectSingleRow<RepEmailSource_Ex>(SelectBy_RepEmailID_Source, lobj.BuildParams__RepEmailID_Source, ReadReader_ALL);
            return obj;
        }
        #endregion
        #region FindByRepEmail
        private static string SelectBy_RepEmailID = "SELECT * FROM RepEmailSource WHERE RepEmailID=@RepEmailID";
        public virtual void UpdateParams__RepEmailID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@RepEmailID", _RepEmailID);
        }
        public static List<RepEmailSource_Ex> FindByRepEmail(ISqlFactory sf, Guid repemailid)
        {
            RepEmailSource_Ex lobj = new RepEmailSource_Ex();
            lobj.SqlFactory = sf;
            lobj._RepEmailID = repemailid;
            List<RepEmailSource_Ex> items = lobj.SelectList<RepEmailSource_Ex>(SelectBy_RepEmailID, lobj.BuildParams__RepEmailID, ReadReader_ALL);
            return items;
        }
        #endregion

        /// <summary>
        /// Used by FindAll, whose query takes no parameters.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams_()
        {
            List<IDbDataParameter> plist = new List<IDbDataParameter>();
            return plist;
        }
        public virtual List<IDbDataParameter> BuildParams__ID()
        {
            List<IDbDataParameter> plist = new List<IDbDataParameter>();
            IDbDataParameter p = SqlFactory.CreateParam("@ID", SqlDbType.Int);
            SetParameterValue(p, _ID);
            plist.Add(p);
            return plist;
        }
        /// <summary>
        /// Builds the two parameters named in the WHERE clause; each takes the instance field's
        /// value at call time.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams__RepEmailID_Source()
        {
            List<IDbDataParameter> plist = new List<IDbDataParameter>();
            IDbDataParameter p = SqlFactory.CreateParam("@RepEmailID", SqlDbType.UniqueIdentifier);
            SetParameterValue(p, _RepEmailID);
            plist.Add(p);
            p = SqlFactory.CreateParam("@Source", SqlDbType.NVarChar);
            SetParameterValue(p, _Source);
            plist.Add(p);
            return plist;
        }
        public virtual List<IDbDataParameter> BuildParams__RepEmailID()
        {
            List<IDbDataParameter> plist = new List<IDbDataParameter>();
            IDbDataParameter p = SqlFactory.CreateParam("@RepEmailID", SqlDbType.UniqueIdentifier);
            SetParameterValue(p, _RepEmailID);
            plist.Add(p);
            return plist;
        }
        /// <summary>
        /// Key condition handed to the inherited Update and Delete to choose the row.
        /// </summary>
        static string pk = "ID = @ID ";
        public override int Update()
        {
            if (On_Updating != null)
                On_Updating();
            int ret = Update(null, pk);
            if (On_Updated != null)
                On_Updated();
            return ret;
        }

        public override int Delete()
        {
            if(On_Deleting != null)
                On_Deleting();
            int ret = Delete(pk); 
            if(On_Deleted != null)
                On_Deleted();
            return ret;
        }
    }
}

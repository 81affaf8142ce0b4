/*
 * Maps BranchTestVersion rows onto BranchTestVersion_Ex objects, each row being an ID plus the
 * BranchID it belongs to. Static finders build a temporary instance that carries the factory and
 * the key, then run a stored SQL string with the matching BuildParams_ list. Results are filled by
 * column position through ReadReader_ALL. Update and Delete raise events before and after the base
 * operations and address the row by ID.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using PersistentLib;

using BririLor;

namespace BririLor
{
	[Serializable()]
	public  class BranchTestVersion_Ex : BranchTestVersion
    {

		/// <summary>
		/// The row is identified by ID, not BranchID, matching pk.
		/// </summary>
		public override object RowID
		{
			get{ return _ID; }
		}

        public event UpdateNotification On_Updating;

        public event UpdateNotification On_Updated;

        public event UpdateNotification On_Deleting;

        public event UpdateNotification On_Deleted;

        public virtual void UpdateParams_(SqlParamDictionary paramlist){}       
		public static List<BranchTestVersion_Ex> FindAll(ISqlFactory sf)
		{	
			BranchTestVersion_Ex r = new BranchTestVersion_Ex();
			r.SqlFactory = sf;

			List<BranchTestVersion_Ex> itemlist = r.SelectList<BranchTestVersion_Ex>(SelectAll, r.BuildParams_, new ReaderHandler(ReadReader_ALL));

			return itemlist;
		}
        private static void ParseRow_ALL(PersistentObject item, DataRow row)
        {
            ((BranchTestVersion_Ex)item)._ID = (Guid?)GetRowValue(row,0);
            ((BranchTestVersion_Ex)item)._BranchID = (Guid?)GetRowValue(row,1);

        }

        /// <summary>
        /// Ordinal 0 is ID and 1 is BranchID, as listed in SelectAll and SelectBy_ID; the select *
        /// in SelectBy_BranchID depends on the table keeping that order.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            ((BranchTestVersion_Ex)item)._ID = (Guid?)(reader.GetField(0));
            ((BranchTestVersion_Ex)item)._BranchID = (Guid?)(reader.GetField(1));

        } 
		public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@ID", _ID); 
		}
		public static BranchTestVersion_Ex Find(ISqlFactory sf, Guid id)
		{
            BranchTestVersion_Ex item = new BranchTestVersion_Ex();
            item.SqlFactory = sf; 
			item._ID = id;

			BranchTestVersion_Ex newitem = item.SelectSingleRow<BranchTestVersion_Ex>(SelectBy_ID, item.BuildParams__ID, new ReaderHandler(ReadReader_ALL));

			return newitem;
		}

        public virtual void UpdateParams__BranchID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@BranchID", _BranchID);
        }

        /// <summary>
        /// Reads one row for the branch; the query has no ORDER BY, so with several matching rows
        /// this SQL does not fix which one is chosen.
        /// </summary>
        public static BranchTestVersion_Ex FindByBranch(ISqlFactory sf, Guid branchid)
        {
            BranchTestVersion_Ex item = new BranchTestVersion_Ex();
            item.SqlFactory = sf;
            item._BranchID = branchid;

            BranchTestVersion_Ex newitem = item.SelectSingleRow<BranchTestVersion_Ex>(SelectBy_BranchID, item.BuildParams__BranchID, new ReaderHandler(ReadReader_ALL));

            return newitem;
        }

		/// <summary>
		/// Empty because SelectAll has no parameters.
		/// </summary>
		public virtual List<IDbDataParameter> BuildParams_()
		{ 
			List<IDbDataParameter> paramlist = new List<IDbDataParameter>();  

			return paramlist;
		}
		public virtual List<IDbDataParameter> BuildParams__ID()
		{ 
			List<IDbDataParameter> paramlist = new List<IDbDataParameter>();  
			IDbDataParameter pID = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			SetParameterValue(pID, _ID);
			paramlist.Add(pID);

			return paramlist;
		}

        public virtual List<IDbDataParameter> BuildParams__BranchID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter pBranchID = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
            SetParameterValue(pBranchID, _BranchID);
            paramlist.Add(pBranchID);

            return paramlist;
        }

        /// <summary>
        /// Handlers fire around the base update, which pk restricts to this _ID; if the update
        /// throws, On_Updated is skipped.
        /// </summary>
        public override int Update()
        {
            if (On_Updating != null)
				On_Updating();
            int retvalue = Update(null,pk);
            if (On_Updated != null)
				On_Updated();
			return retvalue;
		}

        /// <summary>
        /// The handlers take no arguments, so a listener must already hold a reference to the
        /// object it watches.
        /// </summary>
        public override int Delete()
        {
            if (On_Deleting != null)
				On_Deleting();
			int retvalue = Delete(pk);
			if (On_Deleted != null)
				On_Deleted();
			return retvalue;
        }


        public BranchTestVersion_Ex() : base() { }

        private static string SelectAll =
        "Select BranchTestVersion.ID, BranchTestVersion.BranchID from BranchTestVersion ";

        private static string SelectBy_ID =
        "Select BranchTestVersion.ID, BranchTestVersion.BranchID from BranchTestVersion where ID = @ID ";
        private static string SelectBy_BranchID =
            "SELECT * from BranchTestVersion where BranchID=@BranchID";

        private static string pk =
        "ID = @ID ";

	}
}

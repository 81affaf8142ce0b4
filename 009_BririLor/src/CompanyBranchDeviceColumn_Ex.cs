/*
 * Maps CompanyBranchDeviceColumn rows onto CompanyBranchDeviceColumn_Ex objects. Each row carries
 * an ID, the owning CompanyID and three text fields: Detail, DetailName and DetailDataType.
 * FindAll, Find and FindByCompany each prime a temporary instance with the factory and key, then
 * pass a SQL string and a BuildParams_ method to the base select helpers. ReadReader_ALL copies
 * columns 0 to 4 into the fields. Update and Delete address one row through the ID-based pk clause
 * and raise events around the base call.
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
	public  class CompanyBranchDeviceColumn_Ex : CompanyBranchDeviceColumn
    {

		/// <summary>
		/// ID identifies the row, matching the pk clause.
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
		public static List<CompanyBranchDeviceColumn_Ex> FindAll(ISqlFactory sf)
		{	
			CompanyBranchDeviceColumn_Ex r = new CompanyBranchDeviceColumn_Ex();
			r.SqlFactory = sf;

			List<CompanyBranchDeviceColumn_Ex> itemlist = r.SelectList<CompanyBranchDeviceColumn_Ex>(SelectAll, r.BuildParams_, new ReaderHandler(ReadReader_ALL));

			return itemlist;
		}
        /// <summary>
        /// Five ordinals in the order ID, CompanyID, Detail, DetailName, DetailDataType; the string
        /// casts accept null but throw on any value that is not a string.
        /// </summary>
        private static void ParseRow_ALL(PersistentObject item, DataRow row)
        {
            ((CompanyBranchDeviceColumn_Ex)item)._ID = (Guid?)GetRowValue(row,0);
            ((CompanyBranchDeviceColumn_Ex)item)._CompanyID = (Guid?)GetRowValue(row,1);
            ((CompanyBranchDeviceColumn_Ex)item)._Detail = (string)GetRowValue(row,2);
            ((CompanyBranchDeviceColumn_Ex)item)._DetailName = (string)GetRowValue(row,3);
            ((CompanyBranchDeviceColumn_Ex)item)._DetailDataType = (string)GetRowValue(row,4);

        }

        /// <summary>
        /// Same ordinal mapping from a reader; SelectBy_CompanyID uses select *, so its rows fill
        /// correctly only while the table keeps this column order.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            ((CompanyBranchDeviceColumn_Ex)item)._ID = (Guid?)(reader.GetField(0));
            ((CompanyBranchDeviceColumn_Ex)item)._CompanyID = (Guid?)(reader.GetField(1));
            ((CompanyBranchDeviceColumn_Ex)item)._Detail = (string)(reader.GetField(2));
            ((CompanyBranchDeviceColumn_Ex)item)._DetailName = (string)(reader.GetField(3));
            ((CompanyBranchDeviceColumn_Ex)item)._DetailDataType = (string)(reader.GetField(4));

        } 
		public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@ID", _ID); 
		}
		/// <summary>
		/// Returns the row with this ID, read through the explicit column list of SelectBy_ID.
		/// </summary>
		public static CompanyBranchDeviceColumn_Ex Find(ISqlFactory sf, Guid id)
		{
            CompanyBranchDeviceColumn_Ex item = new CompanyBranchDeviceColumn_Ex();
            item.SqlFactory = sf; 
			item._ID = id;

			CompanyBranchDeviceColumn_Ex newitem = item.SelectSingleRow<CompanyBranchDeviceColumn_Ex>(SelectBy_ID, item.BuildParams__ID, new ReaderHandler(ReadReader_ALL));

			return newitem;
		}

        public virtual void UpdateParams__CompanyID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@CompanyID", _CompanyID);
        }

        /// <summary>
        /// All rows with the given CompanyID are returned as a list.
        /// </summary>
        public static List<CompanyBranchDeviceColumn_Ex> FindByCompany(ISqlFactory sf, Guid companyid)
        {
            CompanyBranchDeviceColumn_Ex item = new CompanyBranchDeviceColumn_Ex();
            item.SqlFactory = sf;
            item._CompanyID = companyid;

            List<CompanyBranchDeviceColumn_Ex> itemlist = item.SelectList<CompanyBranchDeviceColumn_Ex>(SelectBy_CompanyID, item.BuildParams__CompanyID, new ReaderHandler(ReadReader_ALL));

            return itemlist;
        }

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

        public virtual List<IDbDataParameter> BuildParams__CompanyID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter pCompanyID = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            SetParameterValue(pCompanyID, _CompanyID);
            paramlist.Add(pCompanyID);

            return paramlist;
        }

        /// <summary>
        /// Raises On_Updating, updates the row matched by pk, raises On_Updated and returns the
        /// base result; if the base call throws, the after-event is skipped.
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
        /// Follows the same before/after event order as Update.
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


        public CompanyBranchDeviceColumn_Ex() : base() {}

        /// <summary>
        /// The column order here sets the ordinals read by ReadReader_ALL and ParseRow_ALL.
        /// </summary>
        private static string SelectAll =
        "Select CompanyBranchDeviceColumn.ID, CompanyBranchDeviceColumn.CompanyID, CompanyBranchDeviceColumn.Detail, CompanyBranchDeviceColumn.DetailName, CompanyBranchDeviceColumn.DetailDataType from CompanyBranchDeviceColumn ";

        private static string SelectBy_ID =
        "Select CompanyBranchDeviceColumn.ID, CompanyBranchDeviceColumn.CompanyID, CompanyBranchDeviceColumn.Detail, CompanyBranchDeviceColumn.DetailName, CompanyBranchDeviceColumn.DetailDataType from CompanyBranchDeviceColumn where ID = @ID ";
        private static string SelectBy_CompanyID =
        "select * from CompanyBranchDeviceColumn where CompanyID=@CompanyID";

        private static string pk =
        "ID = @ID ";   

	}
}

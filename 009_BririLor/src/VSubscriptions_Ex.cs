/*
 * Reads and saves VSubscriptions rows, which carry a used count, a limit No, start and finish
 * times and a type, keyed by an int ID and linked to a company Guid. Each finder makes a temporary
 * instance holding the caller's ISqlFactory and the search values. It then passes SQL, the
 * instance's parameter builder and ReadReader_ALL to SelectList or SelectSingleRow. The company
 * queries return only rows whose UsedCount is below No, and the active variant also requires
 * Finish on or after a given time. Update and Delete raise events around base calls keyed on ID,
 * and _Details builds a cached one-line text summary.
 */
using System;
using PersistentLib;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Xml.Serialization;

namespace BririLor
{
    // This source file is a custom class definition. It is split from the base class definition- so as to enable regeneration of the base, when required, 
    // without affecting the inherited class definition or other customizations.  

    [Serializable]
    public class VSubscriptions_Ex : VSubscriptions
    {
        /// <summary>
        /// Boxed int key; null until set or loaded.
        /// </summary>
        public override object RowID { get { return _ID; } }
        
        /// <summary>
        /// Raised without arguments before and after the base Update or Delete; an exception from a
        /// before-handler skips the database call.
        /// </summary>
        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;

	    public virtual void UpdateParams_(SqlParamDictionary paramlist)
		{

		}


        public static List<VSubscriptions_Ex> FindAll(ISqlFactory sf)
		{
			VSubscriptions_Ex t = new VSubscriptions_Ex();
            t.SqlFactory = sf;

			List<VSubscriptions_Ex> list = t.SelectList<VSubscriptions_Ex>(SelectAll, t.BuildParams_, ReadReader_ALL);
            return list;
        }
		
		/// <summary>
		/// Copies columns 0 to 6 by position; UsedCount comes first and ID second, following the
		/// column list of SelectAll.
		/// </summary>
		static void ParseRow_ALL(PersistentObject item, DataRow row)
        {
            ((VSubscriptions_Ex)item)._UsedCount = (System.Nullable<System.Int32>)GetRowValue(row, 0);
            ((VSubscriptions_Ex)item)._ID = (System.Nullable<System.Int32>)GetRowValue(row, 1);
            ((VSubscriptions_Ex)item)._CompanyID = (System.Nullable<System.Guid>)GetRowValue(row, 2);
            ((VSubscriptions_Ex)item)._Start = (System.Nullable<System.DateTime>)GetRowValue(row, 3);
            ((VSubscriptions_Ex)item)._Finish = (System.Nullable<System.DateTime>)GetRowValue(row, 4);
            ((VSubscriptions_Ex)item)._No = (System.Nullable<System.Int32>)GetRowValue(row, 5);
            ((VSubscriptions_Ex)item)._Type = (string)GetRowValue(row, 6);

        }
		/// <summary>
		/// Every query used with it must return UsedCount, ID, CompanyID, Start, Finish, No and
		/// Type in that order; both company queries use select * and so depend on the column order
		/// of VSubscriptions.
		/// </summary>
		static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            ((VSubscriptions_Ex)item)._UsedCount = (System.Nullable<System.Int32>)reader.GetField(0);
            ((VSubscriptions_Ex)item)._ID = (System.Nullable<System.Int32>)reader.GetField(1);
            ((VSubscriptions_Ex)item)._CompanyID = (System.Nullable<System.Guid>)reader.GetField(2);
            ((VSubscriptions_Ex)item)._Start = (System.Nullable<System.DateTime>)reader.GetField(3);
            ((VSubscriptions_Ex)item)._Finish = (System.Nullable<System.DateTime>)reader.GetField(4);
            ((VSubscriptions_Ex)item)._No = (System.Nullable<System.Int32>)reader.GetField(5);
            ((VSubscriptions_Ex)item)._Type = (string)reader.GetField(6);
        }

        public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@ID", _ID);
				}
		
		public static VSubscriptions_Ex Find(ISqlFactory sf, int id)
		{
			VSubscriptions_Ex t = new VSubscriptions_Ex();
            t.SqlFactory = sf;

            t._ID = id;


	    	VSubscriptions_Ex r = t.SelectSingleRow<VSubscriptions_Ex>(SelectBy_ID, t.BuildParams__ID, ReadReader_ALL);
		    return r;
		}

		
        public virtual void UpdateParams__CompanyID(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@CompanyID", _CompanyID);
				}
		
		/// <summary>
		/// Returns the company's rows where UsedCount &lt; No: a row with UsedCount 3 and No 5 is
		/// included, and one with 5 and 5 is not. A NULL in either column fails the SQL comparison,
		/// so such rows are left out.
		/// </summary>
		public static List<VSubscriptions_Ex> FindByCompanyUnused(ISqlFactory sf, Guid companyid)
		{
			VSubscriptions_Ex t = new VSubscriptions_Ex();
            t.SqlFactory = sf;

            t._CompanyID = companyid;


			List<VSubscriptions_Ex> list = t.SelectList<VSubscriptions_Ex>(SelectBy_CompanyID, t.BuildParams__CompanyID, ReadReader_ALL);
            return list;
        }

		
        public virtual void UpdateParams__CompanyID_Finish(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@CompanyID", _CompanyID);
			SetParameterValue(paramlist, "@Finish", _Finish);
				}
		
		public static List<VSubscriptions_Ex> FindByCompanyUnusedAndActive(ISqlFactory sf, Guid companyid, DateTime finish)
		{
			VSubscriptions_Ex t = new VSubscriptions_Ex();
            t.SqlFactory = sf;

            t._CompanyID = companyid;
            t._Finish = finish;


			List<VSubscriptions_Ex> list = t.SelectList<VSubscriptions_Ex>(SelectBy_CompanyID_Finish, t.BuildParams__CompanyID_Finish, ReadReader_ALL);
            return list;
        }

		

        #region Parameter builders

		public virtual List<System.Data.IDbDataParameter> BuildParams_()
		{
			var paramlist = new List<System.Data.IDbDataParameter>();
			
			return paramlist;
		}
				
		public virtual List<System.Data.IDbDataParameter> BuildParams__ID()
		{
			var paramlist = new List<System.Data.IDbDataParameter>();
			
			// SqlDbType.Int matches the int ID used by this class.
			var param_ID = SqlFactory.CreateParam("@ID", System.Data.SqlDbType.Int);
			SetParameterValue(param_ID, _ID);
			paramlist.Add(param_ID);
			
			return paramlist;
		}
					
		public virtual List<System.Data.IDbDataParameter> BuildParams__CompanyID()
		{
			var paramlist = new List<System.Data.IDbDataParameter>();
			
			var param_CompanyID = SqlFactory.CreateParam("@CompanyID", System.Data.SqlDbType.UniqueIdentifier);
			SetParameterValue(param_CompanyID, _CompanyID);
			paramlist.Add(param_CompanyID);
			
			return paramlist;
		}
					
		public virtual List<System.Data.IDbDataParameter> BuildParams__CompanyID_Finish()
		{
			var paramlist = new List<System.Data.IDbDataParameter>();
			
			var param_CompanyID = SqlFactory.CreateParam("@CompanyID", System.Data.SqlDbType.UniqueIdentifier);
			SetParameterValue(param_CompanyID, _CompanyID);
			paramlist.Add(param_CompanyID);
			
			// @Finish is sent as SqlDbType.DateTime alongside @CompanyID, and the names match the
			// placeholders in SelectBy_CompanyID_Finish.
			var param_Finish = SqlFactory.CreateParam("@Finish", System.Data.SqlDbType.DateTime);
			SetParameterValue(param_Finish, _Finish);
			paramlist.Add(param_Finish);
			
			return paramlist;
		}
					
        #endregion
		#region Update/Delete/Insert

		/// <summary>
		/// On_Updating fires before and On_Updated after the base update; pk limits it to the row
		/// with this ID.
		/// </summary>
		override public int Update()
		{
			if (On_Updating!=null)
				On_Updating();

            int res = Update(null, pk);

			if (On_Updated!=null)
				On_Updated();

			return res;
		}

        /// <summary>
        /// Same event order as Update, deleting only the row matched by pk.
        /// </summary>
        override public int Delete()
		{
			if (On_Deleting!=null)
				On_Deleting();

            int res = Delete(pk);

			if (On_Deleted!=null)
				On_Deleted();

			return res;
		}

		#endregion
		
		private static string SelectAll =
		    @"Select VSubscriptions.UsedCount, VSubscriptions.ID, VSubscriptions.CompanyID, VSubscriptions.Start, VSubscriptions.Finish, VSubscriptions.No, VSubscriptions.Type from VSubscriptions ";
		private static string SelectBy_ID =
		    @"Select VSubscriptions.UsedCount, VSubscriptions.ID, VSubscriptions.CompanyID, VSubscriptions.Start, VSubscriptions.Finish, VSubscriptions.No, VSubscriptions.Type from VSubscriptions where ID = @ID ";
		private static string SelectBy_CompanyID =
		    @"select * from VSubscriptions where CompanyID=@CompanyID and UsedCount<No";
		private static string SelectBy_CompanyID_Finish =
		    @"select * from VSubscriptions where CompanyID=@CompanyID and UsedCount<No and Finish>=@Finish";
		

		private static string pk = "ID = @ID ";

        /// <summary>
        /// Cached summary text; null means it has not been built yet.
        /// </summary>
        private string _p_Details;

        [XmlIgnore]
        public string _Details
        {
            // Built once as "(ID) start - finish (used/limit)" with dates in dd/MM/yyyy; ID 7,
            // UsedCount 2 and No 5 give "(7) ... - ... (2/5)". A Start or Finish without a value
            // makes .Value throw InvalidOperationException, while a null ID, UsedCount or No
            // prints as empty text. Once cached, the summary does not follow later field changes.
            get { if (_p_Details==null) _p_Details = "(" + _ID.ToString() + ") " + _Start.Value.ToString("dd/MM/yyyy") + " - " + _Finish.Value.ToString("dd/MM/yyyy") + " (" + _UsedCount.ToString() + "/" + _No.ToString() + ")"; 
                return _p_Details; }
            // A set value stays until set again, since the getter rebuilds only when the cache is
            // null; setting null makes the next read rebuild it.
            set { _p_Details = value; SendPropertyChanged("_Details"); }
        }

    }

}

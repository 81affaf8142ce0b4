/*
 * Maps rows of the HsOfferProduct table, each a pair of offer and product GUIDs, onto
 * HsOfferProduct_Ex objects. Every static finder creates a throwaway instance, gives it the SQL
 * factory and the key values, then passes the inherited SelectList or SelectSingleRow a query, a
 * parameter builder bound to that instance, and ReadReader_ALL. The builders copy the instance's
 * key fields into UniqueIdentifier parameters, so those fields must be set before the select runs.
 * Update and Delete match rows on both key columns and raise before and after events around the
 * base call.
 */
using System;
using PersistentLib;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace HairSalonLib
{

	[Serializable]
	public class HsOfferProduct_Ex: HsOfferProduct
	{
		#region TO_UPDATE parameters
		public virtual void UpdateParams_(SqlParamDictionary paramlist)
		{
			 
		}
		 
	
		public static List<HsOfferProduct_Ex> FindAll(ISqlFactory sf)
		{ 
			HsOfferProduct_Ex item = new HsOfferProduct_Ex();
		 
            item.SqlFactory = sf; 

			// SelectAll has no placeholders, so BuildParams_ supplies an empty parameter list.
			List<HsOfferProduct_Ex> items = item.SelectList<HsOfferProduct_Ex>(SelectAll, item.BuildParams_, HsOfferProduct_Ex.ReadReader_ALL);

			return items;
		
		}

		private const string SelectAll = @"Select HsOfferProduct.HsOfferID, HsOfferProduct.HsProductID from HsOfferProduct "; 
        
		
	    /// <summary>
	    /// Columns are read by position, so index 0 must be the offer ID and index 1 the product ID
	    /// in whatever row is passed in.
	    /// </summary>
	    private static void ParseRow_ALL(PersistentObject item, DataRow  row)
        {
			((HsOfferProduct_Ex)item)._HsOfferID = (Guid?)GetRowValue(row,0);
			((HsOfferProduct_Ex)item)._HsProductID = (Guid?)GetRowValue(row,1);

        }

		/// <summary>
		/// Reads by ordinal, like ParseRow_ALL. The finders using "select *" therefore depend on
		/// the table's column order putting HsOfferID first and HsProductID second.
		/// </summary>
		private static void ReadReader_ALL(PersistentObject item,ReaderWrapper reader)
        {
			((HsOfferProduct_Ex)item)._HsOfferID = (Guid?)reader.GetField(0);
			((HsOfferProduct_Ex)item)._HsProductID = (Guid?)reader.GetField(1);
        }

		/// <summary>
		/// Key clause shared by Update and Delete. Its placeholder names must match the names that
		/// UpdateParams__HsOfferID_HsProductID sets.
		/// </summary>
		private const string pk = @"HsOfferID = @HsOfferID  and HsProductID = @HsProductID ";
		
		public virtual void UpdateParams__HsOfferID_HsProductID(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist,"@HsOfferID",_HsOfferID); 
			SetParameterValue(paramlist,"@HsProductID",_HsProductID); 
		}

		        
		public static HsOfferProduct_Ex Find(ISqlFactory sf,Guid hsofferid, Guid hsproductid)
		{	
			HsOfferProduct_Ex item = new HsOfferProduct_Ex();
			item.SqlFactory = sf; 
			
			item._HsOfferID=hsofferid ;
			item._HsProductID=hsproductid ;
			
			// item.BuildParams__HsOfferID_HsProductID is bound to this instance, so it reads the
			// two keys assigned just above.
			HsOfferProduct_Ex found = item.SelectSingleRow<HsOfferProduct_Ex >(SelectBy_HsOfferID_HsProductID, item.BuildParams__HsOfferID_HsProductID, ReadReader_ALL);

			return found;

		}
		public virtual void UpdateParams__HsProductID(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist,"@HsProductID",_HsProductID); 
		}

		        
		public static List<HsOfferProduct_Ex> FindByProduct(ISqlFactory sf,Guid hsproductid)
		{	
			HsOfferProduct_Ex item = new HsOfferProduct_Ex();
			item.SqlFactory = sf; 
			
			item._HsProductID=hsproductid ;
			
			// Any number of rows can come back, because one product can belong to several offers.
			List<HsOfferProduct_Ex> items = item.SelectList<HsOfferProduct_Ex >(SelectBy_HsProductID, item.BuildParams__HsProductID, ReadReader_ALL);

			return items;

		}
		public virtual void UpdateParams__HsOfferID(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist,"@HsOfferID",_HsOfferID); 
		}

		        
		public static List<HsOfferProduct_Ex> FindByOffer(ISqlFactory sf,Guid hsofferid)
		{	
			HsOfferProduct_Ex item = new HsOfferProduct_Ex();
			item.SqlFactory = sf; 
			
			item._HsOfferID=hsofferid ;
			
			List<HsOfferProduct_Ex> items = item.SelectList<HsOfferProduct_Ex >(SelectBy_HsOfferID, item.BuildParams__HsOfferID, ReadReader_ALL);

			return items;

		}
		private const string SelectBy_HsOfferID_HsProductID = @"Select HsOfferProduct.HsOfferID, HsOfferProduct.HsProductID from HsOfferProduct where HsOfferID = @HsOfferID  and HsProductID = @HsProductID "; 
		/// <summary>
		/// Unlike SelectAll, this query lists no columns, so the ordinals read by ReadReader_ALL
		/// follow the table definition.
		/// </summary>
		private const string SelectBy_HsProductID = @"select * from HsOfferProduct where HsProductID=@HsProductID";
		private const string SelectBy_HsOfferID = @"select * from HsOfferProduct where HsOfferID=@HsOfferID";
		 
		#endregion
		
		#region BUILD parameter list
		
		public virtual List<IDbDataParameter> BuildParams_()
		{			
			List<IDbDataParameter> paramlist = new List<IDbDataParameter> ();
			return paramlist;
		}
		

		public virtual List<IDbDataParameter> BuildParams__HsOfferID_HsProductID()
		{			
			List<IDbDataParameter> paramlist = new List<IDbDataParameter> ();

			// The parameter name has to match the "@HsOfferID" placeholder in
			// SelectBy_HsOfferID_HsProductID.
			IDbDataParameter p0 = this.SqlFactory.CreateParam("@HsOfferID",SqlDbType.UniqueIdentifier);
			SetParameterValue(p0, _HsOfferID); 
			paramlist.Add (p0);
			IDbDataParameter p1 = this.SqlFactory.CreateParam("@HsProductID",SqlDbType.UniqueIdentifier);
			SetParameterValue(p1, _HsProductID); 
			paramlist.Add (p1);
			return paramlist;
		}
		

		public virtual List<IDbDataParameter> BuildParams__HsProductID()
		{			
			List<IDbDataParameter> paramlist = new List<IDbDataParameter> ();

			IDbDataParameter p0 = this.SqlFactory.CreateParam("@HsProductID",SqlDbType.UniqueIdentifier);
			SetParameterValue(p0, _HsProductID); 
			paramlist.Add (p0);
			return paramlist;
		}
		

		public virtual List<IDbDataParameter> BuildParams__HsOfferID()
		{			
			List<IDbDataParameter> paramlist = new List<IDbDataParameter> ();

			IDbDataParameter p0 = this.SqlFactory.CreateParam("@HsOfferID",SqlDbType.UniqueIdentifier);
			SetParameterValue(p0, _HsOfferID); 
			paramlist.Add (p0);
			return paramlist;
		}
		
		#endregion
		
		
		#region NOTIFICATIONS handling
		
        public event UpdateNotification On_Updating;        
        public event UpdateNotification On_Updated;        
        public event UpdateNotification On_Deleting;        
        public event UpdateNotification On_Deleted;
		
		#endregion
		
		#region ALIVE values evaluation

        /// <summary>
        /// Each event is raised only when it has subscribers. On_Updated is raised only after the
        /// base Update returns, so an exception there skips it.
        /// </summary>
        public override int Update()  
        {  
            if(On_Updating != null) 
                On_Updating();  
            // The cast to string picks the base overload that takes a string first argument. The
            // call passes pk so that the row is matched on both keys.
            int result = Update((string)null,pk);  
            if (On_Updated != null)  
                On_Updated();  
            return result;  
        }  
		 
		/// <summary>
		/// Mirrors Update: On_Deleting runs first, then the keyed delete, then On_Deleted. The
		/// returned value is whatever the base Delete(pk) returns.
		/// </summary>
		public override int Delete() 
		{ 
			if(On_Deleting != null) 
				On_Deleting(); 
			int result = Delete(pk); 
			if (On_Deleted != null) 
				On_Deleted(); 
			return result; 
		}
		
		#endregion

	}
}

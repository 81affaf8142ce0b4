/*
 * Loads and stores BranchLog rows through the BranchLog base class, using an Int32 ID as the key.
 * FindAll and Find each build a carrier instance holding the ISqlFactory and the key. They pass
 * SelectAll or SelectBy_ID to the inherited query methods, together with a BuildParams method for
 * the parameters and ReadReader_ALL to fill each result. Both mappers read the 22 columns by
 * position, so SelectAll and the mappers must list the columns in the same order. Update and
 * Delete raise events around the inherited calls and limit them with pk.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;


using PersistentLib;

namespace BririLor 
{
   [Serializable]
   public class BranchLog_Ex : BranchLog
   {						

                     /// <summary>
                     /// Returns the Int32? key boxed; a missing _ID gives null.
                     /// </summary>
                     public override object RowID
           {
               get { return _ID; }
           }
                  

        /// <summary>
        /// Notification hooks around Update and Delete; nothing is raised when no handler is
        /// attached.
        /// </summary>
        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;

        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {
        }


        /// <summary>
        /// The column order here defines positions 0 to 21: ID 0, BranchID 1, HasFP 8, Latitude 14,
        /// Code 16, Timestamp 19, Source 21. Inserting a column in the middle shifts every later
        /// position in both mappers.
        /// </summary>
        private static String SelectAll = 
               "Select " +                               
                         "BranchLog.ID, "               +                     
                         "BranchLog.BranchID, "               +                     
                         "BranchLog.Name, "               +                     
                         "BranchLog.CountryID, "               +                     
                         "BranchLog.CategoryID, "               +                     
                         "BranchLog.ManagerName, "               +                     
                         "BranchLog.Email, "               +                                           
                         "BranchLog.CompanyID, "               +                                           
                         "BranchLog.HasFP, "               +                     
                         "BranchLog.Phone, "               +                     
                         "BranchLog.Mobile, "               +                     
                         "BranchLog.Address, "               +                     
                         "BranchLog.City, "               +                     
                         "BranchLog.PostalCode, "               +                     
                         "BranchLog.Latitude, "               +                     
                         "BranchLog.Longitude, "               +                     
                         "BranchLog.Code, "               +                     
                         "BranchLog.SubscriptionID, "               +                     
                         "BranchLog.NextSubscriptionID, "               +                     
                         "BranchLog.Timestamp, "               +                     
                         "BranchLog.UserID, "               +                     
                         "BranchLog.Source "               +                                                                                 
               "from BranchLog ";


        /// <summary>
        /// Returns every log row; the query has no placeholders, so BuildParams_ supplies an empty
        /// list.
        /// </summary>
        public static List<BranchLog_Ex> FindAll(ISqlFactory sf)
        {
             BranchLog_Ex trgdto = new BranchLog_Ex();
             trgdto.SqlFactory = sf;

             List<BranchLog_Ex> list = trgdto.SelectList<BranchLog_Ex>(SelectAll, trgdto.BuildParams_, ReadReader_ALL);

             return list;
        }

        /// <summary>
        /// Maps a DataRow by position into the 22 fields. Each value must already be boxed as the
        /// exact target type: Latitude and Longitude are read as strings, so a numeric column at 14
        /// or 15 would give null, not a number.
        /// </summary>
        private static void ParseRow_ALL(PersistentObject item, DataRow row)
        {           
            ((BranchLog_Ex)item)._ID = GetRowValue(row, 0) as Int32?;
            ((BranchLog_Ex)item)._BranchID = GetRowValue(row, 1) as Guid?;
            ((BranchLog_Ex)item)._Name = GetRowValue(row, 2) as String;
            ((BranchLog_Ex)item)._CountryID = GetRowValue(row, 3) as Guid?;
            ((BranchLog_Ex)item)._CategoryID = GetRowValue(row, 4) as Guid?;
            ((BranchLog_Ex)item)._ManagerName = GetRowValue(row, 5) as String;
            ((BranchLog_Ex)item)._Email = GetRowValue(row, 6) as String;
            ((BranchLog_Ex)item)._CompanyID = GetRowValue(row, 7) as Guid?;
            ((BranchLog_Ex)item)._HasFP = GetRowValue(row, 8) as Boolean?;
            ((BranchLog_Ex)item)._Phone = GetRowValue(row, 9) as String;
            ((BranchLog_Ex)item)._Mobile = GetRowValue(row, 10) as String;
            ((BranchLog_Ex)item)._Address = GetRowValue(row, 11) as String;
            ((BranchLog_Ex)item)._City = GetRowValue(row, 12) as String;
            ((BranchLog_Ex)item)._PostalCode = GetRowValue(row, 13) as String;
            ((BranchLog_Ex)item)._Latitude = GetRowValue(row, 14) as String;
            ((BranchLog_Ex)item)._Longitude = GetRowValue(row, 15) as String;
            ((BranchLog_Ex)item)._Code = GetRowValue(row, 16) as String;
            ((BranchLog_Ex)item)._SubscriptionID = GetRowValue(row, 17) as Int32?;
            ((BranchLog_Ex)item)._NextSubscriptionID = GetRowValue(row, 18) as Int32?;
            ((BranchLog_Ex)item)._Timestamp = GetRowValue(row, 19) as DateTime?;
            ((BranchLog_Ex)item)._UserID = GetRowValue(row, 20) as Guid?;
            ((BranchLog_Ex)item)._Source = GetRowValue(row, 21) as String;        
        }

        /// <summary>
        /// Reader-based twin of ParseRow_ALL and the mapper both finders use. An "as" cast on
        /// DBNull or a mismatched type leaves the field null instead of throwing; for example, a
        /// bit column at position 8 fills _HasFP, but any other type there leaves it null.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {            
            ((BranchLog_Ex)item)._ID = reader.GetField(0) as Int32?;
            ((BranchLog_Ex)item)._BranchID = reader.GetField(1) as Guid?;
            ((BranchLog_Ex)item)._Name = reader.GetField(2) as String;
            ((BranchLog_Ex)item)._CountryID = reader.GetField(3) as Guid?;
            ((BranchLog_Ex)item)._CategoryID = reader.GetField(4) as Guid?;
            ((BranchLog_Ex)item)._ManagerName = reader.GetField(5) as String;
            ((BranchLog_Ex)item)._Email = reader.GetField(6) as String;
            ((BranchLog_Ex)item)._CompanyID = reader.GetField(7) as Guid?;
            ((BranchLog_Ex)item)._HasFP = reader.GetField(8) as Boolean?;
            ((BranchLog_Ex)item)._Phone = reader.GetField(9) as String;
            ((BranchLog_Ex)item)._Mobile = reader.GetField(10) as String;
            ((BranchLog_Ex)item)._Address = reader.GetField(11) as String;
            ((BranchLog_Ex)item)._City = reader.GetField(12) as String;
            ((BranchLog_Ex)item)._PostalCode = reader.GetField(13) as String;
            ((BranchLog_Ex)item)._Latitude = reader.GetField(14) as String;
            ((BranchLog_Ex)item)._Longitude = reader.GetField(15) as String;
            ((BranchLog_Ex)item)._Code = reader.GetField(16) as String;
            ((BranchLog_Ex)item)._SubscriptionID = reader.GetField(17) as Int32?;
            ((BranchLog_Ex)item)._NextSubscriptionID = reader.GetField(18) as Int32?;
            ((BranchLog_Ex)item)._Timestamp = reader.GetField(19) as DateTime?;
            ((BranchLog_Ex)item)._UserID = reader.GetField(20) as Guid?;
            ((BranchLog_Ex)item)._Source = reader.GetField(21) as String;
        }

        
        
        public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@ID", _ID);

           }


        /// <summary>
        /// Depends on SelectAll being initialized first; if SelectAll were declared after this
        /// field, it would still be null here and the query would start at " where".
        /// </summary>
        private static String SelectBy_ID = SelectAll +
           " where ID = @ID ";


	    public static BranchLog_Ex Find(ISqlFactory sf, int id)
	    {
            BranchLog_Ex trgdto = new BranchLog_Ex();
            trgdto.SqlFactory = sf;
            trgdto._ID = id;
            
            BranchLog_Ex dto = trgdto.SelectSingleRow<BranchLog_Ex>
                 (SelectBy_ID, trgdto.BuildParams__ID, ReadReader_ALL);

	        return dto;
	    }


        private static string pk = "ID = @ID ";

        
        /// <summary>
        /// Empty list for queries with no placeholders.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams_()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();

            return paramlist;
        }

        public virtual List<IDbDataParameter> BuildParams__ID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter _ID_param = SqlFactory.CreateParam("@ID", SqlDbType.Int); 
            SetParameterValue(_ID_param, _ID);
            paramlist.Add(_ID_param);

            
            return paramlist;
        }

       
        
        /// <summary>
        /// Raises On_Updating before and On_Updated after the inherited update restricted by pk,
        /// and returns that call's row count unchanged.
        /// </summary>
        public override int Update()
        {
            if (On_Updating != null)
            {
                On_Updating();
            }
            int rows = Update(null, pk);
            if (On_Updated != null)
            {
                On_Updated();
            }
            return rows;
        }

        /// <summary>
        /// Same sequence for deletion; if the inherited Delete throws, On_Deleted is not raised.
        /// </summary>
        public override int Delete()
        {
            if (On_Deleting != null)
            {
                On_Deleting();
            }
            int rows = Delete(pk);
            if (On_Deleted != null)
            {
                On_Deleted();
            }
            return rows;
        }
      
    }
}

/*
 * Maps rows of the BranchStoreHours table onto BranchStoreHours_Ex objects, where each row links a
 * branch ID to a store-hours ID, and lazily loads the linked StoreHours_Ex record. Each static
 * finder creates a temporary instance and gives it the ISqlFactory and key values. It then runs
 * one of the SQL strings at the bottom, taking parameters from the matching BuildParams_ method
 * and filling each row through ReadReader_ALL. Setting _StoreHoursID to a new value clears the
 * cached StoreHours_Ex, so the next read of _MyStoreHours fetches it again. Update and Delete call
 * the base operations with the pk where-clause and raise events before and after.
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
	public  class BranchStoreHours_Ex : BranchStoreHours
    {
        /// <summary>
        /// Cached StoreHours_Ex for _StoreHoursID; it is valid only while _MyStoreHoursResolved is
        /// true.
        /// </summary>
        protected StoreHours_Ex _p_MyStoreHours;
        [System.Xml.Serialization.XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public virtual StoreHours_Ex _MyStoreHours { get 
                {
                    // With no hours ID there is nothing to load, so null is returned even if a
                    // record was cached earlier.
                    if (_StoreHoursID == null) return null;

                    // Without a factory the cached value is returned as it is, which for a fresh
                    // object is null.
                    if ((!_MyStoreHoursResolved) && (SqlFactory != null))
                    {										
                        _p_MyStoreHours = StoreHours_Ex.Find(SqlFactory, _StoreHoursID.Value);
                        // Whatever Find returns, including no record, is cached and not queried
                        // again until _StoreHoursID changes.
                        _MyStoreHoursResolved = true;
                        SendPropertyResolved("_MyStoreHours");
                    }

                    return _p_MyStoreHours;
                }
                set
                {
                    if (value != _p_MyStoreHours)
                    {
                        SendPropertyChanging("_MyStoreHours");

                        // Assigning null re-enables lazy loading on the next get; any other value
                        // counts as already loaded.
                        if(value == null)
                        {
                            _MyStoreHoursResolved = false;
                        }
                        else
                        {
                            _MyStoreHoursResolved = true;
                        }

                        _p_MyStoreHours = value;
                        SendPropertyChanged("_MyStoreHours");
                    }
                } }

        [ColumnAttribute("StoreHoursID",typeof(Guid?), false)]
        [ParameterAttribute("@StoreHoursID", SqlDbType.UniqueIdentifier, "StoreHoursID")]
        public override Guid? _StoreHoursID
        {
            get { return base._StoreHoursID; }
            set
            {
                // Only a real change clears the cache, so reassigning the same ID keeps the loaded
                // record.
                if (base._StoreHoursID != value)
                {
                    // The flag is cleared first so the next _MyStoreHours get reloads for the new
                    // ID, even when nothing was cached and the null assignment below does nothing.
                    _MyStoreHoursResolved = false;
                    base._StoreHoursID = value;
                    _MyStoreHours = null;
                    SendPropertyChanged("_MyStoreHours");
                }
            }
        }
		/// <summary>
		/// BranchID identifies the row, matching the pk clause used by Update and Delete.
		/// </summary>
		public override object RowID
		{
			get{ return _BranchID; }
		}

        public event UpdateNotification On_Updating;

        public event UpdateNotification On_Updated;

        public event UpdateNotification On_Deleting;

        public event UpdateNotification On_Deleted;

        public virtual void UpdateParams_(SqlParamDictionary paramlist){}       
        public static List<BranchStoreHours_Ex> FindAll(ISqlFactory sf)
		{	
			BranchStoreHours_Ex r = new BranchStoreHours_Ex();
			r.SqlFactory = sf;

			// SelectAll takes no parameters, so BuildParams_ supplies an empty list.
			List<BranchStoreHours_Ex> itemlist = r.SelectList<BranchStoreHours_Ex>(SelectAll, r.BuildParams_, new ReaderHandler(ReadReader_ALL));

			return itemlist;
		}
        /// <summary>
        /// Ordinals 0 and 1 follow the BranchID, StoreHoursID order of SelectAll; assigning
        /// _StoreHoursID goes through the overriding setter and resets the lazy-load state.
        /// </summary>
        private static void ParseRow_ALL(PersistentObject item, DataRow row)
        {
            ((BranchStoreHours_Ex)item)._BranchID = (Guid?)GetRowValue(row,0);
            ((BranchStoreHours_Ex)item)._StoreHoursID = (Guid?)GetRowValue(row,1);

        }

        /// <summary>
        /// For the select * queries these ordinals rely on the table listing BranchID before
        /// StoreHoursID.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            ((BranchStoreHours_Ex)item)._BranchID = (Guid?)(reader.GetField(0));
            ((BranchStoreHours_Ex)item)._StoreHoursID = (Guid?)(reader.GetField(1));

        } 
		public virtual void UpdateParams__BranchID(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@BranchID", _BranchID); 
		}
        public static BranchStoreHours_Ex Find(ISqlFactory sf, Guid branchid)
		{
            BranchStoreHours_Ex item = new BranchStoreHours_Ex();
            item.SqlFactory = sf; 
			item._BranchID = branchid;

			BranchStoreHours_Ex newitem = item.SelectSingleRow<BranchStoreHours_Ex>(SelectBy_BranchID, item.BuildParams__BranchID, new ReaderHandler(ReadReader_ALL));

			return newitem;
		} 
        /// <summary>
        /// Same key and parameters as Find, but it runs the select * query.
        /// </summary>
        public static BranchStoreHours_Ex FindByBranch(ISqlFactory sf, Guid branchid)
        {
            BranchStoreHours_Ex item = new BranchStoreHours_Ex();
            item.SqlFactory = sf;
            item._BranchID = branchid;

            BranchStoreHours_Ex newitem = item.SelectSingleRow<BranchStoreHours_Ex>(SelectBy_BranchID2, item.BuildParams__BranchID, new ReaderHandler(ReadReader_ALL));

            return newitem;
        }
           
		public virtual void UpdateParams__StoreHoursID(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@StoreHoursID", _StoreHoursID); 
		}
		
        /// <summary>
        /// Every row whose StoreHoursID matches is returned, since several branches can point at
        /// the same hours ID.
        /// </summary>
        public static List<BranchStoreHours_Ex> FindBySchedule(ISqlFactory sf, Guid storehoursid)
		{
            BranchStoreHours_Ex item = new BranchStoreHours_Ex();
            item.SqlFactory = sf; 
			item._StoreHoursID = storehoursid;

			List<BranchStoreHours_Ex> itemlist = item.SelectList<BranchStoreHours_Ex>(SelectBy_StoreHoursID, item.BuildParams__StoreHoursID, new ReaderHandler(ReadReader_ALL));

			return itemlist;
		}
         
		public virtual void UpdateParams__BranchID_StoreHoursID(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@BranchID", _BranchID); 
			SetParameterValue(paramlist, "@StoreHoursID", _StoreHoursID); 
		}
		
        /// <summary>
        /// The SQL behind this call is an upsert: it sets the branch's StoreHoursID and inserts a
        /// new link only if no row matched. The batch returns no result set of its own.
        /// </summary>
        public static BranchStoreHours_Ex UpdateOrInsertQuery(ISqlFactory sf, Guid branchid, Guid storehoursid)
		{
            BranchStoreHours_Ex item = new BranchStoreHours_Ex();
            item.SqlFactory = sf; 
			item._BranchID = branchid;
			item._StoreHoursID = storehoursid;

			BranchStoreHours_Ex newitem = item.SelectSingleRow<BranchStoreHours_Ex>(SelectBy_BranchID_StoreHoursID, item.BuildParams__BranchID_StoreHoursID, new ReaderHandler(ReadReader_ALL));

			return newitem;
		}


		public virtual List<IDbDataParameter> BuildParams_()
		{ 
			List<IDbDataParameter> paramlist = new List<IDbDataParameter>();  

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
		public virtual List<IDbDataParameter> BuildParams__StoreHoursID()
		{ 
			List<IDbDataParameter> paramlist = new List<IDbDataParameter>();  
			IDbDataParameter pStoreHoursID = SqlFactory.CreateParam("@StoreHoursID", SqlDbType.UniqueIdentifier);
			SetParameterValue(pStoreHoursID, _StoreHoursID);
			paramlist.Add(pStoreHoursID);

			return paramlist;
		}
		public virtual List<IDbDataParameter> BuildParams__BranchID_StoreHoursID()
		{ 
			List<IDbDataParameter> paramlist = new List<IDbDataParameter>();  
			IDbDataParameter pBranchID = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
			SetParameterValue(pBranchID, _BranchID);
			paramlist.Add(pBranchID);
			IDbDataParameter pStoreHoursID = SqlFactory.CreateParam("@StoreHoursID", SqlDbType.UniqueIdentifier);
			SetParameterValue(pStoreHoursID, _StoreHoursID);
			paramlist.Add(pStoreHoursID);

			return paramlist;
		}

        /// <summary>
        /// Handlers run synchronously around the base update, and the pk clause limits the update
        /// to this _BranchID. If the update throws, On_Updated is not raised.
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
        /// Same before/after event order as Update, applied to the row matched by pk.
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


        /// <summary>
        /// Starts true so a new object does not query. It becomes false when _StoreHoursID changes,
        /// for example when ReadReader_ALL assigns it.
        /// </summary>
        private bool _MyStoreHoursResolved = true;
        public BranchStoreHours_Ex() : base() {}

        private static string SelectAll =
        "Select BranchStoreHours.BranchID, BranchStoreHours.StoreHoursID from BranchStoreHours ";

        private static string SelectBy_BranchID =
        "Select BranchStoreHours.BranchID, BranchStoreHours.StoreHoursID from BranchStoreHours where BranchID = @BranchID ";
        private static string SelectBy_BranchID2 =
        "select * from BranchStoreHours where BranchID=@BranchID";
        private static string SelectBy_StoreHoursID =
        "select * from BranchStoreHours where StoreHoursID=@StoreHoursID";
        private static string SelectBy_BranchID_StoreHoursID =
        @"UPDATE branchstorehours SET StoreHoursID=@StoreHoursID where BranchID=@BranchID
                            IF @@ROWCOUNT = 0
                            INSERT INTO branchstorehours (BranchID, StoreHoursID) VALUES (@BranchID, @StoreHoursID)";

        private static string pk =
        "BranchID = @BranchID ";   

	}
}

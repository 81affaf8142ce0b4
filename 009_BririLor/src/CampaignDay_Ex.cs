/*
 * Extends CampaignDay with database access for the CampaignDay table. The static finders create a
 * temporary instance that holds the factory and the key value, build SQL parameters from that
 * instance and fill each result through ReadReader_ALL, which reads columns by position. _MyTimes
 * loads the day's CampaignTime_Ex rows on first read and clears that cache whenever _ID changes.
 * Update and Delete call the base operations with the shared pk where clause and raise events
 * before and after.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using PersistentLib;
using System.ComponentModel;

namespace BririLor
{
    [Serializable()]
    public class CampaignDay_Ex:CampaignDay
    {
     

////////////////////////////BEGIN TABLE CODE////////////////////////////////////

        
          //DB Table:CampaignDay, Parent Table, Relation="CampaignTime.DayID = CampaignDay.ID"
        protected System.ComponentModel.BindingList<CampaignTime_Ex> _p_MyTimes;
        [Newtonsoft.Json.JsonIgnore]
        [System.Xml.Serialization.XmlIgnore()]
        public virtual System.ComponentModel.BindingList<CampaignTime_Ex> _MyTimes
        { 
            get
            {
                // Without an ID no child times can match, so the getter returns null without
                // querying.
                if (_ID == null) 
                    return null;

                // Queries only while unresolved and only when a factory is set. Without a factory
                // it returns whatever list is held, possibly null.
                if (!_MyTimesResolved && SqlFactory!=null)
                {
                     _p_MyTimes = new System.ComponentModel.BindingList<CampaignTime_Ex>(CampaignTime_Ex.FindByDay(SqlFactory, _ID.Value));
                    
                    _MyTimesResolved = true;
                    SendPropertyResolved("_MyTimes");
                }
                return _p_MyTimes;
            }
            set
            {
                if (value != _p_MyTimes)
                {
                    SendPropertyChanging("_MyTimes");
                    
                    // Assigning null marks the cache unresolved so the next read reloads from the
                    // database. Any non-null list is treated as the complete loaded set.
                    if (value == null)
                        _MyTimesResolved = false;
                    else
                        _MyTimesResolved = true;

                    _p_MyTimes = value;
                    SendPropertyChanged("_MyTimes");
                }
            }
        }

        
        [Column("ID", typeof(System.Guid?), false)]
        [Parameter("@ID", SqlDbType.UniqueIdentifier, "ID")]
        override public System.Guid? _ID
        {
            get { return base._ID; }
            set
            {
                // Acts only on a real change. Setting the same Guid again keeps the loaded
                // children.
                if (base._ID != value && (base._ID == null || value == null || base._ID.Value != value.Value))
                {
                    // The flag is cleared here as well as in the _MyTimes setter. If _p_MyTimes is
                    // already null, that setter skips its body and would leave the flag untouched.
                    _MyTimesResolved = false;
                    
                    base._ID = value;
                    // Drops the children that belonged to the old ID. The next read of _MyTimes
                    // fetches rows for the new ID.
                    _MyTimes = null; SendPropertyChanged("_MyTimes");
                }
            }
        }

		 
		override public object RowID
		{
			get
			{
				return this._ID;
			}
		}

        /// <summary>
        /// Starts true, so a fresh instance with no ID never queries. Setting _ID, including from
        /// ReadReader_ALL, flips it to false, so loaded days fetch their times lazily.
        /// </summary>
        private bool _MyTimesResolved = true;

        public CampaignDay_Ex() : base() {}

       
        // Sendables
        
        /// <summary>
        /// This event will fire immediately before the data is actually updated.
        /// </summary>
        public event UpdateNotification On_Updating;

        /// <summary>
        /// This event will fire immediately after the data is actually updated.
        /// </summary>
        public event UpdateNotification On_Updated;

        /// <summary>
        /// This event will fire immediately before the data is actually deleted.
        /// </summary>
        public event UpdateNotification On_Deleting;

        /// <summary>
        /// This event will fire immediately after the data is actually deleted.
        /// </summary>
        public event UpdateNotification On_Deleted;
        
       


        public virtual void UpdateParams_(SqlParamDictionary paramlist)
	    {
         }

        /// <summary>
        /// The order of this column list must match indices 0 to 5 in ParseRow_ALL and
        /// ReadReader_ALL.
        /// </summary>
        private static string SelectAll = "Select CampaignDay.ID, CampaignDay.CampaignID, CampaignDay.Day, CampaignDay.Name, CampaignDay.Active, CampaignDay.AllDay from CampaignDay ";
        public static List<CampaignDay_Ex> FindAll(ISqlFactory sf)
        {   
            // This instance only carries the factory and the parameters. The returned list holds
            // separate objects filled by ReadReader_ALL.
            CampaignDay_Ex sp = new CampaignDay_Ex();
            sp.SqlFactory = sf;
            List<CampaignDay_Ex> list = sp.SelectList<CampaignDay_Ex>(SelectAll, sp.BuildParams_, ReadReader_ALL);

 
            return list;

        }

        /// <summary>
        /// Performs the same positional mapping as ReadReader_ALL, but reads from a DataRow.
        /// </summary>
        private static void ParseRow_ALL(PersistentObject item, DataRow row)       
        {
            CampaignDay_Ex mitem = (CampaignDay_Ex)item;

            mitem._ID = (System.Guid?)CampaignDay_Ex.GetRowValue(row, 0);
            mitem._CampaignID = (System.Guid?)CampaignDay_Ex.GetRowValue(row, 1);
            mitem._Day = (byte?)CampaignDay_Ex.GetRowValue(row, 2);
            mitem._Name = (string)CampaignDay_Ex.GetRowValue(row, 3);
            mitem._Active = (bool?)CampaignDay_Ex.GetRowValue(row, 4);
            mitem._AllDay = (bool?)CampaignDay_Ex.GetRowValue(row, 5);

        }

        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
             CampaignDay_Ex mitem = (CampaignDay_Ex)item;
             
            mitem._ID = (System.Guid?)reader.GetField(0);
            mitem._CampaignID = (System.Guid?)reader.GetField(1);
            mitem._Day = (byte?)reader.GetField(2);
            mitem._Name = (string)reader.GetField(3);
            mitem._Active = (bool?)reader.GetField(4);
            mitem._AllDay = (bool?)reader.GetField(5);
           
    
        }
        public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
	    {  
			
			 PersistentObject.SetParameterValue(paramlist, "@ID", _ID); 
         }

        private static string SelectBy_ID = "Select CampaignDay.ID, CampaignDay.CampaignID, CampaignDay.Day, CampaignDay.Name, CampaignDay.Active, CampaignDay.AllDay from CampaignDay where ID = @ID ";
   

        static public CampaignDay_Ex Find(ISqlFactory sf, System.Guid id)
        {
            
            CampaignDay_Ex sp = new CampaignDay_Ex();
            sp.SqlFactory = sf;
 
            // BuildParams__ID reads this field, so it must be set before the select runs.
            sp._ID = id;
            CampaignDay_Ex item = sp.SelectSingleRow<CampaignDay_Ex>(SelectBy_ID, sp.BuildParams__ID, ReadReader_ALL);

            return item;

        }

        public virtual void UpdateParams__CampaignID(SqlParamDictionary paramlist)
	    {  
			
			 PersistentObject.SetParameterValue(paramlist, "@CampaignID", _CampaignID); 
        }

        /// <summary>
        /// ReadReader_ALL reads by position, so Select * depends on the table's column order being
        /// ID, CampaignID, Day, Name, Active, AllDay. Results are ordered by Day.
        /// </summary>
        private static string SelectBy_CampaignID = "Select * from CampaignDay where CampaignID=@CampaignID order by Day";
        static public List<CampaignDay_Ex> FindByCampaign(ISqlFactory sf, System.Guid campaignid)
        {
            
            CampaignDay_Ex sp = new CampaignDay_Ex();
            sp.SqlFactory = sf;
 
            // BuildParams__CampaignID reads this field as @CampaignID.
            sp._CampaignID = campaignid;
            
          
            List<CampaignDay_Ex> list = sp.SelectList<CampaignDay_Ex>(SelectBy_CampaignID, sp.BuildParams__CampaignID, ReadReader_ALL);

 
            return list;

        }
 

	    /// <summary>
	    /// Links a child time to this day by copying the parent's ID into the child's DayID.
	    /// </summary>
	    public virtual void _MyTimes_Relation(PersistentTable parent, PersistentTable child)
        {
              ((CampaignTime_Ex)child)._DayID = ((CampaignDay_Ex)parent)._ID;
        } 


		/// <summary>
		/// Returns an empty list because the unfiltered select takes no parameters.
		/// </summary>
		public virtual List<IDbDataParameter> BuildParams_()
		{
			List<IDbDataParameter> list = new List<IDbDataParameter>();

			return list;
		}

		public virtual List<IDbDataParameter> BuildParams__ID()
		{
			List<IDbDataParameter> list = new List<IDbDataParameter>();
			

			// The value comes from this._ID, so callers set _ID first. Find does this before its
			// select.
			IDbDataParameter param = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			PersistentObject.SetParameterValue(param, this._ID);
			list.Add(param);

			return list;
		}

		public virtual List<IDbDataParameter> BuildParams__CampaignID()
		{
			List<IDbDataParameter> list = new List<IDbDataParameter>();
			

			IDbDataParameter param = SqlFactory.CreateParam("@CampaignID", SqlDbType.UniqueIdentifier);
			PersistentObject.SetParameterValue(param, this._CampaignID);
			list.Add(param);

			return list;
		}

      
        
         // Overridden execution methods from PersistentObject
		public override int Update()
		{
			// Each event fires only when a handler is attached. If the base call throws, the
			// "after" event does not run.
			if (On_Updating != null)
                this.On_Updating();
            
            // Updates the row that matches the pk where clause.
            int rows_affected = this.Update((string)null, CampaignDay_Ex.pk);
            
            if (On_Updated != null)
                this.On_Updated();

            return rows_affected;
		}

        /// <summary>
        /// The where clause shared by Update and Delete, which limits each to the row with this
        /// object's ID.
        /// </summary>
        private static string pk = "ID = @ID ";

        public override int Delete()
        {
            if (On_Deleting != null)
                this.On_Deleting();
            
            
            // Deletes the row that matches pk and returns the affected count from the base Delete.
            int rows_affected = this.Delete(CampaignDay_Ex.pk);

            if (On_Deleted != null)
                this.On_Deleted();
            
            return rows_affected;
        }

		 
    }
}

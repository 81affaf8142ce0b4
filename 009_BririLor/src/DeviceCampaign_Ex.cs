/*
 * Maps rows of the DeviceCampaign table, which ties a branch, a device and a campaign together by
 * Guid, onto DeviceCampaign_Ex objects, and adds lookups, an upsert, and event-wrapped update and
 * delete on top of the DeviceCampaign base. Each static finder creates a throwaway instance, gives
 * it the ISqlFactory and sets the key fields its query needs. It then passes a SQL string, a
 * parameter-builder delegate and ReadReader_ALL to the inherited SelectList or SelectSingleRow.
 * The builders read instance fields only when they are invoked, so those fields must be set before
 * the select call. The linked campaign is loaded lazily through _MyContent, and changing
 * _CampaignID drops the cached campaign.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PersistentLib;
using System.Xml.Serialization;
using System.Data;

namespace BririLor
{
    /// <summary>
    /// Object representing a row in DeviceCampaign.
    /// </summary>
    [Serializable]
    public class DeviceCampaign_Ex : DeviceCampaign
    {
        public DeviceCampaign_Ex() { }

        /// <summary>
        /// WHERE fragment shared by Update and Delete, so both target exactly the row whose ID
        /// matches this object's _ID.
        /// </summary>
        private static string pk = "ID = @ID ";

        /// <summary>
        /// The Guid primary key serves as the row identity; it is boxed as object and is null while
        /// _ID is unset.
        /// </summary>
        public override object RowID {
            get { return _ID; }
        }

        /// <summary>
        /// Parameterless notifications raised around Update and Delete; each is checked for null
        /// first, so having no subscribers is fine.
        /// </summary>
        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;

		#region Param builder methods
		
        /// <summary>
        /// Lists the four columns in a fixed order because ReadReader_ALL reads them by position
        /// rather than by name.
        /// </summary>
        private static string SelectAll = "Select DeviceCampaign.ID, DeviceCampaign.BranchID, DeviceCampaign.DeviceID, DeviceCampaign.CampaignID from DeviceCampaign ";
        
        /// <summary>
        /// Needs no parameters, so it passes BuildParams_, which returns an empty list; the
        /// instance exists only to carry the factory into SelectList.
        /// </summary>
        public static List<DeviceCampaign_Ex> FindAll(ISqlFactory sf) {
            DeviceCampaign_Ex obj = new DeviceCampaign_Ex();
            obj.SqlFactory = sf;
            List<DeviceCampaign_Ex> list = obj.SelectList<DeviceCampaign_Ex>(SelectAll, obj.BuildParams_, ReadReader_ALL);
            return list;
        }

        private static void ParseRow_ALL(PersistentObject item, DataRow row) {
DeviceCampaign_Ex obj = (DeviceCampaign_Ex)item;
            obj._ID = (Guid?)PersistentObject.GetRowValue(row, 0);
            obj._BranchID = (Guid?)PersistentObject.GetRowValue(row, 1);
            obj._DeviceID = (Guid?)PersistentObject.GetRowValue(row, 2);
            obj._CampaignID = (Guid?)PersistentObject.GetRowValue(row, 3);
        }

        /// <summary>
        /// Fills one object from the current reader row by ordinal: 0 ID, 1 BranchID, 2 DeviceID, 3
        /// CampaignID. Each value is cast to Guid?, so a database null must arrive as null for the
        /// cast to succeed. Assigning _CampaignID goes through the overriding setter, which marks
        /// the campaign as unresolved so _MyContent can load it later.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader) {
            DeviceCampaign_Ex obj = (DeviceCampaign_Ex)item;
            obj._ID = (Guid?)reader.GetField(0);
            obj._BranchID = (Guid?)reader.GetField(1);
            obj._DeviceID = (Guid?)reader.GetField(2);
            obj._CampaignID = (Guid?)reader.GetField(3); 
        }

        /// <summary>
        /// Intentionally empty, since the select-all query binds no parameters.
        /// </summary>
        public virtual void UpdateParams_(SqlParamDictionary paramlist) {
          }

        /// <summary>
        /// Returns a fresh empty list rather than null, so a caller can iterate it without a check.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams_() {
            List<IDbDataParameter> list = new List<IDbDataParameter>();
            return list;
        }
        #endregion



        /// <summary>
		/// Find by primary key(s). 
        /// ID, Primary Key.
		/// </summary>
        
        #region Param builder methods
        private static string SelectBy_ID = "Select DeviceCampaign.ID, DeviceCampaign.BranchID, DeviceCampaign.DeviceID, DeviceCampaign.CampaignID from DeviceCampaign where ID = @ID ";

        public virtual void UpdateParams__ID (SqlParamDictionary paramlist) {
            PersistentObject.SetParameterValue(paramlist, "@ID", _ID);
        }

        /// <summary>
        /// Builds a single UniqueIdentifier parameter from _ID as it is at call time. Find sets _ID
        /// before the select runs, so the lookup uses the requested key.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams__ID() {
            List<IDbDataParameter> list = new List<IDbDataParameter>();
            IDbDataParameter param = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(param, _ID);
            list.Add(param);
            return list;
        }
        #endregion
        /// <summary>
        /// Wraps the Guid in a nullable before storing it, then fetches at most one row by primary
        /// key through SelectSingleRow.
        /// </summary>
        public static DeviceCampaign_Ex Find(ISqlFactory sf, Guid id) {
            DeviceCampaign_Ex obj = new DeviceCampaign_Ex();
            obj.SqlFactory = sf;
            obj._ID =  new Guid? (id);
            DeviceCampaign_Ex item = obj.SelectSingleRow<DeviceCampaign_Ex>(SelectBy_ID, obj.BuildParams__ID, ReadReader_ALL);
            return item;
        }

		/// <summary>
		/// Cache for the campaign behind _CampaignID; it stays meaningful only together with
		/// _MyContentResolved.
		/// </summary>
		protected Campaign_Ex _p_MyContent;
        /// <summary>
        /// Object representing a related item, resolved on demand.
        /// </summary>        
        [XmlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public virtual Campaign_Ex _MyContent { 
            // A missing foreign key short-circuits to null without touching the database.
            // Otherwise the campaign is fetched once, when it has not been resolved and a factory
            // is available. Later reads return the cached object until _CampaignID or _MyContent
            // is reassigned. Without a factory, whatever is cached, possibly null, is returned.
            get { 
                if (_CampaignID == null) return null;
                if (!_MyContentResolved && SqlFactory != null) {
                    _p_MyContent = Campaign_Ex.Find (SqlFactory, _CampaignID.Value);
                    _MyContentResolved = true;
                    SendPropertyResolved ("_MyContent");
                }
                return _p_MyContent;
            }
            // Assigning the same reference does nothing and raises no events. Assigning a non-null
            // campaign marks it resolved, so the getter keeps it instead of querying. Assigning
            // null marks it unresolved, so the next read reloads from _CampaignID.
            set {
                if (!ReferenceEquals(value, _p_MyContent)) {
                    SendPropertyChanging ("_MyContent");
                    if (value == null) {
                        _MyContentResolved = false;                    
                    } else {
                        _MyContentResolved = true; 
				    }
				    _p_MyContent = value;
                    SendPropertyChanged ("_MyContent");
                }
            }
        }
        /// <summary>
        /// Starts true, so a new object with no campaign ID set never queries. Any assignment of a
        /// different _CampaignID, including the one made in ReadReader_ALL, flips it to false.
        /// </summary>
        private bool _MyContentResolved = true;


		#region Param builder methods
		
        /// <summary>
        /// Selects every column of the table and relies on the table's own column order, since
        /// results go through the positional ReadReader_ALL.
        /// </summary>
        private static string SelectBy_CampaignID = "Select * from DeviceCampaign Where CampaignID=@CampaignID";
        
        public virtual void UpdateParams__CampaignID (SqlParamDictionary paramlist) {
            PersistentObject.SetParameterValue(paramlist, "@CampaignID", _CampaignID);

        }

        public virtual List<IDbDataParameter> BuildParams__CampaignID() {
            List<IDbDataParameter> list = new List<IDbDataParameter>();
            IDbDataParameter param = SqlFactory.CreateParam("@CampaignID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(param, _CampaignID);
            list.Add(param);
            return list;
        }

        #endregion

        /// <summary>
        /// Overrides the base key so that a change also invalidates the cached campaign. Setting an
        /// equal value, such as the same Guid or null to null, leaves the cache and the
        /// notifications untouched.
        /// </summary>
        [PersistentLib.ColumnAttribute("CampaignID", typeof(System.Nullable<System.Guid>), false)]    
        [PersistentLib.ParameterAttribute("@CampaignID", System.Data.SqlDbType.UniqueIdentifier, "CampaignID")]
        public override System.Nullable<System.Guid> _CampaignID {      
          get {
              return base._CampaignID;
          }
          set
          {
              if (_CampaignID != value)
              {
                  // Order matters: the flag is cleared and the new key stored first. Clearing
                  // _MyContent then empties the cache, so the next getter call loads the campaign
                  // for the new ID. For example, with campaign A cached, setting B leaves
                  // _p_MyContent null and unresolved, and reading _MyContent calls
                  // Campaign_Ex.Find with B.
                  _MyContentResolved = false;
                  base._CampaignID = value;                                       
                  _MyContent = null;                
                  SendPropertyChanged("_MyContent");
              }
          }
      }
      
        /// <summary>
        /// Returns every link row for one campaign, with the key set on the instance so
        /// BuildParams__CampaignID can read it.
        /// </summary>
        public static List<DeviceCampaign_Ex> FindByContent(ISqlFactory sf, Guid campaignid) {
            DeviceCampaign_Ex obj = new DeviceCampaign_Ex();
            obj.SqlFactory = sf;
            obj._CampaignID = new Guid? (campaignid);
            List<DeviceCampaign_Ex> list = obj.SelectList<DeviceCampaign_Ex>(SelectBy_CampaignID, obj.BuildParams__CampaignID, ReadReader_ALL);
            return list;
        }




		#region Param builder methods
		
        /// <summary>
        /// Same pattern as the campaign lookup, filtered on DeviceID.
        /// </summary>
        private static string SelectBy_DeviceID = "Select * from DeviceCampaign Where DeviceID=@DeviceID";
        
        public virtual void UpdateParams__DeviceID (SqlParamDictionary paramlist) {
            PersistentObject.SetParameterValue(paramlist, "@DeviceID", _DeviceID);

        }

        public virtual List<IDbDataParameter> BuildParams__DeviceID() {
            List<IDbDataParameter> list = new List<IDbDataParameter>();
            IDbDataParameter param = SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(param, _DeviceID);
            list.Add(param);
            return list;
        }
        #endregion

      
        /// <summary>
        /// Returns all link rows for one device, across every branch and campaign.
        /// </summary>
        public static List<DeviceCampaign_Ex> FindByDevice(ISqlFactory sf, Guid deviceid) {
            DeviceCampaign_Ex obj = new DeviceCampaign_Ex();
            obj.SqlFactory = sf;
            obj._DeviceID = new Guid? (deviceid);
            List<DeviceCampaign_Ex> list = obj.SelectList<DeviceCampaign_Ex>(SelectBy_DeviceID, obj.BuildParams__DeviceID, ReadReader_ALL);
            return list;
        }



		#region Param builder methods
		
        /// <summary>
        /// Same pattern as the other single-column lookups, filtered on BranchID.
        /// </summary>
        private static string SelectBy_BranchID = "Select * from DeviceCampaign Where BranchID=@BranchID";
        
        public virtual void UpdateParams__BranchID (SqlParamDictionary paramlist) {
            PersistentObject.SetParameterValue(paramlist, "@BranchID", _BranchID);

        }

        public virtual List<IDbDataParameter> BuildParams__BranchID() {
            List<IDbDataParameter> list = new List<IDbDataParameter>();
            IDbDataParameter param = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(param, _BranchID);
            list.Add(param);
            return list;
        }

        #endregion


        /// <summary>
        /// Returns all link rows for one branch.
        /// </summary>
        public static List<DeviceCampaign_Ex> FindByBranch(ISqlFactory sf, Guid branchid) {
            DeviceCampaign_Ex obj = new DeviceCampaign_Ex();
            obj.SqlFactory = sf;
            obj._BranchID = new Guid? (branchid);
            List<DeviceCampaign_Ex> list = obj.SelectList<DeviceCampaign_Ex>(SelectBy_BranchID, obj.BuildParams__BranchID, ReadReader_ALL);
            return list;
        }




		#region Param builder methods
		
        /// <summary>
        /// Both conditions must match; the parameter names match those created in
        /// BuildParams__DeviceID_BranchID.
        /// </summary>
        private static string SelectBy_DeviceID_BranchID = "Select * from DeviceCampaign Where DeviceID=@DeviceID and BranchID=@BranchID";
        
        public virtual void UpdateParams__DeviceID_BranchID (SqlParamDictionary paramlist) {
            PersistentObject.SetParameterValue(paramlist, "@DeviceID", _DeviceID);
            PersistentObject.SetParameterValue(paramlist, "@BranchID", _BranchID);

        }

        /// <summary>
        /// Adds device and then branch parameters, both typed UniqueIdentifier and both read from
        /// the instance fields at call time.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams__DeviceID_BranchID() {
            List<IDbDataParameter> list = new List<IDbDataParameter>();
            IDbDataParameter deviceParam = SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(deviceParam, _DeviceID);
            list.Add(deviceParam);
            IDbDataParameter branchParam = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(branchParam, _BranchID);
            list.Add(branchParam);
            return list;
        }

        #endregion

      
        /// <summary>
        /// Sets both keys before the select, because the builder delegate reads both of them.
        /// </summary>
        public static List<DeviceCampaign_Ex> FindByDeviceBranch(ISqlFactory sf, Guid deviceid, Guid branchid) {
            DeviceCampaign_Ex obj = new DeviceCampaign_Ex();
            obj.SqlFactory = sf;
            obj._DeviceID = new Guid? (deviceid);
            obj._BranchID = new Guid? (branchid);
            List<DeviceCampaign_Ex> list = obj.SelectList<DeviceCampaign_Ex>(SelectBy_DeviceID_BranchID, obj.BuildParams__DeviceID_BranchID, ReadReader_ALL);
            return list;
        }




		#region Param builder methods
		
        /// <summary>
        /// Filters rows by branch and campaign together.
        /// </summary>
        private static string SelectBy_BranchID_CampaignID = "Select * from DeviceCampaign Where BranchID=@BranchID and CampaignID=@CampaignID";
        
        public virtual void UpdateParams__BranchID_CampaignID (SqlParamDictionary paramlist) {
            PersistentObject.SetParameterValue(paramlist, "@BranchID", _BranchID);
            PersistentObject.SetParameterValue(paramlist, "@CampaignID", _CampaignID);

        }

        public virtual List<IDbDataParameter> BuildParams__BranchID_CampaignID() {
            List<IDbDataParameter> list = new List<IDbDataParameter>();
            IDbDataParameter branchParam = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(branchParam, _BranchID);
            list.Add(branchParam);
            IDbDataParameter campaignParam = SqlFactory.CreateParam("@CampaignID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(campaignParam, _CampaignID);
            list.Add(campaignParam);
            return list;
        }

        #endregion

      
        /// <summary>
        /// Returns the link rows for one campaign within one branch.
        /// </summary>
        public static List<DeviceCampaign_Ex> FindByBranchCampaign(ISqlFactory sf, Guid branchid, Guid campaignid) {
            DeviceCampaign_Ex obj = new DeviceCampaign_Ex();
            obj.SqlFactory = sf;
            obj._BranchID = new Guid? (branchid);
            obj._CampaignID = new Guid? (campaignid);
            List<DeviceCampaign_Ex> list = obj.SelectList<DeviceCampaign_Ex>(SelectBy_BranchID_CampaignID, obj.BuildParams__BranchID_CampaignID, ReadReader_ALL);
            return list;
        }



		#region Param builder methods
		
        private static string SelectBy_CampaignID_BranchID_DeviceID = @"update devicecampaign set CampaignID=@CampaignID where devicecampaign.id in 
                        (select devicecampaign.id from devicecampaign
                        inner join campaign on campaign.id=devicecampaign.campaignid where BranchID=@BranchID
                        and DeviceID=@DeviceID and campaign.iscontent=1)
                            IF @@ROWCOUNT = 0
                        INSERT INTO DeviceCampaign (ID, BranchID, DeviceID, CampaignID) 
                        VALUES (NEWID(), @BranchID,  @DeviceID, @CampaignID)";
        
        public virtual void UpdateParams__CampaignID_BranchID_DeviceID (SqlParamDictionary paramlist) {
            PersistentObject.SetParameterValue(paramlist, "@CampaignID", _CampaignID);
            PersistentObject.SetParameterValue(paramlist, "@BranchID", _BranchID);
            PersistentObject.SetParameterValue(paramlist, "@DeviceID", _DeviceID);

        }

        /// <summary>
        /// Supplies all three parameters the upsert references; each is read from the instance at
        /// call time.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams__CampaignID_BranchID_DeviceID() {
            List<IDbDataParameter> list = new List<IDbDataParameter>();
            IDbDataParameter campaignParam = SqlFactory.CreateParam("@CampaignID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(campaignParam, _CampaignID);
            list.Add(campaignParam);
            IDbDataParameter branchParam = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(branchParam, _BranchID);
            list.Add(branchParam);
            IDbDataParameter deviceParam = SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(deviceParam, _DeviceID);
            list.Add(deviceParam);
            return list;
        }
        #endregion
        /// <summary>
        /// Runs the upsert batch through SelectSingleRow with all three keys set on the instance
        /// first. The argument order is campaign, branch, device, which differs from the other
        /// finders.
        /// </summary>
        public static DeviceCampaign_Ex UpdateOrInsertQuery(ISqlFactory sf, Guid campaignid, Guid branchid, Guid deviceid) {
            DeviceCampaign_Ex obj = new DeviceCampaign_Ex();
            obj.SqlFactory = sf;
            obj._CampaignID = new Guid? (campaignid);
            obj._BranchID = new Guid? (branchid);
            obj._DeviceID = new Guid? (deviceid);
            DeviceCampaign_Ex item = obj.SelectSingleRow<DeviceCampaign_Ex>(SelectBy_CampaignID_BranchID_DeviceID, obj.BuildParams__CampaignID_BranchID_DeviceID, ReadReader_ALL);
            return item;
        }




		#region Param builder methods
		
        private static string SelectBy_CampaignID2 = @"SELECT DeviceCampaign.* FROM DeviceCampaign
                    JOIN Position ON Position.BranchID=DeviceCampaign.BranchID and Position.DeviceID=DeviceCampaign.DeviceID
                    WHERE CampaignID=@CampaignID";
        #endregion

        /// <summary>
        /// Assigns the Guid directly, relying on the implicit conversion to Guid?; the effect
        /// matches the explicit wrapping used elsewhere.
        /// </summary>
        public static List<DeviceCampaign_Ex> FindByContentAndStorePlan(ISqlFactory sf, Guid campaignid) {
            DeviceCampaign_Ex obj = new DeviceCampaign_Ex();
            obj.SqlFactory = sf;
            obj._CampaignID = campaignid;
            List<DeviceCampaign_Ex> list = obj.SelectList<DeviceCampaign_Ex>(SelectBy_CampaignID2, obj.BuildParams__CampaignID, ReadReader_ALL);
            return list;
        }
        
        #region Data elements

        /// <summary>
        /// Extra values that exist on this subclass only. They are exchanged with the database
        /// through the data-parameter and row-parsing overrides below.
        /// </summary>
        protected Guid? _p_countryid;
        protected string _p_contentname;

        public virtual Guid? _CountryID {
            get {
                return _p_countryid;
            }
            set {
                SendPropertyChanging("_CountryID", value);
                _p_countryid = value;
                SendPropertyChanged("_CountryID");
            }
        }

        public virtual string _ContentName {
            get {
                return _p_contentname;
            }
            set {
                SendPropertyChanging("_ContentName", value);
                _p_contentname = value;
                SendPropertyChanged("_ContentName");
            }
        }

        public override void BuildDataParams() {
            base.BuildDataParams();
            var param = SqlFactory.CreateParam("@CountryID", System.Data.SqlDbType.UniqueIdentifier);
			param.SourceColumn = "CountryID";
            DataParams.Add("@CountryID", param);
            var param1 = SqlFactory.CreateParam("@ContentName", System.Data.SqlDbType.NVarChar);
			param1.SourceColumn = "ContentName";
            DataParams.Add("@ContentName", param1);
        }

        /// <summary>
        /// Runs after the base copies its own values and fills the two extra parameters registered
        /// in BuildDataParams.
        /// </summary>
        public override void UpdateDataParameters(SqlParamDictionary paramlist) {
            base.UpdateDataParameters(paramlist);
            PersistentObject.SetParameterValue(paramlist, "@CountryID", _CountryID);
            PersistentObject.SetParameterValue(paramlist, "@ContentName", _ContentName);
        }

        /// <summary>
        /// Reads the extra columns by name rather than position, so they can appear anywhere in the
        /// row after the base columns are parsed.
        /// </summary>
        public override void ParseRow(DataRow row) {
            base.ParseRow(row);
            _CountryID = (Guid?)GetRowValue(row, "CountryID");
            _ContentName = (string)GetRowValue(row, "ContentName");
        }

        /// <summary>
        /// Base fields are read first, then the two extras by column name on the passed item rather
        /// than on this instance.
        /// </summary>
        public override void ReadReader(PersistentObject item, ReaderWrapper reader) { 
            base.ReadReader(item, reader);
           	((DeviceCampaign_Ex)item)._CountryID = (Guid?)reader.GetField("COUNTRYID");
            ((DeviceCampaign_Ex)item)._ContentName = (string)reader.GetField("CONTENTNAME");
        }
        #endregion

        #region Param builder methods
        /// <summary>
        /// Joins to Campaign, keeps only content campaigns of one country, and also returns the
        /// campaign name aliased as ContentName.
        /// </summary>
        private static string SelectBy_CountryID = @"SELECT DeviceCampaign.*, Campaign.Name AS ContentName FROM DeviceCampaign
                        JOIN Campaign ON Campaign.ID=DeviceCampaign.CampaignID
                         WHERE Campaign.IsContent=1 AND Campaign.CountryID=@CountryID";

        public virtual void UpdateParams__CountryID(SqlParamDictionary paramlist) {
            PersistentObject.SetParameterValue(paramlist, "@CountryID", _CountryID);
        }

        public virtual List<IDbDataParameter> BuildParams__CountryID() {
            List<IDbDataParameter> list = new List<IDbDataParameter>();
            IDbDataParameter param = SqlFactory.CreateParam("@CountryID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(param, _CountryID);
            list.Add(param);
            return list;
        }
        #endregion


        /// <summary>
        /// The country Guid is placed on the instance so BuildParams__CountryID can bind it.
        /// </summary>
        public static List<DeviceCampaign_Ex> FindByCompanyIsContent(ISqlFactory sf, Guid countryid)
        {
            DeviceCampaign_Ex obj = new DeviceCampaign_Ex();
            obj.SqlFactory = sf;
            obj._CountryID = countryid;
            List<DeviceCampaign_Ex> list = obj.SelectList<DeviceCampaign_Ex>(SelectBy_CountryID, obj.BuildParams__CountryID, ReadReader_ALL);
            // ReadReader_ALL fills only the four link columns, so the queried country is copied
            // onto each result afterwards; an empty result leaves nothing to change.
            foreach (DeviceCampaign_Ex dc in list)
                dc._CountryID = countryid;
            return list;
        }

        /// <summary>
        /// Raises On_Updating, writes the row matched by pk, raises On_Updated, and returns the
        /// count from the base Update. If the base call throws, On_Updated is not raised.
        /// </summary>
        public override int Update() {
            if (On_Updating != null) {
                On_Updating();
            }
            // A null string is passed as the first argument, and the cast picks the string
            // overload.
            int result = Update((string)null, pk);
            if (On_Updated != null) {
                On_Updated();
            }
            return result;
        }

        /// <summary>
        /// Same bracketing as Update: On_Deleting, delete by pk, then On_Deleted. An exception from
        /// Delete skips the final event.
        /// </summary>
        public override int Delete() {
            if (On_Deleting != null) {
                On_Deleting();
            }
            int result = Delete(pk);
            if (On_Deleted != null) {
                On_Deleted();
            }
            return result;
        }
    }
}

/*
 * Maps one row of the StoreServerStatus table onto an object of typed, nullable properties, and
 * moves those values between the object, DataRow instances, a data reader and SQL command
 * parameters. Every property setter calls the base class's SendPropertyChanging and
 * SendPropertyChanged. So loading through ParseRow, ReadReader or Copy passes each value through
 * those calls, while InternalCopy writes the backing fields directly. The insert text, update
 * text, parameter dictionary and row helpers all rely on the same fourteen column and parameter
 * names, so a column that is added or renamed has to change in each of them together. Copies and
 * equality checks go through the IStoreServerStatus interface, so any object exposing those
 * properties can be the source.
 */
namespace BririLor
{
    #region Using Directives

    using System;
    using System.Data;

    using PersistentLib;

    #endregion//Using Directives

    /// <summary>
    /// The Table attribute and the PhysicalTableName override both name StoreServerStatus; keep the
    /// two strings the same if the table is renamed.
    /// </summary>
    [Serializable,
    Table("StoreServerStatus")]
    public class StoreServerStatus : PersistentTable, IStoreServerStatus
    {
        #region Fields
        #region Field Declarations
        /// <summary>
        /// Backing fields hold the raw values; apart from the three strings, every field is a
        /// Nullable value type, so each of them can hold null just as the strings can.
        /// </summary>
        protected Nullable<Guid> _p_id;
        protected Nullable<Guid> _p_branchid;
        protected Nullable<Guid> _p_countryid;
        protected Nullable<DateTime> _p_timestamp;
        protected Nullable<Int64> _p_totalmemory;
        protected Nullable<Int64> _p_freememory;
        /// <summary>
        /// Byte allows 0 to 255 and matches the TinyInt parameter type, so nothing in this class
        /// keeps a percentage at or below 100.
        /// </summary>
        protected Nullable<Byte> _p_cpuusedpercentage;
        protected String _p_cpudescription;
        protected Nullable<Int64> _p_usablespace;
        protected Nullable<Int64> _p_totalspace;
        protected String _p_ip;
        protected Nullable<Boolean> _p_appupdated;
        protected Nullable<Boolean> _p_synced;
        protected String _p_currentversion;
        #endregion
        #region Field Settings

        /// <summary>
        /// The numbering follows the order of the backing fields and of the column lists in the
        /// insert and update texts, from _ID as 0 to _CurrentVersion as 13.
        /// </summary>
        public enum Fields 
		{
            _ID = 0,
            _BranchID = 1,
            _CountryID = 2,
            _Timestamp = 3,
            _TotalMemory = 4,
            _FreeMemory = 5,
            _CpuUsedPercentage = 6,
            _CpuDescription = 7,
            _UsableSpace = 8,
            _TotalSpace = 9,
            _IP = 10,
            _AppUpdated = 11,
            _Synced = 12,
            _CurrentVersion = 13,
        }
        #endregion
        #endregion
        #region Properties
        #region New Properties
        /// <summary>
        /// Column gives the table column and its CLR type; Parameter gives the SQL parameter name,
        /// its SqlDbType and the column it draws from. The getter returns the field; the setter
        /// calls SendPropertyChanging with the incoming value before the field changes and
        /// SendPropertyChanged after, a pattern every property below repeats.
        /// </summary>
        [Column("ID", typeof(Guid?))]
		[Parameter("@ID", SqlDbType.UniqueIdentifier, "ID")]
        public virtual Nullable<Guid> _ID
        {
            get { return _p_id; }
            set
            {
                SendPropertyChanging("_ID", value);
                _p_id = value;
                SendPropertyChanged("_ID");
            }
        }

        

        [Column("BranchID", typeof(Guid?))]
		[Parameter("@BranchID", SqlDbType.UniqueIdentifier, "BranchID")]
        public virtual Nullable<Guid> _BranchID
        {
            get { return _p_branchid; }
            set
            {
                SendPropertyChanging("_BranchID", value);
                _p_branchid = value;
                SendPropertyChanged("_BranchID");
            }
        }

        

        [Column("CountryID", typeof(Guid?))]
		[Parameter("@CountryID", SqlDbType.UniqueIdentifier, "CountryID")]
        public virtual Nullable<Guid> _CountryID
        {
            get { return _p_countryid; }
            set
            {
                SendPropertyChanging("_CountryID", value);
                _p_countryid = value;
                SendPropertyChanged("_CountryID");
            }
        }

        

        /// <summary>
        /// SqlDbType.DateTime is SQL Server's datetime type, which stores times in steps of about 3
        /// milliseconds. A value such as 12:00:00.001 can come back as 12:00:00.000 and then
        /// compare unequal in IsEqual with the unsaved original.
        /// </summary>
        [Column("Timestamp", typeof(DateTime?))]
		[Parameter("@Timestamp", SqlDbType.DateTime, "Timestamp")]
        public virtual Nullable<DateTime> _Timestamp
        {
            get { return _p_timestamp; }
            set
            {
                SendPropertyChanging("_Timestamp", value);
                _p_timestamp = value;
                SendPropertyChanged("_Timestamp");
            }
        }

        

        [Column("TotalMemory", typeof(Int64?))]
		[Parameter("@TotalMemory", SqlDbType.BigInt, "TotalMemory")]
        public virtual Nullable<Int64> _TotalMemory
        {
            get { return _p_totalmemory; }
            set
            {
                SendPropertyChanging("_TotalMemory", value);
                _p_totalmemory = value;
                SendPropertyChanged("_TotalMemory");
            }
        }

        

        [Column("FreeMemory", typeof(Int64?))]
		[Parameter("@FreeMemory", SqlDbType.BigInt, "FreeMemory")]
        public virtual Nullable<Int64> _FreeMemory
        {
            get { return _p_freememory; }
            set
            {
                SendPropertyChanging("_FreeMemory", value);
                _p_freememory = value;
                SendPropertyChanged("_FreeMemory");
            }
        }

        

        [Column("CpuUsedPercentage", typeof(Byte?))]
		[Parameter("@CpuUsedPercentage", SqlDbType.TinyInt, "CpuUsedPercentage")]
        public virtual Nullable<Byte> _CpuUsedPercentage
        {
            get { return _p_cpuusedpercentage; }
            set
            {
                SendPropertyChanging("_CpuUsedPercentage", value);
                _p_cpuusedpercentage = value;
                SendPropertyChanged("_CpuUsedPercentage");
            }
        }

        

        [Column("CpuDescription", typeof(String), 2147483647)]
		[Parameter("@CpuDescription", SqlDbType.NVarChar, 2147483647, "CpuDescription")]
        public virtual String _CpuDescription
        {
            get { return _p_cpudescription; }
            set
            {
                SendPropertyChanging("_CpuDescription", value);
                _p_cpudescription = value;
                SendPropertyChanged("_CpuDescription");
            }
        }

        

        [Column("UsableSpace", typeof(Int64?))]
		[Parameter("@UsableSpace", SqlDbType.BigInt, "UsableSpace")]
        public virtual Nullable<Int64> _UsableSpace
        {
            get { return _p_usablespace; }
            set
            {
                SendPropertyChanging("_UsableSpace", value);
                _p_usablespace = value;
                SendPropertyChanged("_UsableSpace");
            }
        }

        

        [Column("TotalSpace", typeof(Int64?))]
		[Parameter("@TotalSpace", SqlDbType.BigInt, "TotalSpace")]
        public virtual Nullable<Int64> _TotalSpace
        {
            get { return _p_totalspace; }
            set
            {
                SendPropertyChanging("_TotalSpace", value);
                _p_totalspace = value;
                SendPropertyChanged("_TotalSpace");
            }
        }

        

        /// <summary>
        /// IP and CurrentVersion declare a length of 50 in both attributes, whereas CpuDescription
        /// declares Int32.MaxValue.
        /// </summary>
        [Column("IP", typeof(String), 50)]
		[Parameter("@IP", SqlDbType.NVarChar, 50, "IP")]
        public virtual String _IP
        {
            get { return _p_ip; }
            set
            {
                SendPropertyChanging("_IP", value);
                _p_ip = value;
                SendPropertyChanged("_IP");
            }
        }

        

        /// <summary>
        /// Both Boolean flags are nullable, so each has three states: true, false and null. IsEqual
        /// treats null as different from false.
        /// </summary>
        [Column("AppUpdated", typeof(Boolean?))]
		[Parameter("@AppUpdated", SqlDbType.Bit, "AppUpdated")]
        public virtual Nullable<Boolean> _AppUpdated
        {
            get { return _p_appupdated; }
            set
            {
                SendPropertyChanging("_AppUpdated", value);
                _p_appupdated = value;
                SendPropertyChanged("_AppUpdated");
            }
        }

        

        [Column("Synced", typeof(Boolean?))]
		[Parameter("@Synced", SqlDbType.Bit, "Synced")]
        public virtual Nullable<Boolean> _Synced
        {
            get { return _p_synced; }
            set
            {
                SendPropertyChanging("_Synced", value);
                _p_synced = value;
                SendPropertyChanged("_Synced");
            }
        }

        

        [Column("CurrentVersion", typeof(String), 50)]
		[Parameter("@CurrentVersion", SqlDbType.NVarChar, 50, "CurrentVersion")]
        public virtual String _CurrentVersion
        {
            get { return _p_currentversion; }
            set
            {
                SendPropertyChanging("_CurrentVersion", value);
                _p_currentversion = value;
                SendPropertyChanged("_CurrentVersion");
            }
        }
        #endregion

        
        #endregion
        #region Methods
        #region Defaults
        
        #endregion
        #region Framework Members
        /// <summary>
        /// Returns the same literal table name that the insert text targets.
        /// </summary>
        public override string PhysicalTableName{
			get{
				return "StoreServerStatus";
			}
		}
		
		/// <summary>
		/// Columns and @-names are listed in the same order, so the nth value fills the nth column.
		/// Every @-name here must also be a key that BuildDataParams adds, otherwise the command
		/// text refers to a parameter that is never created.
		/// </summary>
		protected static string DefaultInsertQuery = 
			"Insert into StoreServerStatus ( ID, BranchID, CountryID, Timestamp, TotalMemory, FreeMemory, CpuUsedPercentage, CpuDescription, UsableSpace, TotalSpace, IP, AppUpdated, Synced, CurrentVersion) " +
			
			"Values ( @ID, @BranchID, @CountryID, @Timestamp, @TotalMemory, @FreeMemory, @CpuUsedPercentage, @CpuDescription, @UsableSpace, @TotalSpace, @IP, @AppUpdated, @Synced, @CurrentVersion )";
		
		public override string InsertCommandText{
			get{
				return DefaultInsertQuery;
			}
		}
		
		protected static string DefaultUpdateSetQuery = 
			"ID = @ID, BranchID = @BranchID, CountryID = @CountryID, Timestamp = @Timestamp, TotalMemory = @TotalMemory, FreeMemory = @FreeMemory, CpuUsedPercentage = @CpuUsedPercentage, CpuDescription = @CpuDescription, UsableSpace = @UsableSpace, TotalSpace = @TotalSpace, IP = @IP, AppUpdated = @AppUpdated, Synced = @Synced, CurrentVersion = @CurrentVersion";
		
		
		public override string UpdateCommandSetText{
			get{
				return DefaultUpdateSetQuery;
			}
		}
        
        #region Cloning Methods
        /// <summary>
        /// Copies the backing fields directly instead of going through the property setters, so
        /// SendPropertyChanging and SendPropertyChanged are not called for any of the fourteen
        /// values. A null source leaves this object unchanged. Every field is either a nullable
        /// struct or an immutable string, so the two objects share no mutable state afterwards.
        /// </summary>
        protected virtual void InternalCopy(StoreServerStatus existingobject)
        {
            if (existingobject == null)
                return;
            _p_id = existingobject._p_id;
            _p_branchid = existingobject._p_branchid;
            _p_countryid = existingobject._p_countryid;
            _p_timestamp = existingobject._p_timestamp;
            _p_totalmemory = existingobject._p_totalmemory;
            _p_freememory = existingobject._p_freememory;
            _p_cpuusedpercentage = existingobject._p_cpuusedpercentage;
            _p_cpudescription = existingobject._p_cpudescription;
            _p_usablespace = existingobject._p_usablespace;
            _p_totalspace = existingobject._p_totalspace;
            _p_ip = existingobject._p_ip;
            _p_appupdated = existingobject._p_appupdated;
            _p_synced = existingobject._p_synced;
            _p_currentversion = existingobject._p_currentversion;
        }
		
		/// <summary>
		/// Assigns through the public properties, so each of the fourteen setters makes its change
		/// calls even when the value is unchanged. A null source returns before any assignment.
		/// Because the parameter has the interface type, any IStoreServerStatus implementation can
		/// supply the values.
		/// </summary>
		public virtual void Copy(IStoreServerStatus existingobject)
        {
            if (existingobject == null)
                return;
            _ID = existingobject._ID;
            _BranchID = existingobject._BranchID;
            _CountryID = existingobject._CountryID;
            _Timestamp = existingobject._Timestamp;
            _TotalMemory = existingobject._TotalMemory;
            _FreeMemory = existingobject._FreeMemory;
            _CpuUsedPercentage = existingobject._CpuUsedPercentage;
            _CpuDescription = existingobject._CpuDescription;
            _UsableSpace = existingobject._UsableSpace;
            _TotalSpace = existingobject._TotalSpace;
            _IP = existingobject._IP;
            _AppUpdated = existingobject._AppUpdated;
            _Synced = existingobject._Synced;
            _CurrentVersion = existingobject._CurrentVersion;
        }
		
		/// <summary>
		/// Compares the fourteen properties in declaration order and returns false at the first
		/// difference, and true only if all of them match; a null argument gives false. The != on
		/// nullable types is lifted, so two nulls count as equal and null against any value counts
		/// as different. For example, _Synced null against false makes this method return false.
		/// </summary>
		public virtual Boolean IsEqual(IStoreServerStatus existingobject)
		{
		    if (existingobject == null)
		        return false;
			if (_ID != existingobject._ID)
		    	return false;
			if (_BranchID != existingobject._BranchID)
		    	return false;
			if (_CountryID != existingobject._CountryID)
		    	return false;
			// DateTime equality compares ticks only, so two timestamps with the same ticks but a
			// different Kind still match.
			if (_Timestamp != existingobject._Timestamp)
		    	return false;
			if (_TotalMemory != existingobject._TotalMemory)
		    	return false;
			if (_FreeMemory != existingobject._FreeMemory)
		    	return false;
			if (_CpuUsedPercentage != existingobject._CpuUsedPercentage)
		    	return false;
			// String != compares contents with ordinal, case-sensitive rules, so "Intel" and
			// "intel" differ, while two separate string objects with the same characters are
			// equal.
			if (_CpuDescription != existingobject._CpuDescription)
		    	return false;
			if (_UsableSpace != existingobject._UsableSpace)
		    	return false;
			if (_TotalSpace != existingobject._TotalSpace)
		    	return false;
			if (_IP != existingobject._IP)
		    	return false;
			if (_AppUpdated != existingobject._AppUpdated)
		    	return false;
			if (_Synced != existingobject._Synced)
		    	return false;
			if (_CurrentVersion != existingobject._CurrentVersion)
		    	return false;
        	return true;
		}        
        #endregion
        #region Datatable and Database functions
        /// <summary>
        /// Each GetRowValue result is unboxed straight into the property type, so the object it
        /// returns must be null or a boxed value of exactly that type. A boxed Int32 where Byte is
        /// expected, for example, makes the cast throw InvalidCastException, and the properties
        /// assigned before it stay changed.
        /// </summary>
        public override void ParseRow(DataRow row)
        {
			_ID = (Nullable<Guid>)GetRowValue(row, "ID");
			_BranchID = (Nullable<Guid>)GetRowValue(row, "BranchID");
			_CountryID = (Nullable<Guid>)GetRowValue(row, "CountryID");
			_Timestamp = (Nullable<DateTime>)GetRowValue(row, "Timestamp");
			_TotalMemory = (Nullable<Int64>)GetRowValue(row, "TotalMemory");
			_FreeMemory = (Nullable<Int64>)GetRowValue(row, "FreeMemory");
			_CpuUsedPercentage = (Nullable<Byte>)GetRowValue(row, "CpuUsedPercentage");
			_CpuDescription = (String)GetRowValue(row, "CpuDescription");
			_UsableSpace = (Nullable<Int64>)GetRowValue(row, "UsableSpace");
			_TotalSpace = (Nullable<Int64>)GetRowValue(row, "TotalSpace");
			_IP = (String)GetRowValue(row, "IP");
			_AppUpdated = (Nullable<Boolean>)GetRowValue(row, "AppUpdated");
			_Synced = (Nullable<Boolean>)GetRowValue(row, "Synced");
			_CurrentVersion = (String)GetRowValue(row, "CurrentVersion");
        }
        
        /// <summary>
        /// Fills the item that is passed in rather than this instance, casting it to
        /// StoreServerStatus for every field, so an item of another type fails with
        /// InvalidCastException on the first assignment. Field names are given in upper case here,
        /// while ParseRow uses the column spelling. The same unboxing rule as in ParseRow applies
        /// to each GetField result.
        /// </summary>
        public override void ReadReader(PersistentObject item, ReaderWrapper reader)
        {
            ((StoreServerStatus)item)._ID = (Nullable<Guid>)reader.GetField("ID");
            ((StoreServerStatus)item)._BranchID = (Nullable<Guid>)reader.GetField("BRANCHID");
            ((StoreServerStatus)item)._CountryID = (Nullable<Guid>)reader.GetField("COUNTRYID");
            ((StoreServerStatus)item)._Timestamp = (Nullable<DateTime>)reader.GetField("TIMESTAMP");
            ((StoreServerStatus)item)._TotalMemory = (Nullable<Int64>)reader.GetField("TOTALMEMORY");
            ((StoreServerStatus)item)._FreeMemory = (Nullable<Int64>)reader.GetField("FREEMEMORY");
            ((StoreServerStatus)item)._CpuUsedPercentage = (Nullable<Byte>)reader.GetField("CPUUSEDPERCENTAGE");
            ((StoreServerStatus)item)._CpuDescription = (String)reader.GetField("CPUDESCRIPTION");
            ((StoreServerStatus)item)._UsableSpace = (Nullable<Int64>)reader.GetField("USABLESPACE");
            ((StoreServerStatus)item)._TotalSpace = (Nullable<Int64>)reader.GetField("TOTALSPACE");
            ((StoreServerStatus)item)._IP = (String)reader.GetField("IP");
            ((StoreServerStatus)item)._AppUpdated = (Nullable<Boolean>)reader.GetField("APPUPDATED");
            ((StoreServerStatus)item)._Synced = (Nullable<Boolean>)reader.GetField("SYNCED");
            ((StoreServerStatus)item)._CurrentVersion = (String)reader.GetField("CURRENTVERSION");
        }
        
        /// <summary>
        /// Writes the fourteen properties into the given row between the BeforeToRow and AfterToRow
        /// calls, then returns that same row object rather than a new one.
        /// </summary>
        public override DataRow ToRow(DataRow row)
        {
            BeforeToRow(row);
			SetRowValue(row, "ID", _ID);
			SetRowValue(row, "BranchID", _BranchID);
			SetRowValue(row, "CountryID", _CountryID);
			SetRowValue(row, "Timestamp", _Timestamp);
			SetRowValue(row, "TotalMemory", _TotalMemory);
			SetRowValue(row, "FreeMemory", _FreeMemory);
			SetRowValue(row, "CpuUsedPercentage", _CpuUsedPercentage);
			SetRowValue(row, "CpuDescription", _CpuDescription);
			SetRowValue(row, "UsableSpace", _UsableSpace);
			SetRowValue(row, "TotalSpace", _TotalSpace);
			SetRowValue(row, "IP", _IP);
			SetRowValue(row, "AppUpdated", _AppUpdated);
			SetRowValue(row, "Synced", _Synced);
			SetRowValue(row, "CurrentVersion", _CurrentVersion);
            AfterToRow(row);
            return row;
        }
        
        /// <summary>
        /// Replaces DataParams with a new dictionary on each call, so any parameters built earlier
        /// are dropped. It creates one parameter per column, keyed by the same @-name the command
        /// texts use and with SourceColumn set to the column name. No values are set here;
        /// UpdateDataParameters fills them, looking up the keys added by this method.
        /// </summary>
        public override void BuildDataParams()
        {
            DataParams = new SqlParamDictionary();
			IDbDataParameter param;
			param = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			param.SourceColumn = "ID";
			DataParams.Add("@ID", param);
			
			param = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
			param.SourceColumn = "BranchID";
			DataParams.Add("@BranchID", param);
			
			param = SqlFactory.CreateParam("@CountryID", SqlDbType.UniqueIdentifier);
			param.SourceColumn = "CountryID";
			DataParams.Add("@CountryID", param);
			
			param = SqlFactory.CreateParam("@Timestamp", SqlDbType.DateTime);
			param.SourceColumn = "Timestamp";
			DataParams.Add("@Timestamp", param);
			
			param = SqlFactory.CreateParam("@TotalMemory", SqlDbType.BigInt);
			param.SourceColumn = "TotalMemory";
			DataParams.Add("@TotalMemory", param);
			
			param = SqlFactory.CreateParam("@FreeMemory", SqlDbType.BigInt);
			param.SourceColumn = "FreeMemory";
			DataParams.Add("@FreeMemory", param);
			
			param = SqlFactory.CreateParam("@CpuUsedPercentage", SqlDbType.TinyInt);
			param.SourceColumn = "CpuUsedPercentage";
			DataParams.Add("@CpuUsedPercentage", param);
			
			param = SqlFactory.CreateParam("@CpuDescription", SqlDbType.NVarChar);
			param.SourceColumn = "CpuDescription";
			DataParams.Add("@CpuDescription", param);
			
			param = SqlFactory.CreateParam("@UsableSpace", SqlDbType.BigInt);
			param.SourceColumn = "UsableSpace";
			DataParams.Add("@UsableSpace", param);
			
			param = SqlFactory.CreateParam("@TotalSpace", SqlDbType.BigInt);
			param.SourceColumn = "TotalSpace";
			DataParams.Add("@TotalSpace", param);
			
			param = SqlFactory.CreateParam("@IP", SqlDbType.NVarChar);
			param.SourceColumn = "IP";
			DataParams.Add("@IP", param);
			
			param = SqlFactory.CreateParam("@AppUpdated", SqlDbType.Bit);
			param.SourceColumn = "AppUpdated";
			DataParams.Add("@AppUpdated", param);
			
			param = SqlFactory.CreateParam("@Synced", SqlDbType.Bit);
			param.SourceColumn = "Synced";
			DataParams.Add("@Synced", param);
			
			param = SqlFactory.CreateParam("@CurrentVersion", SqlDbType.NVarChar);
			param.SourceColumn = "CurrentVersion";
			DataParams.Add("@CurrentVersion", param);
        }

        
		
        /// <summary>
        /// Copies each property into the parameter with the matching key, one call per column, in
        /// the same order as BuildDataParams. It works on whatever dictionary is passed in, so that
        /// dictionary must use the keys BuildDataParams gives DataParams.
        /// </summary>
        public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@ID", _ID);
			SetParameterValue(paramlist, "@BranchID", _BranchID);
			SetParameterValue(paramlist, "@CountryID", _CountryID);
			SetParameterValue(paramlist, "@Timestamp", _Timestamp);
			SetParameterValue(paramlist, "@TotalMemory", _TotalMemory);
			SetParameterValue(paramlist, "@FreeMemory", _FreeMemory);
			SetParameterValue(paramlist, "@CpuUsedPercentage", _CpuUsedPercentage);
			SetParameterValue(paramlist, "@CpuDescription", _CpuDescription);
			SetParameterValue(paramlist, "@UsableSpace", _UsableSpace);
			SetParameterValue(paramlist, "@TotalSpace", _TotalSpace);
			SetParameterValue(paramlist, "@IP", _IP);
			SetParameterValue(paramlist, "@AppUpdated", _AppUpdated);
			SetParameterValue(paramlist, "@Synced", _Synced);
			SetParameterValue(paramlist, "@CurrentVersion", _CurrentVersion);
        }
        #endregion
        #endregion
		#region Method Overrides
		
		/// <summary>
		/// The null check lives only in the interface overload, so a null source still reaches
		/// InitializeObject before the fourteen values are copied through the setters.
		/// </summary>
		public virtual void Copy(StoreServerStatus existingobject)
		{
		    InitializeObject(existingobject);
		    Copy((IStoreServerStatus)existingobject);
		}
		
		/// <summary>
		/// Copy(this) binds to the StoreServerStatus overload, which is the more specific match for
		/// this, so the new object goes through InitializeObject as well as the field copy.
		/// </summary>
		public virtual StoreServerStatus Copy()
        {
            StoreServerStatus newobject = new StoreServerStatus();
            newobject.Copy(this);
            return newobject;
        }
		
		/// <summary>
		/// Works like Copy() but builds a T through its parameterless constructor. The shown Copy
		/// overloads set only the fourteen columns declared here, so members that only T declares
		/// keep what T's constructor gave them unless T overrides Copy.
		/// </summary>
		public virtual T Copy<T>() where T : StoreServerStatus, new()
        {
            T newobject = new T();
            newobject.Copy(this);
            return newobject;
        }
		
		/// <summary>
		/// Builds a new XmlSerializer for StoreServerStatus on every call rather than reusing one.
		/// </summary>
		private System.Xml.Serialization.XmlSerializer GetXmlSerializer()
        {
            return new System.Xml.Serialization.XmlSerializer(typeof(StoreServerStatus));
        }
		
		/// <summary>
		/// The explicit cast throws InvalidCastException for an object that does not implement
		/// IStoreServerStatus; a null passes the cast, and the interface Copy then returns without
		/// changing anything.
		/// </summary>
		public override void CopyDataFrom(PersistentObject existing)
        {
            Copy((IStoreServerStatus)existing);
        }
		
		/// <summary>
		/// Copy(this) resolves to the StoreServerStatus overload, which itself calls
		/// InitializeObject before the fields are copied through the setters.
		/// </summary>
		public override PersistentObject GetCopy()
        {
            StoreServerStatus newobject = new StoreServerStatus();
            newobject.InitializeObject(this);
            newobject.Copy(this);
            return newobject;
        }
		
		/// <summary>
		/// Follows the same cast rule as CopyDataFrom: an argument that is not an
		/// IStoreServerStatus throws, while null yields false from the interface overload.
		/// </summary>
		public override Boolean IsEqual(PersistentObject copy)
        {
            return this.IsEqual((IStoreServerStatus)copy);
        }
		#endregion
        #endregion
    }
}

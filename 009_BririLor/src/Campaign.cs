/*
 * Maps one row of the Campaign table to an object and back. Each of the twelve columns has a
 * nullable backing field and a property whose setter raises SendPropertyChanging before the store
 * and SendPropertyChanged after it. Values come in from a DataRow through ParseRow or from a
 * ReaderWrapper through ReadReader. They go out through ToRow, or through the parameters that
 * BuildDataParams creates and UpdateDataParameters fills for the insert and update-set SQL texts.
 * The Copy overloads, GetCopy and IsEqual clone or compare the same twelve columns, so a new
 * column must be added to every one of these methods.
 */
namespace BririLor
{
    using System;
    using System.Data;
    using PersistentLib;

    /// <summary>
    /// The Table attribute and PhysicalTableName both name the table Campaign, and they must change
    /// together.
    /// </summary>
    [Serializable, Table("Campaign")]
    public class Campaign : PersistentTable, ICampaign
    {
        /// <summary>
        /// The ordinals follow the column order of DefaultInsertQuery and of every per-column
        /// method below, from ID at 0 to IsVideoWall at 11; keep that order if a column is
        /// inserted.
        /// </summary>
        public enum Fields
        {
            _ID = 0,
            _CountryID = 1,
            _Name = 2,
            _StartDay = 3,
            _FinishDay = 4,
            _IsContent = 5,
            _LastChangeTimestamp = 6,
            _Consecutive = 7,
            _FinishTime = 8,
            _StartTime = 9,
            _WhereChangeTimestamp = 10,
            _IsVideoWall = 11,
        }
        #region Private/Protected Members

		/// <summary>
		/// Every value type is wrapped in Nullable so a null column round-trips as null rather than
		/// a default. InternalCopy writes these fields directly, so it raises no change
		/// notifications.
		/// </summary>
		protected System.Nullable<System.Guid> _p_id;
		protected System.Nullable<System.Guid> _p_countryid;
		protected String _p_name;
		protected System.Nullable<System.DateTime> _p_startday;
		protected System.Nullable<System.DateTime> _p_finishday;
		protected System.Nullable<System.Boolean> _p_iscontent;
		protected System.Nullable<Int64> _p_lastchangetimestamp;
		protected System.Nullable<System.Boolean> _p_consecutive;
		protected String _p_finishtime;
		protected String _p_starttime;
		protected System.Nullable<System.DateTime> _p_wherechangetimestamp;
		protected System.Nullable<System.Boolean> _p_isvideowall;

        #endregion // Private/Protected Members

        #region Public Properties

		/// <summary>
		/// The setter does not compare the new value with the old one, so assigning an unchanged
		/// value still raises both notifications.
		/// </summary>
		[Column("ID",typeof(System.Nullable<System.Guid>), false),Parameter("@ID", SqlDbType.UniqueIdentifier, "ID") ]
		public virtual System.Nullable<System.Guid> _ID
		{
			get { return _p_id; }
			set 
			{ 
				SendPropertyChanging("_ID", value);
				_p_id = value;
				SendPropertyChanged("_ID");
			}
    	}

		[Column("CountryID",typeof(System.Nullable<System.Guid>), false),Parameter("@CountryID", SqlDbType.UniqueIdentifier, "CountryID") ]
		public virtual System.Nullable<System.Guid> _CountryID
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
		/// The length 50 appears in both the Column and the Parameter attributes; if the column
		/// width changes, update both.
		/// </summary>
		[Column("Name",typeof(System.String), 50),Parameter("@Name", SqlDbType.NVarChar, 50, "Name") ]
		public virtual String _Name
		{
			get { return _p_name; }
			set 
			{ 
				SendPropertyChanging("_Name", value);
				_p_name = value;
				SendPropertyChanged("_Name");
			}
    	}

		[Column("StartDay",typeof(System.Nullable<System.DateTime>), false),Parameter("@StartDay", SqlDbType.DateTime, "StartDay") ]
		public virtual System.Nullable<System.DateTime> _StartDay
		{
			get { return _p_startday; }
			set 
			{ 
				SendPropertyChanging("_StartDay", value);
				_p_startday = value;
				SendPropertyChanged("_StartDay");
			}
    	}

		[Column("FinishDay",typeof(System.Nullable<System.DateTime>), false),Parameter("@FinishDay", SqlDbType.DateTime, "FinishDay") ]
		public virtual System.Nullable<System.DateTime> _FinishDay
		{
			get { return _p_finishday; }
			set 
			{ 
				SendPropertyChanging("_FinishDay", value);
				_p_finishday = value;
				SendPropertyChanged("_FinishDay");
			}
    	}

		[Column("IsContent",typeof(System.Nullable<System.Boolean>), false),Parameter("@IsContent", SqlDbType.Bit, "IsContent") ]
		public virtual System.Nullable<System.Boolean> _IsContent
		{
			get { return _p_iscontent; }
			set 
			{ 
				SendPropertyChanging("_IsContent", value);
				_p_iscontent = value;
				SendPropertyChanged("_IsContent");
			}
    	}

		/// <summary>
		/// This timestamp is a 64-bit integer (BigInt), while WhereChangeTimestamp is a DateTime,
		/// so the two cannot be assigned to each other.
		/// </summary>
		[Column("LastChangeTimestamp",typeof(System.Nullable<Int64>), false),Parameter("@LastChangeTimestamp", SqlDbType.BigInt, "LastChangeTimestamp") ]
		public virtual System.Nullable<Int64> _LastChangeTimestamp
		{
			get { return _p_lastchangetimestamp; }
			set 
			{ 
				SendPropertyChanging("_LastChangeTimestamp", value);
				_p_lastchangetimestamp = value;
				SendPropertyChanged("_LastChangeTimestamp");
			}
    	}

		[Column("Consecutive",typeof(System.Nullable<System.Boolean>), false),Parameter("@Consecutive", SqlDbType.Bit, "Consecutive") ]
		public virtual System.Nullable<System.Boolean> _Consecutive
		{
			get { return _p_consecutive; }
			set 
			{ 
				SendPropertyChanging("_Consecutive", value);
				_p_consecutive = value;
				SendPropertyChanged("_Consecutive");
			}
    	}

		/// <summary>
		/// FinishTime and StartTime are kept as text of at most 12 characters, not as time values.
		/// No parsing or validation happens in this class.
		/// </summary>
		[Column("FinishTime",typeof(System.String), 12),Parameter("@FinishTime", SqlDbType.NVarChar, 12, "FinishTime") ]
		public virtual String _FinishTime
		{
			get { return _p_finishtime; }
			set 
			{ 
				SendPropertyChanging("_FinishTime", value);
				_p_finishtime = value;
				SendPropertyChanged("_FinishTime");
			}
    	}

		[Column("StartTime",typeof(System.String), 12),Parameter("@StartTime", SqlDbType.NVarChar, 12, "StartTime") ]
		public virtual String _StartTime
		{
			get { return _p_starttime; }
			set 
			{ 
				SendPropertyChanging("_StartTime", value);
				_p_starttime = value;
				SendPropertyChanged("_StartTime");
			}
    	}

		[Column("WhereChangeTimestamp",typeof(System.Nullable<System.DateTime>), false),Parameter("@WhereChangeTimestamp", SqlDbType.DateTime, "WhereChangeTimestamp") ]
		public virtual System.Nullable<System.DateTime> _WhereChangeTimestamp
		{
			get { return _p_wherechangetimestamp; }
			set 
			{ 
				SendPropertyChanging("_WhereChangeTimestamp", value);
				_p_wherechangetimestamp = value;
				SendPropertyChanged("_WhereChangeTimestamp");
			}
    	}

		[Column("IsVideoWall",typeof(System.Nullable<System.Boolean>), false),Parameter("@IsVideoWall", SqlDbType.Bit, "IsVideoWall") ]
		public virtual System.Nullable<System.Boolean> _IsVideoWall
		{
			get { return _p_isvideowall; }
			set 
			{ 
				SendPropertyChanging("_IsVideoWall", value);
				_p_isvideowall = value;
				SendPropertyChanged("_IsVideoWall");
			}
    	}


        #endregion // Public Properties
        #region Construction

		/// <summary>
		/// Constructs an instance of Campaign using default values
		/// </summary>
        public Campaign() 
			: base()
		{
		}
        #endregion // Construction

        #region Queries		

        protected static string DefaultInsertQuery = "Insert into Campaign ( ID, CountryID, Name, StartDay, FinishDay, IsContent, LastChangeTimestamp, Consecutive, FinishTime, StartTime, WhereChangeTimestamp, IsVideoWall) Values ( @ID, @CountryID, @Name, @StartDay, @FinishDay, @IsContent, @LastChangeTimestamp, @Consecutive, @FinishTime, @StartTime, @WhereChangeTimestamp, @IsVideoWall )";

        /// <summary>
        /// Holds only the SET list, with no WHERE clause, and ID is assigned along with the other
        /// columns.
        /// </summary>
        protected static string DefaultUpdateSetQuery = "ID = @ID, CountryID = @CountryID, Name = @Name, StartDay = @StartDay, FinishDay = @FinishDay, IsContent = @IsContent, LastChangeTimestamp = @LastChangeTimestamp, Consecutive = @Consecutive, FinishTime = @FinishTime, StartTime = @StartTime, WhereChangeTimestamp = @WhereChangeTimestamp, IsVideoWall = @IsVideoWall";
        
        #endregion // Queries		

        #region Class Overrides
		public override string PhysicalTableName
		{
			get { return "Campaign"; }
		}
		/// <summary>
		/// Returns the shared static text, so any change to DefaultInsertQuery affects every
		/// Campaign instance.
		/// </summary>
		public override string InsertCommandText
		{
			get { return DefaultInsertQuery; }
		}
		public override string UpdateCommandSetText
		{
			get { return DefaultUpdateSetQuery; }
		}

        /// <summary>
        /// Copies the raw fields from another Campaign, so no property setter runs and no change
        /// events fire. A null source leaves this object untouched.
        /// </summary>
        protected virtual void InternalCopy(Campaign existingobject)
        {
            if ( existingobject == null ) return;
			this._p_id = existingobject._p_id;
			this._p_countryid = existingobject._p_countryid;
			this._p_name = existingobject._p_name;
			this._p_startday = existingobject._p_startday;
			this._p_finishday = existingobject._p_finishday;
			this._p_iscontent = existingobject._p_iscontent;
			this._p_lastchangetimestamp = existingobject._p_lastchangetimestamp;
			this._p_consecutive = existingobject._p_consecutive;
			this._p_finishtime = existingobject._p_finishtime;
			this._p_starttime = existingobject._p_starttime;
			this._p_wherechangetimestamp = existingobject._p_wherechangetimestamp;
			this._p_isvideowall = existingobject._p_isvideowall;
		}

        /// <summary>
        /// Assigns through the properties, so each of the twelve columns raises its changing and
        /// changed notifications. A null source returns with no change.
        /// </summary>
        public virtual void Copy(ICampaign existingobject)
        {
            if ( existingobject == null ) return;
			this._ID = existingobject._ID;
			this._CountryID = existingobject._CountryID;
			this._Name = existingobject._Name;
			this._StartDay = existingobject._StartDay;
			this._FinishDay = existingobject._FinishDay;
			this._IsContent = existingobject._IsContent;
			this._LastChangeTimestamp = existingobject._LastChangeTimestamp;
			this._Consecutive = existingobject._Consecutive;
			this._FinishTime = existingobject._FinishTime;
			this._StartTime = existingobject._StartTime;
			this._WhereChangeTimestamp = existingobject._WhereChangeTimestamp;
			this._IsVideoWall = existingobject._IsVideoWall;
		}

        /// <summary>
        /// Stops at the first column that differs. Nullable != is lifted, so two nulls count as
        /// equal and a null against a value counts as different. String != compares by ordinal
        /// value, so a name of "A" against "a" returns false. A null argument returns false.
        /// </summary>
        public virtual bool IsEqual(ICampaign existingobject)
        {
            if (existingobject == null) return false;
            if ( this._ID != existingobject._ID) return false;
			if ( this._CountryID != existingobject._CountryID) return false;
			if ( this._Name != existingobject._Name) return false;
			if ( this._StartDay != existingobject._StartDay) return false;
			if ( this._FinishDay != existingobject._FinishDay) return false;
			if ( this._IsContent != existingobject._IsContent) return false;
			if ( this._LastChangeTimestamp != existingobject._LastChangeTimestamp) return false;
			if ( this._Consecutive != existingobject._Consecutive) return false;
			if ( this._FinishTime != existingobject._FinishTime) return false;
			if ( this._StartTime != existingobject._StartTime) return false;
			if ( this._WhereChangeTimestamp != existingobject._WhereChangeTimestamp) return false;
			if ( this._IsVideoWall != existingobject._IsVideoWall) return false;
			return true;
		}

        /// <summary>
        /// Reads by the mixed-case column names used in the SQL texts. Each cast needs GetRowValue
        /// to return null or a boxed value of exactly the underlying type. For example, a boxed
        /// Int32 cast to Nullable&lt;Int64&gt; throws InvalidCastException.
        /// </summary>
        public override void ParseRow(System.Data.DataRow row)
        {
			this._ID = (System.Nullable<System.Guid>)PersistentObject.GetRowValue(row, "ID");
			this._CountryID = (System.Nullable<System.Guid>)PersistentObject.GetRowValue(row, "CountryID");
			this._Name = (String)PersistentObject.GetRowValue(row, "Name");
			this._StartDay = (System.Nullable<System.DateTime>)PersistentObject.GetRowValue(row, "StartDay");
			this._FinishDay = (System.Nullable<System.DateTime>)PersistentObject.GetRowValue(row, "FinishDay");
			this._IsContent = (System.Nullable<System.Boolean>)PersistentObject.GetRowValue(row, "IsContent");
			this._LastChangeTimestamp = (System.Nullable<Int64>)PersistentObject.GetRowValue(row, "LastChangeTimestamp");
			this._Consecutive = (System.Nullable<System.Boolean>)PersistentObject.GetRowValue(row, "Consecutive");
			this._FinishTime = (String)PersistentObject.GetRowValue(row, "FinishTime");
			this._StartTime = (String)PersistentObject.GetRowValue(row, "StartTime");
			this._WhereChangeTimestamp = (System.Nullable<System.DateTime>)PersistentObject.GetRowValue(row, "WhereChangeTimestamp");
			this._IsVideoWall = (System.Nullable<System.Boolean>)PersistentObject.GetRowValue(row, "IsVideoWall");
		}

        /// <summary>
        /// Fills the item passed in, not this object, using upper-case field names. The item must
        /// be a Campaign, or the first cast throws InvalidCastException.
        /// </summary>
        public override void ReadReader(PersistentLib.PersistentObject item, PersistentLib.ReaderWrapper reader)
        {
			((Campaign)item)._ID = (System.Nullable<System.Guid>)reader.GetField("ID");
			((Campaign)item)._CountryID = (System.Nullable<System.Guid>)reader.GetField("COUNTRYID");
			((Campaign)item)._Name = (String)reader.GetField("NAME");
			((Campaign)item)._StartDay = (System.Nullable<System.DateTime>)reader.GetField("STARTDAY");
			((Campaign)item)._FinishDay = (System.Nullable<System.DateTime>)reader.GetField("FINISHDAY");
			((Campaign)item)._IsContent = (System.Nullable<System.Boolean>)reader.GetField("ISCONTENT");
			((Campaign)item)._LastChangeTimestamp = (System.Nullable<Int64>)reader.GetField("LASTCHANGETIMESTAMP");
			((Campaign)item)._Consecutive = (System.Nullable<System.Boolean>)reader.GetField("CONSECUTIVE");
			((Campaign)item)._FinishTime = (String)reader.GetField("FINISHTIME");
			((Campaign)item)._StartTime = (String)reader.GetField("STARTTIME");
			((Campaign)item)._WhereChangeTimestamp = (System.Nullable<System.DateTime>)reader.GetField("WHERECHANGETIMESTAMP");
			((Campaign)item)._IsVideoWall = (System.Nullable<System.Boolean>)reader.GetField("ISVIDEOWALL");
		}

        /// <summary>
        /// BeforeToRow runs before any column is written and AfterToRow runs after the last one.
        /// The same row instance that was passed in is returned.
        /// </summary>
        public override System.Data.DataRow ToRow(System.Data.DataRow row)
        {
			this.BeforeToRow(row);
			PersistentObject.SetRowValue(row, "ID", this._ID);
			PersistentObject.SetRowValue(row, "CountryID", this._CountryID);
			PersistentObject.SetRowValue(row, "Name", this._Name);
			PersistentObject.SetRowValue(row, "StartDay", this._StartDay);
			PersistentObject.SetRowValue(row, "FinishDay", this._FinishDay);
			PersistentObject.SetRowValue(row, "IsContent", this._IsContent);
			PersistentObject.SetRowValue(row, "LastChangeTimestamp", this._LastChangeTimestamp);
			PersistentObject.SetRowValue(row, "Consecutive", this._Consecutive);
			PersistentObject.SetRowValue(row, "FinishTime", this._FinishTime);
			PersistentObject.SetRowValue(row, "StartTime", this._StartTime);
			PersistentObject.SetRowValue(row, "WhereChangeTimestamp", this._WhereChangeTimestamp);
			PersistentObject.SetRowValue(row, "IsVideoWall", this._IsVideoWall);
			this.AfterToRow(row);
			return row;
		}

        public override void BuildDataParams()
        {
			this.DataParams = new SqlParamDictionary();
			IDbDataParameter param_id = this.SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			param_id.SourceColumn = "ID";
			this.DataParams.Add("@ID", param_id);
			IDbDataParameter param_countryid = this.SqlFactory.CreateParam("@CountryID", SqlDbType.UniqueIdentifier);
			param_countryid.SourceColumn = "CountryID";
			this.DataParams.Add("@CountryID", param_countryid);
			IDbDataParameter param_name = this.SqlFactory.CreateParam("@Name", SqlDbType.NVarChar);
			param_name.SourceColumn = "Name";
			this.DataParams.Add("@Name", param_name);
			IDbDataParameter param_startday = this.SqlFactory.CreateParam("@StartDay", SqlDbType.DateTime);
			param_startday.SourceColumn = "StartDay";
			this.DataParams.Add("@StartDay", param_startday);
			IDbDataParameter param_finishday = this.SqlFactory.CreateParam("@FinishDay", SqlDbType.DateTime);
			param_finishday.SourceColumn = "FinishDay";
			this.DataParams.Add("@FinishDay", param_finishday);
			IDbDataParameter param_iscontent = this.SqlFactory.CreateParam("@IsContent", SqlDbType.Bit);
			param_iscontent.SourceColumn = "IsContent";
			this.DataParams.Add("@IsContent", param_iscontent);
			IDbDataParameter param_lastchangetimestamp = this.SqlFactory.CreateParam("@LastChangeTimestamp", SqlDbType.BigInt);
			param_lastchangetimestamp.SourceColumn = "LastChangeTimestamp";
			this.DataParams.Add("@LastChangeTimestamp", param_lastchangetimestamp);
			IDbDataParameter param_consecutive = this.SqlFactory.CreateParam("@Consecutive", SqlDbType.Bit);
			param_consecutive.SourceColumn = "Consecutive";
			this.DataParams.Add("@Consecutive", param_consecutive);
			IDbDataParameter param_finishtime = this.SqlFactory.CreateParam("@FinishTime", SqlDbType.NVarChar);
			param_finishtime.SourceColumn = "FinishTime";
			this.DataParams.Add("@FinishTime", param_finishtime);
			IDbDataParameter param_starttime = this.SqlFactory.CreateParam("@StartTime", SqlDbType.NVarChar);
			param_starttime.SourceColumn = "StartTime";
			this.DataParams.Add("@StartTime", param_starttime);
			IDbDataParameter param_wherechangetimestamp = this.SqlFactory.CreateParam("@WhereChangeTimestamp", SqlDbType.DateTime);
			param_wherechangetimestamp.SourceColumn = "WhereChangeTimestamp";
			this.DataParams.Add("@WhereChangeTimestamp", param_wherechangetimestamp);
			IDbDataParameter param_isvideowall = this.SqlFactory.CreateParam("@IsVideoWall", SqlDbType.Bit);
			param_isvideowall.SourceColumn = "IsVideoWall";
			this.DataParams.Add("@IsVideoWall", param_isvideowall);
		}

        public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
			PersistentObject.SetParameterValue(paramlist, "@ID", this._ID);
			PersistentObject.SetParameterValue(paramlist, "@CountryID", this._CountryID);
			PersistentObject.SetParameterValue(paramlist, "@Name", this._Name);
			PersistentObject.SetParameterValue(paramlist, "@StartDay", this._StartDay);
			PersistentObject.SetParameterValue(paramlist, "@FinishDay", this._FinishDay);
			PersistentObject.SetParameterValue(paramlist, "@IsContent", this._IsContent);
			PersistentObject.SetParameterValue(paramlist, "@LastChangeTimestamp", this._LastChangeTimestamp);
			PersistentObject.SetParameterValue(paramlist, "@Consecutive", this._Consecutive);
			PersistentObject.SetParameterValue(paramlist, "@FinishTime", this._FinishTime);
			PersistentObject.SetParameterValue(paramlist, "@StartTime", this._StartTime);
			PersistentObject.SetParameterValue(paramlist, "@WhereChangeTimestamp", this._WhereChangeTimestamp);
			PersistentObject.SetParameterValue(paramlist, "@IsVideoWall", this._IsVideoWall);
		}

        /// <summary>
        /// InitializeObject runs first, then the column values are copied. The cast to ICampaign is
        /// needed: without it, overload resolution would pick this same method again and recurse
        /// without end.
        /// </summary>
        public virtual void Copy(Campaign existingobject)
        {
            this.InitializeObject(existingobject);
			this.Copy((ICampaign)existingobject);
		}
		/// <summary>
		/// Because this is a Campaign, c.Copy(this) binds to Copy(Campaign), so the new object gets
		/// both the InitializeObject state and all twelve columns.
		/// </summary>
		public virtual Campaign Copy()
		{
			Campaign c = new Campaign();
			c.Copy(this);
			return c;
		}
		/// <summary>
		/// Lets a subclass get a copy of its own type. Only the members that Campaign's
		/// Copy(Campaign) handles are copied, so fields added in T keep their constructor values.
		/// </summary>
		public virtual T Copy<T>()where T: Campaign, new()
		{
			T c = new T();
			c.Copy(this);
			return c;
		}
		/// <summary>
		/// Builds a new XmlSerializer for the Campaign type on each call, without caching it.
		/// </summary>
		System.Xml.Serialization.XmlSerializer GetXmlSerializer()
			{
			System.Xml.Serialization.XmlSerializer x = new System.Xml.Serialization.XmlSerializer(typeof(Campaign));
			return x;
			}
        /// <summary>
        /// A PersistentObject that is not an ICampaign makes the cast throw, while a null reference
        /// passes the cast and Copy then returns without change. Unlike Copy(Campaign), this path
        /// does not call InitializeObject.
        /// </summary>
        public override void CopyDataFrom(PersistentObject existing)
        {
            this.Copy((ICampaign)existing);
        }

        /// <summary>
        /// Produces a new Campaign whose base state is initialized from this object, with all
        /// twelve columns set through the property setters.
        /// </summary>
        public override PersistentObject GetCopy()
        {
            Campaign c = new Campaign();
            c.InitializeObject(this);
			c.Copy(this);
            return c;
        }

        /// <summary>
        /// A null argument reaches IsEqual(ICampaign) and returns false, while an object that is
        /// not an ICampaign throws InvalidCastException.
        /// </summary>
        public override bool IsEqual(PersistentObject copy)
        {
			return this.IsEqual((ICampaign)copy);
        }

        #endregion // Class Overrides
    }
//EOF//
}

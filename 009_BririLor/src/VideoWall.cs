namespace BririLor {
	using System;
	using System.Data;
	using System.Web;
	using System.Web.Security;
	using System.Xml.Schema;
	using System.Xml.Serialization;
	using PersistentLib;
	
	/// <summary>
	/// Indexed properties for the PersistentLib framework
	/// </summary>
	[Serializable]
	[Table("VideoWall")]
	public class VideoWall : PersistentTable, IVideoWall {
		// Properties
		protected Nullable<int> _p_id;
		/// <summary>
		/// CompanyID is mapped as a non-key column; only ID is marked as key in the column
		/// attribute.
		/// </summary>
		protected Nullable<Guid> _p_companyid;
		protected string _p_name;
		/// <summary>
		/// ChangeTimestamp is mapped to SqlDbType.DateTime, which stores less precision than .NET
		/// DateTime, so a reloaded value may not equal the one held in memory.
		/// </summary>
		protected Nullable<DateTime> _p_changetimestamp;
		protected Nullable<bool> _p_iswall;
		/// <summary>
		/// Port is limited to 6 characters by both its column and parameter attributes.
		/// </summary>
		protected string _p_port;
		
		/// <summary>
		/// ID
		/// </summary>
		[PersistentLib.Column("ID", typeof(Nullable<int>), true)]
		[PersistentLib.Parameter("@ID", SqlDbType.Int, "ID")]
		public virtual Nullable<int> _ID {
			get{return _p_id;}
			// Setters notify before and after the assignment so listeners can compare old and new
			// values.
			set {SendPropertyChanging("_ID", value); _p_id=value; SendPropertyChanged("_ID");}
		}
		
		/// <summary>
		/// CompanyID
		/// </summary>
		[PersistentLib.Column("CompanyID", typeof(Nullable<Guid>), false)]
		[PersistentLib.Parameter("@CompanyID", SqlDbType.UniqueIdentifier, "CompanyID")]
		public virtual Nullable<Guid> _CompanyID {
			get{return _p_companyid;}
			set {SendPropertyChanging("_CompanyID", value); _p_companyid=value; SendPropertyChanged("_CompanyID");}
		}
		
		/// <summary>
		/// Name
		/// </summary>
		[PersistentLib.Column("Name", typeof(string), 200)]
		[PersistentLib.Parameter("@Name", SqlDbType.NVarChar, 200, "Name")]
		public virtual string _Name {
			get{return _p_name;}
			set {SendPropertyChanging("_Name", (Object)value); _p_name=value; SendPropertyChanged("_Name");}
		}
		
		/// <summary>
		/// ChangeTimestamp
		/// </summary>
		[PersistentLib.Column("ChangeTimestamp", typeof(Nullable<DateTime>), false)]
		[PersistentLib.Parameter("@ChangeTimestamp", SqlDbType.DateTime, "ChangeTimestamp")]
		public virtual Nullable<DateTime> _ChangeTimestamp {
			get{return _p_changetimestamp;}
			set {SendPropertyChanging("_ChangeTimestamp", value); _p_changetimestamp=value; SendPropertyChanged("_ChangeTimestamp");}
		}
		
		/// <summary>
		/// IsWall
		/// </summary>
		[PersistentLib.Column("IsWall", typeof(Nullable<bool>), false)]
		[PersistentLib.Parameter("@IsWall", SqlDbType.Bit, "IsWall")]
		public virtual Nullable<bool> _IsWall {
			get{return _p_iswall;}
			set {SendPropertyChanging("_IsWall", (Object)value); _p_iswall=value; SendPropertyChanged("_IsWall");}
		}
		
		/// <summary>
		/// Port
		/// </summary>
		[PersistentLib.Column("Port", typeof(string), 6)]
		[PersistentLib.Parameter("@Port", SqlDbType.NVarChar, 6, "Port")]
		public virtual string _Port {
			get{return _p_port;}
			set {SendPropertyChanging("_Port", (Object)value); _p_port=value; SendPropertyChanged("_Port");}
		}
		
		
		public override string PhysicalTableName {
			get{ return "VideoWall"; }
		}
		
		public override string InsertCommandText {
			get{ return DefaultInsertQuery; }
		}
		
		public override string UpdateCommandSetText {
			get{ return DefaultUpdateSetQuery; }
		}
		
		// Structures
		public enum Fields 
		{
			_ID=0,
			_CompanyID=1,
			_Name=2,
			_ChangeTimestamp=3,
			_IsWall=4,
			_Port=5
		}
		
		/*
			Methods
		*/
		
		/// <summary>
		/// Copies all values from a previously existing object to this object.
		/// </summary>
		protected virtual void InternalCopy(VideoWall existingobject)
		{
			if (existingobject==null)
				return;
			// Copies backing fields directly without raising change notifications.
			_p_id=existingobject._p_id;
			_p_companyid=existingobject._p_companyid;
			_p_name=existingobject._p_name;
			_p_changetimestamp=existingobject._p_changetimestamp;
			_p_iswall=existingobject._p_iswall;
			_p_port=existingobject._p_port;

		}
		
		public virtual void Copy(IVideoWall existingobject)
		{			
			/// <summary>
			/// Copies all non-calculated property values from an existing object
			/// Note that it does not copy calculated (virtual) properties
			/// 
			/// @param[out]			existingobject			VideoWall to obtain property values from
			/// </summary>
	
			if (existingobject==null)
				return;
			// The ID is copied too, so a copy made this way refers to the same database row.
			_ID=existingobject._ID;
			_CompanyID=existingobject._CompanyID;
			_Name=existingobject._Name;
			_ChangeTimestamp=existingobject._ChangeTimestamp;
			_IsWall=existingobject._IsWall;
			_Port=existingobject._Port;
		}
				
		public virtual bool IsEqual(IVideoWall existingobject)
		{			
			/// <summary>
			/// Compare all non-calculated property values from an existing object to those in this object
			/// Note that it does not compare calculated (virtual) properties
			/// 
			/// @param[out]			existingobject			VideoWall to compare against
			/// @return				boolean indicating if properties are same
			/// </summary>
			
			if (existingobject==null) return false;
			// Two nulls compare equal; string comparison is ordinal and case-sensitive.
			if (_ID!=existingobject._ID) return false;
			if (_CompanyID!=existingobject._CompanyID) return false;
			if (_Name!=existingobject._Name) return false;
			if (_ChangeTimestamp!=existingobject._ChangeTimestamp) return false;
			if (_IsWall!=existingobject._IsWall) return false;
			if (_Port!=existingobject._Port) return false;
			return true;
		}

		/// <summary>
		/// Parses data from a DataRow.
		/// </summary>
		/// <param name="row">DataRow from which to retreive data.</param>
		/// <seealso cref="FromRow"/>
		public override void ParseRow(DataRow row)
		{			
			// Each cast assumes the row holds a value of the matching type or null; a column of
			// another type throws an invalid cast.
			_ID=(Nullable<int>)PersistentLib.PersistentObject.GetRowValue(row, "ID");
			_CompanyID=(Nullable<Guid>)PersistentLib.PersistentObject.GetRowValue(row, "CompanyID");
			_Name=(string)PersistentLib.PersistentObject.GetRowValue(row, "Name");
			_ChangeTimestamp=(Nullable<DateTime>)PersistentLib.PersistentObject.GetRowValue(row, "ChangeTimestamp");
			_IsWall=(Nullable<bool>)PersistentLib.PersistentObject.GetRowValue(row, "IsWall");
			_Port=(string)PersistentLib.PersistentObject.GetRowValue(row, "Port");
		}
		
		/// <summary>
		/// Reader fields are looked up by upper-case names, while ParseRow uses mixed case; the
		/// item argument must be a VideoWall or the cast throws.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			((VideoWall)item)._ID=(Nullable<int>)reader.GetField("ID");
			((VideoWall)item)._CompanyID=(Nullable<Guid>)reader.GetField("COMPANYID");
			((VideoWall)item)._Name=(string)reader.GetField("NAME");
			((VideoWall)item)._ChangeTimestamp=(Nullable<DateTime>)reader.GetField("CHANGETIMESTAMP");
			((VideoWall)item)._IsWall=(Nullable<bool>)reader.GetField("ISWALL");
			((VideoWall)item)._Port=(string)reader.GetField("PORT");
		}

		/// <summary>
		/// Copies properties to a DataRow. DataRow must already exist and will not be inserted.
		/// </summary>
		/// <param name="row">DataRow to which to copy data.</param>
		/// <seealso cref="ToNewRow"/><seealso cref="InsertToTable"/>
		public override System.Data.DataRow ToRow(System.Data.DataRow row)
		{					
			// BeforeToRow runs before any value is written and AfterToRow after all of them, so
			// hooks see the row before and after the full update.
			BeforeToRow(row);
			PersistentLib.PersistentObject.SetRowValue(row, "ID", _ID);
			PersistentLib.PersistentObject.SetRowValue(row, "CompanyID", _CompanyID);
			PersistentLib.PersistentObject.SetRowValue(row, "Name", _Name);
			PersistentLib.PersistentObject.SetRowValue(row, "ChangeTimestamp", _ChangeTimestamp);
			PersistentLib.PersistentObject.SetRowValue(row, "IsWall", _IsWall);
			PersistentLib.PersistentObject.SetRowValue(row, "Port", _Port);
			AfterToRow(row);
			return row;
		}
		
		/// <summary>
		/// Creates the data params. This method must be called to initialize the SqlParamDictionary
		/// during each object constructor.
		/// </summary>
		public override void BuildDataParams()
		{
			//Create Parameter objects and pass them to the DataParams collection. This sets the Source Column
			//for each param
			DataParams = new SqlParamDictionary();
			IDbDataParameter paramtemp;
			// Each parameter's SourceColumn ties it to the matching DataRow column for
			// adapter-based updates.
			paramtemp = SqlFactory.CreateParam("@ID", SqlDbType.Int); paramtemp.SourceColumn="ID"; DataParams.Add("@ID", paramtemp);
			paramtemp = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier); paramtemp.SourceColumn="CompanyID"; DataParams.Add("@CompanyID", paramtemp);
			// The NVarChar parameters are created without a size here, unlike the 200 and 6 in the
			// attributes.
			paramtemp = SqlFactory.CreateParam("@Name", SqlDbType.NVarChar); paramtemp.SourceColumn="Name"; DataParams.Add("@Name", paramtemp);
			paramtemp = SqlFactory.CreateParam("@ChangeTimestamp", SqlDbType.DateTime); paramtemp.SourceColumn="ChangeTimestamp"; DataParams.Add("@ChangeTimestamp", paramtemp);
			paramtemp = SqlFactory.CreateParam("@IsWall", SqlDbType.Bit); paramtemp.SourceColumn="IsWall"; DataParams.Add("@IsWall", paramtemp);
			paramtemp = SqlFactory.CreateParam("@Port", SqlDbType.NVarChar); paramtemp.SourceColumn="Port"; DataParams.Add("@Port", paramtemp);
		}
				
		/// <summary>
		/// Copies the public properties to the specified parameters. This method is called during data layer
		/// commands to set command parameters.
		/// </summary>
		/// <param name="paramlist">Parameters.</param>
		/// <seealso cref="DataParams"/>
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			// The @ID value is set even though the insert and update texts below never use it.
			SetParameterValue(paramlist, "@ID", _ID);
			SetParameterValue(paramlist, "@CompanyID", _CompanyID);
			SetParameterValue(paramlist, "@Name", _Name);
			SetParameterValue(paramlist, "@ChangeTimestamp", _ChangeTimestamp);
			SetParameterValue(paramlist, "@IsWall", _IsWall);
			SetParameterValue(paramlist, "@Port", _Port);
		}
		
		/// <summary>
		/// ID is left out of the insert, so the database supplies it.
		/// </summary>
		protected static String DefaultInsertQuery="Insert into VideoWall ( CompanyID, Name, ChangeTimestamp, IsWall, Port) Values ( @CompanyID, @Name, @ChangeTimestamp, @IsWall, @Port )";
		/// <summary>
		/// Only the SET list is held here; ID is not assigned, leaving it for the row filter.
		/// </summary>
		protected static String DefaultUpdateSetQuery="CompanyID = @CompanyID, Name = @Name, ChangeTimestamp = @ChangeTimestamp, IsWall = @IsWall, Port = @Port";

		/// <summary>
		/// Copies all values from an existing object.
		/// </summary>
		public virtual void Copy(VideoWall existingobject)
		{
			// InitializeObject runs before the property copy, so its framework state is set before
			// values are applied.
			InitializeObject(existingobject);
			this.Copy((IVideoWall)existingobject);
		}

		/// <summary>
		/// Returns a new copy of this object.
		/// </summary>
		public virtual VideoWall Copy()
		{
			// The new object receives change notifications for each copied value because Copy goes
			// through the property setters.
			var newobj = new VideoWall();
			newobj.Copy(this);
			return newobj;
		}

		/// <summary>
		/// Returns a new copy of this object.
		/// </summary>
		public virtual T Copy<T>()
		where T : VideoWall, new()
		{
			var newobj = new T();
			newobj.Copy(this);
			return newobj;
		}

		private XmlSerializer GetXmlSerializer() 
		{
			// A new serializer is built on every call.
			return new XmlSerializer(typeof(VideoWall));
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="VideoWall"/> class.
		/// </summary>
		public VideoWall() {}

		/// <summary>
		/// Copies all properties from an existing PersistentObject to this object.
		/// Note that it does not copy static or non-Copyable properties.
		/// </summary>
		public override void CopyDataFrom(PersistentObject existing)
		{
			// The cast throws if existing is not an IVideoWall, and a null result copies nothing.
			Copy((IVideoWall)existing);
		}
		
		/// <summary>
		/// Returns a new instance of a PersistentObject that is a copy of this object.
		/// </summary>
		/// <returns></returns>
		public override PersistentObject GetCopy()
		{
			var newobj = new VideoWall();
			// InitializeObject copies framework state from this object before the property values
			// are applied.
			newobj.InitializeObject(this);
			newobj.Copy(this);
			return newobj;
		}

		public override bool IsEqual(PersistentObject copy)
		{
			// A non-null argument that is not an IVideoWall throws an invalid cast rather than
			// returning false.
			return IsEqual((IVideoWall)copy);
		}
} // End of class

} // End of namespace

/*
 * Maps one row of the BundleOperationsLog table to an object with nine nullable fields. The
 * interface declares the fields once, and two classes implement it: a plain base class deriving
 * from BaseTable, and the persistent class deriving from PersistentTable, which adds column and
 * parameter attributes. Every property setter calls SendPropertyChanging before storing the value
 * and SendPropertyChanged after it. The persistent class reads values from a DataRow (ParseRow) or
 * a reader (ReadReader) and writes them to a DataRow (ToRow). BuildDataParams creates the SQL
 * parameters and UpdateDataParameters fills them, using the same names as the placeholders in the
 * insert and update texts.
 */
using System;
using System.Data;
using PersistentLib;
using System.Xml.Serialization;

namespace BririLor
{
	#region Базовый класс BundleOperationsLog_Base
	/// <summary>Интерфейс сущности BundleOperationsLog</summary>
	public interface IBundleOperationsLog
	{
		/// <summary>
		/// The shared contract lets Copy and IsEqual in either class accept an instance of the
		/// other class, since they only read these nine properties.
		/// </summary>
		System.Nullable<System.Guid> _ID { get; set; }
		System.Nullable<System.Guid> _UserID { get; set; }
		System.Nullable<System.Guid> _CountryID { get; set; }
		string _Type { get; set; }
		System.Nullable<System.DateTime> _Timestamp { get; set; }
		string _Json { get; set; }
		System.Nullable<System.DateTime> _FinishTime { get; set; }
		string _TaskState { get; set; }
		System.Nullable<byte> _TypeGroup { get; set; }
	}

	/// <summary>Базовый класс BundleOperationsLog_Base</summary>
	public class BundleOperationsLog_Base : BaseTable
		, IBundleOperationsLog
	{
		/// <summary>Типизированный набор полей сущности BundleOperationsLog_Base</summary>
		public enum Fields
		{
			/// <summary>
			/// Member names match the property names one to one, in the same order as the
			/// properties and backing fields.
			/// </summary>
			_ID,
			_UserID,
			_CountryID,
			_Type,
			_Timestamp,
			_Json,
			_FinishTime,
			_TaskState,
			_TypeGroup,
		}

		/// <summary>
		/// Backing fields are protected so InternalCopy can assign them directly and bypass the
		/// change notifications that the public setters raise.
		/// </summary>
		protected System.Nullable<System.Guid> _p_id;
		protected System.Nullable<System.Guid> _p_userid;
		protected System.Nullable<System.Guid> _p_countryid;
		protected string _p_type;
		protected System.Nullable<System.DateTime> _p_timestamp;
		protected string _p_json;
		protected System.Nullable<System.DateTime> _p_finishtime;
		protected string _p_taskstate;
		protected System.Nullable<byte> _p_typegroup;
	
		public virtual System.Nullable<System.Guid> _ID
		{
			get { return _p_id; }
			// When SendPropertyChanging runs, the field still holds the old value and the incoming
			// one is passed alongside it; the changed notification fires only after the store.
			set { SendPropertyChanging("_ID", value); _p_id = value; SendPropertyChanged("_ID"); }
		}

		public virtual System.Nullable<System.Guid> _UserID
		{
			get { return _p_userid; }
			set { SendPropertyChanging("_UserID", value); _p_userid = value; SendPropertyChanged("_UserID"); }
		}

		public virtual System.Nullable<System.Guid> _CountryID
		{
			get { return _p_countryid; }
			set { SendPropertyChanging("_CountryID", value); _p_countryid = value; SendPropertyChanged("_CountryID"); }
		}

		public virtual string _Type
		{
			get { return _p_type; }
			set { SendPropertyChanging("_Type", value); _p_type = value; SendPropertyChanged("_Type"); }
		}

		public virtual System.Nullable<System.DateTime> _Timestamp
		{
			get { return _p_timestamp; }
			set { SendPropertyChanging("_Timestamp", value); _p_timestamp = value; SendPropertyChanged("_Timestamp"); }
		}

		public virtual string _Json
		{
			get { return _p_json; }
			set { SendPropertyChanging("_Json", value); _p_json = value; SendPropertyChanged("_Json"); }
		}

		public virtual System.Nullable<System.DateTime> _FinishTime
		{
			get { return _p_finishtime; }
			set { SendPropertyChanging("_FinishTime", value); _p_finishtime = value; SendPropertyChanged("_FinishTime"); }
		}

		public virtual string _TaskState
		{
			get { return _p_taskstate; }
			set { SendPropertyChanging("_TaskState", value); _p_taskstate = value; SendPropertyChanged("_TaskState"); }
		}

		public virtual System.Nullable<byte> _TypeGroup
		{
			get { return _p_typegroup; }
			set { SendPropertyChanging("_TypeGroup", value); _p_typegroup = value; SendPropertyChanged("_TypeGroup"); }
		}

		/// <summary>
		/// Assigns backing fields directly, so unlike Copy no change notifications are raised; a
		/// null source leaves this object untouched. Nullable structs are copied by value, and
		/// strings share the same immutable instance.
		/// </summary>
		protected virtual void InternalCopy(BundleOperationsLog_Base existingobject)
		{
			if (existingobject == null)
				return;
			_p_id = existingobject._p_id;
			_p_userid = existingobject._p_userid;
			_p_countryid = existingobject._p_countryid;
			_p_type = existingobject._p_type;
			_p_timestamp = existingobject._p_timestamp;
			_p_json = existingobject._p_json;
			_p_finishtime = existingobject._p_finishtime;
			_p_taskstate = existingobject._p_taskstate;
			_p_typegroup = existingobject._p_typegroup;
		}

		/// <summary>
		/// Goes through the public setters, so each of the nine assignments raises a
		/// changing/changed pair even when the value is the same, because the setters do not
		/// compare. A null source is ignored.
		/// </summary>
		public virtual void Copy(IBundleOperationsLog existingobject)
		{
			if (existingobject == null)
				return;
			_ID = existingobject._ID;
			_UserID = existingobject._UserID;
			_CountryID = existingobject._CountryID;
			_Type = existingobject._Type;
			_Timestamp = existingobject._Timestamp;
			_Json = existingobject._Json;
			_FinishTime = existingobject._FinishTime;
			_TaskState = existingobject._TaskState;
			_TypeGroup = existingobject._TypeGroup;
		}

		/// <summary>
		/// Stops at the first differing field. Nullable comparisons are lifted: two nulls count as
		/// equal, while null against 3 for _TypeGroup is unequal. Strings compare by value and
		/// case-sensitively, so "Done" and "done" differ.
		/// </summary>
		public virtual bool IsEqual(IBundleOperationsLog existingobject)
		{
			if (existingobject == null)
				return false;
			if (_ID != existingobject._ID)
				return false;
			if (_UserID != existingobject._UserID)
				return false;
			if (_CountryID != existingobject._CountryID)
				return false;
			if (_Type != existingobject._Type)
				return false;
			if (_Timestamp != existingobject._Timestamp)
				return false;
			if (_Json != existingobject._Json)
				return false;
			if (_FinishTime != existingobject._FinishTime)
				return false;
			if (_TaskState != existingobject._TaskState)
				return false;
			if (_TypeGroup != existingobject._TypeGroup)
				return false;
			return true;
		}

	}
	#endregion

	#region Класс BundleOperationsLog
	/// <summary>Класс BundleOperationsLog</summary>
	[Serializable]
	[Table("BundleOperationsLog")]
	public class BundleOperationsLog: PersistentTable
		, IBundleOperationsLog
	{
		/// <summary>Типизированный набор полей сущности BundleOperationsLog</summary>
		public enum Fields
		{
			_ID,
			_UserID,
			_CountryID,
			_Type,
			_Timestamp,
			_Json,
			_FinishTime,
			_TaskState,
			_TypeGroup,
		}

		/// <summary>
		/// The column list includes ID, so the caller must set _ID before inserting. The
		/// placeholder names match the keys that BuildDataParams adds.
		/// </summary>
		protected static string DefaultInsertQuery = "Insert into BundleOperationsLog ( ID, UserID, CountryID, Type, Timestamp, Json, FinishTime, TaskState, TypeGroup) Values ( @ID, @UserID, @CountryID, @Type, @Timestamp, @Json, @FinishTime, @TaskState, @TypeGroup )";
		public override string InsertCommandText
		{
			get{ return DefaultInsertQuery; }
		}

		/// <summary>
		/// Holds only the assignment list, with no WHERE clause. ID is reassigned along with the
		/// other eight columns.
		/// </summary>
		protected static string DefaultUpdateSetQuery = "ID = @ID, UserID = @UserID, CountryID = @CountryID, Type = @Type, Timestamp = @Timestamp, Json = @Json, FinishTime = @FinishTime, TaskState = @TaskState, TypeGroup = @TypeGroup";
		public override string UpdateCommandSetText
		{
			get{ return DefaultUpdateSetQuery; }
		}

		#region Переменные и свойства
		protected System.Nullable<System.Guid> _p_id;
		protected System.Nullable<System.Guid> _p_userid;
		protected System.Nullable<System.Guid> _p_countryid;
		protected string _p_type;
		protected System.Nullable<System.DateTime> _p_timestamp;
		protected string _p_json;
		protected System.Nullable<System.DateTime> _p_finishtime;
		protected string _p_taskstate;
		protected System.Nullable<byte> _p_typegroup;

		[Column("ID", typeof(System.Nullable<System.Guid>), false)]
		[Parameter("@ID", SqlDbType.UniqueIdentifier, "ID")]
		public virtual System.Nullable<System.Guid> _ID
		{
			get { return _p_id; }
			set { SendPropertyChanging("_ID", value); _p_id = value; SendPropertyChanged("_ID"); }
		}

		[Column("UserID", typeof(System.Nullable<System.Guid>), false)]
		[Parameter("@UserID", SqlDbType.UniqueIdentifier, "UserID")]
		public virtual System.Nullable<System.Guid> _UserID
		{
			get { return _p_userid; }
			set { SendPropertyChanging("_UserID", value); _p_userid = value; SendPropertyChanged("_UserID"); }
		}

		[Column("CountryID", typeof(System.Nullable<System.Guid>), false)]
		[Parameter("@CountryID", SqlDbType.UniqueIdentifier, "CountryID")]
		public virtual System.Nullable<System.Guid> _CountryID
		{
			get { return _p_countryid; }
			set { SendPropertyChanging("_CountryID", value); _p_countryid = value; SendPropertyChanged("_CountryID"); }
		}

		/// <summary>
		/// Type is declared with a length of 100 characters in both the column and the parameter
		/// attribute.
		/// </summary>
		[Column("Type", typeof(string), 100)]
		[Parameter("@Type", SqlDbType.NVarChar, 100, "Type")]
		public virtual string _Type
		{
			get { return _p_type; }
			set { SendPropertyChanging("_Type", value); _p_type = value; SendPropertyChanged("_Type"); }
		}

		[Column("Timestamp", typeof(System.Nullable<System.DateTime>), false)]
		[Parameter("@Timestamp", SqlDbType.DateTime, "Timestamp")]
		public virtual System.Nullable<System.DateTime> _Timestamp
		{
			get { return _p_timestamp; }
			set { SendPropertyChanging("_Timestamp", value); _p_timestamp = value; SendPropertyChanged("_Timestamp"); }
		}

		/// <summary>
		/// The declared size for Json equals Int32.MaxValue, unlike the fixed 100 and 20 used for
		/// Type and TaskState.
		/// </summary>
		[Column("Json", typeof(string), 2147483647)]
		[Parameter("@Json", SqlDbType.NVarChar, 2147483647, "Json")]
		public virtual string _Json
		{
			get { return _p_json; }
			set { SendPropertyChanging("_Json", value); _p_json = value; SendPropertyChanged("_Json"); }
		}

		[Column("FinishTime", typeof(System.Nullable<System.DateTime>), false)]
		[Parameter("@FinishTime", SqlDbType.DateTime, "FinishTime")]
		public virtual System.Nullable<System.DateTime> _FinishTime
		{
			get { return _p_finishtime; }
			set { SendPropertyChanging("_FinishTime", value); _p_finishtime = value; SendPropertyChanged("_FinishTime"); }
		}

		/// <summary>
		/// TaskState is declared with a length of 20 characters.
		/// </summary>
		[Column("TaskState", typeof(string), 20)]
		[Parameter("@TaskState", SqlDbType.NVarChar, 20, "TaskState")]
		public virtual string _TaskState
		{
			get { return _p_taskstate; }
			set { SendPropertyChanging("_TaskState", value); _p_taskstate = value; SendPropertyChanged("_TaskState"); }
		}

		/// <summary>
		/// TinyInt matches byte, so the stored range is 0 to 255.
		/// </summary>
		[Column("TypeGroup", typeof(System.Nullable<byte>), false)]
		[Parameter("@TypeGroup", SqlDbType.TinyInt, "TypeGroup")]
		public virtual System.Nullable<byte> _TypeGroup
		{
			get { return _p_typegroup; }
			set { SendPropertyChanging("_TypeGroup", value); _p_typegroup = value; SendPropertyChanged("_TypeGroup"); }
		}

		/// <summary>
		/// Returns the same name that the Table attribute on the class carries.
		/// </summary>
		public override string PhysicalTableName
		{
			get { return "BundleOperationsLog"; }
		}

        #endregion

		#region Служебные методы (не требуют настройки)
		/// <summary>
		/// Same direct field copy as in the base class. No notifications are raised, and a null
		/// source is ignored.
		/// </summary>
		protected virtual void InternalCopy(BundleOperationsLog existingobject)
		{
			if (existingobject == null)
				return;
			_p_id = existingobject._p_id;
			_p_userid = existingobject._p_userid;
			_p_countryid = existingobject._p_countryid;
			_p_type = existingobject._p_type;
			_p_timestamp = existingobject._p_timestamp;
			_p_json = existingobject._p_json;
			_p_finishtime = existingobject._p_finishtime;
			_p_taskstate = existingobject._p_taskstate;
			_p_typegroup = existingobject._p_typegroup;
		}

		/// <summary>
		/// Setter-based copy from any implementer of the interface, so listeners see nine
		/// changing/changed pairs. The typed Copy overload below reaches this method through an
		/// explicit cast.
		/// </summary>
		public virtual void Copy(IBundleOperationsLog existingobject)
		{
			if (existingobject == null)
				return;
			_ID = existingobject._ID;
			_UserID = existingobject._UserID;
			_CountryID = existingobject._CountryID;
			_Type = existingobject._Type;
			_Timestamp = existingobject._Timestamp;
			_Json = existingobject._Json;
			_FinishTime = existingobject._FinishTime;
			_TaskState = existingobject._TaskState;
			_TypeGroup = existingobject._TypeGroup;
		}

		public virtual bool IsEqual(IBundleOperationsLog existingobject)
		{
			if (existingobject == null)
				return false;
			if (_ID != existingobject._ID)
				return false;
			if (_UserID != existingobject._UserID)
				return false;
			if (_CountryID != existingobject._CountryID)
				return false;
			if (_Type != existingobject._Type)
				return false;
			if (_Timestamp != existingobject._Timestamp)
				return false;
			if (_Json != existingobject._Json)
				return false;
			if (_FinishTime != existingobject._FinishTime)
				return false;
			if (_TaskState != existingobject._TaskState)
				return false;
			if (_TypeGroup != existingobject._TypeGroup)
				return false;
			return true;
		}

		/// <summary>
		/// Reads by the mixed-case column names and assigns through the setters, so each field
		/// raises notifications. If GetRowValue hands back a boxed value of another type, such as
		/// an int for TypeGroup, the unboxing cast throws InvalidCastException.
		/// </summary>
		public override void ParseRow(DataRow row)
		{
			_ID     = (System.Nullable<System.Guid>)PersistentTable.GetRowValue(row, "ID");
			_UserID     = (System.Nullable<System.Guid>)PersistentTable.GetRowValue(row, "UserID");
			_CountryID     = (System.Nullable<System.Guid>)PersistentTable.GetRowValue(row, "CountryID");
			_Type     = (string)PersistentTable.GetRowValue(row, "Type");
			_Timestamp     = (System.Nullable<System.DateTime>)PersistentTable.GetRowValue(row, "Timestamp");
			_Json     = (string)PersistentTable.GetRowValue(row, "Json");
			_FinishTime     = (System.Nullable<System.DateTime>)PersistentTable.GetRowValue(row, "FinishTime");
			_TaskState     = (string)PersistentTable.GetRowValue(row, "TaskState");
			_TypeGroup     = (System.Nullable<byte>)PersistentTable.GetRowValue(row, "TypeGroup");
		}

		/// <summary>
		/// Fills the item argument, not this instance, using upper-case field names. The item must
		/// be a BundleOperationsLog, or the casts throw InvalidCastException.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			((BundleOperationsLog)item)._ID     = (System.Nullable<System.Guid>)reader.GetField("ID");
			((BundleOperationsLog)item)._UserID     = (System.Nullable<System.Guid>)reader.GetField("USERID");
			((BundleOperationsLog)item)._CountryID     = (System.Nullable<System.Guid>)reader.GetField("COUNTRYID");
			((BundleOperationsLog)item)._Type     = (string)reader.GetField("TYPE");
			((BundleOperationsLog)item)._Timestamp     = (System.Nullable<System.DateTime>)reader.GetField("TIMESTAMP");
			((BundleOperationsLog)item)._Json     = (string)reader.GetField("JSON");
			((BundleOperationsLog)item)._FinishTime     = (System.Nullable<System.DateTime>)reader.GetField("FINISHTIME");
			((BundleOperationsLog)item)._TaskState     = (string)reader.GetField("TASKSTATE");
			((BundleOperationsLog)item)._TypeGroup     = (System.Nullable<byte>)reader.GetField("TYPEGROUP");
		}

		/// <summary>
		/// BeforeToRow and AfterToRow bracket the nine writes. The same row that was passed in is
		/// returned after being modified in place.
		/// </summary>
		public override DataRow ToRow(DataRow row)
		{	
			BeforeToRow(row);
			PersistentTable.SetRowValue(row, "ID", _ID);
			PersistentTable.SetRowValue(row, "UserID", _UserID);
			PersistentTable.SetRowValue(row, "CountryID", _CountryID);
			PersistentTable.SetRowValue(row, "Type", _Type);
			PersistentTable.SetRowValue(row, "Timestamp", _Timestamp);
			PersistentTable.SetRowValue(row, "Json", _Json);
			PersistentTable.SetRowValue(row, "FinishTime", _FinishTime);
			PersistentTable.SetRowValue(row, "TaskState", _TaskState);
			PersistentTable.SetRowValue(row, "TypeGroup", _TypeGroup);
			AfterToRow(row);
			return row;
		}

		/// <summary>
		/// Replaces DataParams with a new dictionary on each call, so earlier parameter objects are
		/// no longer reachable through it. Each key equals a placeholder in DefaultInsertQuery and
		/// DefaultUpdateSetQuery.
		/// </summary>
		public override void BuildDataParams()
		{
			DataParams = new SqlParamDictionary();
            IDbDataParameter param;
			// SourceColumn ties the parameter to the matching DataRow column, which ADO.NET data
			// adapters use when they pull values from rows.
			param = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			param.SourceColumn = "ID";
			DataParams.Add("@ID", param);
			param = SqlFactory.CreateParam("@UserID", SqlDbType.UniqueIdentifier);
			param.SourceColumn = "UserID";
			DataParams.Add("@UserID", param);
			param = SqlFactory.CreateParam("@CountryID", SqlDbType.UniqueIdentifier);
			param.SourceColumn = "CountryID";
			DataParams.Add("@CountryID", param);
			param = SqlFactory.CreateParam("@Type", SqlDbType.NVarChar);
			param.SourceColumn = "Type";
			DataParams.Add("@Type", param);
			param = SqlFactory.CreateParam("@Timestamp", SqlDbType.DateTime);
			param.SourceColumn = "Timestamp";
			DataParams.Add("@Timestamp", param);
			param = SqlFactory.CreateParam("@Json", SqlDbType.NVarChar);
			param.SourceColumn = "Json";
			DataParams.Add("@Json", param);
			param = SqlFactory.CreateParam("@FinishTime", SqlDbType.DateTime);
			param.SourceColumn = "FinishTime";
			DataParams.Add("@FinishTime", param);
			param = SqlFactory.CreateParam("@TaskState", SqlDbType.NVarChar);
			param.SourceColumn = "TaskState";
			DataParams.Add("@TaskState", param);
			param = SqlFactory.CreateParam("@TypeGroup", SqlDbType.TinyInt);
			param.SourceColumn = "TypeGroup";
			DataParams.Add("@TypeGroup", param);
		}

		/// <summary>
		/// Copies the current property values into a list keyed the same way as the one
		/// BuildDataParams creates. Call it after changing the object and before the command runs,
		/// so the parameters hold current data.
		/// </summary>
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@ID", _ID);
			SetParameterValue(paramlist, "@UserID", _UserID);
			SetParameterValue(paramlist, "@CountryID", _CountryID);
			SetParameterValue(paramlist, "@Type", _Type);
			SetParameterValue(paramlist, "@Timestamp", _Timestamp);
			SetParameterValue(paramlist, "@Json", _Json);
			SetParameterValue(paramlist, "@FinishTime", _FinishTime);
			SetParameterValue(paramlist, "@TaskState", _TaskState);
			SetParameterValue(paramlist, "@TypeGroup", _TypeGroup);
		}
        #endregion

		/// <summary>
		/// InitializeObject runs before the field copy. The explicit cast selects the interface
		/// overload; without it, the call would resolve back to this method and recurse endlessly.
		/// </summary>
		public virtual void Copy(BundleOperationsLog existingobject)
		{
			InitializeObject(existingobject);
			Copy((IBundleOperationsLog)existingobject);
		}

		/// <summary>
		/// Because this has the static type BundleOperationsLog, objcopy.Copy(this) resolves to the
		/// typed overload, so the new object is also initialized from this one, not only
		/// field-copied.
		/// </summary>
		public virtual BundleOperationsLog Copy()
		{
			BundleOperationsLog objcopy = new BundleOperationsLog();
			objcopy.Copy(this);
			return objcopy;
		}

		/// <summary>
		/// Lets a subclass with a parameterless constructor get a copy of its own type. The copy
		/// holds only the nine base fields plus whatever InitializeObject transfers.
		/// </summary>
		public virtual T Copy<T>() where T: BundleOperationsLog, new()
		{
			T objcopy = new T();
			objcopy.Copy(this);
			return objcopy;
		}

        #region Методы для класса XmlSerializer
        /// <summary>
        /// Builds a new serializer for this exact type on each call; nothing is cached.
        /// </summary>
        private XmlSerializer GetXmlSerializer()
        {
            return new XmlSerializer(typeof(BundleOperationsLog));
        }
        #endregion

		#region Перекрытые методы базового класса PersistentObject
		/// <summary>
		/// Unlike Copy(BundleOperationsLog), this skips InitializeObject. A null argument casts to
		/// null and leaves the object unchanged, while a PersistentObject that does not implement
		/// IBundleOperationsLog throws InvalidCastException.
		/// </summary>
		public override void CopyDataFrom(PersistentObject existing)
		{
			Copy((IBundleOperationsLog)existing);
			return;
		}
				
        /// <summary>
        /// InitializeObject runs here and again inside Copy(BundleOperationsLog), because
        /// copy.Copy(this) selects that overload.
        /// </summary>
        public override PersistentObject GetCopy()
		{
			BundleOperationsLog copy = new BundleOperationsLog();
			copy.InitializeObject(this);
			copy.Copy(this);
			return copy;
		}

		/// <summary>
		/// A null argument yields false through the interface overload, while an object that does
		/// not implement IBundleOperationsLog throws InvalidCastException instead of returning
		/// false.
		/// </summary>
		public override bool IsEqual(PersistentObject copy)
		{
			return IsEqual((IBundleOperationsLog)copy);
		}
		#endregion

        #region Конструкторы

		/// <summary>
		/// The public parameterless constructor is required by the new() constraint on
		/// Copy&lt;T&gt;, by Copy and GetCopy, and by XmlSerializer.
		/// </summary>
		public BundleOperationsLog() { }

        #endregion
	}
	#endregion
}

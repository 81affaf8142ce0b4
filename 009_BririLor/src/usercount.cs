/*
 * Maps one row of the UserCount table to an object and back. Eight nullable or string properties
 * hold the values, and each setter raises change notifications around its assignment. Values come
 * in through ParseRow from a DataRow or ReadReader from a reader wrapper. They go out through
 * ToRow, or through BuildDataParams and UpdateDataParameters, which share the eight parameter
 * names used in the insert and update SQL text, so a dictionary built by the first can be filled
 * by the second. The Copy overloads, GetCopy and CopyDataFrom duplicate values between instances,
 * and IsEqual compares them field by field.
 */
using System;
using PersistentLib;
using System.Data;
using System.Data.SqlClient;

namespace BririLor
{
	/// <summary>
	/// The table name given here matches PhysicalTableName and the table named in both SQL strings,
	/// so a rename has to touch all three.
	/// </summary>
	[Serializable]
	[TableAttribute("UserCount")]
	public class UserCount:PersistentTable, IUserCount
	{
		/// <summary>
		/// Member names match the property names that the setters pass to SendPropertyChanging and
		/// SendPropertyChanged, not the database column names.
		/// </summary>
		public enum Fields {
			_ID,
			_DeviceID,
			_BranchID,
			_CountryID,
			_Timestamp,
			_Count,
			_Gender,
			_Age
		}

		/// <summary>
		/// Backing fields for the properties below; writing them directly, as InternalCopy does,
		/// skips the change notifications.
		/// </summary>
		protected System.Nullable<System.Guid> _p_id;
		protected System.Nullable<System.Guid> _p_deviceid;
		protected System.Nullable<System.Guid> _p_branchid;
		protected System.Nullable<System.Guid> _p_countryid;
		protected System.Nullable<System.DateTime> _p_timestamp;
		protected System.Nullable<int> _p_count;
		protected string _p_gender;
		protected string _p_age;
		
		/// <summary>
		/// Each property pairs a column name with a parameter named "@" plus that column, and that
		/// parameter name must match the one used in the SQL strings and in BuildDataParams.
		/// </summary>
		[ColumnAttribute("ID", typeof(System.Nullable<System.Guid>), false)]
		[ParameterAttribute("@ID", SqlDbType.UniqueIdentifier, "ID")]
		public virtual System.Nullable<System.Guid> _ID { 
			get { return this._p_id; } 
			set { 
				this.SendPropertyChanging( "_ID", value);
				this._p_id = value; 
				this.SendPropertyChanged( "_ID" );
			} 
		}
		
		[ColumnAttribute("DeviceID", typeof(System.Nullable<System.Guid>), false)]
		[ParameterAttribute("@DeviceID", SqlDbType.UniqueIdentifier, "DeviceID")]
		public virtual System.Nullable<System.Guid> _DeviceID { 
			get { return this._p_deviceid; } 
			set { 
				this.SendPropertyChanging( "_DeviceID", value);
				this._p_deviceid = value; 
				this.SendPropertyChanged( "_DeviceID" );
			} 
		}
		
		[ColumnAttribute("BranchID", typeof(System.Nullable<System.Guid>), false)]
		[ParameterAttribute("@BranchID", SqlDbType.UniqueIdentifier, "BranchID")]
		public virtual System.Nullable<System.Guid> _BranchID { 
			get { return this._p_branchid; } 
			set { 
				this.SendPropertyChanging( "_BranchID", value);
				this._p_branchid = value; 
				this.SendPropertyChanged( "_BranchID" );
			} 
		}
		
		[ColumnAttribute("CountryID", typeof(System.Nullable<System.Guid>), false)]
		[ParameterAttribute("@CountryID", SqlDbType.UniqueIdentifier, "CountryID")]
		public virtual System.Nullable<System.Guid> _CountryID { 
			get { return this._p_countryid; } 
			set { 
				this.SendPropertyChanging( "_CountryID", value);
				this._p_countryid = value; 
				this.SendPropertyChanged( "_CountryID" );
			} 
		}
		
		[ColumnAttribute("Timestamp", typeof(System.Nullable<System.DateTime>), false)]
		[ParameterAttribute("@Timestamp", SqlDbType.DateTime, "Timestamp")]
		public virtual System.Nullable<System.DateTime> _Timestamp { 
			get { return this._p_timestamp; } 
			set { 
				this.SendPropertyChanging( "_Timestamp", value);
				this._p_timestamp = value; 
				this.SendPropertyChanged( "_Timestamp" );
			} 
		}
		
		[ColumnAttribute("Count", typeof(System.Nullable<int>), false)]
		[ParameterAttribute("@Count", SqlDbType.Int, "Count")]
		public virtual System.Nullable<int> _Count { 
			get { return this._p_count; } 
			set { 
				this.SendPropertyChanging( "_Count", value);
				this._p_count = value; 
				this.SendPropertyChanged( "_Count" );
			} 
		}
		
		[ColumnAttribute("Gender", typeof(string), 50)]
		[ParameterAttribute("@Gender", SqlDbType.NVarChar, 50, "Gender")]
		public virtual string _Gender { 
			get { return this._p_gender; } 
			set { 
				this.SendPropertyChanging( "_Gender", value);
				this._p_gender = value; 
				this.SendPropertyChanged( "_Gender" );
			} 
		}
		
		[ColumnAttribute("Age", typeof(string), 50)]
		[ParameterAttribute("@Age", SqlDbType.NVarChar, 50, "Age")]
		public virtual string _Age { 
			get { return this._p_age; } 
			set { 
				this.SendPropertyChanging( "_Age", value);
				this._p_age = value; 
				this.SendPropertyChanged( "_Age" );
			} 
		}
		
		/// <summary>
		/// Returns the same literal as the table attribute on the class.
		/// </summary>
		public override string PhysicalTableName {
			get { return "UserCount"; }
		}
		
		/// <summary>
		/// Lists all eight columns, ID included, so an insert needs every parameter created by
		/// BuildDataParams, even those whose value is null.
		/// </summary>
		protected static string DefaultInsertQuery
			= "Insert into UserCount ( ID, DeviceID, BranchID, CountryID, Timestamp, Count, Gender, Age) Values ( @ID, @DeviceID, @BranchID, @CountryID, @Timestamp, @Count, @Gender, @Age )";
		public override string InsertCommandText {
			get { return DefaultInsertQuery; }
		}
		
		/// <summary>
		/// Holds only the assignment list of an update, with every column including ID set from its
		/// parameter.
		/// </summary>
		protected static string DefaultUpdateSetQuery
			= "ID = @ID, DeviceID = @DeviceID, BranchID = @BranchID, CountryID = @CountryID, Timestamp = @Timestamp, Count = @Count, Gender = @Gender, Age = @Age";
		public override string UpdateCommandSetText {
			get { return DefaultUpdateSetQuery; }
		}
		
		/// <summary>
		/// Copies raw field values with no notifications; a null source leaves this object
		/// unchanged.
		/// </summary>
		protected virtual void InternalCopy( UserCount existingobject )
		{
			if (existingobject == null) {
				return ;
			}
			
			this._p_id = existingobject._p_id;
			this._p_deviceid = existingobject._p_deviceid;
			this._p_branchid = existingobject._p_branchid;
			this._p_countryid = existingobject._p_countryid;
			this._p_timestamp = existingobject._p_timestamp;
			this._p_count = existingobject._p_count;
			this._p_gender = existingobject._p_gender;
			this._p_age = existingobject._p_age;
		}
		
		/// <summary>
		/// Goes through the setters, so one call raises eight changing/changed pairs; taking the
		/// interface lets it copy from any IUserCount implementation, and a null source changes
		/// nothing.
		/// </summary>
		public virtual void Copy( IUserCount existingobject )
		{
			if (existingobject == null) {
				return ;
			}
			
			this._ID = existingobject._ID;
			this._DeviceID = existingobject._DeviceID;
			this._BranchID = existingobject._BranchID;
			this._CountryID = existingobject._CountryID;
			this._Timestamp = existingobject._Timestamp;
			this._Count = existingobject._Count;
			this._Gender = existingobject._Gender;
			this._Age = existingobject._Age;
		}
		
		/// <summary>
		/// Returns true only when all eight values match, checked in declaration order, stopping at
		/// the first difference; a null argument gives false.
		/// </summary>
		public virtual bool IsEqual( IUserCount existingobject )
		{
			if (existingobject == null) {
				return false;
			}
			
			// Nullable values count as equal when both are null or both hold equal values; for
			// example, null against an empty Guid fails the first test, even though
			// GetValueOrDefault would give the empty Guid for both.
			if ( ( this._ID == null ) != ( existingobject._ID == null ) || 
				( this._ID != null && this._ID.GetValueOrDefault() != existingobject._ID.GetValueOrDefault() ) ) {
				   return false;
			}
			if ( ( this._DeviceID == null ) != ( existingobject._DeviceID == null ) || 
				( this._DeviceID != null && this._DeviceID.GetValueOrDefault() != existingobject._DeviceID.GetValueOrDefault() ) ) {
				   return false;
			}
			if ( ( this._BranchID == null ) != ( existingobject._BranchID == null ) || 
				( this._BranchID != null && this._BranchID.GetValueOrDefault() != existingobject._BranchID.GetValueOrDefault() ) ) {
				   return false;
			}
			if ( ( this._CountryID == null ) != ( existingobject._CountryID == null ) || 
				( this._CountryID != null && this._CountryID.GetValueOrDefault() != existingobject._CountryID.GetValueOrDefault() ) ) {
				   return false;
			}
			if ( ( this._Timestamp == null ) != ( existingobject._Timestamp == null ) || 
				( this._Timestamp != null && this._Timestamp.GetValueOrDefault() != existingobject._Timestamp.GetValueOrDefault() ) ) {
				   return false;
			}
			// The lifted != on int? follows the same rule, treating two nulls as equal and null
			// against 0 as different.
			if ( this._Count != existingobject._Count )
				return false;
			// String != compares contents ordinally and case-sensitively, so "Male" and "male"
			// differ, and two nulls are equal.
			if ( this._Gender != existingobject._Gender )
				return false;
			if ( this._Age != existingobject._Age )
				return false;
			return true;
		
		}
		
		/// <summary>
		/// Reads columns by their mixed-case names and assigns through the setters, so each field
		/// raises notifications; the casts throw if a column holds a value of another type.
		/// </summary>
		public override void ParseRow(DataRow row)
		{
			this._ID = (System.Nullable<System.Guid>)GetRowValue(row, "ID");
			this._DeviceID = (System.Nullable<System.Guid>)GetRowValue(row, "DeviceID");
			this._BranchID = (System.Nullable<System.Guid>)GetRowValue(row, "BranchID");
			this._CountryID = (System.Nullable<System.Guid>)GetRowValue(row, "CountryID");
			this._Timestamp = (System.Nullable<System.DateTime>)GetRowValue(row, "Timestamp");
			this._Count = (System.Nullable<int>)GetRowValue(row, "Count");
			this._Gender = (string)GetRowValue(row, "Gender");
			this._Age = (string)GetRowValue(row, "Age");
		}
		
		/// <summary>
		/// Writes into the item argument, not this object; an item that is not a UserCount throws
		/// InvalidCastException at the first cast.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			((UserCount)item)._ID = (System.Nullable<System.Guid>)reader.GetField("ID");
			((UserCount)item)._DeviceID = (System.Nullable<System.Guid>)reader.GetField("DEVICEID");
			((UserCount)item)._BranchID = (System.Nullable<System.Guid>)reader.GetField("BRANCHID");
			((UserCount)item)._CountryID = (System.Nullable<System.Guid>)reader.GetField("COUNTRYID");
			((UserCount)item)._Timestamp = (System.Nullable<System.DateTime>)reader.GetField("TIMESTAMP");
			((UserCount)item)._Count = (System.Nullable<int>)reader.GetField("COUNT");
			((UserCount)item)._Gender = (string)reader.GetField("GENDER");
			((UserCount)item)._Age = (string)reader.GetField("AGE");
		}
		
		/// <summary>
		/// Fills the row passed in and returns that same row rather than a new one.
		/// </summary>
		public override DataRow ToRow( DataRow row )
		{
			// BeforeToRow and AfterToRow bracket the eight writes, so anything they do sees the
			// row before and after all values are set.
			this.BeforeToRow(row);
			SetRowValue( row, "ID", this._ID);
			SetRowValue( row, "DeviceID", this._DeviceID);
			SetRowValue( row, "BranchID", this._BranchID);
			SetRowValue( row, "CountryID", this._CountryID);
			SetRowValue( row, "Timestamp", this._Timestamp);
			SetRowValue( row, "Count", this._Count);
			SetRowValue( row, "Gender", this._Gender);
			SetRowValue( row, "Age", this._Age);
			this.AfterToRow(row);
			return row;
		}
		
		/// <summary>
		/// Builds one parameter per column, keyed by the same names that appear in the insert and
		/// update SQL and in UpdateDataParameters.
		/// </summary>
		public override void BuildDataParams()
		{
			// Replaces any existing dictionary, so parameters added earlier are discarded on each
			// call.
			this.DataParams = new SqlParamDictionary();
			IDbDataParameter parameter;
			
			// SourceColumn ties each parameter to the DataRow column of the same name that ToRow
			// writes.
			parameter = this.SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			parameter.SourceColumn = "ID";
			this.DataParams.Add("@ID", parameter);
			
			parameter = this.SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
			parameter.SourceColumn = "DeviceID";
			this.DataParams.Add("@DeviceID", parameter);
			
			parameter = this.SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
			parameter.SourceColumn = "BranchID";
			this.DataParams.Add("@BranchID", parameter);
			
			parameter = this.SqlFactory.CreateParam("@CountryID", SqlDbType.UniqueIdentifier);
			parameter.SourceColumn = "CountryID";
			this.DataParams.Add("@CountryID", parameter);
			
			parameter = this.SqlFactory.CreateParam("@Timestamp", SqlDbType.DateTime);
			parameter.SourceColumn = "Timestamp";
			this.DataParams.Add("@Timestamp", parameter);
			
			parameter = this.SqlFactory.CreateParam("@Count", SqlDbType.Int);
			parameter.SourceColumn = "Count";
			this.DataParams.Add("@Count", parameter);
			
			parameter = this.SqlFactory.CreateParam("@Gender", SqlDbType.NVarChar);
			parameter.SourceColumn = "Gender";
			this.DataParams.Add("@Gender", parameter);
			
			parameter = this.SqlFactory.CreateParam("@Age", SqlDbType.NVarChar);
			parameter.SourceColumn = "Age";
			this.DataParams.Add("@Age", parameter);
		}
		
		/// <summary>
		/// Fills values into the dictionary it is given, looking each parameter up by the keys
		/// created in BuildDataParams.
		/// </summary>
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@ID", this._ID);
			SetParameterValue(paramlist, "@DeviceID", this._DeviceID);
			SetParameterValue(paramlist, "@BranchID", this._BranchID);
			SetParameterValue(paramlist, "@CountryID", this._CountryID);
			SetParameterValue(paramlist, "@Timestamp", this._Timestamp);
			SetParameterValue(paramlist, "@Count", this._Count);
			SetParameterValue(paramlist, "@Gender", this._Gender);
			SetParameterValue(paramlist, "@Age", this._Age);
		}
		
		/// <summary>
		/// Runs InitializeObject before copying the values, which the interface overload alone does
		/// not do.
		/// </summary>
		public virtual void Copy( UserCount existingobject )
		{
			this.InitializeObject((PersistentObject)existingobject);
			// The cast is needed: without it this call would bind to this same overload and
			// recurse until the stack overflows.
			this.Copy((IUserCount)existingobject);
		}
		
		/// <summary>
		/// Because this is a UserCount, c.Copy(this) binds to Copy(UserCount), so the new object
		/// gets InitializeObject as well as the eight values.
		/// </summary>
		public virtual UserCount Copy()
		{
			UserCount c = new UserCount();
			c.Copy(this);
			return c;
		}

		/// <summary>
		/// Creates an instance of T, which may be a subclass, but fills it only with the members
		/// that Copy(UserCount) sets.
		/// </summary>
		public virtual T Copy<T>() where T:UserCount,new()
		{
			T c = new T();
			c.Copy(this);
			return c;
		}
		/// <summary>
		/// Creates a new serializer for UserCount on every call, with no caching.
		/// </summary>
		private System.Xml.Serialization.XmlSerializer GetXmlSerializer()
		{
			return new System.Xml.Serialization.XmlSerializer(typeof(UserCount));
		}
		
		/// <summary>
		/// Copies only the eight values through the setters, without InitializeObject; a null
		/// argument is a no-op, and a non-IUserCount throws InvalidCastException.
		/// </summary>
		public override void CopyDataFrom(PersistentObject existing)
		{
			Copy( (IUserCount)existing );
		}
		
		/// <summary>
		/// Calls InitializeObject from this object, then Copy(this), which binds to the UserCount
		/// overload.
		/// </summary>
		public override PersistentObject GetCopy()
		{
			UserCount the_copy = new UserCount();
			the_copy.InitializeObject(this);
			the_copy.Copy( this );
			return the_copy;
		}
		
		/// <summary>
		/// A null argument reaches IsEqual(IUserCount) and yields false; an object that does not
		/// implement IUserCount throws InvalidCastException.
		/// </summary>
		public override bool IsEqual( PersistentObject copy )
		{
			return this.IsEqual( (IUserCount)copy );
		}
	}
}

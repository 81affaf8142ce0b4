/*
 * Maps one row of the StoreHours table to an object with five nullable columns, and moves those
 * values between the object and DataRows, data readers and SQL command parameters. Each property
 * setter wraps its assignment in change notifications from the base class. BuildDataParams creates
 * parameters whose names match the insert and update text, and UpdateDataParameters writes the
 * current values under those same keys. The Copy, IsEqual and GetCopy overloads let callers work
 * through IStoreHours or through the PersistentObject base type, and several of them call into one
 * another.
 */
using System;
using System.Data;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization.Json;
using PersistentLib;
namespace BririLor
{
	/// <summary>
	/// StoreHours is a Table Adapter class for the StoreHours table.
	/// </summary>
	/// 
	[PersistentLib.TableAttribute(PhysicalTableName="StoreHours")]
	[Serializable()]
	public class StoreHours: PersistentLib.PersistentTable, IStoreHours
	{
	// ============================================================================
	// Column definitions
	// ============================================================================
		public enum Fields
		{
			/// <summary>
			/// Ordinals follow column order, so _ID is 0 and _Version is 4.
			/// </summary>
			_ID,
			_Name,
			_CompanyID,
			_Schedule,
			_Version,
		}
	// ============================================================================
	// Properties
	// ============================================================================

		protected System.Nullable<System.Guid> _p_id=null;
		[PersistentLib.Column(Name="ID",  PropertyType=typeof(System.Nullable<System.Guid>), MaxLength=0)]
		[Parameter(Name="@ID", Column="ID", DataType=System.Data.SqlDbType.UniqueIdentifier)]
		public virtual System.Nullable<System.Guid> _ID
		{
			get { return _p_id; }			
			set 
			{
				// The changing notification gets the new value before the field is set, and the
				// changed notification comes after it, so a handler of the first can still read
				// the old value through the getter.
				SendPropertyChanging("_ID", value);
				_p_id = value;	
				SendPropertyChanged("_ID");
			}
		}

		protected string _p_name=null;
		/// <summary>
		/// MaxLength and Size are int.MaxValue rather than a column width.
		/// </summary>
		[PersistentLib.Column(Name="Name",  PropertyType=typeof(string), MaxLength=2147483647)]
		[Parameter(Name="@Name", Column="Name", DataType=System.Data.SqlDbType.NVarChar, Size=2147483647)]
		public virtual string _Name
		{
			get { return _p_name; }			
			set 
			{
				SendPropertyChanging("_Name", value);
				_p_name = value;	
				SendPropertyChanged("_Name");
			}
		}

		protected System.Nullable<System.Guid> _p_companyid=null;
		[PersistentLib.Column(Name="CompanyID",  PropertyType=typeof(System.Nullable<System.Guid>), MaxLength=0)]
		[Parameter(Name="@CompanyID", Column="CompanyID", DataType=System.Data.SqlDbType.UniqueIdentifier)]
		public virtual System.Nullable<System.Guid> _CompanyID
		{
			get { return _p_companyid; }			
			set 
			{
				SendPropertyChanging("_CompanyID", value);
				_p_companyid = value;	
				SendPropertyChanged("_CompanyID");
			}
		}

		protected string _p_schedule=null;
		[PersistentLib.Column(Name="Schedule",  PropertyType=typeof(string), MaxLength=2147483647)]
		[Parameter(Name="@Schedule", Column="Schedule", DataType=System.Data.SqlDbType.NVarChar, Size=2147483647)]
		public virtual string _Schedule
		{
			get { return _p_schedule; }			
			set 
			{
				SendPropertyChanging("_Schedule", value);
				_p_schedule = value;	
				SendPropertyChanged("_Schedule");
			}
		}

		/// <summary>
		/// Nothing in this class increments _Version; it is stored, copied and compared like the
		/// other columns.
		/// </summary>
		protected System.Nullable<int> _p_version=null;
		[PersistentLib.Column(Name="Version",  PropertyType=typeof(System.Nullable<int>), MaxLength=0)]
		[Parameter(Name="@Version", Column="Version", DataType=System.Data.SqlDbType.Int)]
		public virtual System.Nullable<int> _Version
		{
			get { return _p_version; }			
			set 
			{
				SendPropertyChanging("_Version", value);
				_p_version = value;	
				SendPropertyChanged("_Version");
			}
		}


	// ============================================================================
	// TableAdapter Constructor
	// ============================================================================
		public StoreHours()
			: base()
		{
		}
	// ============================================================================
	// Property Overrides
	// ============================================================================
		public override string PhysicalTableName
		{
			get
			{
				// Same name as the Table attribute on the class.
				return @"StoreHours";
			}
		}

		/// <summary>
		/// Column and parameter names here must match the keys that BuildDataParams adds and
		/// UpdateDataParameters fills.
		/// </summary>
		protected static string DefaultInsertQuery = @"Insert into StoreHours ( ID, Name, CompanyID, Schedule, Version) Values ( @ID, @Name, @CompanyID, @Schedule, @Version )";
		public override string InsertCommandText
		{
			get
			{
				return DefaultInsertQuery;
			}
		}

		/// <summary>
		/// Only the SET list is given, and it also assigns ID, so an update writes the key column
		/// along with the others.
		/// </summary>
		protected static string DefaultUpdateSetQuery = @"ID = @ID, Name = @Name, CompanyID = @CompanyID, Schedule = @Schedule, Version = @Version";
		public override string UpdateCommandSetText
		{
			get
			{
				return DefaultUpdateSetQuery;
			}
		}
	// ============================================================================
	// Copy function overrides
	// ============================================================================
		protected virtual void InternalCopy(StoreHours existingobject)
		{
			// A null source leaves this object unchanged.
			if (existingobject == null)
				return;
			// Writes the backing fields directly, so unlike Copy(IStoreHours) no change
			// notifications are raised.
			_p_id =  existingobject._p_id;
			_p_name =  existingobject._p_name;
			_p_companyid =  existingobject._p_companyid;
			_p_schedule =  existingobject._p_schedule;
			_p_version =  existingobject._p_version;
		}

		public virtual void Copy(IStoreHours existingobject)
		{
			if (existingobject == null)
				return;
			// Assigns through the setters, so each of the five properties raises its changing and
			// changed notifications even when the value is already the same.
			_ID = existingobject._ID;
			_Name = existingobject._Name;
			_CompanyID = existingobject._CompanyID;
			_Schedule = existingobject._Schedule;
			_Version = existingobject._Version;
		}

		public virtual bool IsEqual(IStoreHours existingobject)
		{
			if (existingobject == null)
				return false;
			// != on Guid? treats two nulls as equal and a null against a value as different, and
			// string != compares contents ordinally. The first differing column returns false
			// without checking the rest.
			if (_ID != existingobject._ID)
				return false;
			if (_Name != existingobject._Name)
				return false;
			if (_CompanyID != existingobject._CompanyID)
				return false;
			if (_Schedule != existingobject._Schedule)
				return false;
			if (_Version != existingobject._Version)
				return false;
			return true;
		}

		public override void ParseRow(System.Data.DataRow row)
		{
			// Each cast needs GetRowValue to return null or a boxed value of exactly that type; a
			// boxed long for Version, for example, would throw InvalidCastException.
			this._ID = (System.Nullable<System.Guid>)GetRowValue(row, "ID");
			this._Name = (string)GetRowValue(row, "Name");
			this._CompanyID = (System.Nullable<System.Guid>)GetRowValue(row, "CompanyID");
			this._Schedule = (string)GetRowValue(row, "Schedule");
			this._Version = (System.Nullable<int>)GetRowValue(row, "Version");
		}

		/// <summary>
		/// Fills the item passed in, not this instance; item must be a StoreHours or the cast
		/// throws.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			((StoreHours)item)._ID = (System.Nullable<System.Guid>)reader.GetField("ID");
			((StoreHours)item)._Name = (string)reader.GetField("NAME");
			((StoreHours)item)._CompanyID = (System.Nullable<System.Guid>)reader.GetField("COMPANYID");
			((StoreHours)item)._Schedule = (string)reader.GetField("SCHEDULE");
			((StoreHours)item)._Version = (System.Nullable<int>)reader.GetField("VERSION");
		}

		public override DataRow ToRow(DataRow row)
		{
			// BeforeToRow runs before any column is written and AfterToRow after all five, and the
			// same row instance is returned to the caller.
			base.BeforeToRow(row);
			SetRowValue(row, "ID", _ID);
			SetRowValue(row, "Name", _Name);
			SetRowValue(row, "CompanyID", _CompanyID);
			SetRowValue(row, "Schedule", _Schedule);
			SetRowValue(row, "Version", _Version);
			base.AfterToRow(row);
			return row;
		}

		public override void BuildDataParams()
		{
			// Replaces any earlier dictionary, so parameters built before this call are no longer
			// in DataParams.
			this.DataParams = new SqlParamDictionary(); 
            IDbDataParameter param;
            param = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            // SourceColumn ties the parameter to the DataRow column of the same name.
            param.SourceColumn = "ID";
            DataParams.Add("@ID", param);
            param = SqlFactory.CreateParam("@Name", SqlDbType.NVarChar);
            param.SourceColumn = "Name";
            DataParams.Add("@Name", param);
            param = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            param.SourceColumn = "CompanyID";
            DataParams.Add("@CompanyID", param);
            param = SqlFactory.CreateParam("@Schedule", SqlDbType.NVarChar);
            param.SourceColumn = "Schedule";
            DataParams.Add("@Schedule", param);
            param = SqlFactory.CreateParam("@Version", SqlDbType.Int);
            param.SourceColumn = "Version";
            DataParams.Add("@Version", param);
		}

		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			// Writes current property values into the given dictionary under the keys that
			// BuildDataParams creates.
			SetParameterValue(paramlist, "@ID", this._ID);
			SetParameterValue(paramlist, "@Name", this._Name);
			SetParameterValue(paramlist, "@CompanyID", this._CompanyID);
			SetParameterValue(paramlist, "@Schedule", this._Schedule);
			SetParameterValue(paramlist, "@Version", this._Version);
		}
	// ============================================================================
	// XML Snapshot functions overrides
	// ============================================================================
		public virtual void Copy(StoreHours existingobject)
		{
			// InitializeObject runs first, then the cast selects the Copy(IStoreHours) overload;
			// without the cast this call would bind to Copy(StoreHours) itself and recurse without
			// end.
			base.InitializeObject(existingobject);
			this.Copy((IStoreHours) existingobject);
		}

		public virtual StoreHours Copy()
		{
			// item.Copy(this) binds to Copy(StoreHours), so the clone gets InitializeObject as
			// well as the five values.
			StoreHours item = new StoreHours();
			item.Copy(this);
			return item;
		}

		public virtual T Copy<T>() where T: StoreHours, new()
		{
			// Builds the type given as T; because Copy(StoreHours) is virtual, a T that overrides
			// it runs its own version.
			T item = new T();
			item.Copy(this);
			return item;
		}

		private System.Xml.Serialization.XmlSerializer GetXmlSerializer()
		{
			return new System.Xml.Serialization.XmlSerializer(typeof(StoreHours));
		}
	// ============================================================================
	// Methods to support downcasting
	// ============================================================================
		public override void CopyDataFrom(PersistentObject existing)
		{
			// A null argument passes the cast and Copy returns without change; an object that is
			// not IStoreHours throws InvalidCastException.
			this.Copy((IStoreHours) existing);
		}

		public override PersistentObject GetCopy()
		{
			StoreHours newinstance = new StoreHours();
			// The Copy(this) call below binds to Copy(StoreHours), which calls InitializeObject
			// again before copying the values.
			newinstance.InitializeObject(this);
			newinstance.Copy(this);
			return newinstance;
		}

		public override bool IsEqual(PersistentObject copy)
		{
			// A null copy yields false through IsEqual(IStoreHours); an object that is not
			// IStoreHours throws on the cast.
			return this.IsEqual((IStoreHours) copy);
		}
	}
}

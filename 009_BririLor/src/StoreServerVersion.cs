/*
 * Maps one row of the StoreServerVersion table to six nullable properties that call change
 * notifications on every store. The Column and Parameter attributes, the insert and update SQL
 * text and the parameter dictionary all name the same six columns. A column that is added or
 * renamed must therefore change in every one of them, and in ParseRow, ReadReader, ToRow and
 * UpdateDataParameters too. Data comes in from a DataRow or a reader and goes out to a DataRow or
 * to the parameters the SQL text refers to. The Copy, GetCopy and IsEqual members duplicate or
 * compare the six values between instances.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;

using BririLor;
using PersistentLib;

namespace BririLor 
{
	#region StoreServerVersion

	[Serializable()]
	[Table("StoreServerVersion")]
	public class StoreServerVersion : PersistentTable, IStoreServerVersion
	{
		protected Guid? _p_id;
		[Column("ID", typeof(Guid?), false)]
		[Parameter("@ID", SqlDbType.UniqueIdentifier, "ID")]
		public virtual Guid? _ID { get { return _p_id; } set { { SendPropertyChanging("_ID", value); _p_id = value; SendPropertyChanged("_ID"); } } }
		protected int? _p_code;
		[Column("Code", typeof(int?), false)]
		[Parameter("@Code", SqlDbType.Int, "Code")]
		public virtual int? _Code { get { return _p_code; } set { { SendPropertyChanging("_Code", value); _p_code = value; SendPropertyChanged("_Code"); } } }
		protected string _p_version;
		[Column("Version", typeof(string), 50)]
		[Parameter("@Version", SqlDbType.NVarChar, 50, "Version")]
		public virtual string _Version { get { return _p_version; } set { { SendPropertyChanging("_Version", value); _p_version = value; SendPropertyChanged("_Version"); } } }
		protected string _p_path;
		[Column("Path", typeof(string), 2147483647)]
		[Parameter("@Path", SqlDbType.NVarChar, 2147483647, "Path")]
		public virtual string _Path { get { return _p_path; } set { { SendPropertyChanging("_Path", value); _p_path = value; SendPropertyChanged("_Path"); } } }
		protected DateTime? _p_timestamp;
		[Column("Timestamp", typeof(DateTime?), false)]
		[Parameter("@Timestamp", SqlDbType.DateTime, "Timestamp")]
		public virtual DateTime? _Timestamp { get { return _p_timestamp; } set { { SendPropertyChanging("_Timestamp", value); _p_timestamp = value; SendPropertyChanged("_Timestamp"); } } }
		protected string _p_comment;
		[Column("Comment", typeof(string), 2147483647)]
		[Parameter("@Comment", SqlDbType.NVarChar, 2147483647, "Comment")]
		public virtual string _Comment { get { return _p_comment; } set { { SendPropertyChanging("_Comment", value); _p_comment = value; SendPropertyChanged("_Comment"); } } }
		#region SQL 
		/// <summary>
		/// The column list and the Values list share one order. The @ names must match the keys
		/// built in BuildDataParams and filled in UpdateDataParameters. Because the field is
		/// static, one string serves every instance, and InsertCommandText returns it unchanged.
		/// </summary>
		protected static string DefaultInsertQuery = "Insert into StoreServerVersion ( ID, Code, Version, Path, Timestamp, Comment) Values ( @ID, @Code, @Version, @Path, @Timestamp, @Comment )";
		/// <summary>
		/// Holds only the assignment list, with no WHERE clause, and it assigns ID as well as the
		/// other five columns.
		/// </summary>
		protected static string DefaultUpdateSetQuery = "ID = @ID, Code = @Code, Version = @Version, Path = @Path, Timestamp = @Timestamp, Comment = @Comment";
		public override string PhysicalTableName {  get { return "StoreServerVersion"; } }
		public override string InsertCommandText {  get { return DefaultInsertQuery;}  }
		public override string UpdateCommandSetText { get { return DefaultUpdateSetQuery; } }
		#endregion SQL
		/// <summary>
		/// _ID is 0 through _Comment at 5, in the same order as the properties.
		/// </summary>
		public enum Fields
		{
			_ID,
			_Code,
			_Version,
			_Path,
			_Timestamp,
			_Comment,
		}
		#region Data Functions

		/// <summary>
		/// Copies fields directly and skips the setters, so no notification methods are called. A
		/// null source leaves this instance unchanged.
		/// </summary>
		protected virtual void InternalCopy(StoreServerVersion existingobject)
		{
			if(existingobject == null)
				return;
			this._p_id = existingobject._p_id;
			this._p_code = existingobject._p_code;
			this._p_version = existingobject._p_version;
			this._p_path = existingobject._p_path;
			this._p_timestamp = existingobject._p_timestamp;
			this._p_comment = existingobject._p_comment;
		} 

		/// <summary>
		/// Assigns through the setters in the order declared, and each setter makes both
		/// notification calls. A null source returns at once. Unlike Copy(StoreServerVersion), this
		/// overload does not call InitializeObject.
		/// </summary>
		public virtual void Copy(IStoreServerVersion existingobject)
		{
			if(existingobject == null)
				return;
			this._ID = existingobject._ID;
			this._Code = existingobject._Code;
			this._Version = existingobject._Version;
			this._Path = existingobject._Path;
			this._Timestamp = existingobject._Timestamp;
			this._Comment = existingobject._Comment;
		}

		/// <summary>
		/// Returns false on null and at the first mismatch. _Code uses the lifted int? comparison,
		/// and the strings compare ordinally, so "1.0" and "1.00" differ.
		/// </summary>
		public virtual bool IsEqual(IStoreServerVersion existingobject)
		{
			if(existingobject == null) 
				return false;
			if((_ID != existingobject._ID) && ((_ID == null) || (existingobject._ID == null) || (_ID.GetValueOrDefault() != existingobject._ID.GetValueOrDefault()))) 
				return false;
			if(_Code != existingobject._Code) 
				return false;
			if(_Version != existingobject._Version) 
				return false;
			if(_Path != existingobject._Path) 
				return false;
			if((_Timestamp != existingobject._Timestamp) && ((_Timestamp == null) || (existingobject._Timestamp == null) || (_Timestamp.GetValueOrDefault() != existingobject._Timestamp.GetValueOrDefault()))) 
				return false;
			if(_Comment != existingobject._Comment) 
				return false;
			return true;
		}

		 /// <summary>
		 /// Reads each column by the mixed-case names used in the attributes and assigns through
		 /// the setters, so every field makes both notification calls. Each object value is cast to
		 /// the property type, so a non-null value of another type throws InvalidCastException.
		 /// </summary>
		 public override void ParseRow(DataRow row)
		{
			_ID = (Guid?) PersistentObject.GetRowValue(row,"ID");
			_Code = (int?) PersistentObject.GetRowValue(row,"Code");
			_Version = (string) PersistentObject.GetRowValue(row,"Version");
			_Path = (string) PersistentObject.GetRowValue(row,"Path");
			_Timestamp = (DateTime?) PersistentObject.GetRowValue(row,"Timestamp");
			_Comment = (string) PersistentObject.GetRowValue(row,"Comment");
		}

		 /// <summary>
		 /// Fills the passed item rather than this instance, and casts it to StoreServerVersion for
		 /// every assignment, so an item of another type throws InvalidCastException at the first
		 /// line. The field names here are upper case except ID, unlike the mixed-case names
		 /// ParseRow uses.
		 /// </summary>
		 public override void ReadReader(PersistentObject item,ReaderWrapper reader)
		{
		    ((StoreServerVersion) item) ._ID = (Guid?) reader.GetField( "ID" );
		    ((StoreServerVersion) item) ._Code = (int?) reader.GetField( "CODE" );
		    ((StoreServerVersion) item) ._Version = (string) reader.GetField( "VERSION" );
		    ((StoreServerVersion) item) ._Path = (string) reader.GetField( "PATH" );
		    ((StoreServerVersion) item) ._Timestamp = (DateTime?) reader.GetField( "TIMESTAMP" );
		    ((StoreServerVersion) item) ._Comment = (string) reader.GetField( "COMMENT" );
		}

		public override DataRow ToRow(DataRow row)
		{
            // BeforeToRow runs before any column is written and AfterToRow runs after all six, so
            // the hooks see the row before and after this object's values are written. The same
            // row instance that was passed in is returned.
            this.BeforeToRow(row);
			PersistentObject.SetRowValue(row,"ID", _ID);
			PersistentObject.SetRowValue(row,"Code", _Code);
			PersistentObject.SetRowValue(row,"Version", _Version);
			PersistentObject.SetRowValue(row,"Path", _Path);
			PersistentObject.SetRowValue(row,"Timestamp", _Timestamp);
			PersistentObject.SetRowValue(row,"Comment", _Comment);
            this.AfterToRow(row);
			return row;
		}

		 public override void BuildDataParams()
		{
			// Each call replaces DataParams with a new dictionary, dropping any earlier parameters
			// and their values.
			DataParams = new SqlParamDictionary();
			// One variable is reused. Each Add stores the object that was just created, so the six
			// entries stay distinct.
			IDbDataParameter param;
			param = SqlFactory.CreateParam("@ID",SqlDbType.UniqueIdentifier);
			// SourceColumn ties the parameter to the DataRow column of the same name, which is one
			// of the names ToRow writes.
			param.SourceColumn = "ID";
			DataParams.Add("@ID",param);
			param = SqlFactory.CreateParam("@Code",SqlDbType.Int);
			param.SourceColumn = "Code";
			DataParams.Add("@Code",param);
			param = SqlFactory.CreateParam("@Version",SqlDbType.NVarChar);
			param.SourceColumn = "Version";
			DataParams.Add("@Version",param);
			param = SqlFactory.CreateParam("@Path",SqlDbType.NVarChar);
			param.SourceColumn = "Path";
			DataParams.Add("@Path",param);
			param = SqlFactory.CreateParam("@Timestamp",SqlDbType.DateTime);
			param.SourceColumn = "Timestamp";
			DataParams.Add("@Timestamp",param);
			param = SqlFactory.CreateParam("@Comment",SqlDbType.NVarChar);
			param.SourceColumn = "Comment";
			DataParams.Add("@Comment",param);
		}

		 public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			// The keys must match those added in BuildDataParams. The values written are the
			// current property values, so call this only after the properties hold their final
			// values.
			PersistentObject.SetParameterValue(paramlist,"@ID", _ID);
			PersistentObject.SetParameterValue(paramlist,"@Code", _Code);
			PersistentObject.SetParameterValue(paramlist,"@Version", _Version);
			PersistentObject.SetParameterValue(paramlist,"@Path", _Path);
			PersistentObject.SetParameterValue(paramlist,"@Timestamp", _Timestamp);
			PersistentObject.SetParameterValue(paramlist,"@Comment", _Comment);
		}

		public virtual void Copy(StoreServerVersion existingobject)
		{
            // InitializeObject runs first, then the six values are copied through the setters.
            this.InitializeObject(existingobject);
			Copy((IStoreServerVersion) existingobject);
		}

		public virtual StoreServerVersion Copy()
		{
			StoreServerVersion newclass = new StoreServerVersion();
			// Because this is a StoreServerVersion, the call binds to Copy(StoreServerVersion),
			// and InitializeObject runs as part of the copy.
			newclass.Copy(this);
			return newclass;
		}

		 public virtual T Copy<T>() where T: StoreServerVersion, new()
		{
			// The new() constraint lets a subclass instance be built. The Copy call again binds to
			// the StoreServerVersion overload, so the new T gets InitializeObject plus the six
			// values.
			T newclass = new T();
			newclass.Copy(this);
			return newclass;
		}

		private System.Xml.Serialization.XmlSerializer GetXmlSerializer()
		{
			// A new XmlSerializer for this type is built on every call, and nothing is cached.
			System.Xml.Serialization.XmlSerializer x = new System.Xml.Serialization.XmlSerializer(typeof(StoreServerVersion));
			return x;
		}

		 public override void CopyDataFrom(PersistentObject existing)
		{
			// Casts to the interface, so a null argument passes the cast and Copy returns without
			// change. An object that does not implement IStoreServerVersion throws
			// InvalidCastException. InitializeObject is not called here.
			Copy((IStoreServerVersion) existing);
		}

		 public override PersistentObject GetCopy()
		{
			// Builds a new StoreServerVersion holding the same six values and returns it as the
			// PersistentObject type this override requires.
			StoreServerVersion newclass = new StoreServerVersion();
			newclass.InitializeObject(this);
			newclass.Copy(this);
			return newclass;
		}

		 public override bool IsEqual(PersistentObject copy)
		{
			// A null argument reaches IsEqual(IStoreServerVersion) and returns false. A
			// PersistentObject that does not implement IStoreServerVersion throws
			// InvalidCastException at the cast.
			return IsEqual((IStoreServerVersion) copy);
		}

		#endregion
	}
	#endregion StoreServerVersion

}

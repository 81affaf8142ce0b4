/*
 * Maps a Media record onto the Media table. The Table, Column and Parameter attributes describe
 * its columns and SQL parameters, and the PersistentTable overrides supply the table name, the
 * insert text and the update SET text. Values come in through ParseRow from a DataRow or
 * ReadReader from a ReaderWrapper. They go out through ToRow into a DataRow, or through
 * BuildDataParams, which creates the parameter set, and UpdateDataParameters, which fills a set
 * keyed the same way. Column and parameter names are string literals in each of these paths, so
 * they must stay in step. The Copy overloads, GetCopy and CopyDataFrom differ in whether
 * InitializeObject also runs.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using System.IO;
using PersistentLib;
namespace BririLor
{
	[Serializable]
	[Table("Media")]
	public class Media : PersistentTable, IMedia
	{
		/// <summary>
		/// Media derives from PersistentTable, not Media_Base, so it declares its own copy of this
		/// field layout.
		/// </summary>
		protected System.Nullable<Guid> _p_id;
		protected string _p_type;
		protected string _p_name;
		protected System.Nullable<Guid> _p_countryid;
		protected byte[] _p_data;
		protected System.Nullable<Guid> _p_deviceid;
		protected System.Nullable<Guid> _p_companyid;
		protected System.Nullable<Int32> _p_no;
		protected string _p_path;
		protected string _p_hash;

		#region SQL Command Text Queries
		/// <summary>
		/// The parameter names in VALUES must match the keys that BuildDataParams adds and
		/// UpdateDataParameters fills, one for each of the ten columns.
		/// </summary>
		protected static string DefaultInsertQuery = @"Insert into Media ( ID, Type, Name, CountryID, Data, DeviceID, CompanyID, No, Path, Hash) Values ( @ID, @Type, @Name, @CountryID, @Data, @DeviceID, @CompanyID, @No, @Path, @Hash )";
		/// <summary>
		/// Holds only the column assignments for an update, with no UPDATE keyword, table name or
		/// WHERE clause. ID is among the columns it sets.
		/// </summary>
		protected static string DefaultUpdateSetQuery = @"ID = @ID, Type = @Type, Name = @Name, CountryID = @CountryID, Data = @Data, DeviceID = @DeviceID, CompanyID = @CompanyID, No = @No, Path = @Path, Hash = @Hash";
		#endregion
		#region Public Properties
		/// <summary>
		/// Each property's attributes repeat its column name, .NET type, SQL type and, for strings,
		/// a length. The same names recur as literals in ParseRow, ReadReader, ToRow and the
		/// parameter methods, so renaming a column means changing all of them.
		/// </summary>
		[Column("ID", typeof(System.Nullable<Guid>), false)]
		[Parameter("@ID", SqlDbType.UniqueIdentifier, "ID")]
		public virtual System.Nullable<Guid> _ID
		{
			get {return _p_id;}
			set{ SendPropertyChanging("_ID", value); _p_id = value; SendPropertyChanged("_ID");}
		}
		[Column("Type", typeof(string), 100)]
		[Parameter("@Type", SqlDbType.NVarChar, 100, "Type")]
		public virtual string _Type
		{
			get {return _p_type;}
			set{ SendPropertyChanging("_Type", value); _p_type = value; SendPropertyChanged("_Type");}
		}
		[Column("Name", typeof(string), 400)]
		[Parameter("@Name", SqlDbType.NVarChar, 400, "Name")]
		public virtual string _Name
		{
			get {return _p_name;}
			set{ SendPropertyChanging("_Name", value); _p_name = value; SendPropertyChanged("_Name");}
		}
		[Column("CountryID", typeof(System.Nullable<Guid>), false)]
		[Parameter("@CountryID", SqlDbType.UniqueIdentifier, "CountryID")]
		public virtual System.Nullable<Guid> _CountryID
		{
			get {return _p_countryid;}
			set{ SendPropertyChanging("_CountryID", value); _p_countryid = value; SendPropertyChanged("_CountryID");}
		}
		/// <summary>
		/// Data is sent as VarBinary. The setter keeps the array reference it is given, as in
		/// Media_Base.
		/// </summary>
		[Column("Data", typeof(byte[]), false)]
		[Parameter("@Data", SqlDbType.VarBinary, "Data")]
		public virtual byte[] _Data
		{
			get {return _p_data;}
			set{ SendPropertyChanging("_Data", value); _p_data = value; SendPropertyChanged("_Data");}
		}
		[Column("DeviceID", typeof(System.Nullable<Guid>), false)]
		[Parameter("@DeviceID", SqlDbType.UniqueIdentifier, "DeviceID")]
		public virtual System.Nullable<Guid> _DeviceID
		{
			get {return _p_deviceid;}
			set{ SendPropertyChanging("_DeviceID", value); _p_deviceid = value; SendPropertyChanged("_DeviceID");}
		}
		[Column("CompanyID", typeof(System.Nullable<Guid>), false)]
		[Parameter("@CompanyID", SqlDbType.UniqueIdentifier, "CompanyID")]
		public virtual System.Nullable<Guid> _CompanyID
		{
			get {return _p_companyid;}
			set{ SendPropertyChanging("_CompanyID", value); _p_companyid = value; SendPropertyChanged("_CompanyID");}
		}
		[Column("No", typeof(System.Nullable<Int32>), false)]
		[Parameter("@No", SqlDbType.Int, "No")]
		public virtual System.Nullable<Int32> _No
		{
			get {return _p_no;}
			set{ SendPropertyChanging("_No", value); _p_no = value; SendPropertyChanged("_No");}
		}
		/// <summary>
		/// Path and Hash declare a length of 2147483647, which is Int32.MaxValue, where Type and
		/// Name declare 100 and 400.
		/// </summary>
		[Column("Path", typeof(string), 2147483647)]
		[Parameter("@Path", SqlDbType.NVarChar, 2147483647, "Path")]
		public virtual string _Path
		{
			get {return _p_path;}
			set{ SendPropertyChanging("_Path", value); _p_path = value; SendPropertyChanged("_Path");}
		}
		[Column("Hash", typeof(string), 2147483647)]
		[Parameter("@Hash", SqlDbType.NVarChar, 2147483647, "Hash")]
		public virtual string _Hash
		{
			get {return _p_hash;}
			set{ SendPropertyChanging("_Hash", value); _p_hash = value; SendPropertyChanged("_Hash");}
		}
		#endregion
		#region SQL Command Text String If Available
		/// <summary>
		/// Returns the same name the Table attribute gives the class; keep the two in step.
		/// </summary>
		public override string PhysicalTableName
		{
			get
			{
				return "Media";
			}
		}
		public override string InsertCommandText
		{
			get
			{
				return DefaultInsertQuery;
			}
		}
		public override string UpdateCommandSetText
		{
			get
			{
				return DefaultUpdateSetQuery;
			}
		}
		#endregion
		#region Protected Members
		/// <summary>
		/// Field-level copy without notifications, as in Media_Base. It takes a Media rather than
		/// an IMedia because it reads the protected fields directly.
		/// </summary>
		protected virtual void InternalCopy(Media existingobject)
		{
			if (existingobject == null) return;
			_p_id = existingobject._p_id;
			_p_type = existingobject._p_type;
			_p_name = existingobject._p_name;
			_p_countryid = existingobject._p_countryid;
			_p_data = existingobject._p_data;
			_p_deviceid = existingobject._p_deviceid;
			_p_companyid = existingobject._p_companyid;
			_p_no = existingobject._p_no;
			_p_path = existingobject._p_path;
			_p_hash = existingobject._p_hash;
		}
		#endregion
		/// <summary>
		/// Copies only the ten IMedia values, through the setters so each raises its notifications.
		/// A null source changes nothing.
		/// </summary>
		public virtual void Copy(IMedia existingobject)
		{
			if (existingobject == null) return;
			_ID = existingobject._ID;
			_Type = existingobject._Type;
			_Name = existingobject._Name;
			_CountryID = existingobject._CountryID;
			_Data = existingobject._Data;
			_DeviceID = existingobject._DeviceID;
			_CompanyID = existingobject._CompanyID;
			_No = existingobject._No;
			_Path = existingobject._Path;
			_Hash = existingobject._Hash;
		}

		/// <summary>
		/// Two null nullable values count as equal, strings compare by content, and a null argument
		/// gives false.
		/// </summary>
		public virtual bool IsEqual(IMedia existingobject)
		{
			if (existingobject == null) return false;
			if (_ID != existingobject._ID) return false;
			if (_Type != existingobject._Type) return false;
			if (_Name != existingobject._Name) return false;
			if (_CountryID != existingobject._CountryID) return false;
			if (_Data != existingobject._Data) return false;
			if (_DeviceID != existingobject._DeviceID) return false;
			if (_CompanyID != existingobject._CompanyID) return false;
			if (_No != existingobject._No) return false;
			if (_Path != existingobject._Path) return false;
			if (_Hash != existingobject._Hash) return false;
			return true;
		}
		#region ParseRow
		/// <summary>
		/// Each cast unboxes the object GetRowValue returns, so that object must be null or exactly
		/// the declared type. For example, a boxed Int64 for No throws InvalidCastException.
		/// </summary>
		public override void ParseRow(DataRow row)
		{
			_ID = (System.Nullable<Guid>)GetRowValue(row, "ID");
			_Type = (string)GetRowValue(row, "Type");
			_Name = (string)GetRowValue(row, "Name");
			_CountryID = (System.Nullable<Guid>)GetRowValue(row, "CountryID");
			_Data = (byte[])GetRowValue(row, "Data");
			_DeviceID = (System.Nullable<Guid>)GetRowValue(row, "DeviceID");
			_CompanyID = (System.Nullable<Guid>)GetRowValue(row, "CompanyID");
			_No = (Nullable<Int32>)GetRowValue(row, "No");
			_Path = (string)GetRowValue(row, "Path");
			_Hash = (string)GetRowValue(row, "Hash");
		}
		#endregion
		#region Read Reader
		/// <summary>
		/// Fills item rather than this, and item must be a Media or the first cast throws
		/// InvalidCastException. Field names are passed in upper case here, where ParseRow uses the
		/// mixed-case column names.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			((Media)item)._ID = (System.Nullable<Guid>)reader.GetField("ID");
			((Media)item)._Type = (string)reader.GetField("TYPE");
			((Media)item)._Name = (string)reader.GetField("NAME");
			((Media)item)._CountryID = (System.Nullable<Guid>)reader.GetField("COUNTRYID");
			((Media)item)._Data = (byte[])reader.GetField("DATA");
			((Media)item)._DeviceID = (System.Nullable<Guid>)reader.GetField("DEVICEID");
			((Media)item)._CompanyID = (System.Nullable<Guid>)reader.GetField("COMPANYID");
			((Media)item)._No = (Nullable<Int32>)reader.GetField("NO");
			((Media)item)._Path = (string)reader.GetField("PATH");
			((Media)item)._Hash = (string)reader.GetField("HASH");
		}
		#endregion
		#region ToDataRow

		/// <summary>
		/// BeforeToRow runs before any column is set and AfterToRow after all ten. The row passed
		/// in is changed in place and then returned.
		/// </summary>
		public override System.Data.DataRow ToRow(System.Data.DataRow row)
		{
			base.BeforeToRow(row);
			SetRowValue(row, "ID", _ID);
			SetRowValue(row, "Type", _Type);
			SetRowValue(row, "Name", _Name);
			SetRowValue(row, "CountryID", _CountryID);
			SetRowValue(row, "Data", _Data);
			SetRowValue(row, "DeviceID", _DeviceID);
			SetRowValue(row, "CompanyID", _CompanyID);
			SetRowValue(row, "No", _No);
			SetRowValue(row, "Path", _Path);
			SetRowValue(row, "Hash", _Hash);
			AfterToRow(row);
			return (row);
		}
		#endregion
		#region BuildDataParams

		/// <summary>
		/// Replaces DataParams with a new dictionary on each call, so earlier parameters and their
		/// values are dropped. Each parameter is keyed by the name used in the query text and tied
		/// to its column through SourceColumn. Only the name, SQL type and source column are set
		/// here.
		/// </summary>
		public override void BuildDataParams()
		{
			DataParams = new SqlParamDictionary();
			IDbDataParameter param;
			param = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			param.SourceColumn = "ID";
			this.DataParams.Add("@ID", param);
			param = SqlFactory.CreateParam("@Type", SqlDbType.NVarChar);
			param.SourceColumn = "Type";
			this.DataParams.Add("@Type", param);
			param = SqlFactory.CreateParam("@Name", SqlDbType.NVarChar);
			param.SourceColumn = "Name";
			this.DataParams.Add("@Name", param);
			param = SqlFactory.CreateParam("@CountryID", SqlDbType.UniqueIdentifier);
			param.SourceColumn = "CountryID";
			this.DataParams.Add("@CountryID", param);
			param = SqlFactory.CreateParam("@Data", SqlDbType.VarBinary);
			param.SourceColumn = "Data";
			this.DataParams.Add("@Data", param);
			param = SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
			param.SourceColumn = "DeviceID";
			this.DataParams.Add("@DeviceID", param);
			param = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
			param.SourceColumn = "CompanyID";
			this.DataParams.Add("@CompanyID", param);
			param = SqlFactory.CreateParam("@No", SqlDbType.Int);
			param.SourceColumn = "No";
			this.DataParams.Add("@No", param);
			param = SqlFactory.CreateParam("@Path", SqlDbType.NVarChar);
			param.SourceColumn = "Path";
			this.DataParams.Add("@Path", param);
			param = SqlFactory.CreateParam("@Hash", SqlDbType.NVarChar);
			param.SourceColumn = "Hash";
			this.DataParams.Add("@Hash", param);
		}
		#endregion
		#region UpdateDataParameters

		/// <summary>
		/// Writes the current values into paramlist under the same ten keys BuildDataParams uses.
		/// The keys are literals, so a parameter added to one method needs the same spelling in the
		/// other.
		/// </summary>
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@ID", _ID);
			SetParameterValue(paramlist, "@Type", _Type);
			SetParameterValue(paramlist, "@Name", _Name);
			SetParameterValue(paramlist, "@CountryID", _CountryID);
			SetParameterValue(paramlist, "@Data", _Data);
			SetParameterValue(paramlist, "@DeviceID", _DeviceID);
			SetParameterValue(paramlist, "@CompanyID", _CompanyID);
			SetParameterValue(paramlist, "@No", _No);
			SetParameterValue(paramlist, "@Path", _Path);
			SetParameterValue(paramlist, "@Hash", _Hash);
		}
		#endregion
		public enum Fields {_ID,_Type,_Name,_CountryID,_Data,_DeviceID,_CompanyID,_No,_Path,_Hash}
		/// <summary>
		/// Runs InitializeObject from the source first, then copies the ten values. The cast to
		/// IMedia matters: without it the call would bind to this same overload and recurse until
		/// the stack overflows.
		/// </summary>
		public virtual void Copy(Media existingobject)
		{
			base.InitializeObject(existingobject);
			Copy((IMedia)existingobject);
		}
		/// <summary>
		/// objCopy.Copy(this) binds to Copy(Media) because this is a Media, so the new object gets
		/// both InitializeObject and the ten values.
		/// </summary>
		public virtual Media Copy()
		{
			Media objCopy = new Media();
			objCopy.Copy(this);
			return objCopy;
		}
		/// <summary>
		/// Works like Copy() but constructs a T, so the copy can be any Media subclass that has a
		/// parameterless constructor.
		/// </summary>
		public virtual T Copy<T>() where T : Media, new()
		{
			T objCopy = new T();
			objCopy.Copy(this);
			return objCopy;
		}
		private XmlSerializer GetXmlSerializer()
		{
			XmlSerializer serializer = new XmlSerializer(typeof(Media));
			return serializer;
		}
		/// <summary>
		/// Copies only the ten values, without InitializeObject. A null argument casts to null and
		/// Copy ignores it, while a non-null object that is not an IMedia throws
		/// InvalidCastException.
		/// </summary>
		public override void CopyDataFrom(PersistentObject existing)
		{
			this.Copy((IMedia)existing);
		}
		/// <summary>
		/// InitializeObject runs here, then Copy(this) binds to Copy(Media). The result is the same
		/// kind of copy Copy() makes, typed as PersistentObject.
		/// </summary>
		public override PersistentObject GetCopy()
		{
			Media objCopy = new Media();
			objCopy.InitializeObject(this);
			objCopy.Copy(this);
			return objCopy;
		}

		/// <summary>
		/// A null argument reaches IsEqual(IMedia) as null and returns false. An object that is not
		/// an IMedia throws InvalidCastException rather than returning false.
		/// </summary>
		public override bool IsEqual(PersistentObject copy)
		{
			return IsEqual((IMedia)copy);
		}
		public Media()
		{
		}
	}
}

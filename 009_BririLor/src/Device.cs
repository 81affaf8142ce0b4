// THIS IS GENERATED CODE - you should NEVER modify this code
using System;
using System.ComponentModel;
using System.Data;
using System.Xml;
using PersistentLib;

namespace BririLor
{
	/// <summary>
	/// Maps one row of the Device table: each of the ten properties pairs a protected backing field
	/// with ColumnAttribute and ParameterAttribute metadata. The row, reader, parameter and SQL
	/// members below must all use the same column and parameter names. Data arrives through
	/// ParseRow or ReadReader and leaves through ToRow or the parameter methods. Every property
	/// setter raises a changing notification carrying the new value before storing it, and a
	/// changed notification after.
	/// </summary>
	[Serializable()]
	[TableAttribute("Device")]
	public class Device : PersistentTable,IDevice
	{
	// constructors
		public Device()
		{
		}

	// instance fields
		protected Nullable<Guid>                     _p_id                       ;
		[ColumnAttribute("ID",typeof(Nullable<Guid>),false)] // EDGuid
		[ParameterAttribute("@ID",SqlDbType.UniqueIdentifier,"ID")]
		public virtual Nullable<Guid>    _ID
		{
			get { return _p_id;}
			// The changing notification is sent while _p_id still holds the old value and receives
			// the incoming one; the changed notification follows the store. The name "_ID" equals
			// Fields._ID.ToString(), which Device_Base uses to raise the same names.
			set { this.SendPropertyChanging("_ID",value);
				  _p_id = value;
			      this.SendPropertyChanged("_ID");}
		}

		protected String                      _p_name                     ;
		/// <summary>
		/// Name is declared with length 200 in both attributes; Language declares its Name with
		/// 100.
		/// </summary>
		[ColumnAttribute("Name",typeof(String),200)] // EDAscii
		[ParameterAttribute("@Name",SqlDbType.NVarChar,200,"Name")]
		public virtual String    _Name
		{
			get { return _p_name;}
			set { this.SendPropertyChanging("_Name",value);
				  _p_name = value;
			      this.SendPropertyChanged("_Name");}
		}

		protected Nullable<Guid>                     _p_osid                     ;
		[ColumnAttribute("OsID",typeof(Nullable<Guid>),false)] // EDGuid
		[ParameterAttribute("@OsID",SqlDbType.UniqueIdentifier,"OsID")]
		public virtual Nullable<Guid>    _OsID
		{
			get { return _p_osid;}
			set { this.SendPropertyChanging("_OsID",value);
				  _p_osid = value;
			      this.SendPropertyChanged("_OsID");}
		}

		protected Nullable<Guid>                     _p_brandid                  ;
		[ColumnAttribute("BrandID",typeof(Nullable<Guid>),false)] // EDGuid
		[ParameterAttribute("@BrandID",SqlDbType.UniqueIdentifier,"BrandID")]
		public virtual Nullable<Guid>    _BrandID
		{
			get { return _p_brandid;}
			set { this.SendPropertyChanging("_BrandID",value);
				  _p_brandid = value;
			      this.SendPropertyChanged("_BrandID");}
		}

		protected Nullable<bool>                     _p_active                   ;
		[ColumnAttribute("Active",typeof(Nullable<bool>),false)] // EDBoolean
		[ParameterAttribute("@Active",SqlDbType.Bit,"Active")]
		public virtual Nullable<bool>    _Active
		{
			get { return _p_active;}
			set { this.SendPropertyChanging("_Active",value);
				  _p_active = value;
			      this.SendPropertyChanged("_Active");}
		}

		protected Nullable<Guid>                     _p_companyid                ;
		[ColumnAttribute("CompanyID",typeof(Nullable<Guid>),false)] // EDGuid
		[ParameterAttribute("@CompanyID",SqlDbType.UniqueIdentifier,"CompanyID")]
		public virtual Nullable<Guid>    _CompanyID
		{
			get { return _p_companyid;}
			set { this.SendPropertyChanging("_CompanyID",value);
				  _p_companyid = value;
			      this.SendPropertyChanged("_CompanyID");}
		}

		protected String                      _p_code                     ;
		[ColumnAttribute("Code",typeof(String),100)] // EDAscii
		[ParameterAttribute("@Code",SqlDbType.NVarChar,100,"Code")]
		public virtual String    _Code
		{
			get { return _p_code;}
			set { this.SendPropertyChanging("_Code",value);
				  _p_code = value;
			      this.SendPropertyChanged("_Code");}
		}

		protected String                      _p_description              ;
		/// <summary>
		/// 2147483647 is Int32.MaxValue, so Description is declared as unbounded NVarChar text
		/// rather than a fixed length like Name's 200.
		/// </summary>
		[ColumnAttribute("Description",typeof(String),2147483647)] // EDText
		[ParameterAttribute("@Description",SqlDbType.NVarChar,2147483647,"Description")]
		public virtual String    _Description
		{
			get { return _p_description;}
			set { this.SendPropertyChanging("_Description",value);
				  _p_description = value;
			      this.SendPropertyChanged("_Description");}
		}

		/// <summary>
		/// Price is kept as a string of up to 50 characters, so IsEqual compares it as text: "5.0"
		/// and "5.00" count as different.
		/// </summary>
		protected String                      _p_price                    ;
		[ColumnAttribute("Price",typeof(String),50)] // EDAscii
		[ParameterAttribute("@Price",SqlDbType.NVarChar,50,"Price")]
		public virtual String    _Price
		{
			get { return _p_price;}
			set { this.SendPropertyChanging("_Price",value);
				  _p_price = value;
			      this.SendPropertyChanged("_Price");}
		}
		/// <summary>
		/// Nullable Int64 that takes part in IsEqual like every other column, so two records
		/// differing only in this value are unequal.
		/// </summary>
		protected Nullable<Int64>                    _p_lastchangetimestamp      ;
		[ColumnAttribute("LastChangeTimestamp",typeof(Nullable<Int64>),false)] // EDBigInt
		[ParameterAttribute("@LastChangeTimestamp",SqlDbType.BigInt,"LastChangeTimestamp")]
		public virtual Nullable<Int64>    _LastChangeTimestamp
		{
			get { return _p_lastchangetimestamp;}
			set { this.SendPropertyChanging("_LastChangeTimestamp",value);
				  _p_lastchangetimestamp = value;
			      this.SendPropertyChanged("_LastChangeTimestamp");}
		}

		/// <summary>
		/// Member names match the property names and the notification strings, in the same order as
		/// the columns in DefaultInsertQuery; Device_Base calls ToString on these members to name
		/// its notifications.
		/// </summary>
		public enum Fields
		{
			_ID,
			_Name,
			_OsID,
			_BrandID,
			_Active,
			_CompanyID,
			_Code,
			_Description,
			_Price,
			_LastChangeTimestamp
		}

	// instance property
		public override string          PhysicalTableName {  get {return "Device"; } }

	// instance property
		public override string             InsertCommandText {  get {return DefaultInsertQuery; } }

	// instance property
		public override string             UpdateCommandSetText {  get {return DefaultUpdateSetQuery; } }

	// instance methods
		protected virtual void   InternalCopy(Device existingobject)
		{
			// Assigns the backing fields directly, so unlike Copy(IDevice) it raises no changing
			// or changed notifications; a null argument leaves this object unchanged.
			if (existingobject == null) return;

			_p_id                       = existingobject._p_id                      ;
			_p_name                     = existingobject._p_name                    ;
			_p_osid                     = existingobject._p_osid                    ;
			_p_brandid                  = existingobject._p_brandid                 ;
			_p_active                   = existingobject._p_active                  ;
			_p_companyid                = existingobject._p_companyid               ;
			_p_code                     = existingobject._p_code                    ;
			_p_description              = existingobject._p_description             ;
			_p_price                    = existingobject._p_price                   ;
			_p_lastchangetimestamp      = existingobject._p_lastchangetimestamp     ;
		}

		/// <summary>
		/// Copies through the public properties, so all ten setters fire their notifications even
		/// when a value is unchanged. Any IDevice is accepted, Device_Base included, and null is a
		/// no-op.
		/// </summary>
		public virtual void Copy(IDevice existingobject)
		{
			if (existingobject == null) return;

			_ID                         = existingobject._ID                        ;
			_Name                       = existingobject._Name                      ;
			_OsID                       = existingobject._OsID                      ;
			_BrandID                    = existingobject._BrandID                   ;
			_Active                     = existingobject._Active                    ;
			_CompanyID                  = existingobject._CompanyID                 ;
			_Code                       = existingobject._Code                      ;
			_Description                = existingobject._Description               ;
			_Price                      = existingobject._Price                     ;
			_LastChangeTimestamp        = existingobject._LastChangeTimestamp       ;
		}

		/// <summary>
		/// Stops at the first differing column. For the Nullable columns != is lifted: null equals
		/// null, and null against a value is unequal. For strings it compares content ordinally, so
		/// "ab" and "AB" differ. A null argument gives false.
		/// </summary>
		public virtual bool IsEqual(IDevice existingobject)
		{
			if (existingobject == null) return false;
			if (_ID                        != existingobject._ID                       ) return false;
			if (_Name                      != existingobject._Name                     ) return false;
			if (_OsID                      != existingobject._OsID                     ) return false;
			if (_BrandID                   != existingobject._BrandID                  ) return false;
			if (_Active                    != existingobject._Active                   ) return false;
			if (_CompanyID                 != existingobject._CompanyID                ) return false;
			if (_Code                      != existingobject._Code                     ) return false;
			if (_Description               != existingobject._Description              ) return false;
			if (_Price                     != existingobject._Price                    ) return false;
			if (_LastChangeTimestamp       != existingobject._LastChangeTimestamp      ) return false;

			return true;
		}

		/// <summary>
		/// Each value is unboxed straight to the property type: a null result gives null, but a
		/// boxed value of another type, such as an Int32 for LastChangeTimestamp, throws
		/// InvalidCastException. The column names use the same casing as ToRow.
		/// </summary>
		public override  void          ParseRow(DataRow row)
		{
			_ID                         = (Nullable<Guid>)                     GetRowValue(row,"ID"                       );
			_Name                       = (String)                     GetRowValue(row,"Name"                     );
			_OsID                       = (Nullable<Guid>)                     GetRowValue(row,"OsID"                     );
			_BrandID                    = (Nullable<Guid>)                     GetRowValue(row,"BrandID"                  );
			_Active                     = (Nullable<bool>)                     GetRowValue(row,"Active"                   );
			_CompanyID                  = (Nullable<Guid>)                     GetRowValue(row,"CompanyID"                );
			_Code                       = (String)                     GetRowValue(row,"Code"                     );
			_Description                = (String)                     GetRowValue(row,"Description"              );
			_Price                      = (String)                     GetRowValue(row,"Price"                    );
			_LastChangeTimestamp        = (Nullable<Int64>)                    GetRowValue(row,"LastChangeTimestamp"      );
		}

		/// <summary>
		/// Fills the passed item rather than this object, so item must be a Device or the cast
		/// throws, and its setters raise notifications. Field names are requested in upper case
		/// ("NAME", "OSID"), unlike the mixed-case names in ParseRow, and each cast follows the
		/// same unboxing rules.
		/// </summary>
		public override  void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			((Device)item)._ID                    = (Nullable<Guid>)                      reader.GetField("ID"                        );
			((Device)item)._Name                  = (String)                      reader.GetField("NAME"                      );
			((Device)item)._OsID                  = (Nullable<Guid>)                      reader.GetField("OSID"                      );
			((Device)item)._BrandID               = (Nullable<Guid>)                      reader.GetField("BRANDID"                   );
			((Device)item)._Active                = (Nullable<bool>)                      reader.GetField("ACTIVE"                    );
			((Device)item)._CompanyID             = (Nullable<Guid>)                      reader.GetField("COMPANYID"                 );
			((Device)item)._Code                  = (String)                      reader.GetField("CODE"                      );
			((Device)item)._Description           = (String)                      reader.GetField("DESCRIPTION"               );
			((Device)item)._Price                 = (String)                      reader.GetField("PRICE"                     );
			((Device)item)._LastChangeTimestamp   = (Nullable<Int64>)                     reader.GetField("LASTCHANGETIMESTAMP"       );
		}

		/// <summary>
		/// BeforeToRow runs before any column is written and AfterToRow after all ten. The same row
		/// instance is returned, so the call can be used inline. Column names match those read by
		/// ParseRow.
		/// </summary>
		public override  DataRow       ToRow(DataRow row) 
		{
			BeforeToRow(row);

			SetRowValue(row,"ID"                        , _ID                       );
			SetRowValue(row,"Name"                      , _Name                     );
			SetRowValue(row,"OsID"                      , _OsID                     );
			SetRowValue(row,"BrandID"                   , _BrandID                  );
			SetRowValue(row,"Active"                    , _Active                   );
			SetRowValue(row,"CompanyID"                 , _CompanyID                );
			SetRowValue(row,"Code"                      , _Code                     );
			SetRowValue(row,"Description"               , _Description              );
			SetRowValue(row,"Price"                     , _Price                    );
			SetRowValue(row,"LastChangeTimestamp"       , _LastChangeTimestamp      );

			AfterToRow(row);
			return row;
		}

		public override  void BuildDataParams()
		{
			// Replaces DataParams with a new dictionary on every call, dropping any earlier
			// parameters. Only names, types and source columns are set here; values come from
			// UpdateDataParameters, which looks the parameters up by these same keys.
			DataParams = new SqlParamDictionary();
			IDbDataParameter idparam_ID                     ;
			IDbDataParameter idparam_Name                   ;
			IDbDataParameter idparam_OsID                   ;
			IDbDataParameter idparam_BrandID                ;
			IDbDataParameter idparam_Active                 ;
			IDbDataParameter idparam_CompanyID              ;
			IDbDataParameter idparam_Code                   ;
			IDbDataParameter idparam_Description            ;
			IDbDataParameter idparam_Price                  ;
			IDbDataParameter idparam_LastChangeTimestamp    ;

			// SourceColumn ties the parameter to the DataRow column of that name, so it must match
			// the names used in ToRow.
			idparam_ID                     = SqlFactory.CreateParam("@ID"                       , SqlDbType.UniqueIdentifier);
			idparam_ID.SourceColumn        = "ID"                       ;
			DataParams.Add("@ID"                       , idparam_ID                       );
			idparam_Name                   = SqlFactory.CreateParam("@Name"                     , SqlDbType.NVarChar        );
			idparam_Name.SourceColumn      = "Name"                     ;
			DataParams.Add("@Name"                     , idparam_Name                     );
			idparam_OsID                   = SqlFactory.CreateParam("@OsID"                     , SqlDbType.UniqueIdentifier);
			idparam_OsID.SourceColumn      = "OsID"                     ;
			DataParams.Add("@OsID"                     , idparam_OsID                     );
			idparam_BrandID                = SqlFactory.CreateParam("@BrandID"                  , SqlDbType.UniqueIdentifier);
			idparam_BrandID.SourceColumn   = "BrandID"                  ;
			DataParams.Add("@BrandID"                  , idparam_BrandID                  );
			idparam_Active                 = SqlFactory.CreateParam("@Active"                   , SqlDbType.Bit             );
			idparam_Active.SourceColumn    = "Active"                   ;
			DataParams.Add("@Active"                   , idparam_Active                   );
			idparam_CompanyID              = SqlFactory.CreateParam("@CompanyID"                , SqlDbType.UniqueIdentifier);
			idparam_CompanyID.SourceColumn = "CompanyID"                ;
			DataParams.Add("@CompanyID"                , idparam_CompanyID                );
			idparam_Code                   = SqlFactory.CreateParam("@Code"                     , SqlDbType.NVarChar        );
			idparam_Code.SourceColumn      = "Code"                     ;
			DataParams.Add("@Code"                     , idparam_Code                     );
			idparam_Description            = SqlFactory.CreateParam("@Description"              , SqlDbType.NVarChar        );
			idparam_Description.SourceColumn = "Description"              ;
			DataParams.Add("@Description"              , idparam_Description              );
			idparam_Price                  = SqlFactory.CreateParam("@Price"                    , SqlDbType.NVarChar        );
			idparam_Price.SourceColumn     = "Price"                    ;
			DataParams.Add("@Price"                    , idparam_Price                    );
			idparam_LastChangeTimestamp    = SqlFactory.CreateParam("@LastChangeTimestamp"      , SqlDbType.BigInt          );
			idparam_LastChangeTimestamp.SourceColumn = "LastChangeTimestamp"      ;
			DataParams.Add("@LastChangeTimestamp"      , idparam_LastChangeTimestamp      );
		}

		/// <summary>
		/// Writes the current property values into whatever dictionary is passed, not necessarily
		/// DataParams; every key used here must exist in it, as BuildDataParams creates them.
		/// </summary>
		public override  void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist,"@ID"                       , _ID                       );
			SetParameterValue(paramlist,"@Name"                     , _Name                     );
			SetParameterValue(paramlist,"@OsID"                     , _OsID                     );
			SetParameterValue(paramlist,"@BrandID"                  , _BrandID                  );
			SetParameterValue(paramlist,"@Active"                   , _Active                   );
			SetParameterValue(paramlist,"@CompanyID"                , _CompanyID                );
			SetParameterValue(paramlist,"@Code"                     , _Code                     );
			SetParameterValue(paramlist,"@Description"              , _Description              );
			SetParameterValue(paramlist,"@Price"                    , _Price                    );
			SetParameterValue(paramlist,"@LastChangeTimestamp"      , _LastChangeTimestamp      );
		}

		public virtual void Copy(Device existingobject)
		{
			// InitializeObject runs with the source before the column values are copied.
			InitializeObject(existingobject);
			// The cast selects the IDevice overload; without it the call would bind back to
			// Copy(Device) and recurse until the stack overflows.
			Copy((IDevice) existingobject);
		}

		/// <summary>
		/// Because this is typed Device, copy.Copy(this) binds to Copy(Device), so the new object
		/// gets both InitializeObject and all ten values.
		/// </summary>
		public virtual Device Copy()
		{
			Device copy = new Device();
			copy.Copy(this);

			return copy;
		}

		/// <summary>
		/// Lets a subclass with a parameterless constructor receive a copy of its own type.
		/// Copy(this) binds to Copy(Device), so only what that overload sets is carried over unless
		/// T overrides it.
		/// </summary>
		public virtual T Copy<T>() where T : Device,new()
		{
			T copy = new T();
			copy.Copy(this);

			return copy;
		}

	// wrap custom serializer since field name and property name may not be the same
		private System.Xml.Serialization.XmlSerializer GetXmlSerializer()
		{
			// Builds a new XmlSerializer for the Device type on each call.
			return new System.Xml.Serialization.XmlSerializer(typeof(Device));
		}

		/// <summary>
		/// Casts to IDevice, so an argument that is not an IDevice throws InvalidCastException,
		/// while null passes the cast and changes nothing. Unlike Copy(Device), it does not call
		/// InitializeObject.
		/// </summary>
		public override void CopyDataFrom(PersistentObject existing)
		{
			Copy((IDevice) existing);
		}

		public override PersistentObject GetCopy()
		{
			// The result is a new Device returned as PersistentObject. copy.Copy(this) binds to
			// Copy(Device), which also calls InitializeObject before copying the values.
			Device copy = new Device();
			copy.InitializeObject(this);
			copy.Copy(this);

			return copy;
		}

		public override bool IsEqual(PersistentObject copy)
		{
			// A null argument reaches IsEqual(IDevice) and returns false; an object that is not an
			// IDevice throws InvalidCastException.
			return IsEqual((IDevice) copy);
		}

		protected static string DefaultInsertQuery = @"Insert into " + 
			@"Device ( ID, Name, OsID, BrandID, Active, CompanyID, Code, Description, Price, LastChangeTimestamp)" + 
		 @" Values ( @ID, @Name, @OsID, @BrandID, @Active, @CompanyID, @Code, @Description, @Price, @LastChangeTimestamp )";

		/// <summary>
		/// Holds only the SET assignments, with no UPDATE keyword, table name or WHERE clause, and
		/// assigns ID along with the other nine columns. The string is exposed through
		/// UpdateCommandSetText.
		/// </summary>
		protected static string DefaultUpdateSetQuery = @"ID = @ID, Name = @Name, OsID = @OsID, BrandID = @BrandID, " + 
		  @"Active = @Active, CompanyID = @CompanyID, Code = @Code, Description = @Description, Price = @Price, LastChangeTimestamp = @LastChangeTimestamp";
	}
}

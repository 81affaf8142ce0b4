/*
 * Maps one row of the EslTemplate table onto nine nullable fields and supplies the SQL text, row,
 * reader and parameter members that PersistentTable overrides. Data comes in through ParseRow from
 * a DataRow or through ReadReader from a ReaderWrapper. It goes out through ToRow, or through
 * BuildDataParams followed by UpdateDataParameters, whose @-named keys must match the placeholders
 * in DefaultInsertQuery and DefaultUpdateSetQuery. The Copy overloads, GetCopy and CopyDataFrom
 * all end in the interface-based Copy, which assigns through the setters. EslTemplate_Base carries
 * the same fields and equality logic on BaseTable, without any of the database members.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using PersistentLib;
using System.Xml.Serialization;
using System.Reflection;

namespace BririLor
{
	/// <summary>
	/// The Table attribute and PhysicalTableName both name EslTemplate, so a rename has to change
	/// both.
	/// </summary>
	[Serializable()]
	[Table("EslTemplate")]
    public class EslTemplate : PersistentTable, IEslTemplate
	{
			#region Default Query Implementation

        protected static string DefaultInsertQuery = "Insert into EslTemplate ( ID, CompanyID, Name, Width, Height, Type, Data, StationCode, FileName) Values ( @ID, @CompanyID, @Name, @Width, @Height, @Type, @Data, @StationCode, @FileName )";
        protected static string DefaultUpdateSetQuery = "ID = @ID, CompanyID = @CompanyID, Name = @Name, Width = @Width, Height = @Height, Type = @Type, Data = @Data, StationCode = @StationCode, FileName = @FileName";
		#endregion
		




		protected Guid? _p_id;
        /// <summary>
        /// Each property carries a Column and a Parameter attribute that pair it with its column
        /// name, CLR type and SqlDbType. String columns also carry a length of 200, 100, 20 or
        /// Int32.MaxValue.
        /// </summary>
        [Column("ID", typeof(System.Nullable<System.Guid>), false)]
        [Parameter("@ID", SqlDbType.UniqueIdentifier, "ID")]
		public virtual Guid? _ID
		{

			get
			{
				return _p_id;
			}

			set
			{
				// The changing call receives the new value while _p_id still holds the old one,
				// and the changed call runs after the store. Every setter in this class follows
				// that order.
				SendPropertyChanging("_ID", value);
				_p_id = value;
				SendPropertyChanged("_ID");
			}
		}

		protected Guid? _p_companyid;
        [Column("CompanyID", typeof(System.Nullable<System.Guid>), false)]
        [Parameter("@CompanyID", SqlDbType.UniqueIdentifier, "CompanyID")]
		public virtual Guid? _CompanyID
		{

			get
			{
				return _p_companyid;
			}

			set
			{
				SendPropertyChanging("_CompanyID", value);
				_p_companyid = value;
				SendPropertyChanged("_CompanyID");
			}
		}

		protected string _p_name;
        [Column("Name", typeof(System.String), 200)]
        [Parameter("@Name", SqlDbType.NVarChar, 200, "Name")]
		public virtual string _Name
		{

			get
			{
				return _p_name;
			}

			set
			{
				SendPropertyChanging("_Name", value);
				_p_name = value;
				SendPropertyChanged("_Name");
			}
		}

		protected int? _p_width;
        [Column("Width", typeof(System.Nullable<System.Int32>), false)]
        [Parameter("@Width", SqlDbType.Int, "Width")]
		public virtual int? _Width
		{

			get
			{
				return _p_width;
			}

			set
			{
				SendPropertyChanging("_Width", value);
				_p_width = value;
				SendPropertyChanged("_Width");
			}
		}

		protected int? _p_height;
        [Column("Height", typeof(System.Nullable<System.Int32>), false)]
        [Parameter("@Height", SqlDbType.Int, "Height")]
		public virtual int? _Height
		{

			get
			{
				return _p_height;
			}

			set
			{
				SendPropertyChanging("_Height", value);
				_p_height = value;
				SendPropertyChanged("_Height");
			}
		}

		protected string _p_type;
        [Column("Type", typeof(System.String), 20)]
        [Parameter("@Type", SqlDbType.NVarChar, 20, "Type")]
		public virtual string _Type
		{

			get
			{
				return _p_type;
			}

			set
			{
				SendPropertyChanging("_Type", value);
				_p_type = value;
				SendPropertyChanged("_Type");
			}
		}

		protected string _p_data;
        /// <summary>
        /// Data is the only column declared with length Int32.MaxValue in both attributes. The
        /// other string columns have fixed lengths of 20 to 200.
        /// </summary>
        [Column("Data", typeof(System.String), Int32.MaxValue)]
        [Parameter("@Data", SqlDbType.NVarChar, Int32.MaxValue, "Data")]
		public virtual string _Data
		{

			get
			{
				return _p_data;
			}

			set
			{
				SendPropertyChanging("_Data", value);
				_p_data = value;
				SendPropertyChanged("_Data");
			}
		}

		protected string _p_stationcode;
        [Column("StationCode", typeof(System.String), 100)]
        [Parameter("@StationCode", SqlDbType.NVarChar, 100, "StationCode")]
		public virtual string _StationCode
		{

			get
			{
				return _p_stationcode;
			}

			set
			{
				SendPropertyChanging("_StationCode", value);
				_p_stationcode = value;
				SendPropertyChanged("_StationCode");
			}
		}

		protected string _p_filename;
        [Column("FileName", typeof(System.String), 100)]
        [Parameter("@FileName", SqlDbType.NVarChar, 100, "FileName")]
		public virtual string _FileName
		{

			get
			{
				return _p_filename;
			}

			set
			{
				SendPropertyChanging("_FileName", value);
				_p_filename = value;
				SendPropertyChanged("_FileName");
			}
		}


		/// <summary>
		/// Returns the same literal as the Table attribute rather than reading that attribute.
		/// </summary>
		public override string PhysicalTableName
		{
			get
			{

				return "EslTemplate";
			}
		}

		/// <summary>
		/// Both command properties return the static strings above, so replacing those statics
		/// changes the SQL for every EslTemplate instance.
		/// </summary>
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



		/// <summary>
		/// Copies the raw fields without change calls. A null source leaves this object as it was.
		/// </summary>
		protected virtual void InternalCopy(EslTemplate existingobject)
		{
			if (existingobject == null)
				return;

			_p_id = existingobject._p_id;			
			_p_companyid = existingobject._p_companyid;			
			_p_name = existingobject._p_name;			
			_p_width = existingobject._p_width;			
			_p_height = existingobject._p_height;			
			_p_type = existingobject._p_type;			
			_p_data = existingobject._p_data;			
			_p_stationcode = existingobject._p_stationcode;			
			_p_filename = existingobject._p_filename;					
		}

		/// <summary>
		/// Assigns through the setters, so copying nine fields makes nine changing/changed call
		/// pairs. A null source is ignored.
		/// </summary>
		public virtual void Copy(IEslTemplate existingobject)
		{
			if (existingobject == null)
				return;
		
			_ID = existingobject._ID;		
			_CompanyID = existingobject._CompanyID;		
			_Name = existingobject._Name;		
			_Width = existingobject._Width;		
			_Height = existingobject._Height;		
			_Type = existingobject._Type;		
			_Data = existingobject._Data;		
			_StationCode = existingobject._StationCode;		
			_FileName = existingobject._FileName;				
		}

		public virtual bool IsEqual(IEslTemplate existingobject)
		{
		    if (existingobject == null)
		        return false;

		
		    // Lifted != on Guid? and int? treats two nulls as equal and null against a value as
		    // different. String != compares contents. The first differing field returns false, so
		    // the later comparisons, including the possibly large _Data string, are skipped.
		    if (_ID != existingobject._ID)
		        return false;

		    if (_CompanyID != existingobject._CompanyID)
		        return false;

		    if (_Name != existingobject._Name)
		        return false;

		    if (_Width != existingobject._Width)
		        return false;

		    if (_Height != existingobject._Height)
		        return false;

		    if (_Type != existingobject._Type)
		        return false;

		    if (_Data != existingobject._Data)
		        return false;

		    if (_StationCode != existingobject._StationCode)
		        return false;

		    if (_FileName != existingobject._FileName)
		        return false;

			return true;
		}

			#region PersistentObject Implementation
		//==========================================================================
		/// <summary>
		/// Fill the members of this type from a DataRow
		/// </summary>
		//==========================================================================
		public override void ParseRow( DataRow row)
		{
			// Each value is cast straight from GetRowValue. A column holding another boxed type,
			// such as a long in Width, makes the unboxing cast throw InvalidCastException. This
			// method uses the mixed-case column names, while ReadReader asks the reader for
			// upper-case ones.
			_ID = (Guid?)PersistentObject.GetRowValue(row, "ID"); ;
			_CompanyID = (Guid?)PersistentObject.GetRowValue(row, "CompanyID"); ;
			_Name = (string)PersistentObject.GetRowValue(row, "Name"); ;
			// Width and Height are unboxed as int?, so the column must deliver a 32-bit integer.
			_Width = (int?)PersistentObject.GetRowValue(row, "Width"); ;
			_Height = (int?)PersistentObject.GetRowValue(row, "Height"); ;
			_Type = (string)PersistentObject.GetRowValue(row, "Type"); ;
			_Data = (string)PersistentObject.GetRowValue(row, "Data"); ;
			_StationCode = (string)PersistentObject.GetRowValue(row, "StationCode"); ;
			_FileName = (string)PersistentObject.GetRowValue(row, "FileName"); ;
		}


		//==========================================================================
		/// <summary>
		/// Fill the members of this type from a ReaderWrapper
		/// </summary>
		//==========================================================================
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			((EslTemplate)item)._ID = (Guid?)reader.GetField("ID");
			((EslTemplate)item)._CompanyID = (Guid?)reader.GetField("COMPANYID");
			((EslTemplate)item)._Name = (string)reader.GetField("NAME");
			((EslTemplate)item)._Width = (int?)reader.GetField("WIDTH");
			((EslTemplate)item)._Height = (int?)reader.GetField("HEIGHT");
			((EslTemplate)item)._Type = (string)reader.GetField("TYPE");
			((EslTemplate)item)._Data = (string)reader.GetField("DATA");
			((EslTemplate)item)._StationCode = (string)reader.GetField("STATIONCODE");
			((EslTemplate)item)._FileName = (string)reader.GetField("FILENAME");
		}

		//==========================================================================
		/// <summary>
		/// Copy data into a DataRow
		/// </summary>
		//==========================================================================
		public override DataRow ToRow(DataRow row)
		{
			// BeforeToRow runs before any column is written and AfterToRow after all nine. The
			// same row instance is returned, not a new one.
			BeforeToRow(row);
			PersistentObject.SetRowValue(row, "ID", _ID);
			PersistentObject.SetRowValue(row, "CompanyID", _CompanyID);
			PersistentObject.SetRowValue(row, "Name", _Name);
			PersistentObject.SetRowValue(row, "Width", _Width);
			PersistentObject.SetRowValue(row, "Height", _Height);
			PersistentObject.SetRowValue(row, "Type", _Type);
			PersistentObject.SetRowValue(row, "Data", _Data);
			PersistentObject.SetRowValue(row, "StationCode", _StationCode);
			PersistentObject.SetRowValue(row, "FileName", _FileName);
			// AfterToRow is the last step, so it sees every column already set from the current
			// fields.
			AfterToRow(row);
			return row;
		}

		//==========================================================================
		/// <summary>
		/// Build the parameter list for inserting a type into the database
		/// </summary>
		//==========================================================================
		public override void BuildDataParams()
		{
			// Replaces any earlier DataParams dictionary outright. The parameters are created
			// without values and without the lengths given in the Parameter attributes.
			// UpdateDataParameters supplies the values.
			DataParams = new SqlParamDictionary();
			IDbDataParameter param;

			// SourceColumn ties each parameter to its DataRow column. It uses the same mixed-case
			// names as ParseRow and ToRow, and the dictionary key matches the query placeholder.
			param = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			param.SourceColumn = "ID";
			DataParams.Add("@ID", param);


			param = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
			param.SourceColumn = "CompanyID";
			DataParams.Add("@CompanyID", param);


			param = SqlFactory.CreateParam("@Name", SqlDbType.NVarChar);
			param.SourceColumn = "Name";
			DataParams.Add("@Name", param);


			param = SqlFactory.CreateParam("@Width", SqlDbType.Int);
			param.SourceColumn = "Width";
			DataParams.Add("@Width", param);


			param = SqlFactory.CreateParam("@Height", SqlDbType.Int);
			param.SourceColumn = "Height";
			DataParams.Add("@Height", param);


			param = SqlFactory.CreateParam("@Type", SqlDbType.NVarChar);
			param.SourceColumn = "Type";
			DataParams.Add("@Type", param);


			param = SqlFactory.CreateParam("@Data", SqlDbType.NVarChar);
			param.SourceColumn = "Data";
			DataParams.Add("@Data", param);


			param = SqlFactory.CreateParam("@StationCode", SqlDbType.NVarChar);
			param.SourceColumn = "StationCode";
			DataParams.Add("@StationCode", param);


			param = SqlFactory.CreateParam("@FileName", SqlDbType.NVarChar);
			param.SourceColumn = "FileName";
			DataParams.Add("@FileName", param);


		}

		//==========================================================================
		/// <summary>
		/// Update the parameter list before performing an insert or update
		/// </summary>
		//==========================================================================
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			// Looks each parameter up by the keys BuildDataParams added, using the current field
			// values. Any property changed after this call is not reflected in the list.
			SetParameterValue(paramlist, "@ID", _ID);
			SetParameterValue(paramlist, "@CompanyID", _CompanyID);
			SetParameterValue(paramlist, "@Name", _Name);
			SetParameterValue(paramlist, "@Width", _Width);
			SetParameterValue(paramlist, "@Height", _Height);
			SetParameterValue(paramlist, "@Type", _Type);
			SetParameterValue(paramlist, "@Data", _Data);
			SetParameterValue(paramlist, "@StationCode", _StationCode);
			SetParameterValue(paramlist, "@FileName", _FileName);
		}

		#endregion //PersistentObject Implementation

		//==========================================================================
		/// <summary>
		/// Copy all data from a parameter that is known to be a type of this object
		/// </summary>
		//==========================================================================
		public virtual void Copy(EslTemplate existingobject)
		{
			// InitializeObject runs on the source first, then the nine fields are copied through
			// the setters.
			InitializeObject(existingobject);
			Copy((IEslTemplate)existingobject);
		}

		//==========================================================================
		/// <summary>
		/// Get a copy of this type
		/// </summary>
		//==========================================================================
		public virtual EslTemplate Copy()
		{
			// Passing this resolves to the Copy(EslTemplate) overload, because the argument's
			// static type is EslTemplate. The new object is therefore initialized from this one as
			// well as given its fields.
			EslTemplate copy = new EslTemplate();
			copy.Copy(this);
			return copy;
		}

		//==========================================================================
		/// <summary>
		/// Get a copy of this type
		/// </summary>
		//==========================================================================
		public virtual T Copy<T>() where T : EslTemplate, new()
		{
			// The new() constraint lets callers build a subclass instance. The copy keeps type T
			// and is filled through Copy(EslTemplate), which T may override.
			T copy = new T();
			copy.Copy(this);
			return copy;
		}

		//==========================================================================
		/// <summary>
		/// Build a serializer to be used to write this object out as a file
		/// </summary>
		//==========================================================================
		private XmlSerializer GetXmlSerializer()
		{
			// Creates a new serializer on every call, bound to the EslTemplate type.
			return new XmlSerializer(typeof(EslTemplate));
		}


		//==========================================================================
		/// <summary>
		/// Copy the field values from an object of this type
		/// </summary>
		//==========================================================================
		public override void CopyDataFrom(PersistentObject existing)
		{
			// The cast throws InvalidCastException when existing does not implement IEslTemplate.
			// A null existing passes the cast, and Copy then returns without changes.
			Copy((IEslTemplate)existing);

		}

		//==========================================================================
		/// <summary>
		/// Get a copy of this object
		/// </summary>
		//==========================================================================
		public override PersistentObject GetCopy()
		{
			// InitializeObject is called here and again inside Copy(EslTemplate), so it runs twice
			// on the new object before the fields are copied.
			EslTemplate copy = new EslTemplate();
			copy.InitializeObject(this);
			// The explicit cast selects the Copy(EslTemplate) overload rather than the interface
			// one.
			copy.Copy((EslTemplate)this);
			return copy;
		}

		//==========================================================================
		/// <summary>
		/// Test this object to determine if its data is the same as a copy object
		/// </summary>
		//==========================================================================
		public override bool IsEqual(PersistentObject copy)
		{
			// The cast throws when copy is not an IEslTemplate. A null copy passes the cast and
			// yields false.
			return IsEqual((IEslTemplate)copy);
		}

		
		/// <summary>
		/// Members follow property declaration order, so _ID is 0 and _FileName is 8.
		/// </summary>
		public enum Fields
		{
			_ID,
			_CompanyID,
			_Name,
			_Width,
			_Height,
			_Type,
			_Data,
			_StationCode,
			_FileName,
		}

		public EslTemplate()
		{
		}


	}

	/// <summary>
	/// Holds the same nine fields as EslTemplate on BaseTable instead of PersistentTable. It has no
	/// attributes, SQL text or row and parameter members, so only the property, copy and equality
	/// logic is present.
	/// </summary>
	public class EslTemplate_Base : PersistentLib.BaseTable, IEslTemplate
	{
		/// <summary>
		/// The backing fields are protected, so InternalCopy and subclasses can write them without
		/// going through the setters.
		/// </summary>
		protected Guid? _p_id;
	
		protected Guid? _p_companyid;
	
		protected string _p_name;
	
		protected int? _p_width;
	
		protected int? _p_height;
	
		protected string _p_type;
	
		protected string _p_data;
	
		protected string _p_stationcode;
	
		protected string _p_filename;

		/// <summary>
		/// Same setter order as every property here: the changing call comes before the store and
		/// the changed call after it.
		/// </summary>
		public virtual Guid? _ID
		{
			get
			{
				return _p_id;
			}

			set
			{
				SendPropertyChanging("_ID", value);
				_p_id = value;
				SendPropertyChanged("_ID");
			}
		}

		public virtual Guid? _CompanyID
		{
			get
			{
				return _p_companyid;
			}

			set
			{
				SendPropertyChanging("_CompanyID", value);
				_p_companyid = value;
				SendPropertyChanged("_CompanyID");
			}
		}

		public virtual string _Name
		{
			get
			{
				return _p_name;
			}

			set
			{
				SendPropertyChanging("_Name", value);
				_p_name = value;
				SendPropertyChanged("_Name");
			}
		}

		public virtual int? _Width
		{
			get
			{
				return _p_width;
			}

			set
			{
				SendPropertyChanging("_Width", value);
				_p_width = value;
				SendPropertyChanged("_Width");
			}
		}

		public virtual int? _Height
		{
			get
			{
				return _p_height;
			}

			set
			{
				SendPropertyChanging("_Height", value);
				_p_height = value;
				SendPropertyChanged("_Height");
			}
		}

		public virtual string _Type
		{
			get
			{
				return _p_type;
			}

			set
			{
				SendPropertyChanging("_Type", value);
				_p_type = value;
				SendPropertyChanged("_Type");
			}
		}

		public virtual string _Data
		{
			get
			{
				return _p_data;
			}

			set
			{
				SendPropertyChanging("_Data", value);
				_p_data = value;
				SendPropertyChanged("_Data");
			}
		}

		public virtual string _StationCode
		{
			get
			{
				return _p_stationcode;
			}

			set
			{
				SendPropertyChanging("_StationCode", value);
				_p_stationcode = value;
				SendPropertyChanged("_StationCode");
			}
		}

		public virtual string _FileName
		{
			get
			{
				return _p_filename;
			}

			set
			{
				SendPropertyChanging("_FileName", value);
				_p_filename = value;
				SendPropertyChanged("_FileName");
			}
		}



		/// <summary>
		/// Copies the raw fields without change calls. A null source is ignored.
		/// </summary>
		protected virtual void InternalCopy(EslTemplate_Base existingobject)
		{
			if (existingobject == null)
				return;

			_p_id = existingobject._p_id;			
			_p_companyid = existingobject._p_companyid;			
			_p_name = existingobject._p_name;			
			_p_width = existingobject._p_width;			
			_p_height = existingobject._p_height;			
			_p_type = existingobject._p_type;			
			_p_data = existingobject._p_data;			
			_p_stationcode = existingobject._p_stationcode;			
			_p_filename = existingobject._p_filename;					
		}

		/// <summary>
		/// Assigns through the setters, so each field makes one changing/changed call pair. A null
		/// source is ignored.
		/// </summary>
		public virtual void Copy(IEslTemplate existingobject)
		{
			if (existingobject == null)
				return;
		
			_ID = existingobject._ID;		
			_CompanyID = existingobject._CompanyID;		
			_Name = existingobject._Name;		
			_Width = existingobject._Width;		
			_Height = existingobject._Height;		
			_Type = existingobject._Type;		
			_Data = existingobject._Data;		
			_StationCode = existingobject._StationCode;		
			_FileName = existingobject._FileName;				
		}

		/// <summary>
		/// Uses the same rules as EslTemplate.IsEqual: two nulls match, null against a value does
		/// not, strings compare by content, and the first mismatch returns false.
		/// </summary>
		public virtual bool IsEqual(IEslTemplate existingobject)
		{
		    if (existingobject == null)
		        return false;

		
		    if (_ID != existingobject._ID)
		        return false;

		    if (_CompanyID != existingobject._CompanyID)
		        return false;

		    if (_Name != existingobject._Name)
		        return false;

		    if (_Width != existingobject._Width)
		        return false;

		    if (_Height != existingobject._Height)
		        return false;

		    if (_Type != existingobject._Type)
		        return false;

		    if (_Data != existingobject._Data)
		        return false;

		    if (_StationCode != existingobject._StationCode)
		        return false;

		    if (_FileName != existingobject._FileName)
		        return false;

			return true;
		}

		/// <summary>
		/// Members follow property declaration order, so _ID is 0 and _FileName is 8.
		/// </summary>
		public enum Fields
		{
			_ID,
			_CompanyID,
			_Name,
			_Width,
			_Height,
			_Type,
			_Data,
			_StationCode,
			_FileName,
		}

		public EslTemplate_Base()
		{
		}


	}

}

/*
 * Maps one row of the PmGroup table to five properties, each tagged with a column description and
 * a SQL parameter description. Data comes in from a DataRow through ParseRow or from a
 * ReaderWrapper through ReadReader. Data goes out through ToRow, or through SQL parameters:
 * BuildDataParams creates the keyed parameter set, UpdateDataParameters fills in its values, and
 * InsertCommandText and UpdateCommandSetText supply statement text that names the same @ keys.
 * Every property write goes through a setter that raises changing and changed notifications. The
 * PersistentObject-typed overrides at the end send copying and comparison through the IPmGroup
 * versions.
 */
using System;
using System.Data;
using PersistentLib;
using System.Xml.Serialization;

namespace BririLor
{
	[Serializable]
	[TableAttribute("PmGroup")]
	public class PmGroup : PersistentTable, IPmGroup
	{
		#region Definitions
		
		protected Guid? _p_id;
		protected Guid? _p_countryid;
		protected string _p_name;
		protected string _p_type;
		protected bool? _p_forcustomercount;
		
		#endregion// End of Definitions
		
		#region Table Mappings
		
		[Column("ID", typeof(Guid?), false)]
		[ParameterAttribute("@ID", SqlDbType.UniqueIdentifier, "ID")]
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

		[Column("CountryID", typeof(Guid?), false)]
		[ParameterAttribute("@CountryID", SqlDbType.UniqueIdentifier, "CountryID")]
		public virtual Guid? _CountryID
		{
			get
			{
				return _p_countryid;
			}
			set
			{
				SendPropertyChanging("_CountryID", value);
				_p_countryid = value;
				SendPropertyChanged("_CountryID");
			}
		}

		/// <summary>
		/// Name is limited to 100 characters in both its column attribute and its NVarChar
		/// parameter attribute. Type below is limited to 50.
		/// </summary>
		[Column("Name", typeof(string), 100)]
		[ParameterAttribute("@Name", SqlDbType.NVarChar, 100, "Name")]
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

		[Column("Type", typeof(string), 50)]
		[ParameterAttribute("@Type", SqlDbType.NVarChar, 50, "Type")]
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

		[Column("ForCustomerCount", typeof(bool?), false)]
		[ParameterAttribute("@ForCustomerCount", SqlDbType.Bit, "ForCustomerCount")]
		public virtual bool? _ForCustomerCount
		{
			get
			{
				return _p_forcustomercount;
			}
			set
			{
				SendPropertyChanging("_ForCustomerCount", value);
				_p_forcustomercount = value;
				SendPropertyChanged("_ForCustomerCount");
			}
		}

		#endregion// End of Table Mappings
		
		#region Data Management 
		
		
		/// <summary>
		/// Returns the same table name that the TableAttribute on the class gives.
		/// </summary>
		public override string PhysicalTableName { get { return "PmGroup"; }}
		/// <summary>
		/// The column list and the @ placeholders pair up by position, and each placeholder must be
		/// a key that BuildDataParams registers. The update set text below lists the same five
		/// column/parameter pairs, including ID.
		/// </summary>
		protected static string DefaultInsertQuery = "Insert into PmGroup ( ID, CountryID, Name, Type, ForCustomerCount) Values ( @ID, @CountryID, @Name, @Type, @ForCustomerCount )";
		protected static string DefaultUpdateSetQuery = "ID = @ID, CountryID = @CountryID, Name = @Name, Type = @Type, ForCustomerCount = @ForCustomerCount";
		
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

		protected virtual void InternalCopy (PmGroup existingobject)
		{
			if (existingobject == null) return; 
			
			_p_id = existingobject._p_id;
			_p_countryid = existingobject._p_countryid;
			_p_name = existingobject._p_name;
			_p_type = existingobject._p_type;
			_p_forcustomercount = existingobject._p_forcustomercount;

		}

		public virtual void Copy (IPmGroup existingobject)
		{
			if (existingobject == null) return;
			
			_ID = existingobject._ID;
			_CountryID = existingobject._CountryID;
			_Name = existingobject._Name;
			_Type = existingobject._Type;
			_ForCustomerCount = existingobject._ForCustomerCount;

		}

		public virtual bool IsEqual (IPmGroup existingobject)
		{
			if (existingobject == null) return false;
			
			// Nullable values compare lifted, so two null IDs match. Name and Type compare by
			// content and case-sensitively. The method returns at the first difference.
			if(_ID != existingobject._ID) return false;
			if(_CountryID != existingobject._CountryID) return false;
			if(_Name != existingobject._Name) return false;
			if(_Type != existingobject._Type) return false;
			if(_ForCustomerCount != existingobject._ForCustomerCount) return false;

			return true;
		}

		
		/// <summary>
		/// Reads each column by its mixed-case name and casts the object straight to the property
		/// type. Each assignment passes through a setter, so parsing raises notifications.
		/// </summary>
		public override void ParseRow(DataRow row) 
		{
			_ID = (Guid?) GetRowValue (row, "ID");
			_CountryID = (Guid?) GetRowValue (row, "CountryID");
			_Name = (string) GetRowValue (row, "Name");
			_Type = (string) GetRowValue (row, "Type");
			_ForCustomerCount = (bool?) GetRowValue (row, "ForCustomerCount");
		}

		/// <summary>
		/// Fills the passed item rather than this instance, after casting it to PmGroup, so an item
		/// that is not a PmGroup makes the cast throw. Fields are looked up by upper-cased column
		/// names.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			((PmGroup)item)._ID = (Guid?)reader.GetField("ID");
			((PmGroup)item)._CountryID = (Guid?)reader.GetField("COUNTRYID");
			((PmGroup)item)._Name = (string)reader.GetField("NAME");
			((PmGroup)item)._Type = (string)reader.GetField("TYPE");
			((PmGroup)item)._ForCustomerCount = (bool?)reader.GetField("FORCUSTOMERCOUNT");
		}

		public override DataRow ToRow(DataRow row) 
		{
			// BeforeToRow and AfterToRow bracket the five writes, and the row that was passed in
			// is the one returned.
			BeforeToRow (row);
			SetRowValue(row, "ID", _ID); 
			SetRowValue(row, "CountryID", _CountryID); 
			SetRowValue(row, "Name", _Name); 
			SetRowValue(row, "Type", _Type); 
			SetRowValue(row, "ForCustomerCount", _ForCustomerCount); 
			AfterToRow (row);
			return row;
		}

    
		public override void BuildDataParams()
		{
			// Replaces any earlier dictionary, so parameters built before are discarded on every
			// call. Each key equals its parameter name, and SourceColumn ties the parameter to its
			// column.
			DataParams = new SqlParamDictionary();

            IDbDataParameter param;
            param = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			param.SourceColumn = "ID";
			DataParams.Add("@ID", param);
            param = SqlFactory.CreateParam("@CountryID", SqlDbType.UniqueIdentifier);
			param.SourceColumn = "CountryID";
			DataParams.Add("@CountryID", param);
            param = SqlFactory.CreateParam("@Name", SqlDbType.NVarChar);
			param.SourceColumn = "Name";
			DataParams.Add("@Name", param);
            param = SqlFactory.CreateParam("@Type", SqlDbType.NVarChar);
			param.SourceColumn = "Type";
			DataParams.Add("@Type", param);
            param = SqlFactory.CreateParam("@ForCustomerCount", SqlDbType.Bit);
			param.SourceColumn = "ForCustomerCount";
			DataParams.Add("@ForCustomerCount", param);
		}

    
		/// <summary>
		/// The keys here must match the ones BuildDataParams registers and the ones the insert and
		/// update text use.
		/// </summary>
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@ID", _ID);
			SetParameterValue(paramlist, "@CountryID", _CountryID);
			SetParameterValue(paramlist, "@Name", _Name);
			SetParameterValue(paramlist, "@Type", _Type);
			SetParameterValue(paramlist, "@ForCustomerCount", _ForCustomerCount);
		}
		
		#endregion// End of Data Management 

		#region Copy Constructors		
		
		/// <summary>
		/// InitializeObject runs first. The cast then selects the IPmGroup overload; without the
		/// cast the call would bind back to this method and recurse endlessly.
		/// </summary>
		public virtual void Copy (PmGroup existingobject)
		{
			InitializeObject(existingobject);
			Copy((IPmGroup) existingobject);
		}


		/// <summary>
		/// Because this is a PmGroup, newObj.Copy(this) binds to Copy(PmGroup), so the new object
		/// receives both InitializeObject and the five values.
		/// </summary>
		public virtual PmGroup Copy ( )
		{
			PmGroup newObj = new PmGroup( );
			newObj.Copy(this);
			return newObj;
		}
		
		/// <summary>
		/// Creates the object as T and fills it through the virtual Copy(PmGroup). Members that T
		/// adds keep their constructor values unless T overrides that method.
		/// </summary>
		public virtual T Copy <T>( ) where T : PmGroup, new()
		{
			T newObj = new T( );
			((PmGroup) newObj).Copy(this);
			return newObj;
		}
		
		private XmlSerializer GetXmlSerializer ()
		{
			return new XmlSerializer(typeof(PmGroup), new Type[] {}); 
		}

		#endregion// End of Copy

		#region IPersistentObject Members

		
		/// <summary>
		/// Unlike GetCopy, this skips InitializeObject and moves only the five values. A source
		/// that does not implement IPmGroup makes the cast throw, and a null source changes
		/// nothing.
		/// </summary>
		public override void CopyDataFrom(PersistentObject existing)
		{
			Copy((IPmGroup) existing);
		}

		/// <summary>
		/// Runs InitializeObject and then copy.Copy(this). That call binds to Copy(PmGroup), which
		/// runs InitializeObject on the source again before copying the five values.
		/// </summary>
		public override PersistentObject GetCopy()
		{
			PmGroup copy = new PmGroup();
			copy.InitializeObject(this);
			copy.Copy(this);
			return copy;
		}
		
		/// <summary>
		/// A null argument passes through the cast and yields false. An object that does not
		/// implement IPmGroup makes the cast throw InvalidCastException.
		/// </summary>
		public override bool IsEqual (PersistentObject copy)
		{
			return IsEqual ((IPmGroup) copy);
		}		

		#region Enums
		
		/// <summary>
		/// Members follow declaration order, so their underlying values run from _ID = 0 to
		/// _ForCustomerCount = 4.
		/// </summary>
		public enum Fields
		{
			_ID,
			_CountryID,
			_Name,
			_Type,
			_ForCustomerCount
		}

		
		#endregion// End of Enums

		#endregion// End of IPersistentObject Members
	}
}

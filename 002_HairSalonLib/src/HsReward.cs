namespace HairSalonLib
{
    using System; // for GUIDs
    using System.Text; // for StringBuilder
    using System.Collections.Generic; // for Dictionary<>
    using System.Data; // for the Enumeration DataRowState
    using System.Data.Common; // for DbDataReader
    using System.Data.SqlClient; // for SqlDbType
    using System.Web;
    using System.Xml.Serialization;
    using PersistentLib;

    /// <summary>
    /// The Default implementation of HsReward.  Each instance of this class is mapped to a row in the 'HsReward' table.
    /// </summary>
    [Serializable()]
	[PersistentLib.Table( "HsReward" )]
	public class HsReward : PersistentLib.PersistentTable, IHsReward
	{
		#region Member Variables
		/// <summary>
		/// Backing fields for the column properties. InternalCopy writes these directly, so a copy
		/// made that way raises no property change notifications.
		/// </summary>
		protected System.Nullable<System.Guid> _p_id;
		protected System.Nullable<System.Guid> _p_companyid;
		protected System.Nullable<System.Guid> _p_branchid;
		protected string _p_name;
		protected string _p_description;
		protected System.Nullable<int> _p_points;
		protected string _p_imagepath;
		protected System.Nullable<bool> _p_active;
		protected System.Nullable<System.DateTime> _p_created;
		#endregion Member Variables

		#region SQL Generators
		/// <summary>
		/// The column list and the @ names must stay in the same order and spelling as the
		/// parameters built in BuildDataParams. A name that has no matching parameter in the
		/// dictionary will not receive a value.
		/// </summary>
		protected static string DefaultInsertQuery = @"Insert into HsReward ( ID, CompanyID, BranchID, Name, Description, Points, ImagePath, Active, Created) Values ( @ID, @CompanyID, @BranchID, @Name, @Description, @Points, @ImagePath, @Active, @Created )";
		protected static string DefaultUpdateSetQuery = @"ID = @ID, CompanyID = @CompanyID, BranchID = @BranchID, Name = @Name, Description = @Description, Points = @Points, ImagePath = @ImagePath, Active = @Active, Created = @Created";
		#endregion SQL Generators

		#region Property Definitions
        /// <summary>
        /// Each setter raises SendPropertyChanging before storing the value and SendPropertyChanged
        /// after. It does so even when the new value equals the old one, because the setter makes
        /// no comparison.
        /// </summary>
        [ColumnAttribute("ID", typeof(System.Nullable<System.Guid>), false), ParameterAttribute( "@ID", SqlDbType.UniqueIdentifier, "ID" )] public virtual System.Nullable<System.Guid> _ID { get { return _p_id; } set { SendPropertyChanging("_ID", value); _p_id = value; SendPropertyChanged("_ID"); } }
        [ColumnAttribute("CompanyID", typeof(System.Nullable<System.Guid>), false), ParameterAttribute( "@CompanyID", SqlDbType.UniqueIdentifier, "CompanyID" )] public virtual System.Nullable<System.Guid> _CompanyID { get { return _p_companyid; } set { SendPropertyChanging("_CompanyID", value); _p_companyid = value; SendPropertyChanged("_CompanyID"); } }
        [ColumnAttribute("BranchID", typeof(System.Nullable<System.Guid>), false), ParameterAttribute( "@BranchID", SqlDbType.UniqueIdentifier, "BranchID" )] public virtual System.Nullable<System.Guid> _BranchID { get { return _p_branchid; } set { SendPropertyChanging("_BranchID", value); _p_branchid = value; SendPropertyChanged("_BranchID"); } }
        /// <summary>
        /// The 200 length on the column and parameter attributes limits Name to 200 characters. A
        /// longer value is rejected or cut off by the database rather than here.
        /// </summary>
        [ColumnAttribute("Name", typeof(string), 200), ParameterAttribute( "@Name", SqlDbType.NVarChar, 200, "Name" )] public virtual string _Name { get { return _p_name; } set { SendPropertyChanging("_Name", value); _p_name = value; SendPropertyChanged("_Name"); } }
        /// <summary>
        /// 2147483647 equals int.MaxValue and is used as the length for the unbounded text columns.
        /// ImagePath uses the same value.
        /// </summary>
        [ColumnAttribute("Description", typeof(string), 2147483647), ParameterAttribute( "@Description", SqlDbType.NVarChar, 2147483647, "Description" )] public virtual string _Description { get { return _p_description; } set { SendPropertyChanging("_Description", value); _p_description = value; SendPropertyChanged("_Description"); } }
        [ColumnAttribute("Points", typeof(System.Nullable<int>), false), ParameterAttribute( "@Points", SqlDbType.Int, "Points" )] public virtual System.Nullable<int> _Points { get { return _p_points; } set { SendPropertyChanging("_Points", value); _p_points = value; SendPropertyChanged("_Points"); } }
        [ColumnAttribute("ImagePath", typeof(string), 2147483647), ParameterAttribute( "@ImagePath", SqlDbType.NVarChar, 2147483647, "ImagePath" )] public virtual string _ImagePath { get { return _p_imagepath; } set { SendPropertyChanging("_ImagePath", value); _p_imagepath = value; SendPropertyChanged("_ImagePath"); } }
        [ColumnAttribute("Active", typeof(System.Nullable<bool>), false), ParameterAttribute( "@Active", SqlDbType.Bit, "Active" )] public virtual System.Nullable<bool> _Active { get { return _p_active; } set { SendPropertyChanging("_Active", value); _p_active = value; SendPropertyChanged("_Active"); } }
        [ColumnAttribute("Created", typeof(System.Nullable<System.DateTime>), false), ParameterAttribute( "@Created", SqlDbType.DateTime, "Created" )] public virtual System.Nullable<System.DateTime> _Created { get { return _p_created; } set { SendPropertyChanging("_Created", value); _p_created = value; SendPropertyChanged("_Created"); } }
		#endregion Property Definitions

		#region Implement PersistentTable
		/// <summary>
		/// Return the physical table name of this table from the database.
		/// </summary>
		public override string PhysicalTableName { get { return @"HsReward"; } }
		/// <summary>
		/// Return the insert command for inserting objects into this table.
		/// </summary>
		public override string InsertCommandText { get { return DefaultInsertQuery; } }
		/// <summary>
		/// Return the update command for updating objects in this table.
		/// </summary>
		public override string UpdateCommandSetText { get { return DefaultUpdateSetQuery; } }
		#endregion Implement PersistentTable

		#region Fields Enumeration
		/// <summary>
		/// An enumeration to specify the fields of this table implemented by this class.  The enumeration is associated with the
		/// individual table rather than any particular data source.
		/// </summary>
		public enum Fields
		{
			/// <summary>Specifies field ID.</summary>
			_ID,
			/// <summary>Specifies field CompanyID.</summary>
			_CompanyID,
			/// <summary>Specifies field BranchID.</summary>
			_BranchID,
			/// <summary>Specifies field Name.</summary>
			_Name,
			/// <summary>Specifies field Description.</summary>
			_Description,
			/// <summary>Specifies field Points.</summary>
			_Points,
			/// <summary>Specifies field ImagePath.</summary>
			_ImagePath,
			/// <summary>Specifies field Active.</summary>
			_Active,
			/// <summary>Specifies field Created.</summary>
			_Created
		}
		#endregion Fields Enumeration

		#region Copy Constructor
		/// <summary>
		/// Copies the values from an existing <see cref="HsReward"/> object while reusing this object.  This method is protected to try 
		/// to force organization of the field names in the enumeration "Fields" order.
		/// </summary>
		/// <param name="existingobject"><see cref="HsReward"/> Object to copy.  If the object is Null then no action is taken.</param>
		protected virtual void InternalCopy( HsReward existingobject )
		{
			// If existingObject is null, then leave this object in its default state.
			if ( (object)existingobject == null )
				return;
				// Fields are copied directly rather than through the properties, so no change
				// notifications fire. Strings are immutable and the other fields are value types,
				// so sharing them between the two objects is harmless.
				_p_id = existingobject._p_id;
				_p_companyid = existingobject._p_companyid;
				_p_branchid = existingobject._p_branchid;
				_p_name = existingobject._p_name;
				_p_description = existingobject._p_description;
				_p_points = existingobject._p_points;
				_p_imagepath = existingobject._p_imagepath;
				_p_active = existingobject._p_active;
				_p_created = existingobject._p_created;
				
			} // end of copy constructor
		/// <summary>
		/// Copies the values from an existing <see cref="HsReward"/> object while reusing this object.
		/// </summary>
		/// <param name="existingobject"><see cref="HsReward"/> Object to copy.  If the object is Null then no action is taken.</param>
		public virtual void Copy( IHsReward existingobject )
		{
			// A null source leaves every field of this object unchanged.
			if ( existingobject == null )
				return;
				// Assigning through the properties raises a changing/changed pair for each of the
				// nine fields, whether or not the value differs.
				_ID = existingobject._ID;
				_CompanyID = existingobject._CompanyID;
				_BranchID = existingobject._BranchID;
				_Name = existingobject._Name;
				_Description = existingobject._Description;
				_Points = existingobject._Points;
				_ImagePath = existingobject._ImagePath;
				_Active = existingobject._Active;
				_Created = existingobject._Created;
				
			} // end of copy constructor
		#endregion Copy Constructor

		#region Equality Operator
		/// <summary>
		/// Compare all values for equality.  First check if all of the 'key' fields are not Null and if they are, compare them.
		/// If all of the 'key' fields are Null then compare all of the rest of the fields.
		/// </summary>
		/// <param name="existingobject"><see cref="HsReward"/> object to compare against this object.</param>
		/// <returns>True if the values in the respective fields of ExistingObject and this object are the same.</returns>
		public virtual bool IsEqual( IHsReward existingobject )
		{
			// A null comparand is never equal, even though this object could have every field
			// null.
			if ( existingobject == null )
				return false;
			// Every field is compared, not only ID. Two nulls compare equal, and null against any
			// value compares unequal.
			if ( this._ID != existingobject._ID )
				return false;
			if ( this._CompanyID != existingobject._CompanyID )
				return false;
			if ( this._BranchID != existingobject._BranchID )
				return false;
			// String != compares by value, ordinally and case-sensitively. So "Cut" and "cut"
			// count as different, and null differs from "".
			if ( this._Name != existingobject._Name )
				return false;
			if ( this._Description != existingobject._Description )
				return false;
			if ( this._Points != existingobject._Points )
				return false;
			if ( this._ImagePath != existingobject._ImagePath )
				return false;
			if ( this._Active != existingobject._Active )
				return false;
            // DateTime equality compares only the ticks and ignores Kind. A Local and a Utc value
            // with the same ticks are therefore equal.
            if (this._Created != existingobject._Created)
                return false;

			// If we made it here they must be equal...
			return true;
		} // end of equivalence operator
		#endregion Equality Operator

		#region Row Parsing
		/// <summary>
		/// Parse a DataSet to populate this object.  Assumes the row has been validated.  If there are any problems, these
		/// should have been handled by the ValidateRow() method before calling ParseRow().
		/// </summary>
		/// <param name="row">DataRow to parse.</param>
		public override void ParseRow( DataRow row )
		{
			
			// These are direct unboxing casts. GetRowValue must return null or a value boxed as
			// exactly the target type. For example, Points must arrive as a boxed int, not as a
			// long or decimal, or the cast throws InvalidCastException.
			_ID = (System.Nullable<System.Guid>) GetRowValue( row, "ID" );
			_CompanyID = (System.Nullable<System.Guid>) GetRowValue( row, "CompanyID" );
			_BranchID = (System.Nullable<System.Guid>) GetRowValue( row, "BranchID" );
			_Name = (string) GetRowValue( row, "Name" );
			_Description = (string) GetRowValue( row, "Description" );
			// If a cast throws partway through, the fields assigned before it keep their new
			// values and the rest keep their old ones.
			_Points = (System.Nullable<int>) GetRowValue( row, "Points" );
			_ImagePath = (string) GetRowValue( row, "ImagePath" );
			_Active = (System.Nullable<bool>) GetRowValue( row, "Active" );
			_Created = (System.Nullable<System.DateTime>) GetRowValue( row, "Created" );
		} // end of ParseRow()

		/// <summary>
		/// Parse a DataReader to populate this object.  Assumes the row has been validated.  If there are any problems, these
		/// should have been handled by the ValidateRow() method before calling ParseRow().
		/// </summary>
		/// <param name="item">PersistentObject to populate with data.</param>
        /// <param name="reader">ReaderWrapper to parse.</param>
        public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			((HsReward)item)._ID = (System.Nullable<System.Guid>) reader.GetField("ID");
			((HsReward)item)._CompanyID = (System.Nullable<System.Guid>) reader.GetField("COMPANYID");
			((HsReward)item)._BranchID = (System.Nullable<System.Guid>) reader.GetField("BRANCHID");
			((HsReward)item)._Name = (string) reader.GetField("NAME");
			((HsReward)item)._Description = (string) reader.GetField("DESCRIPTION");
			((HsReward)item)._Points = (System.Nullable<int>) reader.GetField("POINTS");
			((HsReward)item)._ImagePath = (string) reader.GetField("IMAGEPATH");
			((HsReward)item)._Active = (System.Nullable<bool>) reader.GetField("ACTIVE");
			((HsReward)item)._Created = (System.Nullable<System.DateTime>) reader.GetField("CREATED");
		} // end of ReadReader()
		#endregion Row Parsing

		#region Data Source Access
		/// <summary>
		/// Create command parameters matching an existing row in a table using the keyfield(s) for matching.
		/// </summary>
		/// <param name="row">An existing DataRow to populate the command parameters.</param>
		/// <returns>DataRow with field values sent to DataSource.</returns>
		public override DataRow ToRow(DataRow row)
		{
			// The hooks wrap the field writes, so anything BeforeToRow sets on the row can be
			// overwritten by the nine SetRowValue calls that follow.
			BeforeToRow(row);
				SetRowValue( row, "ID", _ID );
				SetRowValue( row, "CompanyID", _CompanyID );
				SetRowValue( row, "BranchID", _BranchID );
				SetRowValue( row, "Name", _Name );
				SetRowValue( row, "Description", _Description );
				SetRowValue( row, "Points", _Points );
				SetRowValue( row, "ImagePath", _ImagePath );
				SetRowValue( row, "Active", _Active );
				SetRowValue( row, "Created", _Created );
				
			// AfterToRow runs last, so it sees the row after all fields are written. The same row
			// instance is returned, not a copy.
			AfterToRow( row );
			return row;
		} // end of ToRow()
		#endregion Data Source Access

		#region Data Parameters Methods
		/// <summary>
		/// Creates the data parameters used for command strings to specify the parameters.
		/// </summary>
		public override void BuildDataParams()
		{
			// A new dictionary replaces any earlier one, so parameters from a previous call are
			// dropped, along with any values they held.
			DataParams = new SqlParamDictionary();
			// Only name, type and source column are set here. The 200 length declared in the
			// attributes is not applied to these parameters.
			System.Data.IDbDataParameter param_ID = SqlFactory.CreateParam( "@ID", SqlDbType.UniqueIdentifier );
			param_ID.SourceColumn = "ID";
			DataParams.Add( "@ID", param_ID );
			System.Data.IDbDataParameter param_CompanyID = SqlFactory.CreateParam( "@CompanyID", SqlDbType.UniqueIdentifier );
			param_CompanyID.SourceColumn = "CompanyID";
			DataParams.Add( "@CompanyID", param_CompanyID );
			System.Data.IDbDataParameter param_BranchID = SqlFactory.CreateParam( "@BranchID", SqlDbType.UniqueIdentifier );
			param_BranchID.SourceColumn = "BranchID";
			DataParams.Add( "@BranchID", param_BranchID );
			System.Data.IDbDataParameter param_Name = SqlFactory.CreateParam( "@Name", SqlDbType.NVarChar );
			param_Name.SourceColumn = "Name";
			DataParams.Add( "@Name", param_Name );
			System.Data.IDbDataParameter param_Description = SqlFactory.CreateParam( "@Description", SqlDbType.NVarChar );
			param_Description.SourceColumn = "Description";
			DataParams.Add( "@Description", param_Description );
			System.Data.IDbDataParameter param_Points = SqlFactory.CreateParam( "@Points", SqlDbType.Int );
			param_Points.SourceColumn = "Points";
			DataParams.Add( "@Points", param_Points );
			System.Data.IDbDataParameter param_ImagePath = SqlFactory.CreateParam( "@ImagePath", SqlDbType.NVarChar );
			param_ImagePath.SourceColumn = "ImagePath";
			DataParams.Add( "@ImagePath", param_ImagePath );
			System.Data.IDbDataParameter param_Active = SqlFactory.CreateParam( "@Active", SqlDbType.Bit );
			param_Active.SourceColumn = "Active";
			DataParams.Add( "@Active", param_Active );
			System.Data.IDbDataParameter param_Created = SqlFactory.CreateParam( "@Created", SqlDbType.DateTime );
			param_Created.SourceColumn = "Created";
			DataParams.Add( "@Created", param_Created );
		} // end of BuildDataParams() method
		/// <summary>
		/// Updates the data command parameters with current data.
		/// </summary>
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			// The keys must match the ones added in BuildDataParams exactly, including the @
			// prefix, for the values to reach the right parameters.
			SetParameterValue( paramlist, "@ID", _ID );
			SetParameterValue( paramlist, "@CompanyID", _CompanyID );
			SetParameterValue( paramlist, "@BranchID", _BranchID );
			SetParameterValue( paramlist, "@Name", _Name );
			SetParameterValue( paramlist, "@Description", _Description );
			SetParameterValue( paramlist, "@Points", _Points );
			SetParameterValue( paramlist, "@ImagePath", _ImagePath );
			SetParameterValue( paramlist, "@Active", _Active );
			SetParameterValue( paramlist, "@Created", _Created );
			
		} // end UpdateDataParameters() method
		#endregion Data Parameters Methods

		#region Copy Methods
		/// <summary>
		/// Copies the values from an existing <see cref="HsReward"/> object while reusing this object.
		/// </summary>
		/// <param name="existingobject"><see cref="HsReward"/> Object to copy.</param>
		public virtual void Copy( HsReward existingobject )
		{
			// InitializeObject runs before the field copy, so whatever it sets from the source is
			// in place before the change notifications from Copy(IHsReward) fire.
			InitializeObject( existingobject );
			Copy ((IHsReward) existingobject);
		} // end of copy constructor
		/// <summary>
		/// Copy this object from the calling argument.  Create and return a new object.
		/// </summary>
		/// <returns>New <see cref="HsReward"/> object.</returns>
		public virtual HsReward Copy()
		{
			// Always creates an HsReward, even when this instance is a derived type. Fields added
			// by a derived class are not copied.
			HsReward returnobject = new HsReward();
			returnobject.Copy( this );
			return returnobject;
		} // end of duplicate object
		/// <summary>
		/// Create a copy of a derived class from this object's values while initializing this object.
		/// </summary>
		/// <typeparam name="T">Any class derived from <see cref="HsReward"/>.</typeparam>
		/// <returns>A newly created dervived class cast to <see cref="HsReward"/>.</returns>
		public virtual T Copy<T>() where T : HsReward, new()
		{
			// Creates T through its parameterless constructor, but only the nine HsReward fields
			// are copied into it. For example, Copy<Derived>() leaves Derived's own fields at
			// their defaults.
			T returnobject = new T();
			returnobject.Copy( this );
			return returnobject;
		} // end of duplicate object
		/// <summary>
		/// Builds a new XmlSerializer for typeof(HsReward) on every call. A derived instance passed
		/// to it would need that type to be known to the serializer.
		/// </summary>
		private System.Xml.Serialization.XmlSerializer GetXmlSerializer() { return new System.Xml.Serialization.XmlSerializer( typeof(HsReward) ); }
		#endregion Copy Methods

		#region HsReward Access

        /// <summary>
        /// Copies the values from an existing <see cref="PersistentObject"/> object while reusing this object.
        /// </summary>
        /// <param name="existing"><see cref="PersistentObject"/> Object to copy.  If the object is Null then no action is taken.</param>
        public override void CopyDataFrom(PersistentObject existing)
        {
            // An object that does not implement IHsReward throws InvalidCastException here. A null
            // passes the cast, and Copy then leaves this object unchanged.
            Copy((IHsReward)existing);
        }
        /// <summary>
        /// Create a deep copy of this object.
        /// </summary>
        /// <returns><see cref="PersistentObject"/> derived object of the same class as this object.</returns>
        public override PersistentObject GetCopy()
        {
            // The result is always an HsReward, whatever the runtime type of this object.
            HsReward returnobject = new HsReward();
            // InitializeObject is applied before the field copy, the same order Copy(HsReward)
            // uses.
            returnobject.InitializeObject(this);
            returnobject.Copy(this);
            return returnobject;
        }
        /// <summary>
        /// Return True if the contents of this object is the equal the contents of another object.
        /// </summary>
        /// <param name="copy"><see cref="PersistentObject"/> derived object to compare against.</param>
        /// <returns>True if all of the fields are the same.</returns>
        public override bool IsEqual(PersistentObject copy)
        {
            // A non-IHsReward argument throws InvalidCastException instead of returning false. A
            // null argument returns false.
            return this.IsEqual((IHsReward)copy);
        }

        /// <summary>
        /// Class constructor
        /// </summary>
        public HsReward()
		{
		}

        #endregion

    } // end of HsReward
} // end of namespace HairSalonLib

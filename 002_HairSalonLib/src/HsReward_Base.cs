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
    /// The Base implementation of HsReward.  Each instance of this class is mapped to a row in the 'HsReward' table.
    /// </summary>
	// NOTE: Do not make modifications to this file except for object and field comments!  This file is regenerated and all changes will be lost!

	public class HsReward_Base : PersistentLib.BaseTable, IHsReward	// this class is a data object mapped to a SQL table
	{
		#region Member Variables
		/// <summary>
		/// Same nine backing fields as HsReward. InternalCopy assigns them directly, with no
		/// notifications.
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

		#region Properties
		/// <summary>ID accesses field ID from the database.</summary>
		public virtual System.Nullable<System.Guid> _ID
		{
			get { return _p_id; }
			// The setter notifies before and after the store, with no check for an unchanged
			// value.
			set { SendPropertyChanging("_ID", value); _p_id = value; SendPropertyChanged("_ID"); }
		} // end of ID
		/// <summary>CompanyID accesses field CompanyID from the database.</summary>
		public virtual System.Nullable<System.Guid> _CompanyID
		{
			get { return _p_companyid; }
			set { SendPropertyChanging("_CompanyID", value); _p_companyid = value; SendPropertyChanged("_CompanyID"); }
		} // end of CompanyID
		/// <summary>BranchID accesses field BranchID from the database.</summary>
		public virtual System.Nullable<System.Guid> _BranchID
		{
			get { return _p_branchid; }
			set { SendPropertyChanging("_BranchID", value); _p_branchid = value; SendPropertyChanged("_BranchID"); }
		} // end of BranchID
		/// <summary>Name accesses field Name from the database.</summary>
		public virtual string _Name
		{
			get { return _p_name; }
			set { SendPropertyChanging("_Name", value); _p_name = value; SendPropertyChanged("_Name"); }
		} // end of Name
		/// <summary>Description accesses field Description from the database.</summary>
		public virtual string _Description
		{
			get { return _p_description; }
			set { SendPropertyChanging("_Description", value); _p_description = value; SendPropertyChanged("_Description"); }
		} // end of Description
		/// <summary>Points accesses field Points from the database.</summary>
		public virtual System.Nullable<int> _Points
		{
			get { return _p_points; }
			// Points is a nullable int, so a missing value is null and cannot be told apart from
			// zero only by reading the stored value.
			set { SendPropertyChanging("_Points", value); _p_points = value; SendPropertyChanged("_Points"); }
		} // end of Points
		/// <summary>ImagePath accesses field ImagePath from the database.</summary>
		public virtual string _ImagePath
		{
			get { return _p_imagepath; }
			set { SendPropertyChanging("_ImagePath", value); _p_imagepath = value; SendPropertyChanged("_ImagePath"); }
		} // end of ImagePath
		/// <summary>Active accesses field Active from the database.</summary>
		public virtual System.Nullable<bool> _Active
		{
			get { return _p_active; }
			set { SendPropertyChanging("_Active", value); _p_active = value; SendPropertyChanged("_Active"); }
		} // end of Active
		/// <summary>Created accesses field Created from the database.</summary>
		public virtual System.Nullable<System.DateTime> _Created
		{
			get { return _p_created; }
			set { SendPropertyChanging("_Created", value); _p_created = value; SendPropertyChanged("_Created"); }
		} // end of Created
		#endregion Properties

		#region Fields Enumeration
		/// <summary>
		/// An enumeration to specify the fields of this table implemented by this class. The enumeration is associated
		/// with the individual table rather than any particular data source.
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
		/// Copies the values from an existing <see cref="HsReward_Base"/> object while reusing this object.  This method is protected to try 
		/// to force organization of the field names in the enumeration "Fields" order.
		/// </summary>
		/// <param name="existingobject"><see cref="HsReward_Base"/> Object to copy.  If the object is Null then no action is taken.</param>
		protected virtual void InternalCopy( HsReward_Base existingobject )
		{
			// If existingObject is null, then leave this object in its default state.
			if ( (object)existingobject == null )
				return;
				// The direct field copy skips SendPropertyChanging and SendPropertyChanged.
				// Strings are immutable, so sharing the references is harmless.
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
		/// Copies the values from an existing <see cref="HsReward_Base"/> object while reusing this object.
		/// </summary>
		/// <param name="existingobject"><see cref="HsReward_Base"/> Object to copy.  If the object is Null then no action is taken.</param>
		public virtual void Copy( IHsReward existingobject )
		{
			// A null source is ignored and this object keeps its current values.
			if ( existingobject == null )
				return;
				// Each assignment goes through a property setter and raises its notifications,
				// even when the value is the same.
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
		/// <param name="existingobject"><see cref="HsReward_Base"/> object to compare against this object.</param>
		/// <returns>True if the values in the respective fields of ExistingObject and this object are the same.</returns>
		public virtual bool IsEqual( IHsReward existingobject )
		{
			// A null comparand is never equal.
			if ( existingobject == null )
				return false;
			// Every field is compared. Two nulls are equal, and null against a value is unequal.
			if ( this._ID != existingobject._ID )
				return false;
			if ( this._CompanyID != existingobject._CompanyID )
				return false;
			if ( this._BranchID != existingobject._BranchID )
				return false;
			// Ordinal, case-sensitive string comparison, and null is not equal to "".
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
            // DateTime equality ignores Kind and compares only ticks.
            if (this._Created != existingobject._Created)
                return false;

			// If we made it here they must be equal...
			return true;
		} // end of equivalence operator
		#endregion Equality Operator

        #region Constructors
        /// <summary>
        /// Class constructor
        /// </summary>
        public HsReward_Base()
		{
		}
        #endregion Constructor
    } // end of HsReward_Base
} // end of namespace HairSalonLib

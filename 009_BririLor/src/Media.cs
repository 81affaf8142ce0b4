/*
 * Holds the ten values of one Media record behind virtual properties: an ID, a type, a name,
 * country, device and company IDs, a number, binary data, a path and a hash. Each setter calls
 * SendPropertyChanging and SendPropertyChanged around its assignment. Copy moves values from any
 * IMedia through those setters. InternalCopy moves them field to field with no notifications.
 * IsEqual compares the same ten values in declaration order, and Fields names them in that order.
 */
using System;
using System.Data.SqlClient;
using System.Xml.Serialization;
using PersistentLib;
 namespace BririLor
  {
	/// <summary>
    /// The base class for <see cref="Media"/>
    /// </summary>
	public class Media_Base : BaseTable, IMedia
	{
		/// <summary>
		/// Backing fields for the ten properties. InternalCopy reads and writes them directly, so
		/// any code that sets them skips the change notifications.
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

		#region Public Constructors
		/// <summary>
        /// Public .ctor. It makes a new instance of <see cref="Media_Base"/>
        /// </summary>
		public Media_Base ()
		{

		}
		#endregion


		#region Public Properties
		/// <summary>
		/// SendPropertyChanging gets the new value while _p_id still holds the old one, and
		/// SendPropertyChanged runs after the store. The other nine properties follow the same
		/// order.
		/// </summary>
		public virtual System.Nullable<Guid> _ID
		{
			get {return _p_id;}
			set{ SendPropertyChanging("_ID", value); _p_id = value; SendPropertyChanged("_ID");}
		}
		public virtual  string _Type
		{
			get {return _p_type;}
			set{ SendPropertyChanging("_Type", value); _p_type = value; SendPropertyChanged("_Type");}
		}
		public virtual  string _Name
		{
			get {return _p_name;}
			set{ SendPropertyChanging("_Name", value); _p_name = value; SendPropertyChanged("_Name");}
		}
		public virtual System.Nullable<Guid> _CountryID
		{
			get {return _p_countryid;}
			set{ SendPropertyChanging("_CountryID", value); _p_countryid = value; SendPropertyChanged("_CountryID");}
		}
		/// <summary>
		/// The setter stores the array reference, so the caller's array and this object share one
		/// buffer. Later edits to its bytes go through no setter and raise no notification.
		/// </summary>
		public virtual  byte[] _Data
		{
			get {return _p_data;}
			set{ SendPropertyChanging("_Data", value); _p_data = value; SendPropertyChanged("_Data");}
		}
		public virtual System.Nullable<Guid> _DeviceID
		{
			get {return _p_deviceid;}
			set{ SendPropertyChanging("_DeviceID", value); _p_deviceid = value; SendPropertyChanged("_DeviceID");}
		}
		public virtual System.Nullable<Guid> _CompanyID
		{
			get {return _p_companyid;}
			set{ SendPropertyChanging("_CompanyID", value); _p_companyid = value; SendPropertyChanged("_CompanyID");}
		}
		public virtual System.Nullable<Int32> _No
		{
			get {return _p_no;}
			set{ SendPropertyChanging("_No", value); _p_no = value; SendPropertyChanged("_No");}
		}
		public virtual  string _Path
		{
			get {return _p_path;}
			set{ SendPropertyChanging("_Path", value); _p_path = value; SendPropertyChanged("_Path");}
		}
		public virtual  string _Hash
		{
			get {return _p_hash;}
			set{ SendPropertyChanging("_Hash", value); _p_hash = value; SendPropertyChanged("_Hash");}
		}
		#endregion


		#region Protected Members
		/// <summary>
		/// Copies field to field from another Media_Base without the setters, so no change
		/// notifications are raised. A null source leaves this object unchanged.
		/// </summary>
		protected virtual void InternalCopy(Media_Base existingobject)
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
		/// Copies through the properties, so each of the ten raises its changing and changed
		/// notifications even when the value is the same. _Data and the strings end up referring to
		/// the same objects as the source. A null source is ignored.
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
		/// Stops at the first difference. The nullable Guid and Int32 fields count two nulls as
		/// equal and a null against a value as different, and strings compare by content. A null
		/// argument returns false.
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
		/// <summary>
		/// Names match the properties in declaration order, so an ordinal here is that property's
		/// position above.
		/// </summary>
		public enum Fields {_ID,_Type,_Name,_CountryID,_Data,_DeviceID,_CompanyID,_No,_Path,_Hash}

	}
}

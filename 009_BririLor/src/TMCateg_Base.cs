using System;
using System.Xml.Serialization;
using PersistentLib;

namespace BririLor 
{
	#region Table

	/// <summary>
	/// Category record with an id, an owner id, a name and a description, built on BaseTable
	/// without persistence mapping.
	/// </summary>
	public class TMCateg_Base : BaseTable, ITMCateg 
	{
		#region Fields enumeration
		public enum Fields
		{
			_ID = 0,
			_CompanyID = 1,
			_Name = 2,
			_Description = 3,
		}
		#endregion Fields enumeration

		#region Declare object fields
		protected System.Nullable<System.Guid>	_p_id;
		protected System.Nullable<System.Guid>	_p_companyid;
		protected string	_p_name;
		protected string	_p_description;
		#endregion

		#region Public properties
		public virtual System.Nullable<System.Guid> _ID 
		{ 
			get { return _p_id; }
			set {
				SendPropertyChanging("_ID", (value));
				_p_id = value;
				SendPropertyChanged("_ID");
			}
		}
		public virtual System.Nullable<System.Guid> _CompanyID 
		{ 
			get { return _p_companyid; }
			set {
				SendPropertyChanging("_CompanyID", (value));
				_p_companyid = value;
				SendPropertyChanged("_CompanyID");
			}
		}
		public virtual string _Name 
		{ 
			get { return _p_name; }
			set {
				SendPropertyChanging("_Name", (value));
				_p_name = value;
				SendPropertyChanged("_Name");
			}
		}
		public virtual string _Description 
		{ 
			get { return _p_description; }
			set {
				SendPropertyChanging("_Description", (value));
				_p_description = value;
				SendPropertyChanged("_Description");
			}
		}
		#endregion

		#region Copy and Equals
		/// <summary>
		/// Copy all object properties to this instance only from baseclass. This type is not copied.
		/// </summary>
		/// <remarks>Perform only deep copy operation.</remarks>
		protected virtual void InternalCopy(TMCateg_Base existingobject)
		{
			// Null source is ignored; fields are set directly with no change notices.
			if (existingobject == null) return;
			
			_p_id = existingobject._p_id;
			_p_companyid = existingobject._p_companyid;
			_p_name = existingobject._p_name;
			_p_description = existingobject._p_description;
		}

		/// <summary>
		/// Copy all data from existing object to this instance (overriden to make it type safe).
		/// </summary>
		/// <remarks>Perform only deep copy operation.</remarks>
		public virtual void Copy(ITMCateg existingobject)
		{
			// Goes through the setters, so each field raises change notices; null source is
			// ignored.
			if (existingobject == null) return;
			
			_ID = existingobject._ID;
			_CompanyID = existingobject._CompanyID;
			_Name = existingobject._Name;
			_Description = existingobject._Description;
		}

		/// <summary>
		/// Compares all data with data from a given object. Type must match.
		/// </summary>
		public virtual bool IsEqual(ITMCateg existingobject)
		{
			// Null never equals this instance.
			if (existingobject == null) return false;
			
			if (_ID != existingobject._ID) return false;
			if (_CompanyID != existingobject._CompanyID) return false;
			// String != compares by value and is case-sensitive, and null differs from an empty
			// string.
			if (_Name != existingobject._Name) return false;
			if (_Description != existingobject._Description) return false;
			return true;
		}

		#endregion
	}
	#endregion
}

/*
 * Holds the same five group values as PmGroup, but as plain properties on BaseTable with no column
 * or parameter attributes. Each setter raises a changing notification with the new value, stores
 * the value, and then raises a changed notification. Copy takes values from any IPmGroup through
 * the setters. InternalCopy copies raw fields from another PmGroup_Base without notifications, and
 * IsEqual compares all five values.
 */
using System;
using System.Web.Caching;
using PersistentLib;


namespace BririLor
{
	public class PmGroup_Base : BaseTable, IPmGroup
	{
		protected Guid? _p_id;
		protected Guid? _p_countryid;
		protected string _p_name;
		protected string _p_type;
		protected bool? _p_forcustomercount;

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


		/// <summary>
		/// Skips the setters, so observers receive no notification. A null source is ignored.
		/// </summary>
		protected virtual void InternalCopy (PmGroup_Base existingobject)
		{
			if (existingobject == null) return; 
			
			_p_id = existingobject._p_id;
			_p_countryid = existingobject._p_countryid;
			_p_name = existingobject._p_name;
			_p_type = existingobject._p_type;
			_p_forcustomercount = existingobject._p_forcustomercount;

		}

		/// <summary>
		/// Any IPmGroup works as a source, including the mapped PmGroup, because only interface
		/// properties are read. A null source does nothing.
		/// </summary>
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
			
			// Returns false at the first differing value. Null IDs on both sides count as equal,
			// and Name and Type compare case-sensitively.
			if(_ID != existingobject._ID) return false;
			if(_CountryID != existingobject._CountryID) return false;
			if(_Name != existingobject._Name) return false;
			if(_Type != existingobject._Type) return false;
			if(_ForCustomerCount != existingobject._ForCustomerCount) return false;

			return true;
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

		#endregion
	}
}

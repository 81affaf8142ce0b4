/*
 * Holds the same four RepEmailRecipient values as an editable BaseTable object with no database
 * mapping. It has no SQL text, row parsing or parameter code. It only has properties that raise
 * change notifications, two ways to copy, and a field-by-field comparison against any
 * IRepEmailRecipient, including the persistent RepEmailRecipient.
 */
using System;
using System.Web;
using PersistentLib;

namespace BririLor
{
	/// <summary>
	/// Business generated class (User Editable) representing database table RepEmailRecipient
	/// generated on 11-Dec-15 2:10:42 PM
	/// </summary>
	public class RepEmailRecipient_Base : BaseTable, IRepEmailRecipient
	{
		#region member data

		protected Nullable<int> _p_id;
		protected Nullable<Guid> _p_companyid;
		protected string       _p_description;
		protected string       _p_email;

		#endregion

		#region column enumeration

		public enum Fields
		{
			_ID, _CompanyID, _Description, _Email
		}

		#endregion

		#region properties

		public virtual Nullable<int> _ID
		{
			get { return _p_id; }
			set 
			{
				// Same order as the persistent class: Changing with the incoming value, then the
				// store, then Changed.
				SendPropertyChanging("_ID", value);
				_p_id = value;
				SendPropertyChanged("_ID");
			}
		}

		public virtual Nullable<Guid> _CompanyID
		{
			get { return _p_companyid; }
			set 
			{
				SendPropertyChanging("_CompanyID", value);
				_p_companyid = value;
				SendPropertyChanged("_CompanyID");
			}
		}

		public virtual string _Description
		{
			get { return _p_description; }
			set 
			{
				SendPropertyChanging("_Description", value);
				_p_description = value;
				SendPropertyChanged("_Description");
			}
		}

		public virtual string _Email
		{
			get { return _p_email; }
			set 
			{
				SendPropertyChanging("_Email", value);
				_p_email = value;
				SendPropertyChanged("_Email");
			}
		}

		#endregion

		#region Copy from another RepEmailRecipient_Base

		/// <summary>
		/// Direct field copy, so no notifications fire. It only accepts another
		/// RepEmailRecipient_Base.
		/// </summary>
		protected virtual void InternalCopy(RepEmailRecipient_Base existingobject)
		{
			if (existingobject == null) return;
			_p_id = existingobject._p_id;
			_p_companyid = existingobject._p_companyid;
			_p_description = existingobject._p_description;
			_p_email = existingobject._p_email;
		}
		/// <summary>
		/// Because it takes the interface, values can also come from a RepEmailRecipient. A null
		/// source changes nothing.
		/// </summary>
		public virtual void Copy(IRepEmailRecipient existingobject)
		{
			if (existingobject == null) return;
			_ID = existingobject._ID;
			_CompanyID = existingobject._CompanyID;
			_Description = existingobject._Description;
			_Email = existingobject._Email;
		}
		/// <summary>
		/// Two null IDs count as equal. Description and Email compare with case-sensitive string
		/// inequality.
		/// </summary>
		public virtual bool IsEqual(IRepEmailRecipient existingobject)
		{
			if (existingobject == null) return false;
			if (_ID != existingobject._ID) return false;
			if (_CompanyID != existingobject._CompanyID) return false;
			if (_Description != existingobject._Description) return false;
			if (_Email != existingobject._Email) return false;
			return true;
		}
		#endregion

	}
}

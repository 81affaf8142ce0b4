/*
 * Holds one record of six values (three nullable Guids, two strings and a nullable bool) on
 * BaseTable and exposes them through the IPmAppTemplate properties. Every property setter places
 * its field write between a changing notification and a changed notification, so assigning a
 * property always runs both. Copy pulls values from any IPmAppTemplate through those setters.
 * InternalCopy copies raw fields from another instance without notifying, and IsEqual compares all
 * six values.
 */
using System;
using System.Web.Caching;
using PersistentLib;


namespace BririLor
{
	public class PmAppTemplate_Base : BaseTable, IPmAppTemplate
	{
		protected Guid? _p_id;
		protected Guid? _p_companyid;
		protected Guid? _p_appid;
		protected string _p_path;
		protected string _p_name;
		protected bool? _p_isdefault;

		public virtual Guid? _ID
		{
			get
			{
				return _p_id;
			}
			set
			{
				// The changing notice carries the incoming value before the field is overwritten,
				// and the changed notice goes out only afterwards, so a handler on the first one
				// still reads the old _p_id.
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

		public virtual Guid? _AppID
		{
			get
			{
				return _p_appid;
			}
			set
			{
				SendPropertyChanging("_AppID", value);
				_p_appid = value;
				SendPropertyChanged("_AppID");
			}
		}

		public virtual string _Path
		{
			get
			{
				return _p_path;
			}
			set
			{
				SendPropertyChanging("_Path", value);
				_p_path = value;
				SendPropertyChanged("_Path");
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

		public virtual bool? _IsDefault
		{
			get
			{
				return _p_isdefault;
			}
			set
			{
				SendPropertyChanging("_IsDefault", value);
				_p_isdefault = value;
				SendPropertyChanged("_IsDefault");
			}
		}


		/// <summary>
		/// Writes the backing fields directly, so unlike Copy it raises no changing or changed
		/// notification. A null source leaves this object untouched.
		/// </summary>
		protected virtual void InternalCopy (PmAppTemplate_Base existingobject)
		{
			if (existingobject == null) return; 
			
			_p_id = existingobject._p_id;
			_p_companyid = existingobject._p_companyid;
			_p_appid = existingobject._p_appid;
			_p_path = existingobject._p_path;
			_p_name = existingobject._p_name;
			_p_isdefault = existingobject._p_isdefault;

		}

		public virtual void Copy (IPmAppTemplate existingobject)
		{
			if (existingobject == null) return;
			
			_ID = existingobject._ID;
			_CompanyID = existingobject._CompanyID;
			_AppID = existingobject._AppID;
			_Path = existingobject._Path;
			_Name = existingobject._Name;
			_IsDefault = existingobject._IsDefault;

		}

		/// <summary>
		/// Returns false for a null argument rather than throwing, and otherwise returns true only
		/// when all six values match.
		/// </summary>
		public virtual bool IsEqual (IPmAppTemplate existingobject)
		{
			if (existingobject == null) return false;
			
			// Nullable operators are lifted, so two nulls count as equal and null against a value
			// does not. Strings compare by content and case-sensitively, so "A" and "a" differ.
			// The method returns at the first mismatch.
			if(_ID != existingobject._ID) return false;
			if(_CompanyID != existingobject._CompanyID) return false;
			if(_AppID != existingobject._AppID) return false;
			if(_Path != existingobject._Path) return false;
			if(_Name != existingobject._Name) return false;
			if(_IsDefault != existingobject._IsDefault) return false;

			return true;
		}

		#region Enums
		
		/// <summary>
		/// Has one member per property in declaration order, so the underlying values run from _ID
		/// = 0 to _IsDefault = 5.
		/// </summary>
		public enum Fields
		{
			_ID,
			_CompanyID,
			_AppID,
			_Path,
			_Name,
			_IsDefault
		}

		#endregion
	}
}

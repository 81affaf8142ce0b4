/*
 * Holds one record of seven values on BaseTable and exposes them through the IPmApp properties: a
 * nullable Guid, two strings, a nullable byte, two nullable bools and a nullable int. Every setter
 * raises a changing notification with the new value, stores the value, and then raises a changed
 * notification that names the property. Copy moves values from another IPmApp through those
 * setters. InternalCopy copies raw fields from a PmApp_Base without notifying, and IsEqual
 * compares all seven values.
 */
using System;
using System.Web.Caching;
using PersistentLib;


namespace BririLor
{
	public class PmApp_Base : BaseTable, IPmApp
	{
		protected Guid? _p_id;
		protected string _p_name;
		/// <summary>
		/// A nullable byte holds only 0 to 255 or null, so an int value must be cast explicitly
		/// before it can be assigned to _Type.
		/// </summary>
		protected byte? _p_type;
		protected string _p_description;
		protected bool? _p_isglobal;
		protected int? _p_uiid;
		protected bool? _p_hasdashboard;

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

		public virtual byte? _Type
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

		public virtual string _Description
		{
			get
			{
				return _p_description;
			}
			set
			{
				SendPropertyChanging("_Description", value);
				_p_description = value;
				SendPropertyChanged("_Description");
			}
		}

		public virtual bool? _IsGlobal
		{
			get
			{
				return _p_isglobal;
			}
			set
			{
				SendPropertyChanging("_IsGlobal", value);
				_p_isglobal = value;
				SendPropertyChanged("_IsGlobal");
			}
		}

		public virtual int? _UiID
		{
			get
			{
				return _p_uiid;
			}
			set
			{
				SendPropertyChanging("_UiID", value);
				_p_uiid = value;
				SendPropertyChanged("_UiID");
			}
		}

		public virtual bool? _HasDashboard
		{
			get
			{
				return _p_hasdashboard;
			}
			set
			{
				SendPropertyChanging("_HasDashboard", value);
				_p_hasdashboard = value;
				SendPropertyChanged("_HasDashboard");
			}
		}


		/// <summary>
		/// Assigns the backing fields without calling the setters, so no notification is raised.
		/// Use Copy when observers must see the change. A null source is ignored.
		/// </summary>
		protected virtual void InternalCopy (PmApp_Base existingobject)
		{
			if (existingobject == null) return; 
			
			_p_id = existingobject._p_id;
			_p_name = existingobject._p_name;
			_p_type = existingobject._p_type;
			_p_description = existingobject._p_description;
			_p_isglobal = existingobject._p_isglobal;
			_p_uiid = existingobject._p_uiid;
			_p_hasdashboard = existingobject._p_hasdashboard;

		}

		/// <summary>
		/// Each assignment goes through a setter, so copying raises seven changing/changed
		/// notification pairs, in the order written below. A null source does nothing.
		/// </summary>
		public virtual void Copy (IPmApp existingobject)
		{
			if (existingobject == null) return;
			
			_ID = existingobject._ID;
			_Name = existingobject._Name;
			_Type = existingobject._Type;
			_Description = existingobject._Description;
			_IsGlobal = existingobject._IsGlobal;
			_UiID = existingobject._UiID;
			_HasDashboard = existingobject._HasDashboard;

		}

		public virtual bool IsEqual (IPmApp existingobject)
		{
			if (existingobject == null) return false;
			
			// The comparisons are lifted over nullables: null equals null, null never equals a
			// value, and a _Type of 3 matches only another 3. Strings compare ordinally, so the
			// comparison is case-sensitive.
			if(_ID != existingobject._ID) return false;
			if(_Name != existingobject._Name) return false;
			if(_Type != existingobject._Type) return false;
			if(_Description != existingobject._Description) return false;
			if(_IsGlobal != existingobject._IsGlobal) return false;
			if(_UiID != existingobject._UiID) return false;
			if(_HasDashboard != existingobject._HasDashboard) return false;

			return true;
		}

		#region Enums
		
		/// <summary>
		/// Members follow declaration order, so their underlying values run from _ID = 0 to
		/// _HasDashboard = 6.
		/// </summary>
		public enum Fields
		{
			_ID,
			_Name,
			_Type,
			_Description,
			_IsGlobal,
			_UiID,
			_HasDashboard
		}

		#endregion
	}
}

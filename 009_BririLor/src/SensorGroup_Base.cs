/*
 * Holds one sensor-group record: its own ID, a company ID and a branch ID as nullable GUIDs, a
 * name string and a nullable door-group flag. It carries the same values as the persistable
 * SensorGroup, but here there are no column attributes, parameters or SQL text. Every setter calls
 * SendPropertyChanging with the name and incoming value, stores the field, and then calls
 * SendPropertyChanged. InternalCopy moves values field to field without notifications. Copy
 * assigns through the setters, so each property reports its change. IsEqual stops at the first
 * value that differs.
 */
using System;
using System.Data.Common;

using PersistentLib;

namespace BririLor
{
	/// <summary>
	///		This class is used to provide a strongly-typed playback of SensorGroup records.
	/// </summary>
	public class SensorGroup_Base : BaseTable, ISensorGroup
	{

		#region Field Declaration
		protected System.Nullable<System.Guid> _p_id;
		protected System.Nullable<System.Guid> _p_companyid;
		protected System.Nullable<System.Guid> _p_branchid;
		/// <summary>
		/// Null when no name has been set; nothing here limits its length, while SensorGroup maps
		/// the same value to a 50-character NVarChar column.
		/// </summary>
		protected string _p_name;
		protected System.Nullable<bool> _p_doorgroup;
		#endregion

		#region Properties
		/// <summary>
		/// 	 - Table: SensorGroup(This Property)ID, Type: UniqueIdentifier
		/// </summary>
		public virtual System.Nullable<System.Guid> _ID
		{
			set
			{
				// Raised before the store, so a handler reading _ID at this point still sees the
				// old value.
				SendPropertyChanging("_ID", value);
				_p_id = value;
				SendPropertyChanged("_ID");
			}
			get
			{
				return _p_id;
			}
		}

		/// <summary>
		/// 	 - Table: SensorGroup(This Property)CompanyID, Type: UniqueIdentifier
		/// </summary>
		public virtual System.Nullable<System.Guid> _CompanyID
		{
			set
			{
				SendPropertyChanging("_CompanyID", value);
				_p_companyid = value;
				SendPropertyChanged("_CompanyID");
			}
			get
			{
				return _p_companyid;
			}
		}

		/// <summary>
		/// 	 - Table: SensorGroup(This Property)BranchID, Type: UniqueIdentifier
		/// </summary>
		public virtual System.Nullable<System.Guid> _BranchID
		{
			set
			{
				SendPropertyChanging("_BranchID", value);
				_p_branchid = value;
				SendPropertyChanged("_BranchID");
			}
			get
			{
				return _p_branchid;
			}
		}

		/// <summary>
		/// 	 - Table: SensorGroup(This Property)Name, Type: NVarChar
		/// </summary>
		public virtual string _Name
		{
			set
			{
				SendPropertyChanging("_Name", value);
				_p_name = value;
				SendPropertyChanged("_Name");
			}
			get
			{
				return _p_name;
			}
		}

		/// <summary>
		/// 	 - Table: SensorGroup(This Property)DoorGroup, Type: Bit
		/// </summary>
		public virtual System.Nullable<bool> _DoorGroup
		{
			set
			{
				SendPropertyChanging("_DoorGroup", value);
				_p_doorgroup = value;
				SendPropertyChanged("_DoorGroup");
			}
			get
			{
				return _p_doorgroup;
			}
		}
		#endregion

		#region Methods

		/// <summary>
		/// The name is copied as a reference, which is harmless since strings are immutable; a null
		/// source leaves every field as it was.
		/// </summary>
		protected virtual void InternalCopy(SensorGroup_Base existingobject)
		{
			if (existingobject == null) return;
			//__BEGINCUSTOMCODE InternalCopy__
			_p_id = existingobject._p_id;
			_p_companyid = existingobject._p_companyid;
			_p_branchid = existingobject._p_branchid;
			_p_name = existingobject._p_name;
			_p_doorgroup = existingobject._p_doorgroup;
			//__ENDCUSTOMCODE__
		}

		/// <summary>
		/// Five notification pairs are raised, one per property, in declaration order, and none is
		/// skipped when the value is unchanged.
		/// </summary>
		public virtual void Copy(ISensorGroup existingobject)
		{
			if (existingobject == null) return;
			//__BEGINCUSTOMCODE Copy__
			_ID = existingobject._ID;
			_CompanyID = existingobject._CompanyID;
			_BranchID = existingobject._BranchID;
			_Name = existingobject._Name;
			_DoorGroup = existingobject._DoorGroup;
			//__ENDCUSTOMCODE__
		}

		public virtual bool IsEqual(ISensorGroup existingobject)
		{
			if (existingobject == null) return false;
			//__BEGINCUSTOMCODE IsEqual__
			if (_ID != existingobject._ID) return false;
			if (_CompanyID != existingobject._CompanyID) return false;
			if (_BranchID != existingobject._BranchID) return false;
			// String inequality is ordinal and case-sensitive: "Alpha" and "alpha" differ, while
			// two null names match.
			if (_Name != existingobject._Name) return false;
			// The flag has three states: true, false and null. Null matches only null, so null
			// against false returns false here.
			if (_DoorGroup != existingobject._DoorGroup) return false;
			//__ENDCUSTOMCODE__
			return true;
		}
		#endregion

		#region Enums


		/// <summary>
		/// Numbers the five properties 0 to 4 in declaration order.
		/// </summary>
		public enum Fields
		{
			_ID = 0,
			_CompanyID = 1,
			_BranchID = 2,
			_Name = 3,
			_DoorGroup = 4,
		};
		#endregion
	}
}

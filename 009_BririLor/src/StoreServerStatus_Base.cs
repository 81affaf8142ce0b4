/*
 * Holds one server status snapshot as fourteen nullable values: three Guid values, a DateTime,
 * four long values, a byte, three strings and two bools. Each value sits behind a property that
 * calls a changing notification before it stores and a changed notification after. Values move
 * between instances in two ways. InternalCopy writes the protected fields directly and makes no
 * notification calls. Copy assigns through the properties from any IStoreServerStatus, so both
 * notification methods are called for every field. IsEqual compares all fourteen values in
 * declaration order and stops at the first difference.
 */
using System;
using System.Collections.Generic;
using PersistentLib;

namespace BririLor 
{
	public class StoreServerStatus_Base : BaseTable, IStoreServerStatus
	{
		protected Guid? _p_id;
		/// <summary>
		/// Each setter calls SendPropertyChanging with the incoming value while the field still
		/// holds the old one, then stores it, then calls SendPropertyChanged. The setter makes no
		/// comparison, so assigning the same value again still makes both calls.
		/// </summary>
		public virtual Guid? _ID { get { return _p_id; } set { { SendPropertyChanging("_ID", value); _p_id = value; SendPropertyChanged("_ID"); } } }
		protected Guid? _p_branchid;
		public virtual Guid? _BranchID { get { return _p_branchid; } set { { SendPropertyChanging("_BranchID", value); _p_branchid = value; SendPropertyChanged("_BranchID"); } } }
		protected Guid? _p_countryid;
		public virtual Guid? _CountryID { get { return _p_countryid; } set { { SendPropertyChanging("_CountryID", value); _p_countryid = value; SendPropertyChanged("_CountryID"); } } }
		protected DateTime? _p_timestamp;
		public virtual DateTime? _Timestamp { get { return _p_timestamp; } set { { SendPropertyChanging("_Timestamp", value); _p_timestamp = value; SendPropertyChanged("_Timestamp"); } } }
		protected long? _p_totalmemory;
		public virtual long? _TotalMemory { get { return _p_totalmemory; } set { { SendPropertyChanging("_TotalMemory", value); _p_totalmemory = value; SendPropertyChanged("_TotalMemory"); } } }
		protected long? _p_freememory;
		public virtual long? _FreeMemory { get { return _p_freememory; } set { { SendPropertyChanging("_FreeMemory", value); _p_freememory = value; SendPropertyChanged("_FreeMemory"); } } }
		protected byte? _p_cpuusedpercentage;
		/// <summary>
		/// The byte? is widened to int? only for the changing call and the field stays byte?, so a
		/// value of 75 is passed as the int 75 and stored as the byte 75.
		/// </summary>
		public virtual byte? _CpuUsedPercentage { get { return _p_cpuusedpercentage; } set { { SendPropertyChanging("_CpuUsedPercentage", (int?)value); _p_cpuusedpercentage = value; SendPropertyChanged("_CpuUsedPercentage"); } } }
		protected string _p_cpudescription;
		public virtual string _CpuDescription { get { return _p_cpudescription; } set { { SendPropertyChanging("_CpuDescription", value); _p_cpudescription = value; SendPropertyChanged("_CpuDescription"); } } }
		protected long? _p_usablespace;
		public virtual long? _UsableSpace { get { return _p_usablespace; } set { { SendPropertyChanging("_UsableSpace", value); _p_usablespace = value; SendPropertyChanged("_UsableSpace"); } } }
		protected long? _p_totalspace;
		public virtual long? _TotalSpace { get { return _p_totalspace; } set { { SendPropertyChanging("_TotalSpace", value); _p_totalspace = value; SendPropertyChanged("_TotalSpace"); } } }
		protected string _p_ip;
		public virtual string _IP { get { return _p_ip; } set { { SendPropertyChanging("_IP", value); _p_ip = value; SendPropertyChanged("_IP"); } } }
		protected bool? _p_appupdated;
		public virtual bool? _AppUpdated { get { return _p_appupdated; } set { { SendPropertyChanging("_AppUpdated", value); _p_appupdated = value; SendPropertyChanged("_AppUpdated"); } } }
		protected bool? _p_synced;
		public virtual bool? _Synced { get { return _p_synced; } set { { SendPropertyChanging("_Synced", value); _p_synced = value; SendPropertyChanged("_Synced"); } } }
		protected string _p_currentversion;
		public virtual string _CurrentVersion { get { return _p_currentversion; } set { { SendPropertyChanging("_CurrentVersion", value); _p_currentversion = value; SendPropertyChanged("_CurrentVersion"); } } }

		/// <summary>
		/// Members are named exactly as the properties and follow their declaration order, so _ID
		/// is 0 and _CurrentVersion is 13. Reordering or inserting members shifts these numbers.
		/// </summary>
		public enum Fields
		{
			_ID,
			_BranchID,
			_CountryID,
			_Timestamp,
			_TotalMemory,
			_FreeMemory,
			_CpuUsedPercentage,
			_CpuDescription,
			_UsableSpace,
			_TotalSpace,
			_IP,
			_AppUpdated,
			_Synced,
			_CurrentVersion,
		}

		/// <summary>
		/// Copies the fourteen backing fields directly and bypasses the setters, so no notification
		/// methods are called. A null source leaves this instance unchanged.
		/// </summary>
		protected virtual void InternalCopy(StoreServerStatus_Base existingobject)
		{
			if(existingobject == null)
				return;
			this._p_id = existingobject._p_id;
			this._p_branchid = existingobject._p_branchid;
			this._p_countryid = existingobject._p_countryid;
			this._p_timestamp = existingobject._p_timestamp;
			this._p_totalmemory = existingobject._p_totalmemory;
			this._p_freememory = existingobject._p_freememory;
			this._p_cpuusedpercentage = existingobject._p_cpuusedpercentage;
			this._p_cpudescription = existingobject._p_cpudescription;
			this._p_usablespace = existingobject._p_usablespace;
			this._p_totalspace = existingobject._p_totalspace;
			this._p_ip = existingobject._p_ip;
			this._p_appupdated = existingobject._p_appupdated;
			this._p_synced = existingobject._p_synced;
			this._p_currentversion = existingobject._p_currentversion;
		} 

		/// <summary>
		/// Assigns through the properties, so each of the fourteen setters calls both notification
		/// methods in the order listed. A null source returns before any assignment.
		/// </summary>
		public virtual void Copy(IStoreServerStatus existingobject)
		{
			if(existingobject == null)
				return;
			this._ID = existingobject._ID;
			this._BranchID = existingobject._BranchID;
			this._CountryID = existingobject._CountryID;
			this._Timestamp = existingobject._Timestamp;
			this._TotalMemory = existingobject._TotalMemory;
			this._FreeMemory = existingobject._FreeMemory;
			this._CpuUsedPercentage = existingobject._CpuUsedPercentage;
			this._CpuDescription = existingobject._CpuDescription;
			this._UsableSpace = existingobject._UsableSpace;
			this._TotalSpace = existingobject._TotalSpace;
			this._IP = existingobject._IP;
			this._AppUpdated = existingobject._AppUpdated;
			this._Synced = existingobject._Synced;
			this._CurrentVersion = existingobject._CurrentVersion;
		}

		/// <summary>
		/// Returns false for a null argument, and otherwise at the first differing field. It
		/// returns true only when all fourteen values match.
		/// </summary>
		public virtual bool IsEqual(IStoreServerStatus existingobject)
		{
			if(existingobject == null) 
				return false;
			// Lifted != on Guid? is already true when exactly one side is null or when both values
			// differ, and the extra null and GetValueOrDefault tests give the same result. So two
			// nulls count as equal, and null against a value counts as different.
			if((_ID != existingobject._ID) && ((_ID == null) || (existingobject._ID == null) || (_ID.GetValueOrDefault() != existingobject._ID.GetValueOrDefault()))) 
				return false;
			if((_BranchID != existingobject._BranchID) && ((_BranchID == null) || (existingobject._BranchID == null) || (_BranchID.GetValueOrDefault() != existingobject._BranchID.GetValueOrDefault()))) 
				return false;
			if((_CountryID != existingobject._CountryID) && ((_CountryID == null) || (existingobject._CountryID == null) || (_CountryID.GetValueOrDefault() != existingobject._CountryID.GetValueOrDefault()))) 
				return false;
			// DateTime equality compares ticks only, so two timestamps with the same ticks but a
			// different Kind count as equal.
			if((_Timestamp != existingobject._Timestamp) && ((_Timestamp == null) || (existingobject._Timestamp == null) || (_Timestamp.GetValueOrDefault() != existingobject._Timestamp.GetValueOrDefault()))) 
				return false;
			if(_TotalMemory != existingobject._TotalMemory) 
				return false;
			if(_FreeMemory != existingobject._FreeMemory) 
				return false;
			if(_CpuUsedPercentage != existingobject._CpuUsedPercentage) 
				return false;
			// String != is an ordinal, case-sensitive value comparison, so "abc" and "ABC" differ
			// while two null strings are equal.
			if(_CpuDescription != existingobject._CpuDescription) 
				return false;
			if(_UsableSpace != existingobject._UsableSpace) 
				return false;
			if(_TotalSpace != existingobject._TotalSpace) 
				return false;
			if(_IP != existingobject._IP) 
				return false;
			if(_AppUpdated != existingobject._AppUpdated) 
				return false;
			if(_Synced != existingobject._Synced) 
				return false;
			if(_CurrentVersion != existingobject._CurrentVersion) 
				return false;
			return true;
		}

	}
}

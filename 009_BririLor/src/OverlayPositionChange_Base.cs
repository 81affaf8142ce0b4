/*
 * Holds three nullable values behind virtual properties: a store identifier, a device identifier
 * and a long change timestamp. Each setter calls SendPropertyChanging with the incoming value
 * before storing it and SendPropertyChanged after. Values move between instances in two ways:
 * InternalCopy writes the backing fields directly, while Copy goes through the setters and so
 * makes both calls for each property. IsEqual compares the same three values.
 */
using System;
using PersistentLib;

namespace BririLor
{ 
	public class OverlayPositionChange_Base : PersistentLib.BaseTable, IOverlayPositionChange
	{
		#region Members

		protected System.Nullable<System.Guid> _p_storeid;
		protected System.Nullable<System.Guid> _p_deviceid;
		protected System.Nullable<long> _p_changetimestamp;
#endregion


		#region Property declarations
		public virtual System.Nullable<System.Guid> _StoreID 
		{
			get
			{
				return _p_storeid;
			}
			set
			{
				SendPropertyChanging("_StoreID", value);
				_p_storeid = value;
				SendPropertyChanged("_StoreID");
			}
		}
		public virtual System.Nullable<System.Guid> _DeviceID 
		{
			get
			{
				return _p_deviceid;
			}
			set
			{
				SendPropertyChanging("_DeviceID", value);
				_p_deviceid = value;
				SendPropertyChanged("_DeviceID");
			}
		}
		public virtual System.Nullable<long> _ChangeTimestamp 
		{
			get
			{
				return _p_changetimestamp;
			}
			set
			{
				SendPropertyChanging("_ChangeTimestamp", value);
				_p_changetimestamp = value;
				SendPropertyChanged("_ChangeTimestamp");
			}
		}
#endregion


		#region Object initalizers
		/// <summary>
		/// Writes the protected fields straight from another instance, so neither
		/// SendPropertyChanging nor SendPropertyChanged is called; a null source leaves this object
		/// unchanged.
		/// </summary>
		protected virtual void InternalCopy(OverlayPositionChange_Base existingobject) 
		{
			if (existingobject == null) 
			{
				return ;
			}
			_p_storeid = existingobject._p_storeid;
			_p_deviceid = existingobject._p_deviceid;
			_p_changetimestamp = existingobject._p_changetimestamp;
		}
		public virtual void Copy(IOverlayPositionChange existingobject)
		{
			if (existingobject == null) 
			{
				return ;
			}
			this._StoreID = existingobject.@_StoreID;
			this._DeviceID = existingobject.@_DeviceID;
			this._ChangeTimestamp = existingobject.@_ChangeTimestamp;
		}
#endregion
		
		#region IsEqual
		/// <summary>
		/// Nullable values compare with lifted operators, so two nulls count as equal. A null
		/// against a set value, such as a null _StoreID against a filled one, makes the result
		/// false.
		/// </summary>
		public virtual bool IsEqual(IOverlayPositionChange existingobject)
		{
			if (existingobject == null) 
			{
				return false;
			}
			if (this._StoreID != existingobject._StoreID)
			{
				return false;
			}
			if (this._DeviceID != existingobject._DeviceID)
			{
				return false;
			}
			if (this._ChangeTimestamp != existingobject._ChangeTimestamp)
			{
				return false;
			}
			return true;
		}
		#endregion // end IsEqual key + all properties


		public enum Fields
		{
			_StoreID, _DeviceID, _ChangeTimestamp
		}// Property enum 
		#region generic constructors 
		public OverlayPositionChange_Base()
		{
		}
		#endregion
	}
}

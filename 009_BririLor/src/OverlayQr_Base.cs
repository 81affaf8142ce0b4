/*
 * Holds the same seven OverlayQr values on a BaseTable subclass instead of the PersistentTable
 * one, and declares no table mapping, SQL texts or row loading. Setters call SendPropertyChanging
 * with the incoming value before storing it and SendPropertyChanged after. Copy goes through those
 * setters, InternalCopy writes the fields directly, and IsEqual compares all seven values.
 */
using System;
using PersistentLib;

namespace BririLor
{ 
	public class OverlayQr_Base : PersistentLib.BaseTable, IOverlayQr
	{
		#region Members

		protected System.Nullable<System.Guid> _p_id;
		protected System.Nullable<System.Guid> _p_storeid;
		protected System.Nullable<System.Guid> _p_deviceid;
		protected string _p_token;
		protected System.Nullable<System.Guid> _p_campaignid;
		protected System.Nullable<System.DateTime> _p_created;
		protected System.Nullable<System.DateTime> _p_firstscan;
#endregion


		#region Property declarations
		public virtual System.Nullable<System.Guid> _ID 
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
		public virtual string _Token 
		{
			get
			{
				return _p_token;
			}
			set
			{
				SendPropertyChanging("_Token", value);
				_p_token = value;
				SendPropertyChanged("_Token");
			}
		}
		public virtual System.Nullable<System.Guid> _CampaignID 
		{
			get
			{
				return _p_campaignid;
			}
			set
			{
				SendPropertyChanging("_CampaignID", value);
				_p_campaignid = value;
				SendPropertyChanged("_CampaignID");
			}
		}
		public virtual System.Nullable<System.DateTime> _Created 
		{
			get
			{
				return _p_created;
			}
			set
			{
				SendPropertyChanging("_Created", value);
				_p_created = value;
				SendPropertyChanged("_Created");
			}
		}
		public virtual System.Nullable<System.DateTime> _FirstScan 
		{
			get
			{
				return _p_firstscan;
			}
			set
			{
				SendPropertyChanging("_FirstScan", value);
				_p_firstscan = value;
				SendPropertyChanged("_FirstScan");
			}
		}
#endregion


		#region Object initalizers
		/// <summary>
		/// Copies the fields directly without any change calls; a null source leaves this object as
		/// it was.
		/// </summary>
		protected virtual void InternalCopy(OverlayQr_Base existingobject) 
		{
			if (existingobject == null) 
			{
				return ;
			}
			_p_id = existingobject._p_id;
			_p_storeid = existingobject._p_storeid;
			_p_deviceid = existingobject._p_deviceid;
			_p_token = existingobject._p_token;
			_p_campaignid = existingobject._p_campaignid;
			_p_created = existingobject._p_created;
			_p_firstscan = existingobject._p_firstscan;
		}
		/// <summary>
		/// Takes any IOverlayQr, so values can move between this class and OverlayQr. Each setter
		/// runs, sending both change calls for every property.
		/// </summary>
		public virtual void Copy(IOverlayQr existingobject)
		{
			if (existingobject == null) 
			{
				return ;
			}
			this._ID = existingobject.@_ID;
			this._StoreID = existingobject.@_StoreID;
			this._DeviceID = existingobject.@_DeviceID;
			this._Token = existingobject.@_Token;
			this._CampaignID = existingobject.@_CampaignID;
			this._Created = existingobject.@_Created;
			this._FirstScan = existingobject.@_FirstScan;
		}
#endregion
		
		#region IsEqual
		/// <summary>
		/// Nullable members match when both are null or both hold the same value. _Token uses
		/// ordinal string equality, so a null token equals only another null token.
		/// </summary>
		public virtual bool IsEqual(IOverlayQr existingobject)
		{
			if (existingobject == null) 
			{
				return false;
			}
			if (this._ID != existingobject._ID)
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
			if (this._Token != existingobject._Token)
			{
				return false;
			}
			if (this._CampaignID != existingobject._CampaignID)
			{
				return false;
			}
			if (this._Created != existingobject._Created)
			{
				return false;
			}
			if (this._FirstScan != existingobject._FirstScan)
			{
				return false;
			}
			return true;
		}
		#endregion // end IsEqual key + all properties


		/// <summary>
		/// Lists the same names, in the same order, as the OverlayQr Fields enum.
		/// </summary>
		public enum Fields
		{
			_ID, _StoreID, _DeviceID, _Token, _CampaignID, _Created, _FirstScan
		}// Property enum 
		#region generic constructors 
		public OverlayQr_Base()
		{
		}
		#endregion
	}
}

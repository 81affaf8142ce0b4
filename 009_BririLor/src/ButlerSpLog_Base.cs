/*
 * Holds the same ten ButlerSpLog values as the persistent class, but derives from BaseTable and
 * has no table or column attributes, SQL text or row handling. Each setter raises a changing
 * notification with the new value, stores it, then raises a changed notification. Both classes
 * implement IButlerSpLog, so Copy and IsEqual here accept a ButlerSpLog and the reverse also
 * works, which lets values move between the two types.
 */
namespace BririLor
{
	using System;
	using PersistentLib;

#region ButlerSpLog_BASE
	public class ButlerSpLog_Base : BaseTable, IButlerSpLog
	{
		/// <summary>
		/// These protected backing fields are read across instances by InternalCopy, which writes
		/// them without raising notifications.
		/// </summary>
		protected Nullable<System.Guid> _p_id;
		public virtual Nullable<System.Guid> _ID 
		{
			get { return _p_id ;}

			set
			{
				SendPropertyChanging("_ID", value);
				_p_id = value;
				SendPropertyChanged("_ID");
			}
		}

		protected Nullable<System.Guid> _p_countryid;
		public virtual Nullable<System.Guid> _CountryID 
		{
			get { return _p_countryid ;}

			set
			{
				SendPropertyChanging("_CountryID", value);
				_p_countryid = value;
				SendPropertyChanged("_CountryID");
			}
		}

		protected string _p_username;
		public virtual string _UserName 
		{
			get { return _p_username ;}

			set
			{
				SendPropertyChanging("_UserName", value);
				_p_username = value;
				SendPropertyChanged("_UserName");
			}
		}

		protected string _p_operation;
		public virtual string _Operation 
		{
			get { return _p_operation ;}

			set
			{
				SendPropertyChanging("_Operation", value);
				_p_operation = value;
				SendPropertyChanged("_Operation");
			}
		}

		protected string _p_storename;
		public virtual string _StoreName 
		{
			get { return _p_storename ;}

			set
			{
				SendPropertyChanging("_StoreName", value);
				_p_storename = value;
				SendPropertyChanged("_StoreName");
			}
		}

		protected string _p_spot;
		public virtual string _Spot 
		{
			get { return _p_spot ;}

			set
			{
				SendPropertyChanging("_Spot", value);
				_p_spot = value;
				SendPropertyChanged("_Spot");
			}
		}

		protected Nullable<int> _p_position;
		public virtual Nullable<int> _Position 
		{
			get { return _p_position ;}

			set
			{
				SendPropertyChanging("_Position", value);
				_p_position = value;
				SendPropertyChanged("_Position");
			}
		}

		protected string _p_devicename;
		public virtual string _DeviceName 
		{
			get { return _p_devicename ;}

			set
			{
				SendPropertyChanging("_DeviceName", value);
				_p_devicename = value;
				SendPropertyChanged("_DeviceName");
			}
		}

		protected string _p_devicecode;
		public virtual string _DeviceCode 
		{
			get { return _p_devicecode ;}

			set
			{
				SendPropertyChanging("_DeviceCode", value);
				_p_devicecode = value;
				SendPropertyChanged("_DeviceCode");
			}
		}

		protected Nullable<System.DateTime> _p_timestamp;
		public virtual Nullable<System.DateTime> _Timestamp 
		{
			get { return _p_timestamp ;}

			set
			{
				SendPropertyChanging("_Timestamp", value);
				_p_timestamp = value;
				SendPropertyChanged("_Timestamp");
			}
		}

		/// <summary>
		/// Copies the fields directly from another ButlerSpLog_Base and bypasses the setters. A
		/// null source leaves this object unchanged. It accepts only this class, not the interface.
		/// </summary>
		protected virtual void InternalCopy(ButlerSpLog_Base existingobject)
		{
			if (existingobject == null)
				return;

			_p_id = existingobject._p_id; 
			_p_countryid = existingobject._p_countryid; 
			_p_username = existingobject._p_username; 
			_p_operation = existingobject._p_operation; 
			_p_storename = existingobject._p_storename; 
			_p_spot = existingobject._p_spot; 
			_p_position = existingobject._p_position; 
			_p_devicename = existingobject._p_devicename; 
			_p_devicecode = existingobject._p_devicecode; 
			_p_timestamp = existingobject._p_timestamp; 
		}

		/// <summary>
		/// Copies through the setters, so every property raises both notifications. It accepts any
		/// IButlerSpLog, and a null source is ignored.
		/// </summary>
		public virtual void Copy(IButlerSpLog existingobject)
		{
			if (existingobject == null)
				return;

			_ID = existingobject._ID;
			_CountryID = existingobject._CountryID;
			_UserName = existingobject._UserName;
			_Operation = existingobject._Operation;
			_StoreName = existingobject._StoreName;
			_Spot = existingobject._Spot;
			_Position = existingobject._Position;
			_DeviceName = existingobject._DeviceName;
			_DeviceCode = existingobject._DeviceCode;
			_Timestamp = existingobject._Timestamp;
		}

		/// <summary>
		/// Follows the same rules as ButlerSpLog.IsEqual: two nulls are equal, strings compare
		/// case-sensitively, the first difference returns false, and a null argument returns false.
		/// </summary>
		public virtual bool IsEqual(IButlerSpLog existingobject)
		{
			if (existingobject == null)
				return false;

			if (_ID != existingobject._ID)
				return false;
			if (_CountryID != existingobject._CountryID)
				return false;
			if (_UserName != existingobject._UserName)
				return false;
			if (_Operation != existingobject._Operation)
				return false;
			if (_StoreName != existingobject._StoreName)
				return false;
			if (_Spot != existingobject._Spot)
				return false;
			if (_Position != existingobject._Position)
				return false;
			if (_DeviceName != existingobject._DeviceName)
				return false;
			if (_DeviceCode != existingobject._DeviceCode)
				return false;
			if (_Timestamp != existingobject._Timestamp)
				return false;
			return true;
		}

		public ButlerSpLog_Base()
		{
		}

		/// <summary>
		/// Has the same names and ordinals as ButlerSpLog.Fields but is a separate type, so values
		/// need a cast to move between the two enums.
		/// </summary>
		public enum Fields : int
		{
			_ID,
			_CountryID,
			_UserName,
			_Operation,
			_StoreName,
			_Spot,
			_Position,
			_DeviceName,
			_DeviceCode,
			_Timestamp
		}
	}
#endregion ButlerSpLog_BASE
}

/*
 * Holds the same nine nullable PricingLog values as PricingLog but derives from BaseTable, with no
 * column or parameter attributes and no row, reader or SQL code. Setters raise
 * SendPropertyChanging before each field write and SendPropertyChanged after it. Copy and IsEqual
 * accept any IPricingLog, so values can move between this class and PricingLog in either
 * direction.
 */
using System;
using System.Xml.Serialization;
using PersistentLib;

namespace BririLor
{
	public class PricingLog_Base : BaseTable, IPricingLog
	{
		#region Private Storage
		
		/// <summary>
		/// Every field starts null; Price and UserName are plain strings with no length limit
		/// enforced here, and Source and PriceType are single bytes.
		/// </summary>
		protected System.Nullable<System.Guid> _p_id = null;

		protected System.Nullable<System.Guid> _p_branchid = null;

		protected System.Nullable<System.Guid> _p_deviceid = null;

		protected System.Nullable<System.Guid> _p_companyid = null;

		protected String _p_price = null;

		protected System.Nullable<System.DateTime> _p_timestamp = null;

		protected String _p_username = null;

		protected System.Nullable<System.Byte> _p_source = null;

		protected System.Nullable<System.Byte> _p_pricetype = null;

		#endregion //End Private Storage



		#region Public Properties

			/// <summary>
			/// The field still holds the old value while SendPropertyChanging runs with the new
			/// one; all nine setters use this order.
			/// </summary>
			public virtual System.Nullable<System.Guid> _ID
			{
				get { return _p_id; }
				set
				{
					SendPropertyChanging("_ID", value);
					_p_id = value;
					SendPropertyChanged("_ID");
				}
			}

			public virtual System.Nullable<System.Guid> _BranchID
			{
				get { return _p_branchid; }
				set
				{
					SendPropertyChanging("_BranchID", value);
					_p_branchid = value;
					SendPropertyChanged("_BranchID");
				}
			}

			public virtual System.Nullable<System.Guid> _DeviceID
			{
				get { return _p_deviceid; }
				set
				{
					SendPropertyChanging("_DeviceID", value);
					_p_deviceid = value;
					SendPropertyChanged("_DeviceID");
				}
			}

			public virtual System.Nullable<System.Guid> _CompanyID
			{
				get { return _p_companyid; }
				set
				{
					SendPropertyChanging("_CompanyID", value);
					_p_companyid = value;
					SendPropertyChanged("_CompanyID");
				}
			}

			public virtual String _Price
			{
				get { return _p_price; }
				set
				{
					SendPropertyChanging("_Price", value);
					_p_price = value;
					SendPropertyChanged("_Price");
				}
			}

			public virtual System.Nullable<System.DateTime> _Timestamp
			{
				get { return _p_timestamp; }
				set
				{
					SendPropertyChanging("_Timestamp", value);
					_p_timestamp = value;
					SendPropertyChanged("_Timestamp");
				}
			}

			public virtual String _UserName
			{
				get { return _p_username; }
				set
				{
					SendPropertyChanging("_UserName", value);
					_p_username = value;
					SendPropertyChanged("_UserName");
				}
			}

			public virtual System.Nullable<System.Byte> _Source
			{
				get { return _p_source; }
				set
				{
					SendPropertyChanging("_Source", value);
					_p_source = value;
					SendPropertyChanged("_Source");
				}
			}

			public virtual System.Nullable<System.Byte> _PriceType
			{
				get { return _p_pricetype; }
				set
				{
					SendPropertyChanging("_PriceType", value);
					_p_pricetype = value;
					SendPropertyChanged("_PriceType");
				}
			}


		#endregion //End Public Properties

		#region Public Methods

			/// <summary>
			/// Copies fields directly and skips notifications; a null source is ignored. It accepts
			/// only PricingLog_Base, because this class and PricingLog share nothing but
			/// IPricingLog.
			/// </summary>
			protected virtual void InternalCopy(PricingLog_Base existingobject) 
			{
				if (existingobject == null)
				{
					return;
				}

				_p_id = existingobject._p_id;
				_p_branchid = existingobject._p_branchid;
				_p_deviceid = existingobject._p_deviceid;
				_p_companyid = existingobject._p_companyid;
				_p_price = existingobject._p_price;
				_p_timestamp = existingobject._p_timestamp;
				_p_username = existingobject._p_username;
				_p_source = existingobject._p_source;
				_p_pricetype = existingobject._p_pricetype;

			}

			/// <summary>
			/// Assigns through the setters, so each of the nine properties raises notifications
			/// even when its value is unchanged; null input does nothing.
			/// </summary>
			public virtual void Copy(IPricingLog existingobject)
			{
				if (existingobject == null)
				{
					return;
				}

				_ID = existingobject._ID;
				_BranchID = existingobject._BranchID;
				_DeviceID = existingobject._DeviceID;
				_CompanyID = existingobject._CompanyID;
				_Price = existingobject._Price;
				_Timestamp = existingobject._Timestamp;
				_UserName = existingobject._UserName;
				_Source = existingobject._Source;
				_PriceType = existingobject._PriceType;

			}

			/// <summary>
			/// Returns false at the first differing value. The lifted nullable comparison treats
			/// two nulls as equal, and strings compare ordinally and by case, so "5" and "5.00"
			/// differ.
			/// </summary>
			public virtual bool IsEqual(IPricingLog existingobject) 
			{
				if (existingobject == null)
				{
					return false;
				}

				if (_ID != existingobject._ID)
				{
					return false;
				}


				if (_BranchID != existingobject._BranchID)
				{
					return false;
				}


				if (_DeviceID != existingobject._DeviceID)
				{
					return false;
				}


				if (_CompanyID != existingobject._CompanyID)
				{
					return false;
				}


				if (_Price != existingobject._Price )
				{
					return false;
				}

				if (_Timestamp != existingobject._Timestamp)
				{
					return false;
				}


				if (_UserName != existingobject._UserName )
				{
					return false;
				}

				if (_Source != existingobject._Source)
				{
					return false;
				}


				if (_PriceType != existingobject._PriceType)
				{
					return false;
				}


				return true;
			}

		/// <summary>
		/// Has the same members in the same order as PricingLog.Fields, 0 for _ID through 8 for
		/// _PriceType, but it is a separate type, so a value of one cannot be used as the other
		/// without a cast.
		/// </summary>
		public enum Fields
		{
			_ID,
			_BranchID,
			_DeviceID,
			_CompanyID,
			_Price,
			_Timestamp,
			_UserName,
			_Source,
			_PriceType
		}


		#endregion //End Public Methods
	} // End of Class
} // End of Namespace

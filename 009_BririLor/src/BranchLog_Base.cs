/*
 * Holds one branch record as 22 nullable values, each behind a virtual property whose setter calls
 * SendPropertyChanging before storing the value and SendPropertyChanged after it. Values move
 * between instances in two ways: InternalCopy writes the backing fields directly and so skips both
 * calls, while Copy goes through the setters and so raises the pair of calls for every property.
 * IsEqual compares against any IBranchLog one property at a time, in declaration order, and stops
 * at the first difference. Every value may be null, and null is treated as a value of its own when
 * copying and comparing.
 */
using System;
using PersistentLib;

namespace BririLor
{
	/// <summary>
	/// Derives from BaseTable, which supplies SendPropertyChanging and SendPropertyChanged, and
	/// implements IBranchLog, the contract that Copy and IsEqual read through.
	/// </summary>
	public class BranchLog_Base : BaseTable, IBranchLog
	{
		#region Property Variables
		/// <summary>
		/// Backing fields start out null. A subclass can write them directly to change a value
		/// without raising the change calls the properties make.
		/// </summary>
		protected int?   _p_id;
		protected Guid?   _p_branchid;
		protected string _p_name;
		protected Guid?   _p_countryid;
		protected Guid?   _p_categoryid;
		protected string _p_managername;
		protected string _p_email;
		protected Guid?   _p_companyid;
		protected bool?   _p_hasfp;
		protected string _p_phone;
		protected string _p_mobile;
		protected string _p_address;
		protected string _p_city;
		protected string _p_postalcode;
		protected string _p_latitude;
		protected string _p_longitude;
		protected string _p_code;
		protected int?   _p_subscriptionid;
		protected int?   _p_nextsubscriptionid;
		protected DateTime?   _p_timestamp;
		protected Guid?   _p_userid;
		protected string _p_source;
		#endregion

		#region Property Setters and Getters
		/// <summary>
		/// Names the properties in declaration order, so their ordinal values run from _ID = 0 to
		/// _Source = 21; inserting a member in the middle shifts every value after it.
		/// </summary>
		public enum Fields
		{
			_ID,
			_BranchID,
			_Name,
			_CountryID,
			_CategoryID,
			_ManagerName,
			_Email,
			_CompanyID,
			_HasFP,
			_Phone,
			_Mobile,
			_Address,
			_City,
			_PostalCode,
			_Latitude,
			_Longitude,
			_Code,
			_SubscriptionID,
			_NextSubscriptionID,
			_Timestamp,
			_UserID,
			_Source
		}
		
		/// <summary>
		/// Every property below follows this pattern: the new value is passed to
		/// SendPropertyChanging while the old one is still stored, and SendPropertyChanged receives
		/// only the name. The strings passed must match the property names exactly.
		/// </summary>
		public virtual int? _ID
		{
			get { return this._p_id; }
			set
			{
				this.SendPropertyChanging("_ID", value);
				this._p_id = value;
				this.SendPropertyChanged("_ID");
			}
		}
		public virtual Guid?  _BranchID
		{
			get { return this._p_branchid; }
			set
			{
				this.SendPropertyChanging("_BranchID", value);
				this._p_branchid = value;
				this.SendPropertyChanged("_BranchID");
			}
		}
		public virtual string _Name
		{
			get { return this._p_name; }
			set
			{
				this.SendPropertyChanging("_Name", value);
				this._p_name = value;
				this.SendPropertyChanged("_Name");
			}
		}
		public virtual Guid?  _CountryID
		{
			get { return this._p_countryid; }
			set
			{
				this.SendPropertyChanging("_CountryID", value);
				this._p_countryid = value;
				this.SendPropertyChanged("_CountryID");
			}
		}
		public virtual Guid?  _CategoryID
		{
			get { return this._p_categoryid; }
			set
			{
				this.SendPropertyChanging("_CategoryID", value);
				this._p_categoryid = value;
				this.SendPropertyChanged("_CategoryID");
			}
		}
		public virtual string _ManagerName
		{
			get { return this._p_managername; }
			set
			{
				this.SendPropertyChanging("_ManagerName", value);
				this._p_managername = value;
				this.SendPropertyChanged("_ManagerName");
			}
		}
		public virtual string _Email
		{
			get { return this._p_email; }
			set
			{
				this.SendPropertyChanging("_Email", value);
				this._p_email = value;
				this.SendPropertyChanged("_Email");
			}
		}
		public virtual Guid?  _CompanyID
		{
			get { return this._p_companyid; }
			set
			{
				this.SendPropertyChanging("_CompanyID", value);
				this._p_companyid = value;
				this.SendPropertyChanged("_CompanyID");
			}
		}
		/// <summary>
		/// Nullable bool, so it holds three states: true, false and null for "not set"; IsEqual
		/// treats null as different from false.
		/// </summary>
		public virtual bool?   _HasFP
		{
			get { return this._p_hasfp; }
			set
			{
				this.SendPropertyChanging("_HasFP", value);
				this._p_hasfp = value;
				this.SendPropertyChanged("_HasFP");
			}
		}
		public virtual string _Phone
		{
			get { return this._p_phone; }
			set
			{
				this.SendPropertyChanging("_Phone", value);
				this._p_phone = value;
				this.SendPropertyChanged("_Phone");
			}
		}
		public virtual string _Mobile
		{
			get { return this._p_mobile; }
			set
			{
				this.SendPropertyChanging("_Mobile", value);
				this._p_mobile = value;
				this.SendPropertyChanged("_Mobile");
			}
		}
		public virtual string _Address
		{
			get { return this._p_address; }
			set
			{
				this.SendPropertyChanging("_Address", value);
				this._p_address = value;
				this.SendPropertyChanged("_Address");
			}
		}
		public virtual string _City
		{
			get { return this._p_city; }
			set
			{
				this.SendPropertyChanging("_City", value);
				this._p_city = value;
				this.SendPropertyChanged("_City");
			}
		}
		public virtual string _PostalCode
		{
			get { return this._p_postalcode; }
			set
			{
				this.SendPropertyChanging("_PostalCode", value);
				this._p_postalcode = value;
				this.SendPropertyChanged("_PostalCode");
			}
		}
		/// <summary>
		/// Latitude and Longitude are kept as text, so no numeric range or format is checked here.
		/// </summary>
		public virtual string _Latitude
		{
			get { return this._p_latitude; }
			set
			{
				this.SendPropertyChanging("_Latitude", value);
				this._p_latitude = value;
				this.SendPropertyChanged("_Latitude");
			}
		}
		public virtual string _Longitude
		{
			get { return this._p_longitude; }
			set
			{
				this.SendPropertyChanging("_Longitude", value);
				this._p_longitude = value;
				this.SendPropertyChanged("_Longitude");
			}
		}
		public virtual string _Code
		{
			get { return this._p_code; }
			set
			{
				this.SendPropertyChanging("_Code", value);
				this._p_code = value;
				this.SendPropertyChanged("_Code");
			}
		}
		public virtual int?   _SubscriptionID
		{
			get { return this._p_subscriptionid; }
			set
			{
				this.SendPropertyChanging("_SubscriptionID", value);
				this._p_subscriptionid = value;
				this.SendPropertyChanged("_SubscriptionID");
			}
		}
		public virtual int?   _NextSubscriptionID
		{
			get { return this._p_nextsubscriptionid; }
			set
			{
				this.SendPropertyChanging("_NextSubscriptionID", value);
				this._p_nextsubscriptionid = value;
				this.SendPropertyChanged("_NextSubscriptionID");
			}
		}
		public virtual DateTime?   _Timestamp
		{
			get { return this._p_timestamp; }
			set
			{
				this.SendPropertyChanging("_Timestamp", value);
				this._p_timestamp = value;
				this.SendPropertyChanged("_Timestamp");
			}
		}
		public virtual Guid?  _UserID
		{
			get { return this._p_userid; }
			set
			{
				this.SendPropertyChanging("_UserID", value);
				this._p_userid = value;
				this.SendPropertyChanged("_UserID");
			}
		}
		public virtual string _Source
		{
			get { return this._p_source; }
			set
			{
				this.SendPropertyChanging("_Source", value);
				this._p_source = value;
				this.SendPropertyChanged("_Source");
			}
		}
		#endregion

		#region Method Variables
		#endregion

		#region Constructor
		public BranchLog_Base()
		{
		}
		#endregion

		#region Private Functions
		/// <summary>
		/// Copies by writing backing fields straight from another BranchLog_Base, so no change
		/// calls are made; reaching the other instance's protected fields requires the concrete
		/// type rather than the interface.
		/// </summary>
		protected virtual void InternalCopy(BranchLog_Base existingobject)
		{
			// A null source leaves every field unchanged rather than clearing them.
			if (existingobject == null) return;
			this._p_id = existingobject._p_id;
			this._p_branchid = existingobject._p_branchid;
			this._p_name = existingobject._p_name;
			this._p_countryid = existingobject._p_countryid;
			this._p_categoryid = existingobject._p_categoryid;
			this._p_managername = existingobject._p_managername;
			this._p_email = existingobject._p_email;
			this._p_companyid = existingobject._p_companyid;
			this._p_hasfp = existingobject._p_hasfp;
			this._p_phone = existingobject._p_phone;
			this._p_mobile = existingobject._p_mobile;
			this._p_address = existingobject._p_address;
			this._p_city = existingobject._p_city;
			this._p_postalcode = existingobject._p_postalcode;
			this._p_latitude = existingobject._p_latitude;
			this._p_longitude = existingobject._p_longitude;
			this._p_code = existingobject._p_code;
			this._p_subscriptionid = existingobject._p_subscriptionid;
			this._p_nextsubscriptionid = existingobject._p_nextsubscriptionid;
			this._p_timestamp = existingobject._p_timestamp;
			this._p_userid = existingobject._p_userid;
			this._p_source = existingobject._p_source;
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// Copy all fields of the passed object into the current one.
		/// </summary>
		/// <param name="existingobject">The object whose values will be copied from.</param>
		public virtual void Copy(IBranchLog existingobject)
		{
			if (existingobject == null) return;
			// Each assignment goes through the setter, so all 22 properties raise the changing and
			// changed calls, even those whose value is already the same.
			this._ID = existingobject._ID;
			this._BranchID = existingobject._BranchID;
			this._Name = existingobject._Name;
			this._CountryID = existingobject._CountryID;
			this._CategoryID = existingobject._CategoryID;
			this._ManagerName = existingobject._ManagerName;
			this._Email = existingobject._Email;
			this._CompanyID = existingobject._CompanyID;
			this._HasFP = existingobject._HasFP;
			this._Phone = existingobject._Phone;
			this._Mobile = existingobject._Mobile;
			this._Address = existingobject._Address;
			this._City = existingobject._City;
			this._PostalCode = existingobject._PostalCode;
			this._Latitude = existingobject._Latitude;
			this._Longitude = existingobject._Longitude;
			this._Code = existingobject._Code;
			this._SubscriptionID = existingobject._SubscriptionID;
			this._NextSubscriptionID = existingobject._NextSubscriptionID;
			this._Timestamp = existingobject._Timestamp;
			this._UserID = existingobject._UserID;
			this._Source = existingobject._Source;
		}
		/// <summary>
		/// Compares the data of this object to the passed one. 
		/// </summary>
		/// <returns><i>true</i> if all the data in the passed object is the same in the current one, <i>false</i> otherwise.</returns>
		public virtual bool IsEqual(IBranchLog existingobject)
		{
			// A null argument never compares equal, even to an instance whose values are all null.
			if (existingobject == null) return false;
			// Nullable comparisons are lifted: two nulls are equal, and null against any value is
			// unequal; for example, _ID null against _ID 0 returns false here.
			if (this._ID != existingobject._ID)
				return false;
			if (this._BranchID != existingobject._BranchID)
				return false;
			// String != compares by ordinal value and is case-sensitive, so a _Name of "Main"
			// against "main" returns false, while two null names count as equal.
			if (this._Name != existingobject._Name)
				return false;
			if (this._CountryID != existingobject._CountryID)
				return false;
			if (this._CategoryID != existingobject._CategoryID)
				return false;
			if (this._ManagerName != existingobject._ManagerName)
				return false;
			if (this._Email != existingobject._Email)
				return false;
			if (this._CompanyID != existingobject._CompanyID)
				return false;
			if (this._HasFP != existingobject._HasFP)
				return false;
			if (this._Phone != existingobject._Phone)
				return false;
			if (this._Mobile != existingobject._Mobile)
				return false;
			if (this._Address != existingobject._Address)
				return false;
			if (this._City != existingobject._City)
				return false;
			if (this._PostalCode != existingobject._PostalCode)
				return false;
			// Since coordinates are text, "1.50" and "1.5" count as different even though they
			// name the same number.
			if (this._Latitude != existingobject._Latitude)
				return false;
			if (this._Longitude != existingobject._Longitude)
				return false;
			if (this._Code != existingobject._Code)
				return false;
			if (this._SubscriptionID != existingobject._SubscriptionID)
				return false;
			if (this._NextSubscriptionID != existingobject._NextSubscriptionID)
				return false;
			// DateTime equality compares ticks only, so two timestamps with the same ticks but
			// different DateTimeKind count as equal.
			if (this._Timestamp != existingobject._Timestamp)
				return false;
			if (this._UserID != existingobject._UserID)
				return false;
			if (this._Source != existingobject._Source)
				return false;
			return true;
		}
		#endregion
	}
}

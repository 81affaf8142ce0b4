/*
 * VBranch_Base holds 26 nullable values for one record: a current subscription, a next
 * subscription, identity, contact and location data. Each value sits in a protected backing field
 * and is exposed through a virtual property whose setter raises change notifications through the
 * BaseTable helpers SendPropertyChanging and SendPropertyChanged. InternalCopy moves the backing
 * fields directly with no notifications. Copy goes through the setters, so every property raises
 * its events. IsEqual walks the same 26 properties and stops at the first difference.
 */
namespace BririLor {
	using System;
	using System.Web;
	using System.Web.Security;
	using System.Xml.Schema;
	using System.Xml.Serialization;
	using PersistentLib;
	
	/// <summary>
	/// Indexed properties for the PersistentLib framework
	/// </summary>
	public class VBranch_Base : BaseTable, IVBranch {
		// Properties
		protected Nullable<int> _p_subscriptionid;
		/// <summary>
		/// Every backing field is nullable, so an unset value stays null and is not confused with a
		/// default such as 0, false or DateTime.MinValue.
		/// </summary>
		protected Nullable<DateTime> _p_start;
		protected Nullable<DateTime> _p_finish;
		protected Nullable<int> _p_no;
		protected string _p_type;
		/// <summary>
		/// The next-subscription fields match the five current-subscription fields one for one, but
		/// here finish is declared before start, while the current group has start before finish.
		/// </summary>
		protected Nullable<int> _p_nextsubscriptionid;
		protected Nullable<DateTime> _p_nextfinish;
		protected Nullable<DateTime> _p_nextstart;
		protected Nullable<int> _p_nextno;
		protected string _p_nexttype;
		/// <summary>
		/// Unlike the other identifiers here, _p_id holds a Guid. Only _p_subscriptionid,
		/// _p_nextsubscriptionid, _p_no and _p_nextno are ints.
		/// </summary>
		protected Nullable<Guid> _p_id;
		protected string _p_name;
		protected Nullable<Guid> _p_countryid;
		protected Nullable<Guid> _p_categoryid;
		protected string _p_managername;
		protected string _p_email;
		protected Nullable<Guid> _p_companyid;
		protected Nullable<bool> _p_hasfp;
		protected string _p_phone;
		protected string _p_mobile;
		protected string _p_address;
		protected string _p_city;
		/// <summary>
		/// Latitude and longitude are kept as text and never parsed, so "1.50" and "1.5" count as
		/// different values in IsEqual.
		/// </summary>
		protected string _p_latitude;
		protected string _p_postalcode;
		protected string _p_longitude;
		protected string _p_code;
		
		// Structures
		public enum Fields 
		{
			/// <summary>
			/// The values run from 0 to 25 with no gaps, in the same order as the backing fields
			/// and properties. For example, _NextFinish is 6 and _NextStart is 7.
			/// </summary>
			_SubscriptionID=0,
			_Start=1,
			_Finish=2,
			_No=3,
			_Type=4,
			_NextSubscriptionID=5,
			_NextFinish=6,
			_NextStart=7,
			_NextNo=8,
			_NextType=9,
			_ID=10,
			_Name=11,
			_CountryID=12,
			_CategoryID=13,
			_ManagerName=14,
			_Email=15,
			_CompanyID=16,
			_HasFP=17,
			_Phone=18,
			_Mobile=19,
			_Address=20,
			_City=21,
			_Latitude=22,
			_PostalCode=23,
			_Longitude=24,
			_Code=25
		}
		
		// Virtual Properties
		public virtual Nullable<int> _SubscriptionID {
			get{return _p_subscriptionid;}
			// SendPropertyChanging receives the incoming value before the field is overwritten, so
			// a handler reading the getter at that moment still sees the old value. No
			// old-versus-new check is made, so assigning the same value again still raises both
			// notifications.
			set {SendPropertyChanging("_SubscriptionID", value); _p_subscriptionid=value; SendPropertyChanged("_SubscriptionID");}
		}
		
		public virtual Nullable<DateTime> _Start {
			get{return _p_start;}
			set {SendPropertyChanging("_Start", value); _p_start=value; SendPropertyChanged("_Start");}
		}
		
		public virtual Nullable<DateTime> _Finish {
			get{return _p_finish;}
			set {SendPropertyChanging("_Finish", value); _p_finish=value; SendPropertyChanged("_Finish");}
		}
		
		public virtual Nullable<int> _No {
			get{return _p_no;}
			set {SendPropertyChanging("_No", value); _p_no=value; SendPropertyChanged("_No");}
		}
		
		public virtual string _Type {
			get{return _p_type;}
			set {SendPropertyChanging("_Type", (Object)value); _p_type=value; SendPropertyChanged("_Type");}
		}
		
		public virtual Nullable<int> _NextSubscriptionID {
			get{return _p_nextsubscriptionid;}
			set {SendPropertyChanging("_NextSubscriptionID", value); _p_nextsubscriptionid=value; SendPropertyChanged("_NextSubscriptionID");}
		}
		
		public virtual Nullable<DateTime> _NextFinish {
			get{return _p_nextfinish;}
			set {SendPropertyChanging("_NextFinish", value); _p_nextfinish=value; SendPropertyChanged("_NextFinish");}
		}
		
		public virtual Nullable<DateTime> _NextStart {
			get{return _p_nextstart;}
			set {SendPropertyChanging("_NextStart", value); _p_nextstart=value; SendPropertyChanged("_NextStart");}
		}
		
		public virtual Nullable<int> _NextNo {
			get{return _p_nextno;}
			set {SendPropertyChanging("_NextNo", value); _p_nextno=value; SendPropertyChanged("_NextNo");}
		}
		
		public virtual string _NextType {
			get{return _p_nexttype;}
			set {SendPropertyChanging("_NextType", (Object)value); _p_nexttype=value; SendPropertyChanged("_NextType");}
		}
		
		/// <summary>
		/// The Changing, store, Changed pattern is the same in every setter of this class.
		/// </summary>
		public virtual Nullable<Guid> _ID {
			get{return _p_id;}
			set {SendPropertyChanging("_ID", value); _p_id=value; SendPropertyChanged("_ID");}
		}
		
		public virtual string _Name {
			get{return _p_name;}
			set {SendPropertyChanging("_Name", (Object)value); _p_name=value; SendPropertyChanged("_Name");}
		}
		
		public virtual Nullable<Guid> _CountryID {
			get{return _p_countryid;}
			set {SendPropertyChanging("_CountryID", value); _p_countryid=value; SendPropertyChanged("_CountryID");}
		}
		
		public virtual Nullable<Guid> _CategoryID {
			get{return _p_categoryid;}
			set {SendPropertyChanging("_CategoryID", value); _p_categoryid=value; SendPropertyChanged("_CategoryID");}
		}
		
		public virtual string _ManagerName {
			get{return _p_managername;}
			set {SendPropertyChanging("_ManagerName", (Object)value); _p_managername=value; SendPropertyChanged("_ManagerName");}
		}
		
		public virtual string _Email {
			get{return _p_email;}
			set {SendPropertyChanging("_Email", (Object)value); _p_email=value; SendPropertyChanged("_Email");}
		}
		
		public virtual Nullable<Guid> _CompanyID {
			get{return _p_companyid;}
			set {SendPropertyChanging("_CompanyID", value); _p_companyid=value; SendPropertyChanged("_CompanyID");}
		}
		
		public virtual Nullable<bool> _HasFP {
			get{return _p_hasfp;}
			set {SendPropertyChanging("_HasFP", (Object)value); _p_hasfp=value; SendPropertyChanged("_HasFP");}
		}
		
		public virtual string _Phone {
			get{return _p_phone;}
			set {SendPropertyChanging("_Phone", (Object)value); _p_phone=value; SendPropertyChanged("_Phone");}
		}
		
		public virtual string _Mobile {
			get{return _p_mobile;}
			set {SendPropertyChanging("_Mobile", (Object)value); _p_mobile=value; SendPropertyChanged("_Mobile");}
		}
		
		public virtual string _Address {
			get{return _p_address;}
			set {SendPropertyChanging("_Address", (Object)value); _p_address=value; SendPropertyChanged("_Address");}
		}
		
		public virtual string _City {
			get{return _p_city;}
			set {SendPropertyChanging("_City", (Object)value); _p_city=value; SendPropertyChanged("_City");}
		}
		
		public virtual string _Latitude {
			get{return _p_latitude;}
			set {SendPropertyChanging("_Latitude", (Object)value); _p_latitude=value; SendPropertyChanged("_Latitude");}
		}
		
		public virtual string _PostalCode {
			get{return _p_postalcode;}
			set {SendPropertyChanging("_PostalCode", (Object)value); _p_postalcode=value; SendPropertyChanged("_PostalCode");}
		}
		
		public virtual string _Longitude {
			get{return _p_longitude;}
			set {SendPropertyChanging("_Longitude", (Object)value); _p_longitude=value; SendPropertyChanged("_Longitude");}
		}
		
		public virtual string _Code {
			get{return _p_code;}
			set {SendPropertyChanging("_Code", (Object)value); _p_code=value; SendPropertyChanged("_Code");}
		}
		
		/*
			Methods
		*/
		
		/// <summary>
		/// Copies all values from a previously existing object to this object.
		/// </summary>
		protected virtual void InternalCopy(VBranch_Base existingobject)
		{
			// A null source returns at once and leaves every field of this object as it was.
			if (existingobject==null)
				return;
			// Assigning backing fields directly bypasses the setters, so no change notifications
			// fire during this copy. The parameter is typed VBranch_Base and not IVBranch so that
			// the protected fields of the other instance can be read.
			_p_subscriptionid=existingobject._p_subscriptionid;
			_p_start=existingobject._p_start;
			_p_finish=existingobject._p_finish;
			_p_no=existingobject._p_no;
			_p_type=existingobject._p_type;
			_p_nextsubscriptionid=existingobject._p_nextsubscriptionid;
			_p_nextfinish=existingobject._p_nextfinish;
			_p_nextstart=existingobject._p_nextstart;
			_p_nextno=existingobject._p_nextno;
			_p_nexttype=existingobject._p_nexttype;
			_p_id=existingobject._p_id;
			_p_name=existingobject._p_name;
			_p_countryid=existingobject._p_countryid;
			_p_categoryid=existingobject._p_categoryid;
			_p_managername=existingobject._p_managername;
			_p_email=existingobject._p_email;
			_p_companyid=existingobject._p_companyid;
			_p_hasfp=existingobject._p_hasfp;
			_p_phone=existingobject._p_phone;
			_p_mobile=existingobject._p_mobile;
			_p_address=existingobject._p_address;
			_p_city=existingobject._p_city;
			_p_latitude=existingobject._p_latitude;
			_p_postalcode=existingobject._p_postalcode;
			_p_longitude=existingobject._p_longitude;
			_p_code=existingobject._p_code;

		}
		
		/// <summary>
		/// This accepts any IVBranch implementer and reads only its public properties. Each of the
		/// 26 assignments runs this object's setter, so 26 Changing/Changed pairs fire even for
		/// values that do not change. A null source returns without changing anything.
		/// </summary>
		public virtual void Copy(IVBranch existingobject)
		{			
			/// <summary>
			/// Copies all indexed property values from an existing object
			/// Note that it does not copy non-indexed properties
			/// 
			/// @param[out]			existingobject			VBranch to obtain property values from
			/// </summary>
	
			if (existingobject==null)
				return;
			// Assignments follow the Fields order. A handler running while _SubscriptionID changes
			// would still read the old _ID, because _ID is assigned later in this sequence.
			_SubscriptionID=existingobject._SubscriptionID;
			_Start=existingobject._Start;
			_Finish=existingobject._Finish;
			_No=existingobject._No;
			_Type=existingobject._Type;
			_NextSubscriptionID=existingobject._NextSubscriptionID;
			_NextFinish=existingobject._NextFinish;
			_NextStart=existingobject._NextStart;
			_NextNo=existingobject._NextNo;
			_NextType=existingobject._NextType;
			_ID=existingobject._ID;
			_Name=existingobject._Name;
			_CountryID=existingobject._CountryID;
			_CategoryID=existingobject._CategoryID;
			_ManagerName=existingobject._ManagerName;
			_Email=existingobject._Email;
			_CompanyID=existingobject._CompanyID;
			_HasFP=existingobject._HasFP;
			_Phone=existingobject._Phone;
			_Mobile=existingobject._Mobile;
			_Address=existingobject._Address;
			_City=existingobject._City;
			_Latitude=existingobject._Latitude;
			_PostalCode=existingobject._PostalCode;
			_Longitude=existingobject._Longitude;
			_Code=existingobject._Code;
		}
				
		/// <summary>
		/// A null argument gives false. Otherwise the properties are compared in Fields order, and
		/// the method returns false at the first pair that differs.
		/// </summary>
		public virtual bool IsEqual(IVBranch existingobject)
		{			
			/// <summary>
			/// Compare all indexed property values from an existing object to those in this object
			/// Note that it does not compare non-indexed properties
			/// 
			/// @param[out]			existingobject			VBranch to compare against
			/// @return				boolean indicating if properties are same
			/// </summary>
			
			if (existingobject==null) return false;
			// Nullable != is lifted: two nulls compare equal, while null against a value compares
			// unequal. For example, _No null against _No 0 gives false.
			if (_SubscriptionID!=existingobject._SubscriptionID) return false;
			// DateTime equality compares ticks only, so two instants with the same ticks but a
			// different Kind count as equal.
			if (_Start!=existingobject._Start) return false;
			if (_Finish!=existingobject._Finish) return false;
			if (_No!=existingobject._No) return false;
			if (_Type!=existingobject._Type) return false;
			if (_NextSubscriptionID!=existingobject._NextSubscriptionID) return false;
			if (_NextFinish!=existingobject._NextFinish) return false;
			if (_NextStart!=existingobject._NextStart) return false;
			if (_NextNo!=existingobject._NextNo) return false;
			if (_NextType!=existingobject._NextType) return false;
			if (_ID!=existingobject._ID) return false;
			// String != compares contents ordinally and case-sensitively. "Paris" against "paris"
			// gives false, and null against "" also gives false.
			if (_Name!=existingobject._Name) return false;
			if (_CountryID!=existingobject._CountryID) return false;
			if (_CategoryID!=existingobject._CategoryID) return false;
			if (_ManagerName!=existingobject._ManagerName) return false;
			if (_Email!=existingobject._Email) return false;
			if (_CompanyID!=existingobject._CompanyID) return false;
			// For this Nullable<bool>, null and false are distinct, so an unset flag does not
			// match an explicit false.
			if (_HasFP!=existingobject._HasFP) return false;
			if (_Phone!=existingobject._Phone) return false;
			if (_Mobile!=existingobject._Mobile) return false;
			if (_Address!=existingobject._Address) return false;
			if (_City!=existingobject._City) return false;
			if (_Latitude!=existingobject._Latitude) return false;
			if (_PostalCode!=existingobject._PostalCode) return false;
			if (_Longitude!=existingobject._Longitude) return false;
			if (_Code!=existingobject._Code) return false;
			// True is reached only when all 26 pairs match, with pairs of nulls counting as
			// matches.
			return true;
		}

	}
	
} // End of namespace

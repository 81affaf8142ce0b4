/*
 * Maps one row of the BranchLog table onto an object and moves its 22 values between that object,
 * DataRow instances, a ReaderWrapper and SQL parameter lists. IBranchLog declares the values as
 * properties with column and parameter attributes. BranchLog stores them in protected _p_ fields
 * and raises a changing notification before each assignment and a changed notification after it.
 * The static insert text and the update SET text name 21 columns and leave out ID. Their
 * placeholders are the same names that BuildDataParams registers and UpdateDataParameters fills.
 * The Copy, GetCopy and IsEqual members copy or compare all 22 values, either field by field or
 * through the notifying setters.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;
using PersistentLib;

namespace BririLor
{
    /// <summary>
    /// Contract for the 22 values; Copy(IBranchLog) and IsEqual(IBranchLog) accept any implementer,
    /// so they read only these members and never the _p_ fields.
    /// </summary>
    [PersistentLib.Table("BranchLog")]
    public interface IBranchLog
    {
        #region Generated Code

		/// <summary>
		/// ID is the only property that passes true as the third Column argument, and it is also
		/// the only column left out of both the insert text and the update SET text in BranchLog.
		/// </summary>
		[Column("ID", typeof(int?), true)]
        [Parameter("@ID", SqlDbType.Int, "ID")]
        int? _ID
        {
            get;
            set;
        }
		
		/// <summary>
		/// Every value type in this interface is nullable, so each column can hold null instead of
		/// a default such as Guid.Empty or 0.
		/// </summary>
		[Column("BranchID", typeof(Guid?))]
        [Parameter("@BranchID", SqlDbType.UniqueIdentifier, "BranchID")]
        Guid? _BranchID
        {
            get;
            set;
        }
		
		/// <summary>
		/// The 50 given to Column and Parameter is the declared NVarChar length; no setter in this
		/// file checks or trims a longer string.
		/// </summary>
		[Column("Name", typeof(string), 50)]
        [Parameter("@Name", SqlDbType.NVarChar, 50, "Name")]
        string _Name
        {
            get;
            set;
        }
		
		[Column("CountryID", typeof(Guid?))]
        [Parameter("@CountryID", SqlDbType.UniqueIdentifier, "CountryID")]
        Guid? _CountryID
        {
            get;
            set;
        }
		
		[Column("CategoryID", typeof(Guid?))]
        [Parameter("@CategoryID", SqlDbType.UniqueIdentifier, "CategoryID")]
        Guid? _CategoryID
        {
            get;
            set;
        }
		
		[Column("ManagerName", typeof(string), 50)]
        [Parameter("@ManagerName", SqlDbType.NVarChar, 50, "ManagerName")]
        string _ManagerName
        {
            get;
            set;
        }
		
		[Column("Email", typeof(string), 50)]
        [Parameter("@Email", SqlDbType.NVarChar, 50, "Email")]
        string _Email
        {
            get;
            set;
        }
		
		[Column("CompanyID", typeof(Guid?))]
        [Parameter("@CompanyID", SqlDbType.UniqueIdentifier, "CompanyID")]
        Guid? _CompanyID
        {
            get;
            set;
        }
		
		/// <summary>
		/// HasFP is a bool?, so it has three states: true, false and null; callers testing it must
		/// handle null as well.
		/// </summary>
		[Column("HasFP", typeof(bool?))]
        [Parameter("@HasFP", SqlDbType.Bit, "HasFP")]
        bool? _HasFP
        {
            get;
            set;
        }
		
		[Column("Phone", typeof(string), 50)]
        [Parameter("@Phone", SqlDbType.NVarChar, 50, "Phone")]
        string _Phone
        {
            get;
            set;
        }
		
		[Column("Mobile", typeof(string), 50)]
        [Parameter("@Mobile", SqlDbType.NVarChar, 50, "Mobile")]
        string _Mobile
        {
            get;
            set;
        }
		
		[Column("Address", typeof(string), -1)]
        [Parameter("@Address", SqlDbType.NVarChar, -1, "Address")]
        string _Address
        {
            get;
            set;
        }
		
		[Column("City", typeof(string), -1)]
        [Parameter("@City", SqlDbType.NVarChar, -1, "City")]
        string _City
        {
            get;
            set;
        }
		
		[Column("PostalCode", typeof(string), 50)]
        [Parameter("@PostalCode", SqlDbType.NVarChar, 50, "PostalCode")]
        string _PostalCode
        {
            get;
            set;
        }
		
		/// <summary>
		/// Latitude and Longitude are stored as text of up to 50 characters, not as numbers, so
		/// parsing and formatting of coordinates is left to callers.
		/// </summary>
		[Column("Latitude", typeof(string), 50)]
        [Parameter("@Latitude", SqlDbType.NVarChar, 50, "Latitude")]
        string _Latitude
        {
            get;
            set;
        }
		
		[Column("Longitude", typeof(string), 50)]
        [Parameter("@Longitude", SqlDbType.NVarChar, 50, "Longitude")]
        string _Longitude
        {
            get;
            set;
        }
		
		/// <summary>
		/// Code has the shortest declared length in the type, 20 characters.
		/// </summary>
		[Column("Code", typeof(string), 20)]
        [Parameter("@Code", SqlDbType.NVarChar, 20, "Code")]
        string _Code
        {
            get;
            set;
        }
		
		/// <summary>
		/// SubscriptionID and NextSubscriptionID are two independent int? values; nothing in this
		/// file links them or checks one against the other.
		/// </summary>
		[Column("SubscriptionID", typeof(int?))]
        [Parameter("@SubscriptionID", SqlDbType.Int, "SubscriptionID")]
        int? _SubscriptionID
        {
            get;
            set;
        }
		
		[Column("NextSubscriptionID", typeof(int?))]
        [Parameter("@NextSubscriptionID", SqlDbType.Int, "NextSubscriptionID")]
        int? _NextSubscriptionID
        {
            get;
            set;
        }
		
		/// <summary>
		/// Nothing in this file assigns Timestamp itself, so it holds whatever a caller, a row or a
		/// reader put there, and it is null on a new object.
		/// </summary>
		[Column("Timestamp", typeof(DateTime?))]
        [Parameter("@Timestamp", SqlDbType.DateTime, "Timestamp")]
        DateTime? _Timestamp
        {
            get;
            set;
        }
		
		[Column("UserID", typeof(Guid?))]
        [Parameter("@UserID", SqlDbType.UniqueIdentifier, "UserID")]
        Guid? _UserID
        {
            get;
            set;
        }
		
		/// <summary>
		/// Source is declared with a length of 100, twice the length of the other short text
		/// columns.
		/// </summary>
		[Column("Source", typeof(string), 100)]
        [Parameter("@Source", SqlDbType.NVarChar, 100, "Source")]
        string _Source
        {
            get;
            set;
        }
		
        #endregion

    }

    /// <summary>
    /// The class is marked [Serializable], so binary serialization stores the _p_ fields directly
    /// and does not run the property setters or their notifications.
    /// </summary>
    [Serializable()]
    [Table("BranchLog")]
    public class BranchLog : PersistentTable, IBranchLog
    {

        #region Protected members

        protected static string DefaultInsertQuery = "Insert into BranchLog ( BranchID, Name, CountryID, CategoryID, ManagerName, Email, CompanyID, HasFP, Phone, Mobile, Address, City, PostalCode, Latitude, Longitude, Code, SubscriptionID, NextSubscriptionID, Timestamp, UserID, Source) Values ( @BranchID, @Name, @CountryID, @CategoryID, @ManagerName, @Email, @CompanyID, @HasFP, @Phone, @Mobile, @Address, @City, @PostalCode, @Latitude, @Longitude, @Code, @SubscriptionID, @NextSubscriptionID, @Timestamp, @UserID, @Source )";
        /// <summary>
        /// Holds only the assignment list of an UPDATE, with no table name and no WHERE clause, and
        /// like the insert text it never assigns ID; UpdateCommandSetText returns it.
        /// </summary>
        protected static string DefaultUpdateSetQuery = "BranchID = @BranchID, Name = @Name, CountryID = @CountryID, CategoryID = @CategoryID, ManagerName = @ManagerName, Email = @Email, CompanyID = @CompanyID, HasFP = @HasFP, Phone = @Phone, Mobile = @Mobile, Address = @Address, City = @City, PostalCode = @PostalCode, Latitude = @Latitude, Longitude = @Longitude, Code = @Code, SubscriptionID = @SubscriptionID, NextSubscriptionID = @NextSubscriptionID, Timestamp = @Timestamp, UserID = @UserID, Source = @Source";    
        /// <summary>
        /// Backing fields, one for each property. InternalCopy reads and writes them directly,
        /// while the other members reach them only through the properties.
        /// </summary>
        protected int? _p_id;
        protected Guid? _p_branchid;
        protected string _p_name;
        protected Guid? _p_countryid;
        protected Guid? _p_categoryid;
        protected string _p_managername;
        protected string _p_email;
        protected Guid? _p_companyid;
        protected bool? _p_hasfp;
        protected string _p_phone;
        protected string _p_mobile;
        protected string _p_address;
        protected string _p_city;
        protected string _p_postalcode;
        protected string _p_latitude;
        protected string _p_longitude;
        protected string _p_code;
        protected int? _p_subscriptionid;
        protected int? _p_nextsubscriptionid;
        protected DateTime? _p_timestamp;
        protected Guid? _p_userid;
        protected string _p_source;
		

		#endregion

        #region Public Enums
        

        /// <summary>
        /// Has one member for each interface property, in the same order, with implicit values from
        /// 0 for _ID up to 21 for _Source; reordering the members changes those numbers for any
        /// code that stores or compares them.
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
			
			_Source,
        }

        #endregion
        #region IBranchLog Members

        #region Generated Code
        

        
        /// <summary>
        /// Every setter below follows the same order. SendPropertyChanging receives the incoming
        /// value while the field still holds the old one, then the field is stored, then
        /// SendPropertyChanged is raised. Swapping the order would let the changing handler see the
        /// new value already in place.
        /// </summary>
        [Column("ID", typeof(int?), true)]
        [Parameter("@ID", SqlDbType.Int, "ID")]
        public virtual int? _ID
        {
            get
            {
				return _p_id;
            }
            set
            {
				// No setter compares the new value with the old one, so assigning the same value
				// still raises both notifications.
				SendPropertyChanging("_ID", value);
                _p_id = value;
				SendPropertyChanged("_ID");
            }
        }
		
        
        [Column("BranchID", typeof(Guid?))]
        [Parameter("@BranchID", SqlDbType.UniqueIdentifier, "BranchID")]
        public virtual Guid? _BranchID
        {
            get
            {
				return _p_branchid;
            }
            set
            {
				SendPropertyChanging("_BranchID", value);
                _p_branchid = value;
				SendPropertyChanged("_BranchID");
            }
        }
		
        
        /// <summary>
        /// The _Name setter stores any string exactly as given, including null, an empty string or
        /// text longer than 50 characters.
        /// </summary>
        [Column("Name", typeof(string), 50)]
        [Parameter("@Name", SqlDbType.NVarChar, 50, "Name")]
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
		
        
        [Column("CountryID", typeof(Guid?))]
        [Parameter("@CountryID", SqlDbType.UniqueIdentifier, "CountryID")]
        public virtual Guid? _CountryID
        {
            get
            {
				return _p_countryid;
            }
            set
            {
				SendPropertyChanging("_CountryID", value);
                _p_countryid = value;
				SendPropertyChanged("_CountryID");
            }
        }
		
        
        [Column("CategoryID", typeof(Guid?))]
        [Parameter("@CategoryID", SqlDbType.UniqueIdentifier, "CategoryID")]
        public virtual Guid? _CategoryID
        {
            get
            {
				return _p_categoryid;
            }
            set
            {
				SendPropertyChanging("_CategoryID", value);
                _p_categoryid = value;
				SendPropertyChanged("_CategoryID");
            }
        }
		
        
        [Column("ManagerName", typeof(string), 50)]
        [Parameter("@ManagerName", SqlDbType.NVarChar, 50, "ManagerName")]
        public virtual string _ManagerName
        {
            get
            {
				return _p_managername;
            }
            set
            {
				SendPropertyChanging("_ManagerName", value);
                _p_managername = value;
				SendPropertyChanged("_ManagerName");
            }
        }
		
        
        [Column("Email", typeof(string), 50)]
        [Parameter("@Email", SqlDbType.NVarChar, 50, "Email")]
        public virtual string _Email
        {
            get
            {
				return _p_email;
            }
            set
            {
				SendPropertyChanging("_Email", value);
                _p_email = value;
				SendPropertyChanged("_Email");
            }
        }
		
        
        [Column("CompanyID", typeof(Guid?))]
        [Parameter("@CompanyID", SqlDbType.UniqueIdentifier, "CompanyID")]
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
		
        
        [Column("HasFP", typeof(bool?))]
        [Parameter("@HasFP", SqlDbType.Bit, "HasFP")]
        public virtual bool? _HasFP
        {
            get
            {
				return _p_hasfp;
            }
            set
            {
				SendPropertyChanging("_HasFP", value);
                _p_hasfp = value;
				SendPropertyChanged("_HasFP");
            }
        }
		
        
        [Column("Phone", typeof(string), 50)]
        [Parameter("@Phone", SqlDbType.NVarChar, 50, "Phone")]
        public virtual string _Phone
        {
            get
            {
				return _p_phone;
            }
            set
            {
				SendPropertyChanging("_Phone", value);
                _p_phone = value;
				SendPropertyChanged("_Phone");
            }
        }
		
        
        [Column("Mobile", typeof(string), 50)]
        [Parameter("@Mobile", SqlDbType.NVarChar, 50, "Mobile")]
        public virtual string _Mobile
        {
            get
            {
				return _p_mobile;
            }
            set
            {
				SendPropertyChanging("_Mobile", value);
                _p_mobile = value;
				SendPropertyChanged("_Mobile");
            }
        }
		
        
        /// <summary>
        /// 2147483647 is Int32.MaxValue; as with the other text properties, the setter puts no
        /// limit on the length of Address.
        /// </summary>
        [Column("Address", typeof(string), 2147483647)]
        [Parameter("@Address", SqlDbType.NVarChar, 2147483647, "Address")]
        public virtual string _Address
        {
            get
            {
				return _p_address;
            }
            set
            {
				SendPropertyChanging("_Address", value);
                _p_address = value;
				SendPropertyChanged("_Address");
            }
        }
		
        
        [Column("City", typeof(string), 2147483647)]
        [Parameter("@City", SqlDbType.NVarChar, 2147483647, "City")]
        public virtual string _City
        {
            get
            {
				return _p_city;
            }
            set
            {
				SendPropertyChanging("_City", value);
                _p_city = value;
				SendPropertyChanged("_City");
            }
        }
		
        
        [Column("PostalCode", typeof(string), 50)]
        [Parameter("@PostalCode", SqlDbType.NVarChar, 50, "PostalCode")]
        public virtual string _PostalCode
        {
            get
            {
				return _p_postalcode;
            }
            set
            {
				SendPropertyChanging("_PostalCode", value);
                _p_postalcode = value;
				SendPropertyChanged("_PostalCode");
            }
        }
		
        
        [Column("Latitude", typeof(string), 50)]
        [Parameter("@Latitude", SqlDbType.NVarChar, 50, "Latitude")]
        public virtual string _Latitude
        {
            get
            {
				return _p_latitude;
            }
            set
            {
				SendPropertyChanging("_Latitude", value);
                _p_latitude = value;
				SendPropertyChanged("_Latitude");
            }
        }
		
        
        [Column("Longitude", typeof(string), 50)]
        [Parameter("@Longitude", SqlDbType.NVarChar, 50, "Longitude")]
        public virtual string _Longitude
        {
            get
            {
				return _p_longitude;
            }
            set
            {
				SendPropertyChanging("_Longitude", value);
                _p_longitude = value;
				SendPropertyChanged("_Longitude");
            }
        }
		
        
        [Column("Code", typeof(string), 20)]
        [Parameter("@Code", SqlDbType.NVarChar, 20, "Code")]
        public virtual string _Code
        {
            get
            {
				return _p_code;
            }
            set
            {
				SendPropertyChanging("_Code", value);
                _p_code = value;
				SendPropertyChanged("_Code");
            }
        }
		
        
        [Column("SubscriptionID", typeof(int?))]
        [Parameter("@SubscriptionID", SqlDbType.Int, "SubscriptionID")]
        public virtual int? _SubscriptionID
        {
            get
            {
				return _p_subscriptionid;
            }
            set
            {
				SendPropertyChanging("_SubscriptionID", value);
                _p_subscriptionid = value;
				SendPropertyChanged("_SubscriptionID");
            }
        }
		
        
        [Column("NextSubscriptionID", typeof(int?))]
        [Parameter("@NextSubscriptionID", SqlDbType.Int, "NextSubscriptionID")]
        public virtual int? _NextSubscriptionID
        {
            get
            {
				return _p_nextsubscriptionid;
            }
            set
            {
				SendPropertyChanging("_NextSubscriptionID", value);
                _p_nextsubscriptionid = value;
				SendPropertyChanged("_NextSubscriptionID");
            }
        }
		
        
        /// <summary>
        /// _Timestamp stores the DateTime exactly as given; no conversion to local or universal
        /// time happens here.
        /// </summary>
        [Column("Timestamp", typeof(DateTime?))]
        [Parameter("@Timestamp", SqlDbType.DateTime, "Timestamp")]
        public virtual DateTime? _Timestamp
        {
            get
            {
				return _p_timestamp;
            }
            set
            {
				SendPropertyChanging("_Timestamp", value);
                _p_timestamp = value;
				SendPropertyChanged("_Timestamp");
            }
        }
		
        
        [Column("UserID", typeof(Guid?))]
        [Parameter("@UserID", SqlDbType.UniqueIdentifier, "UserID")]
        public virtual Guid? _UserID
        {
            get
            {
				return _p_userid;
            }
            set
            {
				SendPropertyChanging("_UserID", value);
                _p_userid = value;
				SendPropertyChanged("_UserID");
            }
        }
		
        
        [Column("Source", typeof(string), 100)]
        [Parameter("@Source", SqlDbType.NVarChar, 100, "Source")]
        public virtual string _Source
        {
            get
            {
				return _p_source;
            }
            set
            {
				SendPropertyChanging("_Source", value);
                _p_source = value;
				SendPropertyChanged("_Source");
            }
        }


        #endregion

        #endregion

        #region Table Properties

        /// <summary>
        /// Returns the same table name that the Table attribute on the class carries.
        /// </summary>
        public override string PhysicalTableName
        {
            get
            {
                return "BranchLog";
            }
        }

        /// <summary>
        /// Returns the shared static text. Because DefaultInsertQuery is a static field that can be
        /// assigned, replacing it at run time changes the insert for every BranchLog. A subclass
        /// can override this property instead.
        /// </summary>
        public override string InsertCommandText
        {
            get
            {
                return DefaultInsertQuery;
            }
        }

        /// <summary>
        /// Returns the shared static SET text, which, like the insert text, can be replaced at run
        /// time for all instances.
        /// </summary>
        public override string UpdateCommandSetText
        {
            get
            {
                return DefaultUpdateSetQuery;
            }
        }

        #endregion

        #region Public Methods
       
        /// <summary>
        /// Copies all 22 backing fields from another BranchLog straight into this one, so neither
        /// SendPropertyChanging nor SendPropertyChanged is raised. A null source returns at once
        /// and leaves this object unchanged. String fields end up referring to the same instances,
        /// but strings are immutable, so one object cannot change the other's text.
        /// </summary>
        protected virtual void InternalCopy(BranchLog existingobject)
        {
			if (existingobject == null)
            {
                return;
            }
			
			// ID is copied like every other field, so after this call both objects hold the same
			// _ID.
			_p_id = existingobject._p_id;
			
			_p_branchid = existingobject._p_branchid;
			
			_p_name = existingobject._p_name;
			
			_p_countryid = existingobject._p_countryid;
			
			_p_categoryid = existingobject._p_categoryid;
			
			_p_managername = existingobject._p_managername;
			
			_p_email = existingobject._p_email;
			
			_p_companyid = existingobject._p_companyid;
			
			_p_hasfp = existingobject._p_hasfp;
			
			_p_phone = existingobject._p_phone;
			
			_p_mobile = existingobject._p_mobile;
			
			_p_address = existingobject._p_address;
			
			_p_city = existingobject._p_city;
			
			_p_postalcode = existingobject._p_postalcode;
			
			_p_latitude = existingobject._p_latitude;
			
			_p_longitude = existingobject._p_longitude;
			
			_p_code = existingobject._p_code;
			
			_p_subscriptionid = existingobject._p_subscriptionid;
			
			_p_nextsubscriptionid = existingobject._p_nextsubscriptionid;
			
			_p_timestamp = existingobject._p_timestamp;
			
			_p_userid = existingobject._p_userid;
			
			_p_source = existingobject._p_source;
			
        }
        
        #region IBranchLog Members

        /// <summary>
        /// Copies all 22 values through the properties of both objects, so it works for any
        /// IBranchLog implementer. On this object, each property raises both notifications once, in
        /// the order listed, starting with _ID. A null source returns without any change or
        /// notification.
        /// </summary>
        public virtual void Copy(IBranchLog existingobject)
        {

			if (existingobject == null)
            {
                return;
            }
            
            // _ID is copied too, so the two objects report the same _ID afterwards.
            _ID = existingobject._ID;
            
            _BranchID = existingobject._BranchID;
            
            _Name = existingobject._Name;
            
            _CountryID = existingobject._CountryID;
            
            _CategoryID = existingobject._CategoryID;
            
            _ManagerName = existingobject._ManagerName;
            
            _Email = existingobject._Email;
            
            _CompanyID = existingobject._CompanyID;
            
            _HasFP = existingobject._HasFP;
            
            _Phone = existingobject._Phone;
            
            _Mobile = existingobject._Mobile;
            
            _Address = existingobject._Address;
            
            _City = existingobject._City;
            
            _PostalCode = existingobject._PostalCode;
            
            _Latitude = existingobject._Latitude;
            
            _Longitude = existingobject._Longitude;
            
            _Code = existingobject._Code;
            
            _SubscriptionID = existingobject._SubscriptionID;
            
            _NextSubscriptionID = existingobject._NextSubscriptionID;
            
            _Timestamp = existingobject._Timestamp;
            
            _UserID = existingobject._UserID;
            
            _Source = existingobject._Source;
            
        }
		
        /// <summary>
        /// Returns false for null. Otherwise it returns true only when all 22 values match, and it
        /// stops at the first difference. Nullable values are equal when both are null or both hold
        /// equal values, so an _ID of null against 5 gives false. Strings compare by content, so
        /// two separate "abc" instances match, but null and "" do not.
        /// </summary>
        public virtual bool IsEqual(IBranchLog existingobject)
        {
            if (existingobject == null)
                return false;

            // The leading true lets every compared property sit on its own && line in the same
            // form; it does not change the result.
            return true
						&& _ID == existingobject._ID 
						&& _BranchID == existingobject._BranchID 
						&& _Name == existingobject._Name 
						&& _CountryID == existingobject._CountryID 
						&& _CategoryID == existingobject._CategoryID 
						&& _ManagerName == existingobject._ManagerName 
						&& _Email == existingobject._Email 
						&& _CompanyID == existingobject._CompanyID 
						&& _HasFP == existingobject._HasFP 
						&& _Phone == existingobject._Phone 
						&& _Mobile == existingobject._Mobile 
						&& _Address == existingobject._Address 
						&& _City == existingobject._City 
						&& _PostalCode == existingobject._PostalCode 
						&& _Latitude == existingobject._Latitude 
						&& _Longitude == existingobject._Longitude 
						&& _Code == existingobject._Code 
						&& _SubscriptionID == existingobject._SubscriptionID 
						&& _NextSubscriptionID == existingobject._NextSubscriptionID 
						&& _Timestamp == existingobject._Timestamp 
						&& _UserID == existingobject._UserID 
						&& _Source == existingobject._Source ;
        }
		
        #endregion
        
        
        /// <summary>
        /// Fills this object from a DataRow by mixed-case column name, through the setters, so each
        /// value raises both notifications. Each cast unboxes whatever GetRowValue returns. If that
        /// is an object of a different type, such as a long for ID, the cast throws
        /// InvalidCastException, and properties already assigned before it keep their new values.
        /// </summary>
        public override void ParseRow(DataRow row)
        {
			// The assignments run in the same order as the interface, so a failure partway leaves
			// the earlier properties loaded and the later ones unchanged.
			_ID = (int?)PersistentObject.GetRowValue(row, "ID");
			
			_BranchID = (Guid?)PersistentObject.GetRowValue(row, "BranchID");
			
			_Name = (string)PersistentObject.GetRowValue(row, "Name");
			
			_CountryID = (Guid?)PersistentObject.GetRowValue(row, "CountryID");
			
			_CategoryID = (Guid?)PersistentObject.GetRowValue(row, "CategoryID");
			
			_ManagerName = (string)PersistentObject.GetRowValue(row, "ManagerName");
			
			_Email = (string)PersistentObject.GetRowValue(row, "Email");
			
			_CompanyID = (Guid?)PersistentObject.GetRowValue(row, "CompanyID");
			
			_HasFP = (bool?)PersistentObject.GetRowValue(row, "HasFP");
			
			_Phone = (string)PersistentObject.GetRowValue(row, "Phone");
			
			_Mobile = (string)PersistentObject.GetRowValue(row, "Mobile");
			
			_Address = (string)PersistentObject.GetRowValue(row, "Address");
			
			_City = (string)PersistentObject.GetRowValue(row, "City");
			
			_PostalCode = (string)PersistentObject.GetRowValue(row, "PostalCode");
			
			_Latitude = (string)PersistentObject.GetRowValue(row, "Latitude");
			
			_Longitude = (string)PersistentObject.GetRowValue(row, "Longitude");
			
			_Code = (string)PersistentObject.GetRowValue(row, "Code");
			
			_SubscriptionID = (int?)PersistentObject.GetRowValue(row, "SubscriptionID");
			
			_NextSubscriptionID = (int?)PersistentObject.GetRowValue(row, "NextSubscriptionID");
			
			_Timestamp = (DateTime?)PersistentObject.GetRowValue(row, "Timestamp");
			
			_UserID = (Guid?)PersistentObject.GetRowValue(row, "UserID");
			
			_Source = (string)PersistentObject.GetRowValue(row, "Source");
        }
		
        /// <summary>
        /// Fills the item argument, not this object, from the reader's current record, using
        /// upper-case field names unlike ParseRow and ToRow. Each cast of item to BranchLog throws
        /// InvalidCastException when item is some other PersistentObject. Item's own setters raise
        /// its notifications, and a failed cast on one field leaves the earlier fields already set.
        /// </summary>
        public override void ReadReader(PersistentObject item, ReaderWrapper reader)
        {
			((BranchLog)item)._ID = (int?)reader.GetField("ID");
			((BranchLog)item)._BranchID = (Guid?)reader.GetField("BRANCHID");
			((BranchLog)item)._Name = (string)reader.GetField("NAME");
			((BranchLog)item)._CountryID = (Guid?)reader.GetField("COUNTRYID");
			((BranchLog)item)._CategoryID = (Guid?)reader.GetField("CATEGORYID");
			((BranchLog)item)._ManagerName = (string)reader.GetField("MANAGERNAME");
			((BranchLog)item)._Email = (string)reader.GetField("EMAIL");
			((BranchLog)item)._CompanyID = (Guid?)reader.GetField("COMPANYID");
			((BranchLog)item)._HasFP = (bool?)reader.GetField("HASFP");
			((BranchLog)item)._Phone = (string)reader.GetField("PHONE");
			((BranchLog)item)._Mobile = (string)reader.GetField("MOBILE");
			((BranchLog)item)._Address = (string)reader.GetField("ADDRESS");
			((BranchLog)item)._City = (string)reader.GetField("CITY");
			((BranchLog)item)._PostalCode = (string)reader.GetField("POSTALCODE");
			((BranchLog)item)._Latitude = (string)reader.GetField("LATITUDE");
			((BranchLog)item)._Longitude = (string)reader.GetField("LONGITUDE");
			((BranchLog)item)._Code = (string)reader.GetField("CODE");
			((BranchLog)item)._SubscriptionID = (int?)reader.GetField("SUBSCRIPTIONID");
			((BranchLog)item)._NextSubscriptionID = (int?)reader.GetField("NEXTSUBSCRIPTIONID");
			((BranchLog)item)._Timestamp = (DateTime?)reader.GetField("TIMESTAMP");
			((BranchLog)item)._UserID = (Guid?)reader.GetField("USERID");
			((BranchLog)item)._Source = (string)reader.GetField("SOURCE");
        }
        
        /// <summary>
        /// This method will convert the object properties into a DataRow 
        /// </summary>
        /// <param name="row">DataRow in which to insert the data</param>
        public override DataRow ToRow(DataRow row)
        {
            // BeforeToRow runs before any column is written and AfterToRow after the last one, so
            // code in those hooks sees the row before and after all 22 values; the same row object
            // passed in is returned.
            this.BeforeToRow(row);
            
			// Unlike the insert text, ToRow also writes ID, so the row receives all 22 columns.
			PersistentObject.SetRowValue(row, "ID", _ID);
			PersistentObject.SetRowValue(row, "BranchID", _BranchID);
			PersistentObject.SetRowValue(row, "Name", _Name);
			PersistentObject.SetRowValue(row, "CountryID", _CountryID);
			PersistentObject.SetRowValue(row, "CategoryID", _CategoryID);
			PersistentObject.SetRowValue(row, "ManagerName", _ManagerName);
			PersistentObject.SetRowValue(row, "Email", _Email);
			PersistentObject.SetRowValue(row, "CompanyID", _CompanyID);
			PersistentObject.SetRowValue(row, "HasFP", _HasFP);
			PersistentObject.SetRowValue(row, "Phone", _Phone);
			PersistentObject.SetRowValue(row, "Mobile", _Mobile);
			PersistentObject.SetRowValue(row, "Address", _Address);
			PersistentObject.SetRowValue(row, "City", _City);
			PersistentObject.SetRowValue(row, "PostalCode", _PostalCode);
			PersistentObject.SetRowValue(row, "Latitude", _Latitude);
			PersistentObject.SetRowValue(row, "Longitude", _Longitude);
			PersistentObject.SetRowValue(row, "Code", _Code);
			PersistentObject.SetRowValue(row, "SubscriptionID", _SubscriptionID);
			PersistentObject.SetRowValue(row, "NextSubscriptionID", _NextSubscriptionID);
			PersistentObject.SetRowValue(row, "Timestamp", _Timestamp);
			PersistentObject.SetRowValue(row, "UserID", _UserID);
			PersistentObject.SetRowValue(row, "Source", _Source);
            // AfterToRow runs only when every SetRowValue above returned normally; an exception in
            // any of them skips it.
            this.AfterToRow(row);
            return row;
        }
       
        public override void BuildDataParams()
        {
            // Creates a new dictionary on every call and assigns it to DataParams, so parameters
            // from an earlier call are replaced rather than reused.
            this.DataParams = new SqlParamDictionary();
            
            IDbDataParameter _param;
			
            // Each parameter's SourceColumn is the same column name that ToRow writes, which ties
            // the parameter to that DataRow column for ADO.NET data adapters, while the dictionary
            // key is the placeholder used in the command texts.
            _param = SqlFactory.CreateParam("@ID", SqlDbType.Int);
            _param.SourceColumn = "ID";
            this.DataParams.Add("@ID", _param);
			
            _param = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
            _param.SourceColumn = "BranchID";
            this.DataParams.Add("@BranchID", _param);
			
            _param = SqlFactory.CreateParam("@Name", SqlDbType.NVarChar);
            _param.SourceColumn = "Name";
            this.DataParams.Add("@Name", _param);
			
            _param = SqlFactory.CreateParam("@CountryID", SqlDbType.UniqueIdentifier);
            _param.SourceColumn = "CountryID";
            this.DataParams.Add("@CountryID", _param);
			
            _param = SqlFactory.CreateParam("@CategoryID", SqlDbType.UniqueIdentifier);
            _param.SourceColumn = "CategoryID";
            this.DataParams.Add("@CategoryID", _param);
			
            _param = SqlFactory.CreateParam("@ManagerName", SqlDbType.NVarChar);
            _param.SourceColumn = "ManagerName";
            this.DataParams.Add("@ManagerName", _param);
			
            _param = SqlFactory.CreateParam("@Email", SqlDbType.NVarChar);
            _param.SourceColumn = "Email";
            this.DataParams.Add("@Email", _param);
			
            _param = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            _param.SourceColumn = "CompanyID";
            this.DataParams.Add("@CompanyID", _param);
			
            _param = SqlFactory.CreateParam("@HasFP", SqlDbType.Bit);
            _param.SourceColumn = "HasFP";
            this.DataParams.Add("@HasFP", _param);
			
            _param = SqlFactory.CreateParam("@Phone", SqlDbType.NVarChar);
            _param.SourceColumn = "Phone";
            this.DataParams.Add("@Phone", _param);
			
            _param = SqlFactory.CreateParam("@Mobile", SqlDbType.NVarChar);
            _param.SourceColumn = "Mobile";
            this.DataParams.Add("@Mobile", _param);
			
            _param = SqlFactory.CreateParam("@Address", SqlDbType.NVarChar);
            _param.SourceColumn = "Address";
            this.DataParams.Add("@Address", _param);
			
            _param = SqlFactory.CreateParam("@City", SqlDbType.NVarChar);
            _param.SourceColumn = "City";
            this.DataParams.Add("@City", _param);
			
            _param = SqlFactory.CreateParam("@PostalCode", SqlDbType.NVarChar);
            _param.SourceColumn = "PostalCode";
            this.DataParams.Add("@PostalCode", _param);
			
            _param = SqlFactory.CreateParam("@Latitude", SqlDbType.NVarChar);
            _param.SourceColumn = "Latitude";
            this.DataParams.Add("@Latitude", _param);
			
            _param = SqlFactory.CreateParam("@Longitude", SqlDbType.NVarChar);
            _param.SourceColumn = "Longitude";
            this.DataParams.Add("@Longitude", _param);
			
            _param = SqlFactory.CreateParam("@Code", SqlDbType.NVarChar);
            _param.SourceColumn = "Code";
            this.DataParams.Add("@Code", _param);
			
            _param = SqlFactory.CreateParam("@SubscriptionID", SqlDbType.Int);
            _param.SourceColumn = "SubscriptionID";
            this.DataParams.Add("@SubscriptionID", _param);
			
            _param = SqlFactory.CreateParam("@NextSubscriptionID", SqlDbType.Int);
            _param.SourceColumn = "NextSubscriptionID";
            this.DataParams.Add("@NextSubscriptionID", _param);
			
            _param = SqlFactory.CreateParam("@Timestamp", SqlDbType.DateTime);
            _param.SourceColumn = "Timestamp";
            this.DataParams.Add("@Timestamp", _param);
			
            _param = SqlFactory.CreateParam("@UserID", SqlDbType.UniqueIdentifier);
            _param.SourceColumn = "UserID";
            this.DataParams.Add("@UserID", _param);
			
            _param = SqlFactory.CreateParam("@Source", SqlDbType.NVarChar);
            _param.SourceColumn = "Source";
            this.DataParams.Add("@Source", _param);
        }
        
        /// <summary>
        /// Writes the current property values into paramlist under the same names that
        /// BuildDataParams registers; the list passed in decides which parameters exist to receive
        /// them.
        /// </summary>
        public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
			PersistentObject.SetParameterValue(paramlist, "@ID", _ID);
			PersistentObject.SetParameterValue(paramlist, "@BranchID", _BranchID);
			PersistentObject.SetParameterValue(paramlist, "@Name", _Name);
			PersistentObject.SetParameterValue(paramlist, "@CountryID", _CountryID);
			PersistentObject.SetParameterValue(paramlist, "@CategoryID", _CategoryID);
			PersistentObject.SetParameterValue(paramlist, "@ManagerName", _ManagerName);
			PersistentObject.SetParameterValue(paramlist, "@Email", _Email);
			PersistentObject.SetParameterValue(paramlist, "@CompanyID", _CompanyID);
			PersistentObject.SetParameterValue(paramlist, "@HasFP", _HasFP);
			PersistentObject.SetParameterValue(paramlist, "@Phone", _Phone);
			PersistentObject.SetParameterValue(paramlist, "@Mobile", _Mobile);
			PersistentObject.SetParameterValue(paramlist, "@Address", _Address);
			PersistentObject.SetParameterValue(paramlist, "@City", _City);
			PersistentObject.SetParameterValue(paramlist, "@PostalCode", _PostalCode);
			PersistentObject.SetParameterValue(paramlist, "@Latitude", _Latitude);
			PersistentObject.SetParameterValue(paramlist, "@Longitude", _Longitude);
			PersistentObject.SetParameterValue(paramlist, "@Code", _Code);
			PersistentObject.SetParameterValue(paramlist, "@SubscriptionID", _SubscriptionID);
			PersistentObject.SetParameterValue(paramlist, "@NextSubscriptionID", _NextSubscriptionID);
			PersistentObject.SetParameterValue(paramlist, "@Timestamp", _Timestamp);
			PersistentObject.SetParameterValue(paramlist, "@UserID", _UserID);
			PersistentObject.SetParameterValue(paramlist, "@Source", _Source);
        }
		#endregion

       
        #region Old Constructors
        
        /// <summary>
        /// Calls InitializeObject with the source first and then copies the 22 values. The cast to
        /// IBranchLog matters: without it, overload resolution would pick this same method again,
        /// and the call would recurse until the stack overflows.
        /// </summary>
        public virtual void Copy(BranchLog existingobject)
        {
            InitializeObject(existingobject);            
            Copy((IBranchLog)existingobject);
        }
		
		/// <summary>
		/// Always creates a plain BranchLog, even when called on a subclass. It fills the new
		/// object through Copy(BranchLog), because this is statically a BranchLog, so
		/// InitializeObject runs as well as the value copy.
		/// </summary>
		public virtual BranchLog Copy()
		{
			BranchLog _newInstance = new BranchLog();
            
            _newInstance.Copy(this);
            
			return _newInstance;
		}
		
		/// <summary>
		/// Returns a copy already typed as the subclass T. The new() constraint allows new T(), and
		/// Copy(this) resolves to the virtual Copy(BranchLog), so an override in T is used.
		/// </summary>
		public virtual T Copy<T>() where T : BranchLog, new()
		{
			T _newInstance = new T();
            
            _newInstance.Copy(this);
            
			return _newInstance;
		}
		
        #endregion
		
        #region Old Serialization Code
        /// <summary>
        /// Builds a new XmlSerializer for BranchLog on every call; XmlSerializer writes public
        /// read-write members, so it reads and sets the properties rather than the _p_ fields.
        /// </summary>
        private XmlSerializer GetXmlSerializer()
        {
            return new XmlSerializer(typeof(BranchLog));
        }
        #endregion

        #region PersistentObject copy methods
        
        /// <summary>
        /// Copies only the 22 values through Copy(IBranchLog), without the InitializeObject step
        /// that Copy(BranchLog) and GetCopy perform. A null argument makes Copy return without
        /// change. An object that does not implement IBranchLog makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public override void CopyDataFrom(PersistentObject existing)
        {
            this.Copy((IBranchLog)existing);
        }
        
        /// <summary>
        /// Builds a plain BranchLog, runs InitializeObject with this object and then copies the 22
        /// values. For a plain BranchLog source, IsEqual between the copy and the original then
        /// returns true until either one is changed.
        /// </summary>
        public override PersistentObject GetCopy()
        {
            BranchLog _copy = new BranchLog();
            
            _copy.InitializeObject(this);
            _copy.Copy(this);
            
            return _copy;
        }
        
        /// <summary>
        /// A null copy reaches IsEqual(IBranchLog) as null and gives false, while a
        /// PersistentObject that is not an IBranchLog makes the cast throw InvalidCastException
        /// instead of returning false.
        /// </summary>
        public override bool IsEqual(PersistentObject copy)
        {
            return IsEqual((IBranchLog)copy);
        }
        
        #endregion

    }
}

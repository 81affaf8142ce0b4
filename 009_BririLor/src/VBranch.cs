/*
 * Holds one VBranch row as 26 nullable fields and moves their values between the object, ADO.NET
 * DataRows, a reader wrapper and SQL command parameters on behalf of the PersistentLib base class.
 * Each public property setter calls SendPropertyChanging before and SendPropertyChanged after its
 * field write. InternalCopy writes the backing fields directly and so skips those calls. The same
 * column list appears in the same order in the Fields enum, the insert and update texts, the row
 * mappers and the parameter builders. All of these match columns by name string, so a column that
 * is added or renamed has to be changed in each of them. The Copy overloads, GetCopy and the
 * IsEqual overloads duplicate or compare instances field by field.
 */
using System;
using System.Xml.Serialization;
using System.Data;
using System.Data.SqlClient;
using PersistentLib;
namespace BririLor
{
	/// <summary>
	/// This is a object class to represent a table row.
	/// <para>    
	/// VBranch PersistentLib Entity.</para>
	/// </summary>
	[Serializable][Table("VBranch")]

	public class VBranch : PersistentTable, IVBranch
	{		
		/// <summary>
		/// Leaves every field at its default, which is null for all 26 because each is either a
		/// nullable value type or a string. No change notification is raised.
		/// </summary>
		public VBranch() : base() {}

		#region Data Properties        

		#region SubscriptionID Property Implementation
	

		/// <summary>
		/// Backing field for the SubscriptionID column, where null means no value. In this file it
		/// is written directly only by the setter below and by InternalCopy.
		/// </summary>
		protected Nullable<int> _p_subscriptionid;

        [Column("SubscriptionID", typeof(Nullable<int>), false)]
        [Parameter("@SubscriptionID", SqlDbType.Int, "SubscriptionID")]

		public virtual Nullable<int> _SubscriptionID
		{
		    get
		    {
                // Returns the stored field as is, with no conversion or default substitution.
                return _p_subscriptionid;
            }

		    set
		    {
				// The new value is announced before the field changes, so anything reached from
				// SendPropertyChanging that reads this property still sees the old value. There is
				// no equality test, so assigning the current value again still fires both calls.
				// The name passed carries the leading underscore of the property, not the bare
				// column name.
				this.SendPropertyChanging("_SubscriptionID", value);
				_p_subscriptionid = value;
				// Runs only after the write, so by then the getter already returns the new value.
				this.SendPropertyChanged("_SubscriptionID");
		    }
		}
        #endregion
		#region Start Property Implementation
	

		/// <summary>
		/// Backing field for the Start column, mapped to SqlDbType.DateTime.
		/// </summary>
		protected Nullable<DateTime> _p_start;

        [Column("Start", typeof(Nullable<DateTime>), false)]
        [Parameter("@Start", SqlDbType.DateTime, "Start")]

		public virtual Nullable<DateTime> _Start
		{
		    get
		    {
                return _p_start;
            }

		    set
		    {
				// The changing call comes first and the changed call last, as in every setter in
				// this class.
				this.SendPropertyChanging("_Start", value);
				_p_start = value;
				this.SendPropertyChanged("_Start");
		    }
		}
        #endregion
		#region Finish Property Implementation
	

		/// <summary>
		/// Backing field for Finish, with the same DateTime mapping as Start. Nothing here checks
		/// how it relates to Start.
		/// </summary>
		protected Nullable<DateTime> _p_finish;

        [Column("Finish", typeof(Nullable<DateTime>), false)]
        [Parameter("@Finish", SqlDbType.DateTime, "Finish")]

		public virtual Nullable<DateTime> _Finish
		{
		    get
		    {
                return _p_finish;
            }

		    set
		    {
				this.SendPropertyChanging("_Finish", value);
				_p_finish = value;
				this.SendPropertyChanged("_Finish");
		    }
		}
        #endregion
		#region No Property Implementation
	

		/// <summary>
		/// Backing field for the No column, an integer that may be null.
		/// </summary>
		protected Nullable<int> _p_no;

        [Column("No", typeof(Nullable<int>), false)]
        [Parameter("@No", SqlDbType.Int, "No")]

		public virtual Nullable<int> _No
		{
		    get
		    {
                return _p_no;
            }

		    set
		    {
				this.SendPropertyChanging("_No", value);
				_p_no = value;
				this.SendPropertyChanged("_No");
		    }
		}
        #endregion
		#region Type Property Implementation
	

		protected string _p_type;

        /// <summary>
        /// Type is limited to 20 characters in both attributes. The setter still accepts a longer
        /// string unchanged, because the limit exists only as attribute metadata.
        /// </summary>
        [Column("Type", typeof(string), 20)]
        [Parameter("@Type", SqlDbType.NVarChar, 20, "Type")]

		public virtual string _Type
		{
		    get
		    {
                return _p_type;
            }

		    set
		    {
				this.SendPropertyChanging("_Type", value);
				_p_type = value;
				this.SendPropertyChanged("_Type");
		    }
		}
        #endregion
		#region NextSubscriptionID Property Implementation
	

		/// <summary>
		/// NextSubscriptionID and the four Next fields below it repeat the types of SubscriptionID,
		/// Start, Finish, No and Type under separate columns. Nothing in this class copies values
		/// between the two groups.
		/// </summary>
		protected Nullable<int> _p_nextsubscriptionid;

        [Column("NextSubscriptionID", typeof(Nullable<int>), false)]
        [Parameter("@NextSubscriptionID", SqlDbType.Int, "NextSubscriptionID")]

		public virtual Nullable<int> _NextSubscriptionID
		{
		    get
		    {
                return _p_nextsubscriptionid;
            }

		    set
		    {
				this.SendPropertyChanging("_NextSubscriptionID", value);
				_p_nextsubscriptionid = value;
				this.SendPropertyChanged("_NextSubscriptionID");
		    }
		}
        #endregion
		#region NextFinish Property Implementation
	

		protected Nullable<DateTime> _p_nextfinish;

        /// <summary>
        /// NextFinish uses the same nullable DateTime mapping as Finish.
        /// </summary>
        [Column("NextFinish", typeof(Nullable<DateTime>), false)]
        [Parameter("@NextFinish", SqlDbType.DateTime, "NextFinish")]

		public virtual Nullable<DateTime> _NextFinish
		{
		    get
		    {
                return _p_nextfinish;
            }

		    set
		    {
				this.SendPropertyChanging("_NextFinish", value);
				_p_nextfinish = value;
				this.SendPropertyChanged("_NextFinish");
		    }
		}
        #endregion
		#region NextStart Property Implementation
	

		protected Nullable<DateTime> _p_nextstart;

        [Column("NextStart", typeof(Nullable<DateTime>), false)]
        [Parameter("@NextStart", SqlDbType.DateTime, "NextStart")]

		public virtual Nullable<DateTime> _NextStart
		{
		    get
		    {
                return _p_nextstart;
            }

		    set
		    {
				this.SendPropertyChanging("_NextStart", value);
				_p_nextstart = value;
				this.SendPropertyChanged("_NextStart");
		    }
		}
        #endregion
		#region NextNo Property Implementation
	

		protected Nullable<int> _p_nextno;

        /// <summary>
        /// NextNo is a nullable int mapped to SqlDbType.Int, like No.
        /// </summary>
        [Column("NextNo", typeof(Nullable<int>), false)]
        [Parameter("@NextNo", SqlDbType.Int, "NextNo")]

		public virtual Nullable<int> _NextNo
		{
		    get
		    {
                return _p_nextno;
            }

		    set
		    {
				this.SendPropertyChanging("_NextNo", value);
				_p_nextno = value;
				this.SendPropertyChanged("_NextNo");
		    }
		}
        #endregion
		#region NextType Property Implementation
	

		protected string _p_nexttype;

        /// <summary>
        /// NextType has the same 20-character NVarChar limit as Type.
        /// </summary>
        [Column("NextType", typeof(string), 20)]
        [Parameter("@NextType", SqlDbType.NVarChar, 20, "NextType")]

		public virtual string _NextType
		{
		    get
		    {
                return _p_nexttype;
            }

		    set
		    {
				this.SendPropertyChanging("_NextType", value);
				_p_nexttype = value;
				this.SendPropertyChanged("_NextType");
		    }
		}
        #endregion
		#region ID Property Implementation
	

		/// <summary>
		/// Backing field for the ID column.
		/// </summary>
		protected Nullable<Guid> _p_id;

        /// <summary>
        /// ID is a nullable Guid mapped to UniqueIdentifier. It is listed in both the insert
        /// columns and the update SET list like any other column, so an update writes the current
        /// _ID value back as well.
        /// </summary>
        [Column("ID", typeof(Nullable<Guid>), false)]
        [Parameter("@ID", SqlDbType.UniqueIdentifier, "ID")]

		public virtual Nullable<Guid> _ID
		{
		    get
		    {
                return _p_id;
            }

		    set
		    {
				this.SendPropertyChanging("_ID", value);
				_p_id = value;
				this.SendPropertyChanged("_ID");
		    }
		}
        #endregion
		#region Name Property Implementation
	

		protected string _p_name;

        /// <summary>
        /// Name allows up to 100 characters, declared in both the Column and the Parameter
        /// attribute.
        /// </summary>
        [Column("Name", typeof(string), 100)]
        [Parameter("@Name", SqlDbType.NVarChar, 100, "Name")]

		public virtual string _Name
		{
		    get
		    {
                return _p_name;
            }

		    set
		    {
				this.SendPropertyChanging("_Name", value);
				_p_name = value;
				this.SendPropertyChanged("_Name");
		    }
		}
        #endregion
		#region CountryID Property Implementation
	

		protected Nullable<Guid> _p_countryid;

        /// <summary>
        /// CountryID, CategoryID and CompanyID below are all nullable Guids mapped to
        /// UniqueIdentifier, and null is allowed for each.
        /// </summary>
        [Column("CountryID", typeof(Nullable<Guid>), false)]
        [Parameter("@CountryID", SqlDbType.UniqueIdentifier, "CountryID")]

		public virtual Nullable<Guid> _CountryID
		{
		    get
		    {
                return _p_countryid;
            }

		    set
		    {
				this.SendPropertyChanging("_CountryID", value);
				_p_countryid = value;
				this.SendPropertyChanged("_CountryID");
		    }
		}
        #endregion
		#region CategoryID Property Implementation
	

		protected Nullable<Guid> _p_categoryid;

        [Column("CategoryID", typeof(Nullable<Guid>), false)]
        [Parameter("@CategoryID", SqlDbType.UniqueIdentifier, "CategoryID")]

		public virtual Nullable<Guid> _CategoryID
		{
		    get
		    {
                return _p_categoryid;
            }

		    set
		    {
				this.SendPropertyChanging("_CategoryID", value);
				_p_categoryid = value;
				this.SendPropertyChanged("_CategoryID");
		    }
		}
        #endregion
		#region ManagerName Property Implementation
	

		protected string _p_managername;

        /// <summary>
        /// ManagerName allows 100 characters.
        /// </summary>
        [Column("ManagerName", typeof(string), 100)]
        [Parameter("@ManagerName", SqlDbType.NVarChar, 100, "ManagerName")]

		public virtual string _ManagerName
		{
		    get
		    {
                return _p_managername;
            }

		    set
		    {
				this.SendPropertyChanging("_ManagerName", value);
				_p_managername = value;
				this.SendPropertyChanged("_ManagerName");
		    }
		}
        #endregion
		#region Email Property Implementation
	

		protected string _p_email;

        /// <summary>
        /// Email is a plain 100-character string. No format check is made anywhere in this class.
        /// </summary>
        [Column("Email", typeof(string), 100)]
        [Parameter("@Email", SqlDbType.NVarChar, 100, "Email")]

		public virtual string _Email
		{
		    get
		    {
                return _p_email;
            }

		    set
		    {
				this.SendPropertyChanging("_Email", value);
				_p_email = value;
				this.SendPropertyChanged("_Email");
		    }
		}
        #endregion
		#region CompanyID Property Implementation
	

		protected Nullable<Guid> _p_companyid;

        [Column("CompanyID", typeof(Nullable<Guid>), false)]
        [Parameter("@CompanyID", SqlDbType.UniqueIdentifier, "CompanyID")]

		public virtual Nullable<Guid> _CompanyID
		{
		    get
		    {
                return _p_companyid;
            }

		    set
		    {
				this.SendPropertyChanging("_CompanyID", value);
				_p_companyid = value;
				this.SendPropertyChanged("_CompanyID");
		    }
		}
        #endregion
		#region HasFP Property Implementation
	

		protected Nullable<bool> _p_hasfp;

        /// <summary>
        /// HasFP is a nullable bool mapped to Bit, so it has three states: true, false and null.
        /// IsEqual treats null as different from false.
        /// </summary>
        [Column("HasFP", typeof(Nullable<bool>), false)]
        [Parameter("@HasFP", SqlDbType.Bit, "HasFP")]

		public virtual Nullable<bool> _HasFP
		{
		    get
		    {
                return _p_hasfp;
            }

		    set
		    {
				this.SendPropertyChanging("_HasFP", value);
				_p_hasfp = value;
				this.SendPropertyChanged("_HasFP");
		    }
		}
        #endregion
		#region Phone Property Implementation
	

		protected string _p_phone;

        /// <summary>
        /// Phone and Mobile below are both limited to 50 characters and stored as text.
        /// </summary>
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
				this.SendPropertyChanging("_Phone", value);
				_p_phone = value;
				this.SendPropertyChanged("_Phone");
		    }
		}
        #endregion
		#region Mobile Property Implementation
	

		protected string _p_mobile;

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
				this.SendPropertyChanging("_Mobile", value);
				_p_mobile = value;
				this.SendPropertyChanged("_Mobile");
		    }
		}
        #endregion
		#region Address Property Implementation
	

		protected string _p_address;

        /// <summary>
        /// 2147483647 is int.MaxValue, used as the size of Address in both attributes. No fixed
        /// character limit is declared for this column, unlike the 20, 50 and 100 limits on the
        /// other string columns.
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
				this.SendPropertyChanging("_Address", value);
				_p_address = value;
				this.SendPropertyChanged("_Address");
		    }
		}
        #endregion
		#region City Property Implementation
	

		protected string _p_city;

        /// <summary>
        /// City uses the same int.MaxValue size as Address.
        /// </summary>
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
				this.SendPropertyChanging("_City", value);
				_p_city = value;
				this.SendPropertyChanged("_City");
		    }
		}
        #endregion
		#region Latitude Property Implementation
	

		protected string _p_latitude;

        /// <summary>
        /// Latitude is kept as text of up to 50 characters, not as a number. IsEqual therefore
        /// compares it character by character, so "1.50" and "1.5" count as different.
        /// </summary>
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
				this.SendPropertyChanging("_Latitude", value);
				_p_latitude = value;
				this.SendPropertyChanged("_Latitude");
		    }
		}
        #endregion
		#region PostalCode Property Implementation
	

		protected string _p_postalcode;

        /// <summary>
        /// PostalCode is text, so a value such as 01234 keeps its leading zero.
        /// </summary>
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
				this.SendPropertyChanging("_PostalCode", value);
				_p_postalcode = value;
				this.SendPropertyChanged("_PostalCode");
		    }
		}
        #endregion
		#region Longitude Property Implementation
	

		protected string _p_longitude;

        /// <summary>
        /// Longitude is stored as text, like Latitude, with the same 50-character limit.
        /// </summary>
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
				this.SendPropertyChanging("_Longitude", value);
				_p_longitude = value;
				this.SendPropertyChanged("_Longitude");
		    }
		}
        #endregion
		#region Code Property Implementation
	

		protected string _p_code;

        /// <summary>
        /// Code allows 20 characters.
        /// </summary>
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
				this.SendPropertyChanging("_Code", value);
				_p_code = value;
				this.SendPropertyChanged("_Code");
		    }
		}
        #endregion

		#endregion

		#region Table Schema Definition
		/// <summary>
		/// One member per mapped column, in the same order as the property regions, the query texts
		/// and every mapper below. Member names carry the same leading underscore as the properties
		/// and the strings passed to SendPropertyChanging. With default numbering _SubscriptionID
		/// is 0 and _Code is 25, so inserting a member in the middle shifts the number of every
		/// member after it.
		/// </summary>
		public enum Fields
		{
			_SubscriptionID,
			_Start,
			_Finish,
			_No,
			_Type,
			_NextSubscriptionID,
			_NextFinish,
			_NextStart,
			_NextNo,
			_NextType,
			_ID,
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
			_Latitude,
			_PostalCode,
			_Longitude,
			_Code
        }
		#endregion

        #region Data Methods



        /// <summary>
        /// Returns the same name as the Table attribute on the class and the table in the insert
        /// text, and the three must agree.
        /// </summary>
        public override string PhysicalTableName {
			get { return "VBranch"; }
		}

		protected static string DefaultInsertQuery = 
		"Insert into VBranch ( " + 
		"SubscriptionID, " + 
		"Start, " + 
		"Finish, " + 
		"No, " + 
		"Type, " + 
		"NextSubscriptionID, " + 
		"NextFinish, " + 
		"NextStart, " + 
		"NextNo, " + 
		"NextType, " + 
		"ID, " + 
		"Name, " + 
		"CountryID, " + 
		"CategoryID, " + 
		"ManagerName, " + 
		"Email, " + 
		"CompanyID, " + 
		"HasFP, " + 
		"Phone, " + 
		"Mobile, " + 
		"Address, " + 
		"City, " + 
		"Latitude, " + 
		"PostalCode, " + 
		"Longitude, " + 
		"Code) " + 
			"Values ( " + 
			"@SubscriptionID, " + 
			"@Start, " + 
			"@Finish, " + 
			"@No, " + 
			"@Type, " + 
			"@NextSubscriptionID, " + 
			"@NextFinish, " + 
			"@NextStart, " + 
			"@NextNo, " + 
			"@NextType, " + 
			"@ID, " + 
			"@Name, " + 
			"@CountryID, " + 
			"@CategoryID, " + 
			"@ManagerName, " + 
			"@Email, " + 
			"@CompanyID, " + 
			"@HasFP, " + 
			"@Phone, " + 
			"@Mobile, " + 
			"@Address, " + 
			"@City, " + 
			"@Latitude, " + 
			"@PostalCode, " + 
			"@Longitude, " + 
			"@Code )";

		/// <summary>
		/// Every instance returns the one shared static string.
		/// </summary>
		public override string InsertCommandText {
			get { return DefaultInsertQuery; }
		}

		protected static string DefaultUpdateSetQuery = 
		"SubscriptionID = @SubscriptionID, " + 
		"Start = @Start, " + 
		"Finish = @Finish, " + 
		"No = @No, " + 
		"Type = @Type, " + 
		"NextSubscriptionID = @NextSubscriptionID, " + 
		"NextFinish = @NextFinish, " + 
		"NextStart = @NextStart, " + 
		"NextNo = @NextNo, " + 
		"NextType = @NextType, " + 
		"ID = @ID, " + 
		"Name = @Name, " + 
		"CountryID = @CountryID, " + 
		"CategoryID = @CategoryID, " + 
		"ManagerName = @ManagerName, " + 
		"Email = @Email, " + 
		"CompanyID = @CompanyID, " + 
		"HasFP = @HasFP, " + 
		"Phone = @Phone, " + 
		"Mobile = @Mobile, " + 
		"Address = @Address, " + 
		"City = @City, " + 
		"Latitude = @Latitude, " + 
		"PostalCode = @PostalCode, " + 
		"Longitude = @Longitude, " + 
		"Code = @Code";

		/// <summary>
		/// Like InsertCommandText, this returns the shared static text unchanged.
		/// </summary>
		public override string UpdateCommandSetText {
			get { return DefaultUpdateSetQuery; }
		}

			

		/// <summary>
		/// Copy all primitive, non-identity and non-unique members from the argument to 
		/// this instance.
		/// </summary>
		/// <param name="existingobject">The object from which to copy the field values.</param>
		protected virtual void InternalCopy(VBranch existingobject)
		{
			// A null source leaves this instance unchanged and raises no error.
			if (existingobject == null)
				return;
            // Fields are assigned directly rather than through the properties, so neither
            // SendPropertyChanging nor SendPropertyChanged runs for any of these 26 writes. The ID
            // field is included.
            _p_subscriptionid = existingobject._p_subscriptionid;
            _p_start = existingobject._p_start;
            _p_finish = existingobject._p_finish;
            _p_no = existingobject._p_no;
            _p_type = existingobject._p_type;
            _p_nextsubscriptionid = existingobject._p_nextsubscriptionid;
            _p_nextfinish = existingobject._p_nextfinish;
            _p_nextstart = existingobject._p_nextstart;
            _p_nextno = existingobject._p_nextno;
            _p_nexttype = existingobject._p_nexttype;
            _p_id = existingobject._p_id;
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
            _p_latitude = existingobject._p_latitude;
            _p_postalcode = existingobject._p_postalcode;
            _p_longitude = existingobject._p_longitude;
            _p_code = existingobject._p_code;
		}

	

		/// <summary>
		/// Copy the primitive member values from the given argument.
		/// </summary>
		/// <param name="existingobject">the object from which to copy field values.</param>
		public virtual void Copy(IVBranch existingobject)
		{
            // A null source returns before any setter runs, leaving every field as it was.
            if (existingobject == null)
                return;
            // Each assignment goes through a public setter, so one call makes 26 changing/changed
            // pairs even when no value differs. The source is read through IVBranch, so any
            // implementation of that interface can be copied from, not only VBranch.
            this._SubscriptionID = existingobject._SubscriptionID;
            this._Start = existingobject._Start;
            this._Finish = existingobject._Finish;
            this._No = existingobject._No;
            this._Type = existingobject._Type;
            this._NextSubscriptionID = existingobject._NextSubscriptionID;
            this._NextFinish = existingobject._NextFinish;
            this._NextStart = existingobject._NextStart;
            this._NextNo = existingobject._NextNo;
            this._NextType = existingobject._NextType;
            // _ID is overwritten like the other fields, so after the copy both objects carry the
            // same ID.
            this._ID = existingobject._ID;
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
            this._Latitude = existingobject._Latitude;
            this._PostalCode = existingobject._PostalCode;
            this._Longitude = existingobject._Longitude;
            this._Code = existingobject._Code;
		}

		/// <summary>
		/// Returns an indication as to whether the given object contains the same primitive field values as this instance.
		/// </summary>
		/// <param name="existingobject">The object to compare this instance to.</param>
		/// <returns>True if the primitive members are the same between this instance and the argument instance.</returns>
		public virtual bool IsEqual(IVBranch existingobject)
		{
            // A null argument counts as unequal instead of throwing. Checks stop at the first
            // property that differs, in enum order. Nullable fields use lifted ==, so two nulls
            // are equal and null never equals a value. Strings use ordinal, case-sensitive ==, so
            // "A" differs from "a" and null differs from an empty string.
            if (existingobject == null)
                return false;

            // Property: SubscriptionID 
            if (!((_SubscriptionID == existingobject._SubscriptionID)))
                return false;

            // Property: Start 
            if (!((_Start == existingobject._Start)))
                return false;

            // Property: Finish 
            if (!((_Finish == existingobject._Finish)))
                return false;

            // Property: No 
            if (!((_No == existingobject._No)))
                return false;

            // Property: Type 
            if (!((_Type == existingobject._Type)))
                return false;

            // Property: NextSubscriptionID 
            if (!((_NextSubscriptionID == existingobject._NextSubscriptionID)))
                return false;

            // Property: NextFinish 
            if (!((_NextFinish == existingobject._NextFinish)))
                return false;

            // Property: NextStart 
            if (!((_NextStart == existingobject._NextStart)))
                return false;

            // Property: NextNo 
            if (!((_NextNo == existingobject._NextNo)))
                return false;

            // Property: NextType 
            if (!((_NextType == existingobject._NextType)))
                return false;

            // Property: ID 
            if (!((_ID == existingobject._ID)))
                return false;

            // Property: Name 
            if (!((_Name == existingobject._Name)))
                return false;

            // Property: CountryID 
            if (!((_CountryID == existingobject._CountryID)))
                return false;

            // Property: CategoryID 
            if (!((_CategoryID == existingobject._CategoryID)))
                return false;

            // Property: ManagerName 
            if (!((_ManagerName == existingobject._ManagerName)))
                return false;

            // Property: Email 
            if (!((_Email == existingobject._Email)))
                return false;

            // Property: CompanyID 
            if (!((_CompanyID == existingobject._CompanyID)))
                return false;

            // Property: HasFP 
            if (!((_HasFP == existingobject._HasFP)))
                return false;

            // Property: Phone 
            if (!((_Phone == existingobject._Phone)))
                return false;

            // Property: Mobile 
            if (!((_Mobile == existingobject._Mobile)))
                return false;

            // Property: Address 
            if (!((_Address == existingobject._Address)))
                return false;

            // Property: City 
            if (!((_City == existingobject._City)))
                return false;

            // Property: Latitude 
            if (!((_Latitude == existingobject._Latitude)))
                return false;

            // Property: PostalCode 
            if (!((_PostalCode == existingobject._PostalCode)))
                return false;

            // Property: Longitude 
            if (!((_Longitude == existingobject._Longitude)))
                return false;

            // Property: Code 
            if (!((_Code == existingobject._Code)))
                return false;

			// Reached only when all 26 properties matched.
			return true;
		}

        /// <summary>
		/// Update the field values of this instance with their associated row values from the argument.
		/// </summary>
		/// <param name="row">The row to get field values from.</param>
        public override void ParseRow(System.Data.DataRow row)
        {
            // Each result of GetRowValue is unboxed straight to the property type, so it must be a
            // boxed value of exactly that type or null. A boxed long for SubscriptionID, for
            // example, would throw InvalidCastException here. Because the values go through the
            // setters, parsing a row raises change notifications for every column.
            _SubscriptionID = (Nullable<int>)GetRowValue(row, "SubscriptionID");
            _Start = (Nullable<DateTime>)GetRowValue(row, "Start");
            _Finish = (Nullable<DateTime>)GetRowValue(row, "Finish");
            _No = (Nullable<int>)GetRowValue(row, "No");
            // String columns use a reference cast: null passes through, and any non-string object
            // throws.
            _Type = (string)GetRowValue(row, "Type");
            // If a cast throws partway through, the properties set on earlier lines keep their new
            // values and the later ones keep their old values.
            _NextSubscriptionID = (Nullable<int>)GetRowValue(row, "NextSubscriptionID");
            _NextFinish = (Nullable<DateTime>)GetRowValue(row, "NextFinish");
            _NextStart = (Nullable<DateTime>)GetRowValue(row, "NextStart");
            _NextNo = (Nullable<int>)GetRowValue(row, "NextNo");
            _NextType = (string)GetRowValue(row, "NextType");
            // ID has to come back as a boxed Guid or null, not as its string form.
            _ID = (Nullable<Guid>)GetRowValue(row, "ID");
            _Name = (string)GetRowValue(row, "Name");
            _CountryID = (Nullable<Guid>)GetRowValue(row, "CountryID");
            _CategoryID = (Nullable<Guid>)GetRowValue(row, "CategoryID");
            _ManagerName = (string)GetRowValue(row, "ManagerName");
            _Email = (string)GetRowValue(row, "Email");
            _CompanyID = (Nullable<Guid>)GetRowValue(row, "CompanyID");
            // HasFP has to come back as a boxed bool or null; a boxed integer 1 would fail the
            // unboxing.
            _HasFP = (Nullable<bool>)GetRowValue(row, "HasFP");
            _Phone = (string)GetRowValue(row, "Phone");
            _Mobile = (string)GetRowValue(row, "Mobile");
            _Address = (string)GetRowValue(row, "Address");
            _City = (string)GetRowValue(row, "City");
            _Latitude = (string)GetRowValue(row, "Latitude");
            _PostalCode = (string)GetRowValue(row, "PostalCode");
            _Longitude = (string)GetRowValue(row, "Longitude");
            _Code = (string)GetRowValue(row, "Code");
        }		

        
        /// <summary>
        /// Copies all fields from reader to this VBranch instance.
        /// </summary>
        public override void ReadReader(PersistentObject item, ReaderWrapper reader)
        {
            ((VBranch) item)._SubscriptionID = (Nullable<int>)reader.GetField("SUBSCRIPTIONID");
            ((VBranch) item)._Start = (Nullable<DateTime>)reader.GetField("START");
            ((VBranch) item)._Finish = (Nullable<DateTime>)reader.GetField("FINISH");
            ((VBranch) item)._No = (Nullable<int>)reader.GetField("NO");
            ((VBranch) item)._Type = (string)reader.GetField("TYPE");
            ((VBranch) item)._NextSubscriptionID = (Nullable<int>)reader.GetField("NEXTSUBSCRIPTIONID");
            ((VBranch) item)._NextFinish = (Nullable<DateTime>)reader.GetField("NEXTFINISH");
            ((VBranch) item)._NextStart = (Nullable<DateTime>)reader.GetField("NEXTSTART");
            ((VBranch) item)._NextNo = (Nullable<int>)reader.GetField("NEXTNO");
            ((VBranch) item)._NextType = (string)reader.GetField("NEXTTYPE");
            ((VBranch) item)._ID = (Nullable<Guid>)reader.GetField("ID");
            ((VBranch) item)._Name = (string)reader.GetField("NAME");
            ((VBranch) item)._CountryID = (Nullable<Guid>)reader.GetField("COUNTRYID");
            ((VBranch) item)._CategoryID = (Nullable<Guid>)reader.GetField("CATEGORYID");
            ((VBranch) item)._ManagerName = (string)reader.GetField("MANAGERNAME");
            ((VBranch) item)._Email = (string)reader.GetField("EMAIL");
            ((VBranch) item)._CompanyID = (Nullable<Guid>)reader.GetField("COMPANYID");
            ((VBranch) item)._HasFP = (Nullable<bool>)reader.GetField("HASFP");
            ((VBranch) item)._Phone = (string)reader.GetField("PHONE");
            ((VBranch) item)._Mobile = (string)reader.GetField("MOBILE");
            ((VBranch) item)._Address = (string)reader.GetField("ADDRESS");
            ((VBranch) item)._City = (string)reader.GetField("CITY");
            ((VBranch) item)._Latitude = (string)reader.GetField("LATITUDE");
            ((VBranch) item)._PostalCode = (string)reader.GetField("POSTALCODE");
            ((VBranch) item)._Longitude = (string)reader.GetField("LONGITUDE");
            ((VBranch) item)._Code = (string)reader.GetField("CODE");
        }


        /// <summary>
        /// Write the field values of this instance to the given row.
        /// </summary>
        public override DataRow ToRow(DataRow row)
        {
            // BeforeToRow runs before any column is written and AfterToRow after the last one, so
            // the two hooks bracket all 26 writes.
            BeforeToRow(row);
            // The column names are the mixed-case names that ParseRow reads, so a row written here
            // can be read back by ParseRow under the same names.
            SetRowValue(row, "SubscriptionID", _SubscriptionID);
            SetRowValue(row, "Start", _Start);
            SetRowValue(row, "Finish", _Finish);
            SetRowValue(row, "No", _No);
            SetRowValue(row, "Type", _Type);
            SetRowValue(row, "NextSubscriptionID", _NextSubscriptionID);
            SetRowValue(row, "NextFinish", _NextFinish);
            SetRowValue(row, "NextStart", _NextStart);
            SetRowValue(row, "NextNo", _NextNo);
            SetRowValue(row, "NextType", _NextType);
            // ID is written into the row like any other column.
            SetRowValue(row, "ID", _ID);
            SetRowValue(row, "Name", _Name);
            SetRowValue(row, "CountryID", _CountryID);
            SetRowValue(row, "CategoryID", _CategoryID);
            SetRowValue(row, "ManagerName", _ManagerName);
            SetRowValue(row, "Email", _Email);
            SetRowValue(row, "CompanyID", _CompanyID);
            SetRowValue(row, "HasFP", _HasFP);
            SetRowValue(row, "Phone", _Phone);
            SetRowValue(row, "Mobile", _Mobile);
            SetRowValue(row, "Address", _Address);
            SetRowValue(row, "City", _City);
            SetRowValue(row, "Latitude", _Latitude);
            SetRowValue(row, "PostalCode", _PostalCode);
            SetRowValue(row, "Longitude", _Longitude);
            SetRowValue(row, "Code", _Code);
            AfterToRow(row);
            // The row passed in is returned, not a new row, so the caller and this method work on
            // the same DataRow.
            return row;
        }

                /// <summary>
                /// Builds a fresh dictionary and assigns it to DataParams on every call, so
                /// parameters built earlier, and any values set on them, are no longer in
                /// DataParams.
                /// </summary>
                public override void BuildDataParams()
        {
            DataParams = new SqlParamDictionary();
            // A single variable is reused, and each parameter is added to the dictionary before
            // the variable moves on to the next one.
            IDbDataParameter param;
            // Each dictionary key equals the parameter name and each SourceColumn equals the
            // column name, following the same name pairs as the Parameter attributes.
            param = SqlFactory.CreateParam("@SubscriptionID", SqlDbType.Int);
            param.SourceColumn = "SubscriptionID";DataParams.Add("@SubscriptionID", param);
            param = SqlFactory.CreateParam("@Start", SqlDbType.DateTime);
            param.SourceColumn = "Start";DataParams.Add("@Start", param);
            param = SqlFactory.CreateParam("@Finish", SqlDbType.DateTime);
            param.SourceColumn = "Finish";DataParams.Add("@Finish", param);
            param = SqlFactory.CreateParam("@No", SqlDbType.Int);
            param.SourceColumn = "No";DataParams.Add("@No", param);
            // Unlike the Parameter attribute, no size is passed for NVarChar parameters here, only
            // the name and the type.
            param = SqlFactory.CreateParam("@Type", SqlDbType.NVarChar);
            param.SourceColumn = "Type";DataParams.Add("@Type", param);
            param = SqlFactory.CreateParam("@NextSubscriptionID", SqlDbType.Int);
            param.SourceColumn = "NextSubscriptionID";DataParams.Add("@NextSubscriptionID", param);
            param = SqlFactory.CreateParam("@NextFinish", SqlDbType.DateTime);
            param.SourceColumn = "NextFinish";DataParams.Add("@NextFinish", param);
            param = SqlFactory.CreateParam("@NextStart", SqlDbType.DateTime);
            param.SourceColumn = "NextStart";DataParams.Add("@NextStart", param);
            param = SqlFactory.CreateParam("@NextNo", SqlDbType.Int);
            param.SourceColumn = "NextNo";DataParams.Add("@NextNo", param);
            param = SqlFactory.CreateParam("@NextType", SqlDbType.NVarChar);
            param.SourceColumn = "NextType";DataParams.Add("@NextType", param);
            // ID gets a UniqueIdentifier parameter, matching its Guid property type.
            param = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            param.SourceColumn = "ID";DataParams.Add("@ID", param);
            param = SqlFactory.CreateParam("@Name", SqlDbType.NVarChar);
            param.SourceColumn = "Name";DataParams.Add("@Name", param);
            param = SqlFactory.CreateParam("@CountryID", SqlDbType.UniqueIdentifier);
            param.SourceColumn = "CountryID";DataParams.Add("@CountryID", param);
            param = SqlFactory.CreateParam("@CategoryID", SqlDbType.UniqueIdentifier);
            param.SourceColumn = "CategoryID";DataParams.Add("@CategoryID", param);
            param = SqlFactory.CreateParam("@ManagerName", SqlDbType.NVarChar);
            param.SourceColumn = "ManagerName";DataParams.Add("@ManagerName", param);
            param = SqlFactory.CreateParam("@Email", SqlDbType.NVarChar);
            param.SourceColumn = "Email";DataParams.Add("@Email", param);
            param = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            param.SourceColumn = "CompanyID";DataParams.Add("@CompanyID", param);
            // HasFP is sent as Bit.
            param = SqlFactory.CreateParam("@HasFP", SqlDbType.Bit);
            param.SourceColumn = "HasFP";DataParams.Add("@HasFP", param);
            param = SqlFactory.CreateParam("@Phone", SqlDbType.NVarChar);
            param.SourceColumn = "Phone";DataParams.Add("@Phone", param);
            param = SqlFactory.CreateParam("@Mobile", SqlDbType.NVarChar);
            param.SourceColumn = "Mobile";DataParams.Add("@Mobile", param);
            // Address gets no size here, although its attribute declares int.MaxValue.
            param = SqlFactory.CreateParam("@Address", SqlDbType.NVarChar);
            param.SourceColumn = "Address";DataParams.Add("@Address", param);
            param = SqlFactory.CreateParam("@City", SqlDbType.NVarChar);
            param.SourceColumn = "City";DataParams.Add("@City", param);
            param = SqlFactory.CreateParam("@Latitude", SqlDbType.NVarChar);
            param.SourceColumn = "Latitude";DataParams.Add("@Latitude", param);
            param = SqlFactory.CreateParam("@PostalCode", SqlDbType.NVarChar);
            param.SourceColumn = "PostalCode";DataParams.Add("@PostalCode", param);
            param = SqlFactory.CreateParam("@Longitude", SqlDbType.NVarChar);
            param.SourceColumn = "Longitude";DataParams.Add("@Longitude", param);
            param = SqlFactory.CreateParam("@Code", SqlDbType.NVarChar);
            param.SourceColumn = "Code";DataParams.Add("@Code", param);
        }
        /// <summary>
        /// Sets a value for each of the 26 names that BuildDataParams adds, using the list passed
        /// in, which need not be DataParams itself.
        /// </summary>
        public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
            // Values are read through the virtual properties, so a subclass that overrides a
            // getter changes what is sent.
            SetParameterValue(paramlist, "@SubscriptionID", _SubscriptionID);
            SetParameterValue(paramlist, "@Start", _Start);
            SetParameterValue(paramlist, "@Finish", _Finish);
            SetParameterValue(paramlist, "@No", _No);
            SetParameterValue(paramlist, "@Type", _Type);
            SetParameterValue(paramlist, "@NextSubscriptionID", _NextSubscriptionID);
            SetParameterValue(paramlist, "@NextFinish", _NextFinish);
            SetParameterValue(paramlist, "@NextStart", _NextStart);
            SetParameterValue(paramlist, "@NextNo", _NextNo);
            SetParameterValue(paramlist, "@NextType", _NextType);
            // _ID is sent like every other column, matching its place in the insert and update
            // texts.
            SetParameterValue(paramlist, "@ID", _ID);
            SetParameterValue(paramlist, "@Name", _Name);
            SetParameterValue(paramlist, "@CountryID", _CountryID);
            SetParameterValue(paramlist, "@CategoryID", _CategoryID);
            SetParameterValue(paramlist, "@ManagerName", _ManagerName);
            SetParameterValue(paramlist, "@Email", _Email);
            SetParameterValue(paramlist, "@CompanyID", _CompanyID);
            SetParameterValue(paramlist, "@HasFP", _HasFP);
            SetParameterValue(paramlist, "@Phone", _Phone);
            SetParameterValue(paramlist, "@Mobile", _Mobile);
            SetParameterValue(paramlist, "@Address", _Address);
            SetParameterValue(paramlist, "@City", _City);
            SetParameterValue(paramlist, "@Latitude", _Latitude);
            SetParameterValue(paramlist, "@PostalCode", _PostalCode);
            SetParameterValue(paramlist, "@Longitude", _Longitude);
            SetParameterValue(paramlist, "@Code", _Code);
        }
        
                /// <summary>
        /// Initialize this instance with values from the existing argument.
        /// </summary>
        /// <param name="existingobject">The object from which to copy values.</param>
        public virtual void Copy(VBranch existingobject)
        {
            // The base class InitializeObject runs first, then the field copy.
            base.InitializeObject(existingobject);
            // The cast selects the IVBranch overload. Without it the call would bind to this same
            // Copy(VBranch) method and recurse until the stack overflows.
            Copy((IVBranch)existingobject);
        }
        /// <summary>
        /// Creates a copy of this instance.
        /// </summary>
        /// <returns>A copy of this instance.</returns>
        public virtual VBranch Copy()
        {
            // Copy(this) binds to Copy(VBranch) because this has the static type VBranch, so the
            // new object gets both InitializeObject and the field copy.
            VBranch newObject = new VBranch();
            newObject.Copy(this);
            // String fields are assigned, not duplicated, so both objects refer to the same
            // immutable string instances.
            return newObject;
        }

        /// <summary>  
        /// Creates a copy of this instance. 
        /// </summary>  
        /// <returns>A copy of this instance.</returns>  
        public virtual T Copy<T>() where T:VBranch, new () {   
            // The new() constraint lets a subclass type be created. The cast makes the virtual
            // Copy(VBranch) run, which fills only the VBranch fields, so members that T adds keep
            // their defaults unless T overrides that method.
            T newObject = new T();   
            ((VBranch) newObject).Copy(this);   
            return newObject;
        }
        
        /// <summary>
        /// Gets a new instance of the XmlSerializer to serialize this object instance.
        /// </summary>
        /// <returns>The XmlSerializer to use.</returns>
        private System.Xml.Serialization.XmlSerializer GetXmlSerializer()
        {
            // Builds a new serializer for exactly typeof(VBranch) on each call, not for the
            // runtime type of this instance.
            return new System.Xml.Serialization.XmlSerializer(typeof(VBranch));
        }

        #endregion

        #region IDataObject Interface
		/// Copy very object field of this instance to the field of the corresponding property name in the given argument.
        public override void CopyDataFrom(PersistentObject existing)
        {
            // The cast throws InvalidCastException for an object that does not implement IVBranch,
            // while null passes through it and Copy then returns without changes. InitializeObject
            // is not called here, unlike in Copy(VBranch), so only the 26 column values move.
            Copy((IVBranch) existing);
        }
        public override PersistentObject GetCopy()
        {
            // InitializeObject runs here and again inside Copy(VBranch), because
            // newobject.Copy(this) binds to that overload.
            VBranch newobject = new VBranch();
            newobject.InitializeObject(this);
            newobject.Copy(this);
            // The copy is returned as a PersistentObject, so callers must cast it to reach the
            // VBranch properties.
            return newobject;
        }

        /// <summary>
        /// Determines whether the specified System.Object is equal to the current
        /// System.Object.
        /// </summary>
        /// <param name="copy">The System.PersistentObject to compare with the current
        /// System.PersistentObject.</param>
        /// <returns>System.Boolean: true if the specified System.Object is equal to the
        /// current System.Object; otherwise, false.</returns>
        public override bool IsEqual(PersistentObject copy)
        {
            // The cast throws InvalidCastException when copy is a PersistentObject that does not
            // implement IVBranch. A null copy reaches IsEqual(IVBranch) and yields false.
            return IsEqual((IVBranch)copy);
        }
		#endregion

	}
}

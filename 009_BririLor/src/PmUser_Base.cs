/*
 * Holds one user record in fifteen protected backing fields, each exposed by a virtual property.
 * Each setter calls SendPropertyChanging with the incoming value, stores it, then calls
 * SendPropertyChanged with the property name. Copy brings in another IPmUser's values through
 * those setters, so every field raises both notifications. InternalCopy writes the backing fields
 * of another PmUser_Base directly and raises none. IsEqual compares all fifteen values in turn and
 * stops at the first difference, and the Fields enum lists the same fifteen property names in
 * declaration order.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions; 
using SIS=PersistentLib;

using System.Data.SqlClient;
using System.Drawing.Imaging;

using System.Xml.Serialization;

using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace BririLor
{
	/// <summary>
	/// The change notifications come from the base class BaseTable. Every property is virtual, so a
	/// subclass can override any of them. Copy and IsEqual accept the IPmUser interface, so they
	/// work against any implementation of it, not only this class.
	/// </summary>
	public class PmUser_Base : PersistentLib.BaseTable, BririLor.IPmUser
	{

		#region Fields 
		/// <summary>
		/// Backing fields are protected, so subclasses and InternalCopy can read and write them
		/// without going through the setters; writing them this way skips both change
		/// notifications.
		/// </summary>
		protected System.Nullable<System.Guid> _p_id;
			protected string _p_username;
			protected string _p_password;
			protected System.Nullable<System.Guid> _p_roleid;
			protected System.Nullable<System.Guid> _p_companyid;
			protected System.Nullable<System.Guid> _p_branchid;
			protected System.Nullable<System.Guid> _p_countryid;
			protected string _p_email;
			protected string _p_firstname;
			protected string _p_lastname;
			protected System.Nullable<System.DateTime> _p_lastlogin;
			protected string _p_saltedpassword;
			protected System.Nullable<System.DateTime> _p_passwordlastchanged;
			protected System.Nullable<bool> _p_emailverified;
			protected string _p_totpsecret;
			
		#endregion 
		#region Public Properties
		/// <summary>
		/// Every property below follows this pattern. The changing call receives the new value
		/// while the old one is still in the field, so a handler can read the old value through the
		/// getter. The changed call follows with only the name. No comparison is made, so assigning
		/// the current value again still raises both notifications.
		/// </summary>
		public virtual System.Nullable<System.Guid> _ID 
		{
			get {
				return _p_id;
			}
			set {
				// Send event
				SendPropertyChanging("_ID",value);
				// Change value
				_p_id = value;
				// Send event
				SendPropertyChanged("_ID");
			}
		} //end property _ID
		public virtual string _UserName 
		{
			get {
				return _p_username;
			}
			set {
				// Send event
				SendPropertyChanging("_UserName",value);
				// Change value
				_p_username = value;
				// Send event
				SendPropertyChanged("_UserName");
			}
		} //end property _UserName
		public virtual string _Password 
		{
			get {
				return _p_password;
			}
			set {
				// Send event
				SendPropertyChanging("_Password",value);
				// Change value
				_p_password = value;
				// Send event
				SendPropertyChanged("_Password");
			}
		} //end property _Password
		public virtual System.Nullable<System.Guid> _RoleID 
		{
			get {
				return _p_roleid;
			}
			set {
				// Send event
				SendPropertyChanging("_RoleID",value);
				// Change value
				_p_roleid = value;
				// Send event
				SendPropertyChanged("_RoleID");
			}
		} //end property _RoleID
		public virtual System.Nullable<System.Guid> _CompanyID 
		{
			get {
				return _p_companyid;
			}
			set {
				// Send event
				SendPropertyChanging("_CompanyID",value);
				// Change value
				_p_companyid = value;
				// Send event
				SendPropertyChanged("_CompanyID");
			}
		} //end property _CompanyID
		public virtual System.Nullable<System.Guid> _BranchID 
		{
			get {
				return _p_branchid;
			}
			set {
				// Send event
				SendPropertyChanging("_BranchID",value);
				// Change value
				_p_branchid = value;
				// Send event
				SendPropertyChanged("_BranchID");
			}
		} //end property _BranchID
		public virtual System.Nullable<System.Guid> _CountryID 
		{
			get {
				return _p_countryid;
			}
			set {
				// Send event
				SendPropertyChanging("_CountryID",value);
				// Change value
				_p_countryid = value;
				// Send event
				SendPropertyChanged("_CountryID");
			}
		} //end property _CountryID
		public virtual string _Email 
		{
			get {
				return _p_email;
			}
			set {
				// Send event
				SendPropertyChanging("_Email",value);
				// Change value
				_p_email = value;
				// Send event
				SendPropertyChanged("_Email");
			}
		} //end property _Email
		public virtual string _FirstName 
		{
			get {
				return _p_firstname;
			}
			set {
				// Send event
				SendPropertyChanging("_FirstName",value);
				// Change value
				_p_firstname = value;
				// Send event
				SendPropertyChanged("_FirstName");
			}
		} //end property _FirstName
		public virtual string _LastName 
		{
			get {
				return _p_lastname;
			}
			set {
				// Send event
				SendPropertyChanging("_LastName",value);
				// Change value
				_p_lastname = value;
				// Send event
				SendPropertyChanged("_LastName");
			}
		} //end property _LastName
		public virtual System.Nullable<System.DateTime> _LastLogin 
		{
			get {
				return _p_lastlogin;
			}
			set {
				// Send event
				SendPropertyChanging("_LastLogin",value);
				// Change value
				_p_lastlogin = value;
				// Send event
				SendPropertyChanged("_LastLogin");
			}
		} //end property _LastLogin
		public virtual string _SaltedPassword 
		{
			get {
				return _p_saltedpassword;
			}
			set {
				// Send event
				SendPropertyChanging("_SaltedPassword",value);
				// Change value
				_p_saltedpassword = value;
				// Send event
				SendPropertyChanged("_SaltedPassword");
			}
		} //end property _SaltedPassword
		public virtual System.Nullable<System.DateTime> _PasswordLastChanged 
		{
			get {
				return _p_passwordlastchanged;
			}
			set {
				// Send event
				SendPropertyChanging("_PasswordLastChanged",value);
				// Change value
				_p_passwordlastchanged = value;
				// Send event
				SendPropertyChanged("_PasswordLastChanged");
			}
		} //end property _PasswordLastChanged
		public virtual System.Nullable<bool> _EmailVerified 
		{
			get {
				return _p_emailverified;
			}
			set {
				// Send event
				SendPropertyChanging("_EmailVerified",value);
				// Change value
				_p_emailverified = value;
				// Send event
				SendPropertyChanged("_EmailVerified");
			}
		} //end property _EmailVerified
		public virtual string _TOTPSecret 
		{
			get {
				return _p_totpsecret;
			}
			set {
				// Send event
				SendPropertyChanging("_TOTPSecret",value);
				// Change value
				_p_totpsecret = value;
				// Send event
				SendPropertyChanged("_TOTPSecret");
			}
		} //end property _TOTPSecret
		#endregion 
		#region Copy and Equality Code
		/// <summary>
		/// A null argument returns at once and leaves this object unchanged. Fields are assigned
		/// directly, so neither SendPropertyChanging nor SendPropertyChanged is called. String
		/// fields end up referring to the same string instances as the source.
		/// </summary>
		protected virtual void InternalCopy(PmUser_Base existingobject)
		{
			if(existingobject == null)
				return;
			_p_id = existingobject._p_id;
			_p_username = existingobject._p_username;
			_p_password = existingobject._p_password;
			_p_roleid = existingobject._p_roleid;
			_p_companyid = existingobject._p_companyid;
			_p_branchid = existingobject._p_branchid;
			_p_countryid = existingobject._p_countryid;
			_p_email = existingobject._p_email;
			_p_firstname = existingobject._p_firstname;
			_p_lastname = existingobject._p_lastname;
			_p_lastlogin = existingobject._p_lastlogin;
			_p_saltedpassword = existingobject._p_saltedpassword;
			_p_passwordlastchanged = existingobject._p_passwordlastchanged;
			_p_emailverified = existingobject._p_emailverified;
			_p_totpsecret = existingobject._p_totpsecret;
		}//end method InternalCopy

		/// <summary>
		/// A null argument leaves this object unchanged. Each assignment goes through a property
		/// setter, so one Copy raises fifteen changing/changed pairs in the order listed here,
		/// starting with _ID. Any subclass override of a setter also runs during the copy.
		/// </summary>
		public virtual void Copy(IPmUser existingobject) 
		{
			if(existingobject == null)
				return;
			_ID = existingobject._ID;
			_UserName = existingobject._UserName;
			_Password = existingobject._Password;
			_RoleID = existingobject._RoleID;
			_CompanyID = existingobject._CompanyID;
			_BranchID = existingobject._BranchID;
			_CountryID = existingobject._CountryID;
			_Email = existingobject._Email;
			_FirstName = existingobject._FirstName;
			_LastName = existingobject._LastName;
			_LastLogin = existingobject._LastLogin;
			_SaltedPassword = existingobject._SaltedPassword;
			_PasswordLastChanged = existingobject._PasswordLastChanged;
			_EmailVerified = existingobject._EmailVerified;
			_TOTPSecret = existingobject._TOTPSecret;
			}//end method Copy
		
		/// <summary>
		/// Returns false for null and at the first field that differs. A nullable Guid or DateTime
		/// is unequal when exactly one side has a value, or when both have values that differ; two
		/// nulls count as equal. For example, _RoleID null on both sides passes, but null against a
		/// set Guid fails the HasValue test.
		/// </summary>
		public virtual bool IsEqual(IPmUser existingobject)
		{
			if(existingobject == null)
				return false;
	        if((((System.Nullable<System.Guid> )_ID).HasValue == true && ((System.Nullable<System.Guid> )existingobject._ID).HasValue == true && ((System.Nullable<System.Guid> )_ID).GetValueOrDefault() != ((System.Nullable<System.Guid> )existingobject._ID).GetValueOrDefault())
				|| (((System.Nullable<System.Guid> )_ID).HasValue != ((System.Nullable<System.Guid> )existingobject._ID).HasValue)) return false; 
	        // String fields use the == operator, which compares ordinally and case-sensitively, so
	        // "Ann" and "ann" differ; null equals only null.
	        if(_UserName != existingobject._UserName) return false;
	        if(_Password != existingobject._Password) return false;
	        if((((System.Nullable<System.Guid> )_RoleID).HasValue == true && ((System.Nullable<System.Guid> )existingobject._RoleID).HasValue == true && ((System.Nullable<System.Guid> )_RoleID).GetValueOrDefault() != ((System.Nullable<System.Guid> )existingobject._RoleID).GetValueOrDefault())
				|| (((System.Nullable<System.Guid> )_RoleID).HasValue != ((System.Nullable<System.Guid> )existingobject._RoleID).HasValue)) return false; 
	        if((((System.Nullable<System.Guid> )_CompanyID).HasValue == true && ((System.Nullable<System.Guid> )existingobject._CompanyID).HasValue == true && ((System.Nullable<System.Guid> )_CompanyID).GetValueOrDefault() != ((System.Nullable<System.Guid> )existingobject._CompanyID).GetValueOrDefault())
				|| (((System.Nullable<System.Guid> )_CompanyID).HasValue != ((System.Nullable<System.Guid> )existingobject._CompanyID).HasValue)) return false; 
	        if((((System.Nullable<System.Guid> )_BranchID).HasValue == true && ((System.Nullable<System.Guid> )existingobject._BranchID).HasValue == true && ((System.Nullable<System.Guid> )_BranchID).GetValueOrDefault() != ((System.Nullable<System.Guid> )existingobject._BranchID).GetValueOrDefault())
				|| (((System.Nullable<System.Guid> )_BranchID).HasValue != ((System.Nullable<System.Guid> )existingobject._BranchID).HasValue)) return false; 
	        if((((System.Nullable<System.Guid> )_CountryID).HasValue == true && ((System.Nullable<System.Guid> )existingobject._CountryID).HasValue == true && ((System.Nullable<System.Guid> )_CountryID).GetValueOrDefault() != ((System.Nullable<System.Guid> )existingobject._CountryID).GetValueOrDefault())
				|| (((System.Nullable<System.Guid> )_CountryID).HasValue != ((System.Nullable<System.Guid> )existingobject._CountryID).HasValue)) return false; 
	        if(_Email != existingobject._Email) return false;
	        if(_FirstName != existingobject._FirstName) return false;
	        if(_LastName != existingobject._LastName) return false;
	        if((((System.Nullable<System.DateTime> )_LastLogin).HasValue == true && ((System.Nullable<System.DateTime> )existingobject._LastLogin).HasValue == true && ((System.Nullable<System.DateTime> )_LastLogin).GetValueOrDefault() != ((System.Nullable<System.DateTime> )existingobject._LastLogin).GetValueOrDefault())
				|| (((System.Nullable<System.DateTime> )_LastLogin).HasValue != ((System.Nullable<System.DateTime> )existingobject._LastLogin).HasValue)) return false; 
	        if(_SaltedPassword != existingobject._SaltedPassword) return false;
	        if((((System.Nullable<System.DateTime> )_PasswordLastChanged).HasValue == true && ((System.Nullable<System.DateTime> )existingobject._PasswordLastChanged).HasValue == true && ((System.Nullable<System.DateTime> )_PasswordLastChanged).GetValueOrDefault() != ((System.Nullable<System.DateTime> )existingobject._PasswordLastChanged).GetValueOrDefault())
				|| (((System.Nullable<System.DateTime> )_PasswordLastChanged).HasValue != ((System.Nullable<System.DateTime> )existingobject._PasswordLastChanged).HasValue)) return false; 
	         // The bool? check reaches the same result by another route. GetValueOrDefault maps
	         // null to false, so null against false passes the first test but fails the HasValue
	         // test, while true against true passes both.
	         if(
					(((System.Nullable<bool>) _EmailVerified).GetValueOrDefault() != (((System.Nullable<bool>) existingobject._EmailVerified).GetValueOrDefault())) 
					|| (((System.Nullable<bool>) _EmailVerified).HasValue != (((System.Nullable<bool>) existingobject._EmailVerified).HasValue))
					) return false; 
	        if(_TOTPSecret != existingobject._TOTPSecret) return false;
			return true;
			}//end method IsEqual
		#endregion 
		/// <summary>
		/// The parameterless constructor leaves every field null.
		/// </summary>
		public PmUser_Base() {}
		#region Cutlist Code
			/// <summary>
			/// Names match the property names one for one, in the same order the fields are
			/// declared and that Copy and IsEqual walk them.
			/// </summary>
			public enum Fields
			{
				_ID,
				_UserName,
				_Password,
				_RoleID,
				_CompanyID,
				_BranchID,
				_CountryID,
				_Email,
				_FirstName,
				_LastName,
				_LastLogin,
				_SaltedPassword,
				_PasswordLastChanged,
				_EmailVerified,
				_TOTPSecret
			} //end enum Fields
		#endregion   //cutlist code
	} //end of  PmUser_Base
} //end of namespace BririLor

/*
 * Maps one row of the PmUser table to an object with fifteen nullable properties, and moves those
 * values between the object, DataRow instances, a reader and SQL parameters. Each property setter
 * wraps its field write in SendPropertyChanging and SendPropertyChanged, so every path that
 * assigns through properties (Copy, ParseRow, ReadReader) makes those calls, while InternalCopy
 * writes the fields directly. Column names, parameter names and the insert and update texts are
 * kept as parallel lists in the same order. BuildDataParams creates the parameter dictionary and
 * UpdateDataParameters fills it from the current property values. The copy and compare methods
 * work through IPmUser, and the PersistentObject overrides cast their argument and delegate to
 * them.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;
using Newtonsoft.Json;
using PersistentLib;

namespace BririLor
{
	/// <summary>
	/// The table name here, in PhysicalTableName and in DefaultInsertQuery is written as three
	/// separate literals, all reading "PmUser", so renaming the table means editing each of them.
	/// </summary>
	[ TableAttribute("PmUser") ]
	[ Serializable() ]
	public class PmUser : PersistentTable, IPmUser
	{
		/** member variable for property _ID */
		protected System.Nullable<System.Guid> _p_id;
		/** member variable for property _UserName */
		protected string _p_username;
		/** member variable for property _Password */
		protected string _p_password;
		/** member variable for property _RoleID */
		protected System.Nullable<System.Guid> _p_roleid;
		/** member variable for property _CompanyID */
		protected System.Nullable<System.Guid> _p_companyid;
		/** member variable for property _BranchID */
		protected System.Nullable<System.Guid> _p_branchid;
		/** member variable for property _CountryID */
		protected System.Nullable<System.Guid> _p_countryid;
		/** member variable for property _Email */
		protected string _p_email;
		/** member variable for property _FirstName */
		protected string _p_firstname;
		/** member variable for property _LastName */
		protected string _p_lastname;
		/** member variable for property _LastLogin */
		protected System.Nullable<System.DateTime> _p_lastlogin;
		/** member variable for property _SaltedPassword */
		protected string _p_saltedpassword;
		/** member variable for property _PasswordLastChanged */
		protected System.Nullable<System.DateTime> _p_passwordlastchanged;
		/** member variable for property _EmailVerified */
		protected System.Nullable<bool> _p_emailverified;
		/** member variable for property _TOTPSecret */
		protected string _p_totpsecret;
		/// <summary>
		/// Every property below follows this pattern: the setter passes the property name and the
		/// incoming value to SendPropertyChanging before writing the field, then passes the name to
		/// SendPropertyChanged. No old-versus-new check is made, so assigning the same value still
		/// makes both calls. The names are plain string literals, so renaming a property leaves
		/// them unchanged unless they are edited too.
		/// </summary>
		[ ColumnAttribute("ID", typeof(System.Nullable<System.Guid>), false) ]
		[ ParameterAttribute("@ID", SqlDbType.UniqueIdentifier, "ID") ]
		public virtual System.Nullable<System.Guid> _ID
		{
			get
			{
				return _p_id;
			}
			set
			{
				// This runs before the field is overwritten, so anything it triggers can still
				// read the old value through the getter.
				this.SendPropertyChanging("_ID", value);
				_p_id = value;
				this.SendPropertyChanged("_ID");
			}
		}
		/// <summary>
		/// The length 100 appears both in the column mapping and in the NVarChar parameter
		/// declaration; the other string properties repeat this pairing with 400, 50 and 52.
		/// </summary>
		[ ColumnAttribute("UserName", typeof(string), 100) ]
		[ ParameterAttribute("@UserName", SqlDbType.NVarChar, 100, "UserName") ]
		public virtual string _UserName
		{
			get
			{
				return _p_username;
			}
			set
			{
				this.SendPropertyChanging("_UserName", value);
				_p_username = value;
				this.SendPropertyChanged("_UserName");
			}
		}
		/// <summary>
		/// _Password and _SaltedPassword are separate 400-character columns, and every method in
		/// this class copies, compares, reads and writes both of them in the same way.
		/// </summary>
		[ ColumnAttribute("Password", typeof(string), 400) ]
		[ ParameterAttribute("@Password", SqlDbType.NVarChar, 400, "Password") ]
		public virtual string _Password
		{
			get
			{
				return _p_password;
			}
			set
			{
				this.SendPropertyChanging("_Password", value);
				_p_password = value;
				this.SendPropertyChanged("_Password");
			}
		}
		[ ColumnAttribute("RoleID", typeof(System.Nullable<System.Guid>), false) ]
		[ ParameterAttribute("@RoleID", SqlDbType.UniqueIdentifier, "RoleID") ]
		public virtual System.Nullable<System.Guid> _RoleID
		{
			get
			{
				return _p_roleid;
			}
			set
			{
				this.SendPropertyChanging("_RoleID", value);
				_p_roleid = value;
				this.SendPropertyChanged("_RoleID");
			}
		}
		[ ColumnAttribute("CompanyID", typeof(System.Nullable<System.Guid>), false) ]
		[ ParameterAttribute("@CompanyID", SqlDbType.UniqueIdentifier, "CompanyID") ]
		public virtual System.Nullable<System.Guid> _CompanyID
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
		[ ColumnAttribute("BranchID", typeof(System.Nullable<System.Guid>), false) ]
		[ ParameterAttribute("@BranchID", SqlDbType.UniqueIdentifier, "BranchID") ]
		public virtual System.Nullable<System.Guid> _BranchID
		{
			get
			{
				return _p_branchid;
			}
			set
			{
				this.SendPropertyChanging("_BranchID", value);
				_p_branchid = value;
				this.SendPropertyChanged("_BranchID");
			}
		}
		[ ColumnAttribute("CountryID", typeof(System.Nullable<System.Guid>), false) ]
		[ ParameterAttribute("@CountryID", SqlDbType.UniqueIdentifier, "CountryID") ]
		public virtual System.Nullable<System.Guid> _CountryID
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
		[ ColumnAttribute("Email", typeof(string), 100) ]
		[ ParameterAttribute("@Email", SqlDbType.NVarChar, 100, "Email") ]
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
		[ ColumnAttribute("FirstName", typeof(string), 50) ]
		[ ParameterAttribute("@FirstName", SqlDbType.NVarChar, 50, "FirstName") ]
		public virtual string _FirstName
		{
			get
			{
				return _p_firstname;
			}
			set
			{
				this.SendPropertyChanging("_FirstName", value);
				_p_firstname = value;
				this.SendPropertyChanged("_FirstName");
			}
		}
		[ ColumnAttribute("LastName", typeof(string), 50) ]
		[ ParameterAttribute("@LastName", SqlDbType.NVarChar, 50, "LastName") ]
		public virtual string _LastName
		{
			get
			{
				return _p_lastname;
			}
			set
			{
				this.SendPropertyChanging("_LastName", value);
				_p_lastname = value;
				this.SendPropertyChanged("_LastName");
			}
		}
		[ ColumnAttribute("LastLogin", typeof(System.Nullable<System.DateTime>), false) ]
		[ ParameterAttribute("@LastLogin", SqlDbType.DateTime, "LastLogin") ]
		public virtual System.Nullable<System.DateTime> _LastLogin
		{
			get
			{
				return _p_lastlogin;
			}
			set
			{
				this.SendPropertyChanging("_LastLogin", value);
				_p_lastlogin = value;
				this.SendPropertyChanged("_LastLogin");
			}
		}
		[ ColumnAttribute("SaltedPassword", typeof(string), 400) ]
		[ ParameterAttribute("@SaltedPassword", SqlDbType.NVarChar, 400, "SaltedPassword") ]
		public virtual string _SaltedPassword
		{
			get
			{
				return _p_saltedpassword;
			}
			set
			{
				this.SendPropertyChanging("_SaltedPassword", value);
				_p_saltedpassword = value;
				this.SendPropertyChanged("_SaltedPassword");
			}
		}
		[ ColumnAttribute("PasswordLastChanged", typeof(System.Nullable<System.DateTime>), false) ]
		[ ParameterAttribute("@PasswordLastChanged", SqlDbType.DateTime, "PasswordLastChanged") ]
		public virtual System.Nullable<System.DateTime> _PasswordLastChanged
		{
			get
			{
				return _p_passwordlastchanged;
			}
			set
			{
				this.SendPropertyChanging("_PasswordLastChanged", value);
				_p_passwordlastchanged = value;
				this.SendPropertyChanged("_PasswordLastChanged");
			}
		}
		/// <summary>
		/// A nullable bool bound as SqlDbType.Bit, so it can hold three states: true, false, or no
		/// value.
		/// </summary>
		[ ColumnAttribute("EmailVerified", typeof(System.Nullable<bool>), false) ]
		[ ParameterAttribute("@EmailVerified", SqlDbType.Bit, "EmailVerified") ]
		public virtual System.Nullable<bool> _EmailVerified
		{
			get
			{
				return _p_emailverified;
			}
			set
			{
				this.SendPropertyChanging("_EmailVerified", value);
				_p_emailverified = value;
				this.SendPropertyChanged("_EmailVerified");
			}
		}
		[ ColumnAttribute("TOTPSecret", typeof(string), 52) ]
		[ ParameterAttribute("@TOTPSecret", SqlDbType.NVarChar, 52, "TOTPSecret") ]
		public virtual string _TOTPSecret
		{
			get
			{
				return _p_totpsecret;
			}
			set
			{
				this.SendPropertyChanging("_TOTPSecret", value);
				_p_totpsecret = value;
				this.SendPropertyChanged("_TOTPSecret");
			}
		}
		/// <summary>
		/// Numbers the properties 0 to 14 in the same order as the column lists in
		/// DefaultInsertQuery, DefaultUpdateSetQuery, BuildDataParams and ToRow. For example,
		/// _Email = 7 is the eighth column, Email, in the insert list. Adding a value in the middle
		/// shifts every number after it.
		/// </summary>
		public enum Fields
		{
			/** enum value for property _ID */
			_ID = 0,
			/** enum value for property _UserName */
			_UserName = 1,
			/** enum value for property _Password */
			_Password = 2,
			/** enum value for property _RoleID */
			_RoleID = 3,
			/** enum value for property _CompanyID */
			_CompanyID = 4,
			/** enum value for property _BranchID */
			_BranchID = 5,
			/** enum value for property _CountryID */
			_CountryID = 6,
			/** enum value for property _Email */
			_Email = 7,
			/** enum value for property _FirstName */
			_FirstName = 8,
			/** enum value for property _LastName */
			_LastName = 9,
			/** enum value for property _LastLogin */
			_LastLogin = 10,
			/** enum value for property _SaltedPassword */
			_SaltedPassword = 11,
			/** enum value for property _PasswordLastChanged */
			_PasswordLastChanged = 12,
			/** enum value for property _EmailVerified */
			_EmailVerified = 13,
			/** enum value for property _TOTPSecret */
			_TOTPSecret = 14
		}

		/// <summary>
		/// Fifteen columns and fifteen @-parameters are listed in matching positions. The parameter
		/// names equal the keys that BuildDataParams adds and UpdateDataParameters fills; if they
		/// drift apart, the statement refers to a parameter that has no value supplied.
		/// </summary>
		protected static string DefaultInsertQuery = "Insert into PmUser ( ID, UserName, Password, RoleID, CompanyID, BranchID, CountryID, Email, FirstName, LastName, LastLogin, SaltedPassword, PasswordLastChanged, EmailVerified, TOTPSecret) Values ( @ID, @UserName, @Password, @RoleID, @CompanyID, @BranchID, @CountryID, @Email, @FirstName, @LastName, @LastLogin, @SaltedPassword, @PasswordLastChanged, @EmailVerified, @TOTPSecret )";
		protected static string DefaultUpdateSetQuery = "ID = @ID, UserName = @UserName, Password = @Password, RoleID = @RoleID, CompanyID = @CompanyID, BranchID = @BranchID, CountryID = @CountryID, Email = @Email, FirstName = @FirstName, LastName = @LastName, LastLogin = @LastLogin, SaltedPassword = @SaltedPassword, PasswordLastChanged = @PasswordLastChanged, EmailVerified = @EmailVerified, TOTPSecret = @TOTPSecret";
		/** returns string with table name */
		public override string PhysicalTableName
		{
			get
			{
				return "PmUser";
			}
		}
		/// <summary>
		/// Returns the shared static text, so every instance issues the same statement.
		/// DefaultInsertQuery is a static field that is not readonly, so replacing it changes the
		/// text for all PmUser instances at once.
		/// </summary>
		public override string InsertCommandText
		{
			get
			{
				return DefaultInsertQuery;
			}
		}
		public override string UpdateCommandSetText
		{
			get
			{
				return DefaultUpdateSetQuery;
			}
		}
		/** copy member variable values from another IPersistent */
		protected virtual void InternalCopy(PmUser existingobject)
		{
			// A null source leaves this object unchanged instead of throwing.
			if (existingobject == null)
			{
				return;
			}
			// BEGIN property initializations
			_p_id = existingobject._p_id;
			// These assignments set the backing fields directly, so unlike Copy(IPmUser) no
			// SendPropertyChanging or SendPropertyChanged calls are made for the copied values.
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
			// END property initializations
		}
		/** copy member variable values from another IPmUser */
		public virtual void Copy(IPmUser existingobject)
		{
			// As in InternalCopy, a null source returns early and leaves every property as it was.
			if (existingobject == null)
			{
				return;
			}
			// BEGIN property assignment from another object
			_ID = existingobject._ID;
			// Each assignment goes through the property setter, so a full copy makes fifteen pairs
			// of change calls, one pair per property, including for values that did not change.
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
			// END property assigngment from another object
		}
		/** compare all the properties of object and return true if all are same else return false */
		public virtual bool IsEqual(IPmUser existingobject)
		{
			// BEGIN compare all properties with another object and return true if all are equal else return false, check reference not null
			if (existingobject == null)
			{
				// A null argument counts as not equal rather than throwing.
				return false;
			}
			// Comparisons on Nullable values are lifted: two nulls are equal, null against a value
			// is unequal, and two values compare by Guid equality. For example, if both IDs are
			// null the check passes on to UserName; if only one is null, the method returns false.
			if (_ID != existingobject._ID)
			{
				return false;
			}
			// Strings compare by value, ordinal and case-sensitive, so "Ann" and "ann" differ
			// while two null names are equal.
			if (_UserName != existingobject._UserName)
			{
				return false;
			}
			if (_Password != existingobject._Password)
			{
				return false;
			}
			if (_RoleID != existingobject._RoleID)
			{
				return false;
			}
			if (_CompanyID != existingobject._CompanyID)
			{
				return false;
			}
			if (_BranchID != existingobject._BranchID)
			{
				return false;
			}
			if (_CountryID != existingobject._CountryID)
			{
				return false;
			}
			if (_Email != existingobject._Email)
			{
				return false;
			}
			if (_FirstName != existingobject._FirstName)
			{
				return false;
			}
			if (_LastName != existingobject._LastName)
			{
				return false;
			}
			if (_LastLogin != existingobject._LastLogin)
			{
				return false;
			}
			if (_SaltedPassword != existingobject._SaltedPassword)
			{
				return false;
			}
			if (_PasswordLastChanged != existingobject._PasswordLastChanged)
			{
				return false;
			}
			if (_EmailVerified != existingobject._EmailVerified)
			{
				return false;
			}
			if (_TOTPSecret != existingobject._TOTPSecret)
			{
				return false;
			}
			// END compare all properties with another object and return true if all are equal else return false
			return true;
		}
		/** reads properties as value pair from row */
		public override void ParseRow(DataRow row)
		{ 
			// Each cast unboxes what GetRowValue returns for that column. A null result becomes a
			// null Nullable or null string, while a value of another type, such as an int in the
			// ID column, throws InvalidCastException. Assignments go through the setters, so each
			// one makes the change calls.
			_ID = (System.Nullable<System.Guid>)GetRowValue(row, "ID");
			// These column names are the mixed-case forms also used in ToRow; ReadReader passes
			// the same names in upper case to reader.GetField.
			_UserName = (string)GetRowValue(row, "UserName");
			_Password = (string)GetRowValue(row, "Password");
			_RoleID = (System.Nullable<System.Guid>)GetRowValue(row, "RoleID");
			_CompanyID = (System.Nullable<System.Guid>)GetRowValue(row, "CompanyID");
			_BranchID = (System.Nullable<System.Guid>)GetRowValue(row, "BranchID");
			_CountryID = (System.Nullable<System.Guid>)GetRowValue(row, "CountryID");
			_Email = (string)GetRowValue(row, "Email");
			_FirstName = (string)GetRowValue(row, "FirstName");
			_LastName = (string)GetRowValue(row, "LastName");
			_LastLogin = (System.Nullable<System.DateTime>)GetRowValue(row, "LastLogin");
			_SaltedPassword = (string)GetRowValue(row, "SaltedPassword");
			_PasswordLastChanged = (System.Nullable<System.DateTime>)GetRowValue(row, "PasswordLastChanged");
			_EmailVerified = (System.Nullable<bool>)GetRowValue(row, "EmailVerified");
			_TOTPSecret = (string)GetRowValue(row, "TOTPSecret");
		}
		/** Read row from reader and fill values */
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{ 
			((PmUser)item)._ID = (System.Nullable<System.Guid>)reader.GetField("ID");
			((PmUser)item)._UserName = (string)reader.GetField("USERNAME");
			((PmUser)item)._Password = (string)reader.GetField("PASSWORD");
			((PmUser)item)._RoleID = (System.Nullable<System.Guid>)reader.GetField("ROLEID");
			((PmUser)item)._CompanyID = (System.Nullable<System.Guid>)reader.GetField("COMPANYID");
			((PmUser)item)._BranchID = (System.Nullable<System.Guid>)reader.GetField("BRANCHID");
			((PmUser)item)._CountryID = (System.Nullable<System.Guid>)reader.GetField("COUNTRYID");
			((PmUser)item)._Email = (string)reader.GetField("EMAIL");
			((PmUser)item)._FirstName = (string)reader.GetField("FIRSTNAME");
			((PmUser)item)._LastName = (string)reader.GetField("LASTNAME");
			((PmUser)item)._LastLogin = (System.Nullable<System.DateTime>)reader.GetField("LASTLOGIN");
			((PmUser)item)._SaltedPassword = (string)reader.GetField("SALTEDPASSWORD");
			((PmUser)item)._PasswordLastChanged = (System.Nullable<System.DateTime>)reader.GetField("PASSWORDLASTCHANGED");
			((PmUser)item)._EmailVerified = (System.Nullable<bool>)reader.GetField("EMAILVERIFIED");
			((PmUser)item)._TOTPSecret = (string)reader.GetField("TOTPSECRET");
		}
		/** update values to row */
		public override DataRow ToRow(DataRow row)
		{ 
			// BeforeToRow and AfterToRow wrap the fifteen writes, so each runs once per call: one
			// before the first column is set and one after the last.
			BeforeToRow(row);
			SetRowValue(row, "ID", _ID);
			SetRowValue(row, "UserName", _UserName);
			SetRowValue(row, "Password", _Password);
			SetRowValue(row, "RoleID", _RoleID);
			SetRowValue(row, "CompanyID", _CompanyID);
			SetRowValue(row, "BranchID", _BranchID);
			SetRowValue(row, "CountryID", _CountryID);
			SetRowValue(row, "Email", _Email);
			SetRowValue(row, "FirstName", _FirstName);
			SetRowValue(row, "LastName", _LastName);
			SetRowValue(row, "LastLogin", _LastLogin);
			SetRowValue(row, "SaltedPassword", _SaltedPassword);
			SetRowValue(row, "PasswordLastChanged", _PasswordLastChanged);
			SetRowValue(row, "EmailVerified", _EmailVerified);
			SetRowValue(row, "TOTPSecret", _TOTPSecret);
			AfterToRow(row);

			// Returns the same row instance that was passed in, now holding this object's values.
			return row;
		}
		/** build parameters for this object */
		public override void BuildDataParams()
		{
			// Each call replaces DataParams with a new dictionary, dropping any parameters and
			// values built earlier. UpdateDataParameters later fills values using these same keys.
			DataParams = new SqlParamDictionary();
			// SourceColumn names the DataRow column that ToRow and ParseRow use for the same
			// value, which links each parameter to its row column.
			IDbDataParameter param_ID = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			param_ID.SourceColumn = "ID";
			DataParams.Add("@ID",param_ID);
			IDbDataParameter param_UserName = SqlFactory.CreateParam("@UserName", SqlDbType.NVarChar);
			param_UserName.SourceColumn = "UserName";
			DataParams.Add("@UserName",param_UserName);
			IDbDataParameter param_Password = SqlFactory.CreateParam("@Password", SqlDbType.NVarChar);
			param_Password.SourceColumn = "Password";
			DataParams.Add("@Password",param_Password);
			IDbDataParameter param_RoleID = SqlFactory.CreateParam("@RoleID", SqlDbType.UniqueIdentifier);
			param_RoleID.SourceColumn = "RoleID";
			DataParams.Add("@RoleID",param_RoleID);
			IDbDataParameter param_CompanyID = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
			param_CompanyID.SourceColumn = "CompanyID";
			DataParams.Add("@CompanyID",param_CompanyID);
			IDbDataParameter param_BranchID = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
			param_BranchID.SourceColumn = "BranchID";
			DataParams.Add("@BranchID",param_BranchID);
			IDbDataParameter param_CountryID = SqlFactory.CreateParam("@CountryID", SqlDbType.UniqueIdentifier);
			param_CountryID.SourceColumn = "CountryID";
			DataParams.Add("@CountryID",param_CountryID);
			IDbDataParameter param_Email = SqlFactory.CreateParam("@Email", SqlDbType.NVarChar);
			param_Email.SourceColumn = "Email";
			DataParams.Add("@Email",param_Email);
			IDbDataParameter param_FirstName = SqlFactory.CreateParam("@FirstName", SqlDbType.NVarChar);
			param_FirstName.SourceColumn = "FirstName";
			DataParams.Add("@FirstName",param_FirstName);
			IDbDataParameter param_LastName = SqlFactory.CreateParam("@LastName", SqlDbType.NVarChar);
			param_LastName.SourceColumn = "LastName";
			DataParams.Add("@LastName",param_LastName);
			IDbDataParameter param_LastLogin = SqlFactory.CreateParam("@LastLogin", SqlDbType.DateTime);
			param_LastLogin.SourceColumn = "LastLogin";
			DataParams.Add("@LastLogin",param_LastLogin);
			IDbDataParameter param_SaltedPassword = SqlFactory.CreateParam("@SaltedPassword", SqlDbType.NVarChar);
			param_SaltedPassword.SourceColumn = "SaltedPassword";
			DataParams.Add("@SaltedPassword",param_SaltedPassword);
			IDbDataParameter param_PasswordLastChanged = SqlFactory.CreateParam("@PasswordLastChanged", SqlDbType.DateTime);
			param_PasswordLastChanged.SourceColumn = "PasswordLastChanged";
			DataParams.Add("@PasswordLastChanged",param_PasswordLastChanged);
			IDbDataParameter param_EmailVerified = SqlFactory.CreateParam("@EmailVerified", SqlDbType.Bit);
			param_EmailVerified.SourceColumn = "EmailVerified";
			DataParams.Add("@EmailVerified",param_EmailVerified);
			IDbDataParameter param_TOTPSecret = SqlFactory.CreateParam("@TOTPSecret", SqlDbType.NVarChar);
			param_TOTPSecret.SourceColumn = "TOTPSecret";
			DataParams.Add("@TOTPSecret",param_TOTPSecret);
		}
		/** update the parameters */
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			// Values are taken from the properties at the moment of the call, so it runs after the
			// object is filled for the parameters to carry current data. It writes into the
			// dictionary it is given, which need not be DataParams.
			SetParameterValue(paramlist, "@ID", _ID);
			SetParameterValue(paramlist, "@UserName", _UserName);
			SetParameterValue(paramlist, "@Password", _Password);
			SetParameterValue(paramlist, "@RoleID", _RoleID);
			SetParameterValue(paramlist, "@CompanyID", _CompanyID);
			SetParameterValue(paramlist, "@BranchID", _BranchID);
			SetParameterValue(paramlist, "@CountryID", _CountryID);
			SetParameterValue(paramlist, "@Email", _Email);
			SetParameterValue(paramlist, "@FirstName", _FirstName);
			SetParameterValue(paramlist, "@LastName", _LastName);
			SetParameterValue(paramlist, "@LastLogin", _LastLogin);
			SetParameterValue(paramlist, "@SaltedPassword", _SaltedPassword);
			SetParameterValue(paramlist, "@PasswordLastChanged", _PasswordLastChanged);
			SetParameterValue(paramlist, "@EmailVerified", _EmailVerified);
			SetParameterValue(paramlist, "@TOTPSecret", _TOTPSecret);
		}
		/** copy values from existing object */
		public virtual void Copy(PmUser existingobject) // Copy from another PmUser Value Object
		{
			// InitializeObject runs first with the source, then the cast to IPmUser selects the
			// interface overload for the property copy. Without the cast, overload resolution
			// would pick this Copy(PmUser) again and recurse without end.
			InitializeObject(existingobject);
			Copy((IPmUser)existingobject);
		}
		/** get a copy of this object and return it as PmUser */
		public virtual PmUser Copy()
		{
			// newobj.Copy(this) resolves to Copy(PmUser) because this is a PmUser, so the new
			// object goes through InitializeObject and then the property-by-property copy.
			PmUser newobj = new PmUser();
			newobj.Copy(this);
			return newobj;
		}
		/** get a copy of this object and return it as object of class T */
		public virtual T Copy<T>() where T : PmUser,new ()
		{
			// T may be a subclass. Only the fifteen PmUser properties, plus whatever
			// InitializeObject sets, come from this object; any members T adds keep the values its
			// parameterless constructor gives them.
			T newobj = new T();
			newobj.Copy(this);
			return newobj;
		}
		/** get XML serializer */
		private System.Xml.Serialization.XmlSerializer GetXmlSerializer() 
		{
			// Builds a new serializer for PmUser on every call; this class caches nothing.
			return new XmlSerializer(typeof(PmUser));
		}
		/// <summary>
		/// Leaves every field at its default, which is null for each Nullable and string field,
		/// until a parse, read or copy method assigns it.
		/// </summary>
		public PmUser()
		{
		}
		public override void CopyDataFrom(PersistentObject existing)
		{
			// The cast throws InvalidCastException for an object that does not implement IPmUser.
			// A null passes the cast, and Copy then returns without changes. Unlike Copy(PmUser),
			// this path makes no InitializeObject call.
			Copy((IPmUser)existing);
		}
		public override PersistentObject GetCopy()
		{
			// Calling GetCopy on a user yields a separate PmUser whose properties equal the
			// source's, so IsEqual between the two returns true until one of them is changed.
			PmUser o = new PmUser();
			o.InitializeObject(this);
			o.Copy(this);
			return o;
		}
		/** compare all the properties of object and return true if all are same else return false */
		public override bool IsEqual(PersistentObject copy)
		{
			// A null argument reaches IsEqual(IPmUser) and yields false. A non-null object that
			// does not implement IPmUser makes the cast throw instead of returning false.
			return IsEqual((IPmUser)copy);
		}
	}
}

/*
 * Holds one row of the Branch table as an object with twenty-four nullable columns. Each column
 * sits in a protected backing field behind a virtual property that calls SendPropertyChanging
 * before the write and SendPropertyChanged after it. Values come in through ParseRow (from a
 * DataRow), ReadReader (from a reader wrapper) or the Copy family. They go out through ToRow,
 * UpdateDataParameters and the fixed insert and update-set texts. BuildDataParams creates the
 * named parameters that those texts refer to, and UpdateDataParameters fills them by the same
 * names. Every column list in the class keeps the same order, from ID to CommentJson.
 */
using System;
using System.Data;
using System.Xml;
using System.Xml.Serialization;
using System.Data.SqlClient;
using System.Collections.Generic;
using PersistentLib;

namespace BririLor
{
	/// <summary>
	/// Adding or removing a column means changing, in step, the enum, the backing field, the
	/// property with its two attributes, InternalCopy, Copy(IBranch), IsEqual, ParseRow,
	/// ReadReader, ToRow, both SQL texts, BuildDataParams and UpdateDataParameters. Otherwise the
	/// parameter names and column lists stop matching.
	/// </summary>
	[Serializable]
	[TableAttribute("Branch")]
	public class Branch: PersistentTable,IBranch {
		/// <summary>
		/// The members take the default ordinals in column order, so _ID is 0, _HasFP is 7 and
		/// _CommentJson is 23.
		/// </summary>
		public enum Fields: int
		{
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
			_PostalCode,
			_Latitude,
			_Longitude,
			_Code,
			_SubscriptionID,
			_NextSubscriptionID,
			_DeviceSyncPolicy,
			_DeviceUpdatePolicy,
			_SpChangeTimestamp,
			_ButlerPriceRight,
			_TimeZoneName,
			_CommentJson,
		}
		/// <summary>
		/// The backing fields start as null after construction. InternalCopy writes them directly,
		/// so those writes raise no change notifications.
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
		protected string _p_postalcode;
		protected string _p_latitude;
		protected string _p_longitude;
		protected string _p_code;
		protected Nullable<Int32> _p_subscriptionid;
		protected Nullable<Int32> _p_nextsubscriptionid;
		protected Nullable<byte> _p_devicesyncpolicy;
		protected Nullable<byte> _p_deviceupdatepolicy;
		protected Nullable<DateTime> _p_spchangetimestamp;
		protected Nullable<bool> _p_butlerpriceright;
		protected string _p_timezonename;
		protected string _p_commentjson;
		/// <summary>
		/// Every property follows this pattern. The changing call receives the name and the
		/// incoming value before the field changes, and the changed call receives only the name
		/// afterwards. Non-string columns pass false as the third ColumnAttribute argument, where
		/// string columns pass a length.
		/// </summary>
		[ColumnAttribute("ID", typeof(Nullable<Guid>),false)]
		[ParameterAttribute("@ID",SqlDbType.UniqueIdentifier,"ID")]
		public virtual System.Nullable<System.Guid> _ID
		{
			get { return _p_id; }
			set {
				SendPropertyChanging("_ID", value);
				_p_id = value;
				SendPropertyChanged("_ID");
				}
		}
		/// <summary>
		/// The length 100 appears in both attributes and matches NVarChar(100). BuildDataParams
		/// sets no size, so the attributes are the only place in this class that states the length.
		/// </summary>
		[ColumnAttribute("Name", typeof(string),100)]
		[ParameterAttribute("@Name",SqlDbType.NVarChar,100,"Name")]
		public virtual string _Name
		{
			get { return _p_name; }
			set {
				SendPropertyChanging("_Name", value);
				_p_name = value;
				SendPropertyChanged("_Name");
				}
		}
		[ColumnAttribute("CountryID", typeof(Nullable<Guid>),false)]
		[ParameterAttribute("@CountryID",SqlDbType.UniqueIdentifier,"CountryID")]
		public virtual System.Nullable<System.Guid> _CountryID
		{
			get { return _p_countryid; }
			set {
				SendPropertyChanging("_CountryID", value);
				_p_countryid = value;
				SendPropertyChanged("_CountryID");
				}
		}
		[ColumnAttribute("CategoryID", typeof(Nullable<Guid>),false)]
		[ParameterAttribute("@CategoryID",SqlDbType.UniqueIdentifier,"CategoryID")]
		public virtual System.Nullable<System.Guid> _CategoryID
		{
			get { return _p_categoryid; }
			set {
				SendPropertyChanging("_CategoryID", value);
				_p_categoryid = value;
				SendPropertyChanged("_CategoryID");
				}
		}
		[ColumnAttribute("ManagerName", typeof(string),100)]
		[ParameterAttribute("@ManagerName",SqlDbType.NVarChar,100,"ManagerName")]
		public virtual string _ManagerName
		{
			get { return _p_managername; }
			set {
				SendPropertyChanging("_ManagerName", value);
				_p_managername = value;
				SendPropertyChanged("_ManagerName");
				}
		}
		[ColumnAttribute("Email", typeof(string),100)]
		[ParameterAttribute("@Email",SqlDbType.NVarChar,100,"Email")]
		public virtual string _Email
		{
			get { return _p_email; }
			set {
				SendPropertyChanging("_Email", value);
				_p_email = value;
				SendPropertyChanged("_Email");
				}
		}
		[ColumnAttribute("CompanyID", typeof(Nullable<Guid>),false)]
		[ParameterAttribute("@CompanyID",SqlDbType.UniqueIdentifier,"CompanyID")]
		public virtual System.Nullable<System.Guid> _CompanyID
		{
			get { return _p_companyid; }
			set {
				SendPropertyChanging("_CompanyID", value);
				_p_companyid = value;
				SendPropertyChanged("_CompanyID");
				}
		}
		/// <summary>
		/// Bit column held as a nullable bool, so null, false and true are three distinct states
		/// for IsEqual.
		/// </summary>
		[ColumnAttribute("HasFP", typeof(Nullable<bool>),false)]
		[ParameterAttribute("@HasFP",SqlDbType.Bit,"HasFP")]
		public virtual System.Nullable<System.Boolean> _HasFP
		{
			get { return _p_hasfp; }
			set {
				SendPropertyChanging("_HasFP", value);
				_p_hasfp = value;
				SendPropertyChanged("_HasFP");
				}
		}
		[ColumnAttribute("Phone", typeof(string),50)]
		[ParameterAttribute("@Phone",SqlDbType.NVarChar,50,"Phone")]
		public virtual string _Phone
		{
			get { return _p_phone; }
			set {
				SendPropertyChanging("_Phone", value);
				_p_phone = value;
				SendPropertyChanged("_Phone");
				}
		}
		[ColumnAttribute("Mobile", typeof(string),50)]
		[ParameterAttribute("@Mobile",SqlDbType.NVarChar,50,"Mobile")]
		public virtual string _Mobile
		{
			get { return _p_mobile; }
			set {
				SendPropertyChanging("_Mobile", value);
				_p_mobile = value;
				SendPropertyChanged("_Mobile");
				}
		}
		/// <summary>
		/// Address and City use Int32.MaxValue as their length in both attributes, unlike the other
		/// text columns.
		/// </summary>
		[ColumnAttribute("Address", typeof(string),Int32.MaxValue)]
		[ParameterAttribute("@Address",SqlDbType.NVarChar,Int32.MaxValue,"Address")]
		public virtual string _Address
		{
			get { return _p_address; }
			set {
				SendPropertyChanging("_Address", value);
				_p_address = value;
				SendPropertyChanged("_Address");
				}
		}
		[ColumnAttribute("City", typeof(string),Int32.MaxValue)]
		[ParameterAttribute("@City",SqlDbType.NVarChar,Int32.MaxValue,"City")]
		public virtual string _City
		{
			get { return _p_city; }
			set {
				SendPropertyChanging("_City", value);
				_p_city = value;
				SendPropertyChanged("_City");
				}
		}
		[ColumnAttribute("PostalCode", typeof(string),50)]
		[ParameterAttribute("@PostalCode",SqlDbType.NVarChar,50,"PostalCode")]
		public virtual string _PostalCode
		{
			get { return _p_postalcode; }
			set {
				SendPropertyChanging("_PostalCode", value);
				_p_postalcode = value;
				SendPropertyChanged("_PostalCode");
				}
		}
		/// <summary>
		/// Latitude and Longitude are text of up to 50 characters, not numbers. Copy and IsEqual
		/// therefore treat them as strings, so "1.50" and "1.5" count as different.
		/// </summary>
		[ColumnAttribute("Latitude", typeof(string),50)]
		[ParameterAttribute("@Latitude",SqlDbType.NVarChar,50,"Latitude")]
		public virtual string _Latitude
		{
			get { return _p_latitude; }
			set {
				SendPropertyChanging("_Latitude", value);
				_p_latitude = value;
				SendPropertyChanged("_Latitude");
				}
		}
		[ColumnAttribute("Longitude", typeof(string),50)]
		[ParameterAttribute("@Longitude",SqlDbType.NVarChar,50,"Longitude")]
		public virtual string _Longitude
		{
			get { return _p_longitude; }
			set {
				SendPropertyChanging("_Longitude", value);
				_p_longitude = value;
				SendPropertyChanged("_Longitude");
				}
		}
		[ColumnAttribute("Code", typeof(string),20)]
		[ParameterAttribute("@Code",SqlDbType.NVarChar,20,"Code")]
		public virtual string _Code
		{
			get { return _p_code; }
			set {
				SendPropertyChanging("_Code", value);
				_p_code = value;
				SendPropertyChanged("_Code");
				}
		}
		/// <summary>
		/// Int column. Null and 0 are distinct values for IsEqual.
		/// </summary>
		[ColumnAttribute("SubscriptionID", typeof(Nullable<Int32>),false)]
		[ParameterAttribute("@SubscriptionID",SqlDbType.Int,"SubscriptionID")]
		public virtual System.Nullable<System.Int32> _SubscriptionID
		{
			get { return _p_subscriptionid; }
			set {
				SendPropertyChanging("_SubscriptionID", value);
				_p_subscriptionid = value;
				SendPropertyChanged("_SubscriptionID");
				}
		}
		[ColumnAttribute("NextSubscriptionID", typeof(Nullable<Int32>),false)]
		[ParameterAttribute("@NextSubscriptionID",SqlDbType.Int,"NextSubscriptionID")]
		public virtual System.Nullable<System.Int32> _NextSubscriptionID
		{
			get { return _p_nextsubscriptionid; }
			set {
				SendPropertyChanging("_NextSubscriptionID", value);
				_p_nextsubscriptionid = value;
				SendPropertyChanged("_NextSubscriptionID");
				}
		}
		/// <summary>
		/// TinyInt column held as a nullable byte, so any stored value lies in 0 to 255.
		/// </summary>
		[ColumnAttribute("DeviceSyncPolicy", typeof(Nullable<byte>),false)]
		[ParameterAttribute("@DeviceSyncPolicy",SqlDbType.TinyInt,"DeviceSyncPolicy")]
		public virtual System.Nullable<byte> _DeviceSyncPolicy
		{
			get { return _p_devicesyncpolicy; }
			set {
				// The incoming byte is widened to Nullable<int> before it reaches
				// SendPropertyChanging, so a byte 3 arrives as an int 3 and null stays null. The
				// other properties pass their value unchanged.
				SendPropertyChanging("_DeviceSyncPolicy", (Nullable<int>)value);
				_p_devicesyncpolicy = value;
				SendPropertyChanged("_DeviceSyncPolicy");
				}
		}
		[ColumnAttribute("DeviceUpdatePolicy", typeof(Nullable<byte>),false)]
		[ParameterAttribute("@DeviceUpdatePolicy",SqlDbType.TinyInt,"DeviceUpdatePolicy")]
		public virtual System.Nullable<byte> _DeviceUpdatePolicy
		{
			get { return _p_deviceupdatepolicy; }
			set {
				// Same widening as DeviceSyncPolicy.
				SendPropertyChanging("_DeviceUpdatePolicy", (Nullable<int>)value);
				_p_deviceupdatepolicy = value;
				SendPropertyChanged("_DeviceUpdatePolicy");
				}
		}
		/// <summary>
		/// DateTime column. IsEqual compares these values through DateTime's own equality operator.
		/// </summary>
		[ColumnAttribute("SpChangeTimestamp", typeof(Nullable<DateTime>),false)]
		[ParameterAttribute("@SpChangeTimestamp",SqlDbType.DateTime,"SpChangeTimestamp")]
		public virtual System.Nullable<System.DateTime> _SpChangeTimestamp
		{
			get { return _p_spchangetimestamp; }
			set {
				SendPropertyChanging("_SpChangeTimestamp", value);
				_p_spchangetimestamp = value;
				SendPropertyChanged("_SpChangeTimestamp");
				}
		}
		[ColumnAttribute("ButlerPriceRight", typeof(Nullable<bool>),false)]
		[ParameterAttribute("@ButlerPriceRight",SqlDbType.Bit,"ButlerPriceRight")]
		public virtual System.Nullable<System.Boolean> _ButlerPriceRight
		{
			get { return _p_butlerpriceright; }
			set {
				SendPropertyChanging("_ButlerPriceRight", value);
				_p_butlerpriceright = value;
				SendPropertyChanged("_ButlerPriceRight");
				}
		}
		[ColumnAttribute("TimeZoneName", typeof(string),100)]
		[ParameterAttribute("@TimeZoneName",SqlDbType.NVarChar,100,"TimeZoneName")]
		public virtual string _TimeZoneName
		{
			get { return _p_timezonename; }
			set {
				SendPropertyChanging("_TimeZoneName", value);
				_p_timezonename = value;
				SendPropertyChanged("_TimeZoneName");
				}
		}
		/// <summary>
		/// The text is stored up to 1000 characters. Nothing in this class parses it as JSON.
		/// </summary>
		[ColumnAttribute("CommentJson", typeof(string),1000)]
		[ParameterAttribute("@CommentJson",SqlDbType.NVarChar,1000,"CommentJson")]
		public virtual string _CommentJson
		{
			get { return _p_commentjson; }
			set {
				SendPropertyChanging("_CommentJson", value);
				_p_commentjson = value;
				SendPropertyChanged("_CommentJson");
				}
		}
		#region Members
		/// <summary>
		/// Returns the same name that TableAttribute gives on the class.
		/// </summary>
		public override string PhysicalTableName
		{
			get { return "Branch"; }
		}

		protected static string DefaultInsertQuery = "Insert into Branch ( ID, Name, CountryID, CategoryID, ManagerName, Email, CompanyID, HasFP, Phone, Mobile, Address, City, PostalCode, Latitude, Longitude, Code, SubscriptionID, NextSubscriptionID, DeviceSyncPolicy, DeviceUpdatePolicy, SpChangeTimestamp, ButlerPriceRight, TimeZoneName, CommentJson) Values ( @ID, @Name, @CountryID, @CategoryID, @ManagerName, @Email, @CompanyID, @HasFP, @Phone, @Mobile, @Address, @City, @PostalCode, @Latitude, @Longitude, @Code, @SubscriptionID, @NextSubscriptionID, @DeviceSyncPolicy, @DeviceUpdatePolicy, @SpChangeTimestamp, @ButlerPriceRight, @TimeZoneName, @CommentJson )";
		public override string InsertCommandText { get { return DefaultInsertQuery; } }
		protected static string DefaultUpdateSetQuery = "ID = @ID, Name = @Name, CountryID = @CountryID, CategoryID = @CategoryID, ManagerName = @ManagerName, Email = @Email, CompanyID = @CompanyID, HasFP = @HasFP, Phone = @Phone, Mobile = @Mobile, Address = @Address, City = @City, PostalCode = @PostalCode, Latitude = @Latitude, Longitude = @Longitude, Code = @Code, SubscriptionID = @SubscriptionID, NextSubscriptionID = @NextSubscriptionID, DeviceSyncPolicy = @DeviceSyncPolicy, DeviceUpdatePolicy = @DeviceUpdatePolicy, SpChangeTimestamp = @SpChangeTimestamp, ButlerPriceRight = @ButlerPriceRight, TimeZoneName = @TimeZoneName, CommentJson = @CommentJson";
		public override string UpdateCommandSetText { get { return DefaultUpdateSetQuery; } }

		/// <summary>
		/// Copies field by field without going through the properties, so no change notifications
		/// fire. A null source returns at once and leaves this object as it was. It takes Branch
		/// rather than IBranch because it reads the protected fields of the other instance.
		/// </summary>
		protected virtual void InternalCopy(Branch existingobject)
		{
			if (existingobject == null)
			{
				return;
			}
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
			_p_postalcode = existingobject._p_postalcode;
			_p_latitude = existingobject._p_latitude;
			_p_longitude = existingobject._p_longitude;
			_p_code = existingobject._p_code;
			_p_subscriptionid = existingobject._p_subscriptionid;
			_p_nextsubscriptionid = existingobject._p_nextsubscriptionid;
			_p_devicesyncpolicy = existingobject._p_devicesyncpolicy;
			_p_deviceupdatepolicy = existingobject._p_deviceupdatepolicy;
			_p_spchangetimestamp = existingobject._p_spchangetimestamp;
			_p_butlerpriceright = existingobject._p_butlerpriceright;
			_p_timezonename = existingobject._p_timezonename;
			_p_commentjson = existingobject._p_commentjson;
		}
		/// <summary>
		/// Assigns through the properties, so every column raises its changing and changed pair,
		/// twenty-four pairs in all. A null source is ignored. String references are shared, which
		/// is harmless because strings are immutable.
		/// </summary>
		public virtual void Copy(IBranch existingobject)
		{
			if (existingobject == null)
			{
				return;
			}
			_ID = existingobject._ID;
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
			_DeviceSyncPolicy = existingobject._DeviceSyncPolicy;
			_DeviceUpdatePolicy = existingobject._DeviceUpdatePolicy;
			_SpChangeTimestamp = existingobject._SpChangeTimestamp;
			_ButlerPriceRight = existingobject._ButlerPriceRight;
			_TimeZoneName = existingobject._TimeZoneName;
			_CommentJson = existingobject._CommentJson;
		}
		/// <summary>
		/// Compares the columns in declaration order and returns false at the first difference. It
		/// returns true only when all twenty-four match. A null argument gives false. String
		/// columns use the == operator, which compares characters ordinally and case-sensitively:
		/// "Main" and "main" differ, two nulls are equal, and null differs from "".
		/// </summary>
		public virtual bool IsEqual(IBranch existingobject)
		{
			if (existingobject == null)
			{
				return false;
			}
			Nullable<Guid> id = _ID;
			Nullable<Guid> id2 = existingobject._ID;
			// Two nulls are equal and null against any Guid differs. Both sides must be set and
			// equal to continue.
			if ((id.HasValue != id2.HasValue) || (id.HasValue && id.GetValueOrDefault() != id2.GetValueOrDefault()))
			{
				return false;
			}
			string text = _Name;
			string text2 = existingobject._Name;
			if (text != text2)
			{
				return false;
			}
			// The roles of id and id2 are swapped here and at CompanyID. The test is symmetric, so
			// the order does not change the result.
			id2 = _CountryID;
			id = existingobject._CountryID;
			if ((id2.HasValue != id.HasValue) || (id2.HasValue && id2.GetValueOrDefault() != id.GetValueOrDefault()))
			{
				return false;
			}
			id = _CategoryID;
			id2 = existingobject._CategoryID;
			if ((id.HasValue != id2.HasValue) || (id.HasValue && id.GetValueOrDefault() != id2.GetValueOrDefault()))
			{
				return false;
			}
			text = _ManagerName;
			text2 = existingobject._ManagerName;
			if (text != text2)
			{
				return false;
			}
			text = _Email;
			text2 = existingobject._Email;
			if (text != text2)
			{
				return false;
			}
			id2 = _CompanyID;
			id = existingobject._CompanyID;
			if ((id2.HasValue != id.HasValue) || (id2.HasValue && id2.GetValueOrDefault() != id.GetValueOrDefault()))
			{
				return false;
			}
			Nullable<bool> flag = _HasFP;
			Nullable<bool> flag2 = existingobject._HasFP;
			// Equal only when both defaults match and both HasValue flags match. For example, null
			// against false has equal defaults (false) but different flags, so the method returns
			// false.
			if (!((flag.GetValueOrDefault() == flag2.GetValueOrDefault()) && (flag.HasValue == flag2.HasValue)))
			{
				return false;
			}
			text = _Phone;
			text2 = existingobject._Phone;
			if (text != text2)
			{
				return false;
			}
			text = _Mobile;
			text2 = existingobject._Mobile;
			if (text != text2)
			{
				return false;
			}
			text = _Address;
			text2 = existingobject._Address;
			if (text != text2)
			{
				return false;
			}
			text = _City;
			text2 = existingobject._City;
			if (text != text2)
			{
				return false;
			}
			text = _PostalCode;
			text2 = existingobject._PostalCode;
			if (text != text2)
			{
				return false;
			}
			text = _Latitude;
			text2 = existingobject._Latitude;
			if (text != text2)
			{
				return false;
			}
			text = _Longitude;
			text2 = existingobject._Longitude;
			if (text != text2)
			{
				return false;
			}
			text = _Code;
			text2 = existingobject._Code;
			if (text != text2)
			{
				return false;
			}
			Nullable<int> num = _SubscriptionID;
			Nullable<int> num2 = existingobject._SubscriptionID;
			// The same two-part test as for bools. Null against 0 fails on HasValue even though
			// both defaults are 0.
			if (!((num.GetValueOrDefault() == num2.GetValueOrDefault()) && (num.HasValue == num2.HasValue)))
			{
				return false;
			}
			num2 = _NextSubscriptionID;
			num = existingobject._NextSubscriptionID;
			if (!((num2.GetValueOrDefault() == num.GetValueOrDefault()) && (num2.HasValue == num.HasValue)))
			{
				return false;
			}
			Nullable<byte> b = _DeviceSyncPolicy;
			// The byte is lifted to a nullable int before comparing: 5 becomes 5 and null stays
			// null. The result is the same as comparing the bytes directly.
			num = (((Nullable<int>)b).HasValue ? new Nullable<int>((int)((Nullable<int>)b).GetValueOrDefault()) : null);
			b = existingobject._DeviceSyncPolicy;
			num2 = (((Nullable<int>)b).HasValue ? new Nullable<int>((int)((Nullable<int>)b).GetValueOrDefault()) : null);
			if (!((num.GetValueOrDefault() == num2.GetValueOrDefault()) && (num.HasValue == num2.HasValue)))
			{
				return false;
			}
			b = _DeviceUpdatePolicy;
			num = (((Nullable<int>)b).HasValue ? new Nullable<int>((int)((Nullable<int>)b).GetValueOrDefault()) : null);
			b = existingobject._DeviceUpdatePolicy;
			num2 = (((Nullable<int>)b).HasValue ? new Nullable<int>((int)((Nullable<int>)b).GetValueOrDefault()) : null);
			if (!((num.GetValueOrDefault() == num2.GetValueOrDefault()) && (num.HasValue == num2.HasValue)))
			{
				return false;
			}
			Nullable<DateTime> dateTime = _SpChangeTimestamp;
			Nullable<DateTime> dateTime2 = existingobject._SpChangeTimestamp;
			// DateTime's == operator compares ticks only, so two timestamps with the same ticks
			// but different Kind count as equal here.
			if ((dateTime.HasValue != dateTime2.HasValue) || (dateTime.HasValue && dateTime.GetValueOrDefault() != dateTime2.GetValueOrDefault()))
			{
				return false;
			}
			flag = _ButlerPriceRight;
			flag2 = existingobject._ButlerPriceRight;
			if (!((flag.GetValueOrDefault() == flag2.GetValueOrDefault()) && (flag.HasValue == flag2.HasValue)))
			{
				return false;
			}
			text = _TimeZoneName;
			text2 = existingobject._TimeZoneName;
			if (text != text2)
			{
				return false;
			}
			text = _CommentJson;
			text2 = existingobject._CommentJson;
			if (text != text2)
			{
				return false;
			}
			// Reached only after every column has passed its check.
			return true;
		}
		/// <summary>
		/// Reads each column by name and assigns it through its property, so every column raises
		/// notifications. The casts unbox, which does not convert between types. They succeed only
		/// when GetRowValue yields null or a boxed value of exactly that type: a boxed Int32 under
		/// DeviceSyncPolicy would throw InvalidCastException.
		/// </summary>
		public override void ParseRow(DataRow row)
		{
			_ID = (Nullable<Guid>)GetRowValue(row, "ID");
			_Name = (string)GetRowValue(row, "Name");
			_CountryID = (Nullable<Guid>)GetRowValue(row, "CountryID");
			_CategoryID = (Nullable<Guid>)GetRowValue(row, "CategoryID");
			_ManagerName = (string)GetRowValue(row, "ManagerName");
			_Email = (string)GetRowValue(row, "Email");
			_CompanyID = (Nullable<Guid>)GetRowValue(row, "CompanyID");
			_HasFP = (Nullable<bool>)GetRowValue(row, "HasFP");
			_Phone = (string)GetRowValue(row, "Phone");
			_Mobile = (string)GetRowValue(row, "Mobile");
			_Address = (string)GetRowValue(row, "Address");
			_City = (string)GetRowValue(row, "City");
			_PostalCode = (string)GetRowValue(row, "PostalCode");
			_Latitude = (string)GetRowValue(row, "Latitude");
			_Longitude = (string)GetRowValue(row, "Longitude");
			_Code = (string)GetRowValue(row, "Code");
			_SubscriptionID = (Nullable<Int32>)GetRowValue(row, "SubscriptionID");
			_NextSubscriptionID = (Nullable<Int32>)GetRowValue(row, "NextSubscriptionID");
			_DeviceSyncPolicy = (Nullable<byte>)GetRowValue(row, "DeviceSyncPolicy");
			_DeviceUpdatePolicy = (Nullable<byte>)GetRowValue(row, "DeviceUpdatePolicy");
			_SpChangeTimestamp = (Nullable<DateTime>)GetRowValue(row, "SpChangeTimestamp");
			_ButlerPriceRight = (Nullable<bool>)GetRowValue(row, "ButlerPriceRight");
			_TimeZoneName = (string)GetRowValue(row, "TimeZoneName");
			_CommentJson = (string)GetRowValue(row, "CommentJson");
		}
		/// <summary>
		/// Fills the item passed in, not this instance. An item that is not a Branch throws
		/// InvalidCastException at the first line. The field names here are upper-case, while
		/// ParseRow and ToRow use the mixed-case column names. The same exact-type unboxing rule as
		/// in ParseRow applies to every cast.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			((Branch)item)._ID = (Nullable<Guid>)reader.GetField("ID");
			((Branch)item)._Name = (string)reader.GetField("NAME");
			((Branch)item)._CountryID = (Nullable<Guid>)reader.GetField("COUNTRYID");
			((Branch)item)._CategoryID = (Nullable<Guid>)reader.GetField("CATEGORYID");
			((Branch)item)._ManagerName = (string)reader.GetField("MANAGERNAME");
			((Branch)item)._Email = (string)reader.GetField("EMAIL");
			((Branch)item)._CompanyID = (Nullable<Guid>)reader.GetField("COMPANYID");
			((Branch)item)._HasFP = (Nullable<bool>)reader.GetField("HASFP");
			((Branch)item)._Phone = (string)reader.GetField("PHONE");
			((Branch)item)._Mobile = (string)reader.GetField("MOBILE");
			((Branch)item)._Address = (string)reader.GetField("ADDRESS");
			((Branch)item)._City = (string)reader.GetField("CITY");
			((Branch)item)._PostalCode = (string)reader.GetField("POSTALCODE");
			((Branch)item)._Latitude = (string)reader.GetField("LATITUDE");
			((Branch)item)._Longitude = (string)reader.GetField("LONGITUDE");
			((Branch)item)._Code = (string)reader.GetField("CODE");
			((Branch)item)._SubscriptionID = (Nullable<Int32>)reader.GetField("SUBSCRIPTIONID");
			((Branch)item)._NextSubscriptionID = (Nullable<Int32>)reader.GetField("NEXTSUBSCRIPTIONID");
			((Branch)item)._DeviceSyncPolicy = (Nullable<byte>)reader.GetField("DEVICESYNCPOLICY");
			((Branch)item)._DeviceUpdatePolicy = (Nullable<byte>)reader.GetField("DEVICEUPDATEPOLICY");
			((Branch)item)._SpChangeTimestamp = (Nullable<DateTime>)reader.GetField("SPCHANGETIMESTAMP");
			((Branch)item)._ButlerPriceRight = (Nullable<bool>)reader.GetField("BUTLERPRICERIGHT");
			((Branch)item)._TimeZoneName = (string)reader.GetField("TIMEZONENAME");
			((Branch)item)._CommentJson = (string)reader.GetField("COMMENTJSON");
		}
		/// <summary>
		/// Writes the twenty-four columns between BeforeToRow and AfterToRow, so both hooks bracket
		/// the values. It returns the same row object it was given rather than a new one.
		/// </summary>
		public override DataRow ToRow(DataRow row)
		{
			base.BeforeToRow(row);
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
			SetRowValue(row, "PostalCode", _PostalCode);
			SetRowValue(row, "Latitude", _Latitude);
			SetRowValue(row, "Longitude", _Longitude);
			SetRowValue(row, "Code", _Code);
			SetRowValue(row, "SubscriptionID", _SubscriptionID);
			SetRowValue(row, "NextSubscriptionID", _NextSubscriptionID);
			SetRowValue(row, "DeviceSyncPolicy", _DeviceSyncPolicy);
			SetRowValue(row, "DeviceUpdatePolicy", _DeviceUpdatePolicy);
			SetRowValue(row, "SpChangeTimestamp", _SpChangeTimestamp);
			SetRowValue(row, "ButlerPriceRight", _ButlerPriceRight);
			SetRowValue(row, "TimeZoneName", _TimeZoneName);
			SetRowValue(row, "CommentJson", _CommentJson);
			base.AfterToRow(row);
			return row;
		}
		/// <summary>
		/// Replaces DataParams with a new dictionary on each call, so parameters from an earlier
		/// call are no longer in it. Each entry is keyed by its parameter name, and its
		/// SourceColumn is the column name without the @. No sizes are set here.
		/// </summary>
		public override void BuildDataParams()
		{
			DataParams = new SqlParamDictionary();
			IDbDataParameter idparam = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			idparam.SourceColumn = "ID";
			DataParams.Add("@ID", idparam);
			IDbDataParameter nameparam = SqlFactory.CreateParam("@Name", SqlDbType.NVarChar);
			nameparam.SourceColumn = "Name";
			DataParams.Add("@Name", nameparam);
			IDbDataParameter countryparam = SqlFactory.CreateParam("@CountryID", SqlDbType.UniqueIdentifier);
			countryparam.SourceColumn = "CountryID";
			DataParams.Add("@CountryID", countryparam);
			IDbDataParameter categoryparam = SqlFactory.CreateParam("@CategoryID", SqlDbType.UniqueIdentifier);
			categoryparam.SourceColumn = "CategoryID";
			DataParams.Add("@CategoryID", categoryparam);
			IDbDataParameter managerparam = SqlFactory.CreateParam("@ManagerName", SqlDbType.NVarChar);
			managerparam.SourceColumn = "ManagerName";
			DataParams.Add("@ManagerName", managerparam);
			IDbDataParameter emailparam = SqlFactory.CreateParam("@Email", SqlDbType.NVarChar);
			emailparam.SourceColumn = "Email";
			DataParams.Add("@Email", emailparam);
			IDbDataParameter companyparam = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
			companyparam.SourceColumn = "CompanyID";
			DataParams.Add("@CompanyID", companyparam);
			IDbDataParameter hasfpparam = SqlFactory.CreateParam("@HasFP", SqlDbType.Bit);
			hasfpparam.SourceColumn = "HasFP";
			DataParams.Add("@HasFP", hasfpparam);
			IDbDataParameter phoneparam = SqlFactory.CreateParam("@Phone", SqlDbType.NVarChar);
			phoneparam.SourceColumn = "Phone";
			DataParams.Add("@Phone", phoneparam);
			IDbDataParameter mobileparam = SqlFactory.CreateParam("@Mobile", SqlDbType.NVarChar);
			mobileparam.SourceColumn = "Mobile";
			DataParams.Add("@Mobile", mobileparam);
			IDbDataParameter addressparam = SqlFactory.CreateParam("@Address", SqlDbType.NVarChar);
			addressparam.SourceColumn = "Address";
			DataParams.Add("@Address", addressparam);
			IDbDataParameter cityparam = SqlFactory.CreateParam("@City", SqlDbType.NVarChar);
			cityparam.SourceColumn = "City";
			DataParams.Add("@City", cityparam);
			IDbDataParameter postalcodeparam = SqlFactory.CreateParam("@PostalCode", SqlDbType.NVarChar);
			postalcodeparam.SourceColumn = "PostalCode";
			DataParams.Add("@PostalCode", postalcodeparam);
			IDbDataParameter latitudeparam = SqlFactory.CreateParam("@Latitude", SqlDbType.NVarChar);
			latitudeparam.SourceColumn = "Latitude";
			DataParams.Add("@Latitude", latitudeparam);
			IDbDataParameter longitudeparam = SqlFactory.CreateParam("@Longitude", SqlDbType.NVarChar);
			longitudeparam.SourceColumn = "Longitude";
			DataParams.Add("@Longitude", longitudeparam);
			IDbDataParameter codeparam = SqlFactory.CreateParam("@Code", SqlDbType.NVarChar);
			codeparam.SourceColumn = "Code";
			DataParams.Add("@Code", codeparam);
			IDbDataParameter subscriptionparam = SqlFactory.CreateParam("@SubscriptionID", SqlDbType.Int);
			subscriptionparam.SourceColumn = "SubscriptionID";
			DataParams.Add("@SubscriptionID", subscriptionparam);
			IDbDataParameter nextsubscriptionparam = SqlFactory.CreateParam("@NextSubscriptionID", SqlDbType.Int);
			nextsubscriptionparam.SourceColumn = "NextSubscriptionID";
			DataParams.Add("@NextSubscriptionID", nextsubscriptionparam);
			IDbDataParameter devicesyncpolicyparam = SqlFactory.CreateParam("@DeviceSyncPolicy", SqlDbType.TinyInt);
			devicesyncpolicyparam.SourceColumn = "DeviceSyncPolicy";
			DataParams.Add("@DeviceSyncPolicy", devicesyncpolicyparam);
			IDbDataParameter deviceupdatepolicyparam = SqlFactory.CreateParam("@DeviceUpdatePolicy", SqlDbType.TinyInt);
			deviceupdatepolicyparam.SourceColumn = "DeviceUpdatePolicy";
			DataParams.Add("@DeviceUpdatePolicy", deviceupdatepolicyparam);
			IDbDataParameter spchangetimestampparam = SqlFactory.CreateParam("@SpChangeTimestamp", SqlDbType.DateTime);
			spchangetimestampparam.SourceColumn = "SpChangeTimestamp";
			DataParams.Add("@SpChangeTimestamp", spchangetimestampparam);
			IDbDataParameter butlerpriceright_Param = SqlFactory.CreateParam("@ButlerPriceRight", SqlDbType.Bit);
			butlerpriceright_Param.SourceColumn = "ButlerPriceRight";
			DataParams.Add("@ButlerPriceRight", butlerpriceright_Param);
			IDbDataParameter timezonenameparam = SqlFactory.CreateParam("@TimeZoneName", SqlDbType.NVarChar);
			timezonenameparam.SourceColumn = "TimeZoneName";
			DataParams.Add("@TimeZoneName", timezonenameparam);
			IDbDataParameter commentjsonparam = SqlFactory.CreateParam("@CommentJson", SqlDbType.NVarChar);
			commentjsonparam.SourceColumn = "CommentJson";
			DataParams.Add("@CommentJson", commentjsonparam);
		}
		/// <summary>
		/// Writes the current property values into the dictionary passed in, looked up by the same
		/// keys that BuildDataParams uses. A dictionary built without one of these names cannot
		/// receive that value.
		/// </summary>
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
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
			SetParameterValue(paramlist, "@PostalCode", _PostalCode);
			SetParameterValue(paramlist, "@Latitude", _Latitude);
			SetParameterValue(paramlist, "@Longitude", _Longitude);
			SetParameterValue(paramlist, "@Code", _Code);
			SetParameterValue(paramlist, "@SubscriptionID", _SubscriptionID);
			SetParameterValue(paramlist, "@NextSubscriptionID", _NextSubscriptionID);
			SetParameterValue(paramlist, "@DeviceSyncPolicy", _DeviceSyncPolicy);
			SetParameterValue(paramlist, "@DeviceUpdatePolicy", _DeviceUpdatePolicy);
			SetParameterValue(paramlist, "@SpChangeTimestamp", _SpChangeTimestamp);
			SetParameterValue(paramlist, "@ButlerPriceRight", _ButlerPriceRight);
			SetParameterValue(paramlist, "@TimeZoneName", _TimeZoneName);
			SetParameterValue(paramlist, "@CommentJson", _CommentJson);
		}
		/// <summary>
		/// Overload resolution picks this method over Copy(IBranch) for any Branch argument because
		/// it is more specific. The explicit cast on the second line sends the call to the
		/// interface version; without it the method would call itself without end. InitializeObject
		/// runs before the column values are copied.
		/// </summary>
		public virtual void Copy(Branch existingobject)
		{
			this.InitializeObject(existingobject);
			Copy((IBranch)existingobject);
		}
		/// <summary>
		/// Because this is a Branch, newobject.Copy(this) binds to Copy(Branch). InitializeObject
		/// therefore runs on the new object before its columns are filled.
		/// </summary>
		public virtual Branch Copy()
		{
			Branch newobject = new Branch();
			newobject.Copy(this);
			return newobject;
		}
		/// <summary>
		/// The new() constraint allows new T(). The cast to Branch makes the call resolve against
		/// Branch's Copy overloads, which still dispatch virtually to any override in T. The result
		/// comes back typed as T.
		/// </summary>
		public virtual T Copy<T>() where T: Branch, new()
		{
			T newobject = new T();
			((Branch)newobject).Copy(this);
			return newobject;
		}
		#region Serialization, Copy and Equality
		/// <summary>
		/// Builds a new XmlSerializer for Branch on each call. The framework caches the generated
		/// code for this single-type constructor, so repeat calls do not regenerate it.
		/// </summary>
		private System.Xml.Serialization.XmlSerializer GetXmlSerializer()
		{
			System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(typeof(Branch));
			return s;
		}
		/// <summary>
		/// A null argument passes the cast and is then ignored by Copy, while a non-null object
		/// that is not an IBranch throws InvalidCastException. Unlike Copy(Branch), this path does
		/// not call InitializeObject.
		/// </summary>
		public override void CopyDataFrom(PersistentObject existing)
		{
			Copy((IBranch)existing);
		}

		/// <summary>
		/// InitializeObject runs here first. s.Copy(this) then binds to Copy(Branch), which calls
		/// InitializeObject(this) again before copying the columns with notifications.
		/// </summary>
		public override PersistentObject GetCopy()
		{
			Branch s = new Branch();
			s.InitializeObject(this);
			s.Copy(this);
			return s;
		}

		/// <summary>
		/// A null argument reaches IsEqual(IBranch) and gives false, while a non-null object that
		/// is not an IBranch throws InvalidCastException.
		/// </summary>
		public override bool IsEqual(PersistentObject copy)
		{
			return IsEqual((IBranch)copy);
		}
		#endregion Serialization, Copy and Equality
		#endregion Members
		/// <summary>
		/// Leaves every backing field null and raises no change notifications.
		/// </summary>
		public Branch()
		{
		}
	}
}

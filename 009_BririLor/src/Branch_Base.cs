using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Diagnostics.CodeAnalysis;
using PersistentLib;
namespace BririLor
{
/// <summary>
/// A Branch with all the details about a specific Restaurant.
/// </summary>
public class Branch_Base : BaseTable, IBranch
{

    #region Constructors and Copiers
    /// <summary>
    /// Creates an empty branch; every field starts null, so a new instance compares unequal to any
    /// stored branch that has even one field set.
    /// </summary>
    public Branch_Base(  ) : base( )
    {
    }


    /// <summary>
    /// Parsable ENUM type to access/query properties generically. If you add members to this class, make sure to keep this up to date, You can run CodeRush peroperty refactoring to get a new list.
    /// </summary>
    public enum Fields 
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
    #endregion Constructors and Copiers

    #region Code for Column Name ID
    /// <summary>
    /// Standard property for the database column ID
    /// </summary>
    protected Guid? _p_id;
    /// <summary>
    /// Property wrapper for _p_id
    /// <para></para>
    /// </summary>
    public virtual Guid? _ID
    {
        get
        {
            return _p_id;
        }
        set
        {
            // The changing notice goes out before the field is written, so a listener can still
            // read the old value and compare it with the one passed in. The changed notice follows
            // the write, so a listener reading the property then sees the new value.
            SendPropertyChanging("_ID",value);
            _p_id = value;
            SendPropertyChanged("_ID");
        }
    } // _ID
    #endregion


    #region Code for Column Name Name
    /// <summary>
    /// Standard property for the database column Name
    /// </summary>
    protected string _p_name;
    /// <summary>
    /// Property wrapper for _p_name
    /// <para></para>
    /// </summary>
    public virtual string _Name
    {
        get
        {
            return _p_name;
        }
        set
        {
            SendPropertyChanging("_Name",value);
            _p_name = value;
            SendPropertyChanged("_Name");
        }
    } // _Name
    #endregion


    #region Code for Column Name CountryID
    /// <summary>
    /// Standard property for the database column CountryID
    /// </summary>
    protected Guid? _p_countryid;
    /// <summary>
    /// Property wrapper for _p_countryid
    /// <para></para>
    /// </summary>
    public virtual Guid? _CountryID
    {
        get
        {
            return _p_countryid;
        }
        set
        {
            SendPropertyChanging("_CountryID",value);
            _p_countryid = value;
            SendPropertyChanged("_CountryID");
        }
    } // _CountryID
    #endregion


    #region Code for Column Name CategoryID
    /// <summary>
    /// Standard property for the database column CategoryID
    /// </summary>
    protected Guid? _p_categoryid;
    /// <summary>
    /// Property wrapper for _p_categoryid
    /// <para></para>
    /// </summary>
    public virtual Guid? _CategoryID
    {
        get
        {
            return _p_categoryid;
        }
        set
        {
            SendPropertyChanging("_CategoryID",value);
            _p_categoryid = value;
            SendPropertyChanged("_CategoryID");
        }
    } // _CategoryID
    #endregion


    #region Code for Column Name ManagerName
    /// <summary>
    /// Standard property for the database column ManagerName
    /// </summary>
    protected string _p_managername;
    /// <summary>
    /// Property wrapper for _p_managername
    /// <para></para>
    /// </summary>
    public virtual string _ManagerName
    {
        get
        {
            return _p_managername;
        }
        set
        {
            SendPropertyChanging("_ManagerName",value);
            _p_managername = value;
            SendPropertyChanged("_ManagerName");
        }
    } // _ManagerName
    #endregion


    #region Code for Column Name Email
    /// <summary>
    /// Standard property for the database column Email
    /// </summary>
    protected string _p_email;
    /// <summary>
    /// Property wrapper for _p_email
    /// <para></para>
    /// </summary>
    public virtual string _Email
    {
        get
        {
            return _p_email;
        }
        set
        {
            SendPropertyChanging("_Email",value);
            _p_email = value;
            SendPropertyChanged("_Email");
        }
    } // _Email
    #endregion


    #region Code for Column Name CompanyID
    /// <summary>
    /// Standard property for the database column CompanyID
    /// </summary>
    protected Guid? _p_companyid;
    /// <summary>
    /// Property wrapper for _p_companyid
    /// <para></para>
    /// </summary>
    public virtual Guid? _CompanyID
    {
        get
        {
            return _p_companyid;
        }
        set
        {
            SendPropertyChanging("_CompanyID",value);
            _p_companyid = value;
            SendPropertyChanged("_CompanyID");
        }
    } // _CompanyID
    #endregion


    #region Code for Column Name HasFP
    /// <summary>
    /// Standard property for the database column HasFP
    /// </summary>
    protected bool? _p_hasfp;
    /// <summary>
    /// Property wrapper for _p_hasfp
    /// <para></para>
    /// </summary>
    public virtual bool? _HasFP
    {
        get
        {
            return _p_hasfp;
        }
        set
        {
            SendPropertyChanging("_HasFP",value);
            _p_hasfp = value;
            SendPropertyChanged("_HasFP");
        }
    } // _HasFP
    #endregion


    #region Code for Column Name Phone
    /// <summary>
    /// Standard property for the database column Phone
    /// </summary>
    protected string _p_phone;
    /// <summary>
    /// Property wrapper for _p_phone
    /// <para></para>
    /// </summary>
    public virtual string _Phone
    {
        get
        {
            return _p_phone;
        }
        set
        {
            SendPropertyChanging("_Phone",value);
            _p_phone = value;
            SendPropertyChanged("_Phone");
        }
    } // _Phone
    #endregion


    #region Code for Column Name Mobile
    /// <summary>
    /// Standard property for the database column Mobile
    /// </summary>
    protected string _p_mobile;
    /// <summary>
    /// Property wrapper for _p_mobile
    /// <para></para>
    /// </summary>
    public virtual string _Mobile
    {
        get
        {
            return _p_mobile;
        }
        set
        {
            SendPropertyChanging("_Mobile",value);
            _p_mobile = value;
            SendPropertyChanged("_Mobile");
        }
    } // _Mobile
    #endregion


    #region Code for Column Name Address
    /// <summary>
    /// Standard property for the database column Address
    /// </summary>
    protected string _p_address;
    /// <summary>
    /// Property wrapper for _p_address
    /// <para></para>
    /// </summary>
    public virtual string _Address
    {
        get
        {
            return _p_address;
        }
        set
        {
            SendPropertyChanging("_Address",value);
            _p_address = value;
            SendPropertyChanged("_Address");
        }
    } // _Address
    #endregion


    #region Code for Column Name City
    /// <summary>
    /// Standard property for the database column City
    /// </summary>
    protected string _p_city;
    /// <summary>
    /// Property wrapper for _p_city
    /// <para></para>
    /// </summary>
    public virtual string _City
    {
        get
        {
            return _p_city;
        }
        set
        {
            SendPropertyChanging("_City",value);
            _p_city = value;
            SendPropertyChanged("_City");
        }
    } // _City
    #endregion


    #region Code for Column Name PostalCode
    /// <summary>
    /// Standard property for the database column PostalCode
    /// </summary>
    protected string _p_postalcode;
    /// <summary>
    /// Property wrapper for _p_postalcode
    /// <para></para>
    /// </summary>
    public virtual string _PostalCode
    {
        get
        {
            return _p_postalcode;
        }
        set
        {
            SendPropertyChanging("_PostalCode",value);
            _p_postalcode = value;
            SendPropertyChanged("_PostalCode");
        }
    } // _PostalCode
    #endregion


    #region Code for Column Name Latitude
    /// <summary>
    /// Standard property for the database column Latitude
    /// </summary>
    protected string _p_latitude;
    /// <summary>
    /// Property wrapper for _p_latitude
    /// <para></para>
    /// </summary>
    public virtual string _Latitude
    {
        get
        {
            return _p_latitude;
        }
        set
        {
            SendPropertyChanging("_Latitude",value);
            _p_latitude = value;
            SendPropertyChanged("_Latitude");
        }
    } // _Latitude
    #endregion


    #region Code for Column Name Longitude
    /// <summary>
    /// Standard property for the database column Longitude
    /// </summary>
    protected string _p_longitude;
    /// <summary>
    /// Property wrapper for _p_longitude
    /// <para></para>
    /// </summary>
    public virtual string _Longitude
    {
        get
        {
            return _p_longitude;
        }
        set
        {
            SendPropertyChanging("_Longitude",value);
            _p_longitude = value;
            SendPropertyChanged("_Longitude");
        }
    } // _Longitude
    #endregion


    #region Code for Column Name Code
    /// <summary>
    /// Standard property for the database column Code
    /// </summary>
    protected string _p_code;
    /// <summary>
    /// Property wrapper for _p_code
    /// <para></para>
    /// </summary>
    public virtual string _Code
    {
        get
        {
            return _p_code;
        }
        set
        {
            SendPropertyChanging("_Code",value);
            _p_code = value;
            SendPropertyChanged("_Code");
        }
    } // _Code
    #endregion


    #region Code for Column Name SubscriptionID
    /// <summary>
    /// Standard property for the database column SubscriptionID
    /// </summary>
    protected int? _p_subscriptionid;
    /// <summary>
    /// Property wrapper for _p_subscriptionid
    /// <para></para>
    /// </summary>
    public virtual int? _SubscriptionID
    {
        get
        {
            return _p_subscriptionid;
        }
        set
        {
            SendPropertyChanging("_SubscriptionID",value);
            _p_subscriptionid = value;
            SendPropertyChanged("_SubscriptionID");
        }
    } // _SubscriptionID
    #endregion


    #region Code for Column Name NextSubscriptionID
    /// <summary>
    /// Standard property for the database column NextSubscriptionID
    /// </summary>
    protected int? _p_nextsubscriptionid;
    /// <summary>
    /// Property wrapper for _p_nextsubscriptionid
    /// <para></para>
    /// </summary>
    public virtual int? _NextSubscriptionID
    {
        get
        {
            return _p_nextsubscriptionid;
        }
        set
        {
            SendPropertyChanging("_NextSubscriptionID",value);
            _p_nextsubscriptionid = value;
            SendPropertyChanged("_NextSubscriptionID");
        }
    } // _NextSubscriptionID
    #endregion


    #region Code for Column Name DeviceSyncPolicy
    /// <summary>
    /// Standard property for the database column DeviceSyncPolicy
    /// </summary>
    protected byte? _p_devicesyncpolicy;
    /// <summary>
    /// Property wrapper for _p_devicesyncpolicy
    /// <para></para>
    /// </summary>
    public virtual byte? _DeviceSyncPolicy
    {
        get
        {
            return _p_devicesyncpolicy;
        }
        set
        {
            // The pending value is passed to the changing notice as an int rather than a byte, and
            // null stays null. For example, a policy byte of 3 is reported as the int 3.
            SendPropertyChanging("_DeviceSyncPolicy",value==null?(int?)null:(int)value.GetValueOrDefault());
            _p_devicesyncpolicy = value;
            SendPropertyChanged("_DeviceSyncPolicy");
        }
    } // _DeviceSyncPolicy
    #endregion


    #region Code for Column Name DeviceUpdatePolicy
    /// <summary>
    /// Standard property for the database column DeviceUpdatePolicy
    /// </summary>
    protected byte? _p_deviceupdatepolicy;
    /// <summary>
    /// Property wrapper for _p_deviceupdatepolicy
    /// <para></para>
    /// </summary>
    public virtual byte? _DeviceUpdatePolicy
    {
        get
        {
            return _p_deviceupdatepolicy;
        }
        set
        {
            // Like the sync policy, the pending value is widened to an int for the changing
            // notice, and null is passed through unchanged.
            SendPropertyChanging("_DeviceUpdatePolicy",value==null?(int?)null:(int)value.GetValueOrDefault());
            _p_deviceupdatepolicy = value;
            SendPropertyChanged("_DeviceUpdatePolicy");
        }
    } // _DeviceUpdatePolicy
    #endregion


    #region Code for Column Name SpChangeTimestamp
    /// <summary>
    /// Standard property for the database column SpChangeTimestamp
    /// </summary>
    protected DateTime? _p_spchangetimestamp;
    /// <summary>
    /// Property wrapper for _p_spchangetimestamp
    /// <para></para>
    /// </summary>
    public virtual DateTime? _SpChangeTimestamp
    {
        get
        {
            return _p_spchangetimestamp;
        }
        set
        {
            SendPropertyChanging("_SpChangeTimestamp",value);
            _p_spchangetimestamp = value;
            SendPropertyChanged("_SpChangeTimestamp");
        }
    } // _SpChangeTimestamp
    #endregion


    #region Code for Column Name ButlerPriceRight
    /// <summary>
    /// Standard property for the database column ButlerPriceRight
    /// </summary>
    protected bool? _p_butlerpriceright;
    /// <summary>
    /// Property wrapper for _p_butlerpriceright
    /// <para></para>
    /// </summary>
    public virtual bool? _ButlerPriceRight
    {
        get
        {
            return _p_butlerpriceright;
        }
        set
        {
            SendPropertyChanging("_ButlerPriceRight",value);
            _p_butlerpriceright = value;
            SendPropertyChanged("_ButlerPriceRight");
        }
    } // _ButlerPriceRight
    #endregion


    #region Code for Column Name TimeZoneName
    /// <summary>
    /// Standard property for the database column TimeZoneName
    /// </summary>
    protected string _p_timezonename;
    /// <summary>
    /// Property wrapper for _p_timezonename
    /// <para></para>
    /// </summary>
    public virtual string _TimeZoneName
    {
        get
        {
            return _p_timezonename;
        }
        set
        {
            SendPropertyChanging("_TimeZoneName",value);
            _p_timezonename = value;
            SendPropertyChanged("_TimeZoneName");
        }
    } // _TimeZoneName
    #endregion


    #region Code for Column Name CommentJson
    /// <summary>
    /// Standard property for the database column CommentJson
    /// </summary>
    protected string _p_commentjson;
    /// <summary>
    /// Property wrapper for _p_commentjson
    /// <para></para>
    /// </summary>
    public virtual string _CommentJson
    {
        get
        {
            return _p_commentjson;
        }
        set
        {
            SendPropertyChanging("_CommentJson",value);
            _p_commentjson = value;
            SendPropertyChanged("_CommentJson");
        }
    } // _CommentJson
    #endregion

    #region Data Functions
    /// <summary>
    /// Copies the backing fields directly, so no changing or changed notices are raised. A null
    /// source is ignored and leaves this object unchanged. When a column is added, its field must
    /// be copied here as well as in Copy and compared in IsEqual, or copies and comparisons will
    /// skip it.
    /// </summary>
    protected virtual void InternalCopy(Branch_Base existingobject)
    {
        if(existingobject == null)
           return;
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
    /// Copies through the property setters, so every field raises a changing and a changed notice,
    /// even one whose value is the same. A null source is ignored.
    /// </summary>
    public virtual void Copy(IBranch existingobject)
    {
        if(existingobject == null)
           return;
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
        this._PostalCode = existingobject._PostalCode;
        this._Latitude = existingobject._Latitude;
        this._Longitude = existingobject._Longitude;
        this._Code = existingobject._Code;
        this._SubscriptionID = existingobject._SubscriptionID;
        this._NextSubscriptionID = existingobject._NextSubscriptionID;
        this._DeviceSyncPolicy = existingobject._DeviceSyncPolicy;
        this._DeviceUpdatePolicy = existingobject._DeviceUpdatePolicy;
        this._SpChangeTimestamp = existingobject._SpChangeTimestamp;
        this._ButlerPriceRight = existingobject._ButlerPriceRight;
        this._TimeZoneName = existingobject._TimeZoneName;
        this._CommentJson = existingobject._CommentJson;
    }

    /// <summary>
    /// Returns false for a null argument. Otherwise every field must match, with null equal to
    /// null. Strings use ordinal, case-sensitive comparison, so "Main St" and "main st" count as
    /// different.
    /// </summary>
    public virtual bool IsEqual(IBranch existingobject)
    {
        if(existingobject == null)
        {
            return false;
        }

        // Nullable operators are lifted, so when exactly one side is null the fields count as
        // different.
        if(this._ID != existingobject._ID)
        {
            return false;
        }

        if(this._Name != existingobject._Name)
        {
            return false;
        }

        if(this._CountryID != existingobject._CountryID)
        {
            return false;
        }

        if(this._CategoryID != existingobject._CategoryID)
        {
            return false;
        }

        if(this._ManagerName != existingobject._ManagerName)
        {
            return false;
        }

        if(this._Email != existingobject._Email)
        {
            return false;
        }

        if(this._CompanyID != existingobject._CompanyID)
        {
            return false;
        }

        if(this._HasFP != existingobject._HasFP)
        {
            return false;
        }

        if(this._Phone != existingobject._Phone)
        {
            return false;
        }

        if(this._Mobile != existingobject._Mobile)
        {
            return false;
        }

        if(this._Address != existingobject._Address)
        {
            return false;
        }

        if(this._City != existingobject._City)
        {
            return false;
        }

        if(this._PostalCode != existingobject._PostalCode)
        {
            return false;
        }

        if(this._Latitude != existingobject._Latitude)
        {
            return false;
        }

        if(this._Longitude != existingobject._Longitude)
        {
            return false;
        }

        if(this._Code != existingobject._Code)
        {
            return false;
        }

        if(this._SubscriptionID != existingobject._SubscriptionID)
        {
            return false;
        }

        if(this._NextSubscriptionID != existingobject._NextSubscriptionID)
        {
            return false;
        }

        // Both sides are widened to int? before the comparison, which gives the same result as
        // comparing the bytes directly. For example, 5 and 5 are equal, and null and null are
        // equal.
        if((int?)this._DeviceSyncPolicy != (int?)existingobject._DeviceSyncPolicy)
        {
            return false;
        }

        if((int?)this._DeviceUpdatePolicy != (int?)existingobject._DeviceUpdatePolicy)
        {
            return false;
        }

        // DateTime equality compares ticks only and ignores Kind, so a local time and a UTC time
        // with the same ticks count as equal.
        if(this._SpChangeTimestamp != existingobject._SpChangeTimestamp)
        {
            return false;
        }

        if(this._ButlerPriceRight != existingobject._ButlerPriceRight)
        {
            return false;
        }

        if(this._TimeZoneName != existingobject._TimeZoneName)
        {
            return false;
        }

        if(this._CommentJson != existingobject._CommentJson)
        {
            return false;
        }

        return true;
    }

    #endregion Data Functions
} // public class Branch_Base
}

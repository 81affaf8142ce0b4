/*
 * Carries the three PublicApiAccess columns as notifying properties on a BaseTable, without any
 * table or SQL mapping. InternalCopy copies fields without notifications, Copy goes through the
 * setters, and IsEqual compares column by column. Copy and IsEqual use IPublicApiAccess, so values
 * can move to and from the persistent class.
 */
using System;
using System.Xml.Serialization;
using PersistentLib;

namespace BririLor
{
public class PublicApiAccess_Base:BaseTable,IPublicApiAccess
{
#pragma warning disable 109, 114, 219, 429, 168, 162

protected System.Nullable<Guid> _p_companyid;

protected string _p_publickey;

protected string _p_privatekey;

public virtual System.Nullable<Guid> _CompanyID
{
get{ return this._p_companyid; }
set {
SendPropertyChanging("_CompanyID", value);
this._p_companyid = value;
SendPropertyChanged("_CompanyID");
}
}

public virtual string _PublicKey
{
get{ return this._p_publickey; }
set {
SendPropertyChanging("_PublicKey", value);
this._p_publickey = value;
SendPropertyChanged("_PublicKey");
}
}

public virtual string _PrivateKey
{
get{ return this._p_privatekey; }
set {
SendPropertyChanging("_PrivateKey", value);
this._p_privatekey = value;
SendPropertyChanged("_PrivateKey");
}
}

public enum Fields
{
_CompanyID, _PublicKey, _PrivateKey
}

#pragma warning restore 109, 114, 219, 429, 168, 162

/// <summary>
/// Accepts only PublicApiAccess_Base; copying from PublicApiAccess has to use
/// Copy(IPublicApiAccess).
/// </summary>
protected virtual void InternalCopy(PublicApiAccess_Base existingobject)
{
if (existingobject == null)
return;
this._p_companyid = existingobject._p_companyid;
this._p_publickey = existingobject._p_publickey;
this._p_privatekey = existingobject._p_privatekey;
}

public virtual void Copy(IPublicApiAccess existingobject)
{
if (existingobject == null)
return;
this._CompanyID = existingobject._CompanyID;
this._PublicKey = existingobject._PublicKey;
this._PrivateKey = existingobject._PrivateKey;

}

/// <summary>
/// A null argument returns false; the strings compare by value and the id by lifted nullable
/// equality.
/// </summary>
public virtual bool IsEqual(IPublicApiAccess existingobject)
{
if (existingobject == null)
return false;
if (this._CompanyID != existingobject._CompanyID)
return false;
if (this._PublicKey != existingobject._PublicKey)
return false;
if (this._PrivateKey != existingobject._PrivateKey)
return false;
return true;
}

}
}

/*
 * Holds the same seven ProofOfPlay columns as plain notifying properties on a BaseTable, with no
 * table mapping, SQL text or row conversion. It offers the same field-level InternalCopy,
 * notifying Copy and column-by-column IsEqual as the persistent class. Copy and IsEqual work
 * against the shared IProofOfPlay interface, so values can pass between the two types.
 */
using System;
using System.Xml.Serialization;
using PersistentLib;

namespace BririLor
{
public class ProofOfPlay_Base:BaseTable,IProofOfPlay
{
#pragma warning disable 109, 114, 219, 429, 168, 162

/// <summary>
/// Protected so that InternalCopy and subclasses can assign values without raising notifications.
/// </summary>
protected System.Nullable<Guid> _p_storeid;

protected System.Nullable<Guid> _p_deviceid;

protected System.Nullable<DateTime> _p_date;

protected System.Nullable<TimeSpan> _p_time;

protected string _p_name;

protected System.Nullable<Guid> _p_companyid;

protected System.Nullable<int> _p_count;

public virtual System.Nullable<Guid> _StoreID
{
get{ return this._p_storeid; }
set {
SendPropertyChanging("_StoreID", value);
this._p_storeid = value;
SendPropertyChanged("_StoreID");
}
}

public virtual System.Nullable<Guid> _DeviceID
{
get{ return this._p_deviceid; }
set {
SendPropertyChanging("_DeviceID", value);
this._p_deviceid = value;
SendPropertyChanged("_DeviceID");
}
}

public virtual System.Nullable<DateTime> _Date
{
get{ return this._p_date; }
set {
SendPropertyChanging("_Date", value);
this._p_date = value;
SendPropertyChanged("_Date");
}
}

public virtual System.Nullable<TimeSpan> _Time
{
get{ return this._p_time; }
set {
SendPropertyChanging("_Time", value);
this._p_time = value;
SendPropertyChanged("_Time");
}
}

public virtual string _Name
{
get{ return this._p_name; }
set {
SendPropertyChanging("_Name", value);
this._p_name = value;
SendPropertyChanged("_Name");
}
}

public virtual System.Nullable<Guid> _CompanyID
{
get{ return this._p_companyid; }
set {
SendPropertyChanging("_CompanyID", value);
this._p_companyid = value;
SendPropertyChanged("_CompanyID");
}
}

public virtual System.Nullable<int> _Count
{
get{ return this._p_count; }
set {
SendPropertyChanging("_Count", value);
this._p_count = value;
SendPropertyChanged("_Count");
}
}

public enum Fields
{
_StoreID, _DeviceID, _Date, _Time, _Name, _CompanyID, _Count
}

#pragma warning restore 109, 114, 219, 429, 168, 162

/// <summary>
/// The parameter is ProofOfPlay_Base, and ProofOfPlay derives from PersistentTable instead, so
/// copying across the two classes must go through Copy(IProofOfPlay); this path raises no
/// notifications.
/// </summary>
protected virtual void InternalCopy(ProofOfPlay_Base existingobject)
{
if (existingobject == null)
return;
this._p_storeid = existingobject._p_storeid;
this._p_deviceid = existingobject._p_deviceid;
this._p_date = existingobject._p_date;
this._p_time = existingobject._p_time;
this._p_name = existingobject._p_name;
this._p_companyid = existingobject._p_companyid;
this._p_count = existingobject._p_count;
}

/// <summary>
/// A null source leaves the values untouched; otherwise every assignment raises changing and
/// changed notifications.
/// </summary>
public virtual void Copy(IProofOfPlay existingobject)
{
if (existingobject == null)
return;
this._StoreID = existingobject._StoreID;
this._DeviceID = existingobject._DeviceID;
this._Date = existingobject._Date;
this._Time = existingobject._Time;
this._Name = existingobject._Name;
this._CompanyID = existingobject._CompanyID;
this._Count = existingobject._Count;

}

/// <summary>
/// Uses lifted nullable equality, so null equals null but no value, and compares _Name by string
/// value; it stops at the first difference.
/// </summary>
public virtual bool IsEqual(IProofOfPlay existingobject)
{
if (existingobject == null)
return false;
if (this._StoreID != existingobject._StoreID)
return false;
if (this._DeviceID != existingobject._DeviceID)
return false;
if (this._Date != existingobject._Date)
return false;
if (this._Time != existingobject._Time)
return false;
if (this._Name != existingobject._Name)
return false;
if (this._CompanyID != existingobject._CompanyID)
return false;
if (this._Count != existingobject._Count)
return false;
return true;
}

}
}

/*
 * Maps one row of the ProofOfPlay table to an object with seven nullable columns, and moves those
 * values between the object, DataRow instances, a ReaderWrapper and SQL parameters. Every property
 * setter wraps its assignment in change notifications, so loading through ParseRow, ReadReader or
 * Copy raises them for each column, while InternalCopy writes the backing fields without them.
 * BuildDataParams creates a parameter set whose keys match the placeholders in the insert text and
 * the update SET text. UpdateDataParameters later fills values under those same keys. The copy and
 * compare overrides let the persistence base handle the object generically as a PersistentObject.
 */
using System;
using System.Xml.Serialization;
using System.Data;
using PersistentLib;
using System.Reflection;

namespace BririLor
{
/// <summary>
/// The table name given here matches PhysicalTableName, so a rename has to change both.
/// </summary>
[Serializable()]
[Table("ProofOfPlay")]
public class ProofOfPlay:PersistentTable,IProofOfPlay
{




/// <summary>
/// Backing fields are protected so that InternalCopy and subclasses can assign them without raising
/// notifications.
/// </summary>
protected System.Nullable<Guid> _p_storeid;

protected System.Nullable<Guid> _p_deviceid;

protected System.Nullable<DateTime> _p_date;

protected System.Nullable<TimeSpan> _p_time;

protected string _p_name;

protected System.Nullable<Guid> _p_companyid;

protected System.Nullable<int> _p_count;

[Column("StoreID", typeof(System.Nullable<Guid>), false)]
[Parameter("@StoreID", System.Data.SqlDbType.UniqueIdentifier, "StoreID")]
public virtual System.Nullable<Guid> _StoreID
{
get{ return this._p_storeid; }
// SendPropertyChanging gets the incoming value before the field changes, so a handler still reads
// the old value through the getter; SendPropertyChanged fires only after the assignment.
set {
SendPropertyChanging("_StoreID", value);
this._p_storeid = value;
SendPropertyChanged("_StoreID");
}
}

[Column("DeviceID", typeof(System.Nullable<Guid>), false)]
[Parameter("@DeviceID", System.Data.SqlDbType.UniqueIdentifier, "DeviceID")]
public virtual System.Nullable<Guid> _DeviceID
{
get{ return this._p_deviceid; }
set {
SendPropertyChanging("_DeviceID", value);
this._p_deviceid = value;
SendPropertyChanged("_DeviceID");
}
}

[Column("Date", typeof(System.Nullable<DateTime>), false)]
[Parameter("@Date", System.Data.SqlDbType.DateTime, "Date")]
public virtual System.Nullable<DateTime> _Date
{
get{ return this._p_date; }
set {
SendPropertyChanging("_Date", value);
this._p_date = value;
SendPropertyChanged("_Date");
}
}

[Column("Time", typeof(System.Nullable<TimeSpan>), false)]
[Parameter("@Time", System.Data.SqlDbType.Time, "Time")]
public virtual System.Nullable<TimeSpan> _Time
{
get{ return this._p_time; }
set {
SendPropertyChanging("_Time", value);
this._p_time = value;
SendPropertyChanged("_Time");
}
}

/// <summary>
/// The only string column; its length of 100 appears in both the column and the parameter
/// attribute, so keep the two in step.
/// </summary>
[Column("Name", typeof(string), 100)]
[Parameter("@Name", System.Data.SqlDbType.NVarChar, 100, "Name")]
public virtual string _Name
{
get{ return this._p_name; }
set {
SendPropertyChanging("_Name", value);
this._p_name = value;
SendPropertyChanged("_Name");
}
}

[Column("CompanyID", typeof(System.Nullable<Guid>), false)]
[Parameter("@CompanyID", System.Data.SqlDbType.UniqueIdentifier, "CompanyID")]
public virtual System.Nullable<Guid> _CompanyID
{
get{ return this._p_companyid; }
set {
SendPropertyChanging("_CompanyID", value);
this._p_companyid = value;
SendPropertyChanged("_CompanyID");
}
}

[Column("Count", typeof(System.Nullable<int>), false)]
[Parameter("@Count", System.Data.SqlDbType.Int, "Count")]
public virtual System.Nullable<int> _Count
{
get{ return this._p_count; }
set {
SendPropertyChanging("_Count", value);
this._p_count = value;
SendPropertyChanged("_Count");
}
}

public override System.String PhysicalTableName
{
get{return "ProofOfPlay";}

}

public override string InsertCommandText
{
get{return ProofOfPlay.DefaultInsertQuery;}
}

/// <summary>
/// This is only the SET list and holds no WHERE clause.
/// </summary>
public override string UpdateCommandSetText
{
get{return ProofOfPlay.DefaultUpdateSetQuery;}
}

/// <summary>
/// Placeholder names here must match the keys added in BuildDataParams and filled in
/// UpdateDataParameters, so a new column has to be added in all three places.
/// </summary>
protected static string DefaultInsertQuery = "Insert into ProofOfPlay ( StoreID, DeviceID, Date, Time, Name, CompanyID, Count) Values ( @StoreID, @DeviceID, @Date, @Time, @Name, @CompanyID, @Count )";

protected static string DefaultUpdateSetQuery = "StoreID = @StoreID, DeviceID = @DeviceID, Date = @Date, Time = @Time, Name = @Name, CompanyID = @CompanyID, Count = @Count";

public enum Fields
{
_StoreID, _DeviceID, _Date, _Time, _Name, _CompanyID, _Count
}

/// <summary>
/// Copies raw fields, so unlike Copy it raises no change notifications; a null source leaves this
/// object unchanged.
/// </summary>
protected virtual void InternalCopy(ProofOfPlay existingobject)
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
/// Assigns through the properties, so each of the seven columns raises its changing and changed
/// notifications even when the value is the same; a null source does nothing.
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
/// Nullable comparisons use lifted operators: two nulls count as equal, but null against a value
/// differs, so _Count null against 0 returns false. _Name is compared by string value, and the
/// method returns at the first column that differs.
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


public override void ParseRow(DataRow row)
{
// Each cast unboxes into the exact Nullable type, so a row value stored as a different type, such
// as a long read as Nullable<int>, throws InvalidCastException.
this._StoreID = (System.Nullable<Guid>)GetRowValue(row, "StoreID");
this._DeviceID = (System.Nullable<Guid>)GetRowValue(row, "DeviceID");
this._Date = (System.Nullable<System.DateTime>)GetRowValue(row, "Date");
this._Time = (System.Nullable<System.TimeSpan>)GetRowValue(row, "Time");
this._Name = (string)GetRowValue(row, "Name");
this._CompanyID = (System.Nullable<Guid>)GetRowValue(row, "CompanyID");
this._Count = (System.Nullable<int>)GetRowValue(row, "Count");
}

/// <summary>
/// Unlike ParseRow, this writes to the item passed in rather than to this, and it looks fields up
/// by upper-case names; item must be a ProofOfPlay or the cast throws.
/// </summary>
public override void ReadReader(PersistentObject item, ReaderWrapper reader)
{
((ProofOfPlay)item)._StoreID = (System.Nullable<Guid>)reader.GetField("STOREID");
((ProofOfPlay)item)._DeviceID = (System.Nullable<Guid>)reader.GetField("DEVICEID");
((ProofOfPlay)item)._Date = (System.Nullable<System.DateTime>)reader.GetField("DATE");
((ProofOfPlay)item)._Time = (System.Nullable<System.TimeSpan>)reader.GetField("TIME");
((ProofOfPlay)item)._Name = (string)reader.GetField("NAME");
((ProofOfPlay)item)._CompanyID = (System.Nullable<Guid>)reader.GetField("COMPANYID");
((ProofOfPlay)item)._Count = (System.Nullable<int>)reader.GetField("COUNT");
}

public override DataRow ToRow(DataRow row)
{
// BeforeToRow and AfterToRow run around the column writes, so the hooks see the row before and
// after all seven values are set; the same row is returned.
this.BeforeToRow(row);
SetRowValue(row, "StoreID", this._StoreID);
SetRowValue(row, "DeviceID", this._DeviceID);
SetRowValue(row, "Date", this._Date);
SetRowValue(row, "Time", this._Time);
SetRowValue(row, "Name", this._Name);
SetRowValue(row, "CompanyID", this._CompanyID);
SetRowValue(row, "Count", this._Count);
this.AfterToRow(row);
return row;
}

public override void BuildDataParams()
{
// A new dictionary replaces any earlier one on each call, so calling this again discards earlier
// parameters and their values.
base.DataParams  = new SqlParamDictionary();
System.Data.IDbDataParameter pstoreid = this.SqlFactory.CreateParam("@StoreID", System.Data.SqlDbType.UniqueIdentifier);
pstoreid.SourceColumn = "StoreID";
this.DataParams.Add("@StoreID", pstoreid);
System.Data.IDbDataParameter pdeviceid = this.SqlFactory.CreateParam("@DeviceID", System.Data.SqlDbType.UniqueIdentifier);
pdeviceid.SourceColumn = "DeviceID";
this.DataParams.Add("@DeviceID", pdeviceid);
System.Data.IDbDataParameter pdate = this.SqlFactory.CreateParam("@Date", System.Data.SqlDbType.DateTime);
pdate.SourceColumn = "Date";
this.DataParams.Add("@Date", pdate);
System.Data.IDbDataParameter ptime = this.SqlFactory.CreateParam("@Time", System.Data.SqlDbType.Time);
ptime.SourceColumn = "Time";
this.DataParams.Add("@Time", ptime);
System.Data.IDbDataParameter pname = this.SqlFactory.CreateParam("@Name", System.Data.SqlDbType.NVarChar);
pname.SourceColumn = "Name";
this.DataParams.Add("@Name", pname);
System.Data.IDbDataParameter pcompanyid = this.SqlFactory.CreateParam("@CompanyID", System.Data.SqlDbType.UniqueIdentifier);
pcompanyid.SourceColumn = "CompanyID";
this.DataParams.Add("@CompanyID", pcompanyid);
System.Data.IDbDataParameter pcount = this.SqlFactory.CreateParam("@Count", System.Data.SqlDbType.Int);
pcount.SourceColumn = "Count";
this.DataParams.Add("@Count", pcount);
}

public override void UpdateDataParameters(SqlParamDictionary paramlist)
{
// Uses the same keys that BuildDataParams registers and takes the property values current at the
// time of the call.
SetParameterValue(paramlist, "@StoreID", this._StoreID);
SetParameterValue(paramlist, "@DeviceID", this._DeviceID);
SetParameterValue(paramlist, "@Date", this._Date);
SetParameterValue(paramlist, "@Time", this._Time);
SetParameterValue(paramlist, "@Name", this._Name);
SetParameterValue(paramlist, "@CompanyID", this._CompanyID);
SetParameterValue(paramlist, "@Count", this._Count);
}

private XmlSerializer GetXmlSerializer()
{
XmlSerializer serializer = new XmlSerializer(typeof(ProofOfPlay));
return serializer;
}

public virtual void Copy(ProofOfPlay existingobject)
{
this.InitializeObject(existingobject);
Copy((IProofOfPlay)existingobject);
}

/// <summary>
/// Copy(this) resolves to the Copy(ProofOfPlay) overload because this is statically a ProofOfPlay,
/// so InitializeObject runs before the columns are copied.
/// </summary>
public virtual ProofOfPlay Copy()
{
ProofOfPlay newobject = new ProofOfPlay();
newobject.Copy(this);
return newobject;
}

/// <summary>
/// Lets a caller get a clone typed as a subclass: T's parameterless constructor builds it, then the
/// virtual Copy(ProofOfPlay) fills it.
/// </summary>
public virtual T Copy<T>() where T: ProofOfPlay, new()
{
T newobject = new T();
newobject.Copy(this);
return newobject;
}

/// <summary>
/// A null argument reaches Copy and changes nothing; an object that does not implement IProofOfPlay
/// throws InvalidCastException.
/// </summary>
public override void CopyDataFrom(PersistentObject existing)
{
this.Copy((IProofOfPlay)existing);
}

public override PersistentObject GetCopy()
{
ProofOfPlay newobject = new ProofOfPlay();
newobject.InitializeObject(this);
newobject.Copy(this);
return newobject;
}

/// <summary>
/// Follows the same cast rules as CopyDataFrom: null yields false and a type that does not
/// implement IProofOfPlay throws.
/// </summary>
public override bool IsEqual(PersistentObject copy)
{
	return this.IsEqual((IProofOfPlay)copy);
}

}
}

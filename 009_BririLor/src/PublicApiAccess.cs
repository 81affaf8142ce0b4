/*
 * Maps a row of the PublicApiAccess table to an object with a company id and two string columns
 * whose length is given as int.MaxValue. It follows the same pattern as the other persistent
 * tables: notifying properties, loading from a DataRow or a reader, and parameter building and
 * filling keyed by the placeholder names in the insert and update text. The Copy, CopyDataFrom,
 * GetCopy and IsEqual overrides let the persistence base clone and compare instances as
 * PersistentObject, each routing to the IPublicApiAccess-typed members.
 */
using System;
using System.Xml.Serialization;
using System.Data;
using PersistentLib;
using System.Reflection;

namespace BririLor
{
[Serializable()]
[Table("PublicApiAccess")]
public class PublicApiAccess:PersistentTable,IPublicApiAccess
{




protected System.Nullable<Guid> _p_companyid;

protected string _p_publickey;

protected string _p_privatekey;

/// <summary>
/// The change-notification calls come before and after the assignment, so handlers see the old
/// value first and the new one afterward.
/// </summary>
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

[Column("PublicKey", typeof(string), int.MaxValue)]
[Parameter("@PublicKey", System.Data.SqlDbType.NVarChar, int.MaxValue, "PublicKey")]
public virtual string _PublicKey
{
get{ return this._p_publickey; }
set {
SendPropertyChanging("_PublicKey", value);
this._p_publickey = value;
SendPropertyChanged("_PublicKey");
}
}

[Column("PrivateKey", typeof(string), int.MaxValue)]
[Parameter("@PrivateKey", System.Data.SqlDbType.NVarChar, int.MaxValue, "PrivateKey")]
public virtual string _PrivateKey
{
get{ return this._p_privatekey; }
set {
SendPropertyChanging("_PrivateKey", value);
this._p_privatekey = value;
SendPropertyChanged("_PrivateKey");
}
}

public override System.String PhysicalTableName
{
get{return "PublicApiAccess";}

}

public override string InsertCommandText
{
get{return PublicApiAccess.DefaultInsertQuery;}
}

public override string UpdateCommandSetText
{
get{return PublicApiAccess.DefaultUpdateSetQuery;}
}

/// <summary>
/// Placeholder names must match the keys in BuildDataParams and UpdateDataParameters; a new column
/// has to be added in all three places.
/// </summary>
protected static string DefaultInsertQuery = "Insert into PublicApiAccess ( CompanyID, PublicKey, PrivateKey) Values ( @CompanyID, @PublicKey, @PrivateKey )";

protected static string DefaultUpdateSetQuery = "CompanyID = @CompanyID, PublicKey = @PublicKey, PrivateKey = @PrivateKey";

public enum Fields
{
_CompanyID, _PublicKey, _PrivateKey
}

/// <summary>
/// Copies raw fields without notifications; a null source leaves this object unchanged.
/// </summary>
protected virtual void InternalCopy(PublicApiAccess existingobject)
{
if (existingobject == null)
return;
this._p_companyid = existingobject._p_companyid;
this._p_publickey = existingobject._p_publickey;
this._p_privatekey = existingobject._p_privatekey;
}

/// <summary>
/// Goes through the setters, so each of the three columns raises notifications; a null source does
/// nothing.
/// </summary>
public virtual void Copy(IPublicApiAccess existingobject)
{
if (existingobject == null)
return;
this._CompanyID = existingobject._CompanyID;
this._PublicKey = existingobject._PublicKey;
this._PrivateKey = existingobject._PrivateKey;
}

/// <summary>
/// The strings compare by value, so a null key against any non-null key is unequal, as is a null
/// company id against a set one.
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


public override void ParseRow(DataRow row)
{
this._CompanyID = (System.Nullable<Guid>)GetRowValue(row, "CompanyID");
this._PublicKey = (string)GetRowValue(row, "PublicKey");
this._PrivateKey = (string)GetRowValue(row, "PrivateKey");
}

/// <summary>
/// Writes to the passed item rather than to this, using upper-case field names; an item that is not
/// a PublicApiAccess makes the cast throw.
/// </summary>
public override void ReadReader(PersistentObject item, ReaderWrapper reader)
{
((PublicApiAccess)item)._CompanyID = (System.Nullable<Guid>)reader.GetField("COMPANYID");
((PublicApiAccess)item)._PublicKey = (string)reader.GetField("PUBLICKEY");
((PublicApiAccess)item)._PrivateKey = (string)reader.GetField("PRIVATEKEY");
}

public override DataRow ToRow(DataRow row)
{
// The hooks run around the three column writes; the same row is returned.
this.BeforeToRow(row);
SetRowValue(row, "CompanyID", this._CompanyID);
SetRowValue(row, "PublicKey", this._PublicKey);
SetRowValue(row, "PrivateKey", this._PrivateKey);
this.AfterToRow(row);
return row;
}

public override void BuildDataParams()
{
// Each call replaces the parameter dictionary, discarding earlier parameters and their values.
base.DataParams  = new SqlParamDictionary();
System.Data.IDbDataParameter pcompanyid = this.SqlFactory.CreateParam("@CompanyID", System.Data.SqlDbType.UniqueIdentifier);
pcompanyid.SourceColumn = "CompanyID";
this.DataParams.Add("@CompanyID", pcompanyid);
System.Data.IDbDataParameter ppublickey = this.SqlFactory.CreateParam("@PublicKey", System.Data.SqlDbType.NVarChar);
ppublickey.SourceColumn = "PublicKey";
this.DataParams.Add("@PublicKey", ppublickey);
System.Data.IDbDataParameter pprivatekey = this.SqlFactory.CreateParam("@PrivateKey", System.Data.SqlDbType.NVarChar);
pprivatekey.SourceColumn = "PrivateKey";
this.DataParams.Add("@PrivateKey", pprivatekey);
}

public override void UpdateDataParameters(SqlParamDictionary paramlist)
{
// Uses the keys registered by BuildDataParams and takes the property values current at the time of
// the call.
SetParameterValue(paramlist, "@CompanyID", this._CompanyID);
SetParameterValue(paramlist, "@PublicKey", this._PublicKey);
SetParameterValue(paramlist, "@PrivateKey", this._PrivateKey);
}

private XmlSerializer GetXmlSerializer()
{
XmlSerializer serializer = new XmlSerializer(typeof(PublicApiAccess));
return serializer;
}

/// <summary>
/// InitializeObject is applied from the source before the column values are copied.
/// </summary>
public virtual void Copy(PublicApiAccess existingobject)
{
this.InitializeObject(existingobject);
Copy((IPublicApiAccess)existingobject);
}

/// <summary>
/// Copy(this) binds to Copy(PublicApiAccess), so the clone also gets InitializeObject.
/// </summary>
public virtual PublicApiAccess Copy()
{
PublicApiAccess newobject = new PublicApiAccess();
newobject.Copy(this);
return newobject;
}

public virtual T Copy<T>() where T: PublicApiAccess, new()
{
T newobject = new T();
newobject.Copy(this);
return newobject;
}

/// <summary>
/// A null argument changes nothing; an object that does not implement IPublicApiAccess throws
/// InvalidCastException.
/// </summary>
public override void CopyDataFrom(PersistentObject existing)
{
this.Copy((IPublicApiAccess)existing);
}

public override PersistentObject GetCopy()
{
PublicApiAccess newobject = new PublicApiAccess();
newobject.InitializeObject(this);
newobject.Copy(this);
return newobject;
}

/// <summary>
/// Null yields false; a type that does not implement IPublicApiAccess throws.
/// </summary>
public override bool IsEqual(PersistentObject copy)
{
	return this.IsEqual((IPublicApiAccess)copy);
}

}
}

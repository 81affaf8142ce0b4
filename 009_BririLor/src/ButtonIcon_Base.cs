/*
 * Holds the same five button icon values as ButtonIcon on a BaseTable base, with change-notifying
 * setters and the same copy and compare helpers, but with no table, column or SQL mapping. Values
 * enter either through the setters, which notify, or through InternalCopy, which does not.
 */
using System;
using PersistentLib;
namespace BririLor { public class ButtonIcon_Base : BaseTable, IButtonIcon {
public virtual System.Nullable<System.Guid> _ID
{
get { return _p_id;}
set
{
SendPropertyChanging("_ID", value);
_p_id = value;
SendPropertyChanged("_ID");
}
}
protected System.Nullable<System.Guid> _p_id;
public virtual System.Nullable<System.Guid> _CountryID
{
get { return _p_countryid;}
set
{
SendPropertyChanging("_CountryID", value);
_p_countryid = value;
SendPropertyChanged("_CountryID");
}
}
protected System.Nullable<System.Guid> _p_countryid;
public virtual string _Name
{
get { return _p_name;}
set
{
SendPropertyChanging("_Name", value);
_p_name = value;
SendPropertyChanged("_Name");
}
}
protected string _p_name;
public virtual string _Path
{
get { return _p_path;}
set
{
SendPropertyChanging("_Path", value);
_p_path = value;
SendPropertyChanged("_Path");
}
}
protected string _p_path;
public virtual string _Hash
{
get { return _p_hash;}
set
{
SendPropertyChanging("_Hash", value);
_p_hash = value;
SendPropertyChanged("_Hash");
}
}
protected string _p_hash;
public enum Fields
{
_ID, 
_CountryID, 
_Name, 
_Path, 
_Hash
};
/// <summary>
/// Writes the backing fields straight from another instance, so no SendPropertyChanging or
/// SendPropertyChanged calls happen; a null source is ignored.
/// </summary>
protected virtual void InternalCopy(ButtonIcon_Base existingobject)
{
if (existingobject == null)
 return;
_p_id = existingobject._p_id;
_p_countryid = existingobject._p_countryid;
_p_name = existingobject._p_name;
_p_path = existingobject._p_path;
_p_hash = existingobject._p_hash;
}
/// <summary>
/// Each assignment goes through a setter and so sends notifications, whether or not the value
/// differs.
/// </summary>
public virtual void Copy(IButtonIcon existingobject)
{
if (existingobject == null)
 return;
_ID = existingobject._ID;
_CountryID = existingobject._CountryID;
_Name = existingobject._Name;
_Path = existingobject._Path;
_Hash = existingobject._Hash;
}
/// <summary>
/// Returns true only when all five values match; strings compare by text, and a null Guid? equals
/// only another null.
/// </summary>
public virtual bool IsEqual(IButtonIcon existingobject)
{
if (existingobject == null)
 return false;
if (_ID != existingobject._ID)
    return false;
if (_CountryID != existingobject._CountryID)
    return false;
if (_Name != existingobject._Name)
    return false;
if (_Path != existingobject._Path)
    return false;
if (_Hash != existingobject._Hash)
    return false;
return true;
}
}}

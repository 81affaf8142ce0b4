/*
 * Maps rows of the EslTemplate table to EslTemplate_Ex objects and writes changes back by the ID
 * key. The static finders build a throwaway instance that carries only the SQL factory and, for
 * Find, the key. They hand a query, a parameter builder and ReadReader_ALL to the inherited select
 * helpers. Update and Delete pass the shared pk where-clause to the base class and raise the
 * before and after events around that call.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Xml.Serialization;
using PersistentLib;

namespace BririLor
{
[Serializable]
public  class EslTemplate_Ex : EslTemplate
   {

/// <summary>
/// Returns the primary key _ID boxed as object; it is the same column that pk filters on.
/// </summary>
public override object RowID {
get { return _ID; }
}
/// <summary>
/// Each event is raised without arguments and only when a handler is attached: On_Updating and
/// On_Deleting before the base call, On_Updated and On_Deleted after it.
/// </summary>
public event PersistentLib.UpdateNotification On_Updating;
public event PersistentLib.UpdateNotification On_Updated;
public event PersistentLib.UpdateNotification On_Deleting;
public event PersistentLib.UpdateNotification On_Deleted;
public virtual void UpdateParams_(SqlParamDictionary paramlist)
{
}
/// <summary>
/// BuildParams_ supplies an empty list because SelectAll has no placeholders, so every row of the
/// table comes back.
/// </summary>
public  static List<EslTemplate_Ex> FindAll(PersistentLib.ISqlFactory sf)
{
EslTemplate_Ex dummy = new EslTemplate_Ex();
dummy.SqlFactory = sf;
 List<EslTemplate_Ex> ret= dummy.SelectList<EslTemplate_Ex>(SelectAll, dummy.BuildParams_, ReadReader_ALL);
return ret;
}
private static string SelectAll="Select EslTemplate.ID, EslTemplate.CompanyID, EslTemplate.Name, EslTemplate.Width, EslTemplate.Height, EslTemplate.Type, EslTemplate.Data, EslTemplate.StationCode, EslTemplate.FileName from EslTemplate ";
private static void ParseRow_ALL(PersistentLib.PersistentObject item, DataRow row)
{
((EslTemplate_Ex) item)._ID = (Guid?) GetRowValue(row, 0);
((EslTemplate_Ex) item)._CompanyID = (Guid?) GetRowValue(row, 1);
((EslTemplate_Ex) item)._Name = (string) GetRowValue(row, 2);
((EslTemplate_Ex) item)._Width = (int?) GetRowValue(row, 3);
((EslTemplate_Ex) item)._Height = (int?) GetRowValue(row, 4);
((EslTemplate_Ex) item)._Type = (string) GetRowValue(row, 5);
((EslTemplate_Ex) item)._Data = (string) GetRowValue(row, 6);
((EslTemplate_Ex) item)._StationCode = (string) GetRowValue(row, 7);
((EslTemplate_Ex) item)._FileName = (string) GetRowValue(row, 8);
}

/// <summary>
/// Copies columns by position, so indices 0 to 8 must follow the order of the select lists. Each
/// cast unboxes, so a column's database type must match its field type exactly or the cast throws
/// InvalidCastException.
/// </summary>
private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
{
((EslTemplate_Ex) item)._ID = (Guid?) reader.GetField(0);
((EslTemplate_Ex) item)._CompanyID = (Guid?) reader.GetField(1);
((EslTemplate_Ex) item)._Name = (string) reader.GetField(2);
((EslTemplate_Ex) item)._Width = (int?) reader.GetField(3);
((EslTemplate_Ex) item)._Height = (int?) reader.GetField(4);
((EslTemplate_Ex) item)._Type = (string) reader.GetField(5);
((EslTemplate_Ex) item)._Data = (string) reader.GetField(6);
((EslTemplate_Ex) item)._StationCode = (string) reader.GetField(7);
((EslTemplate_Ex) item)._FileName = (string) reader.GetField(8);
}

public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
{
PersistentObject.SetParameterValue(paramlist, "@ID", _ID); 
}
private static string SelectBy_ID="Select EslTemplate.ID, EslTemplate.CompanyID, EslTemplate.Name, EslTemplate.Width, EslTemplate.Height, EslTemplate.Type, EslTemplate.Data, EslTemplate.StationCode, EslTemplate.FileName from EslTemplate where ID = @ID ";
private static string pk = "ID = @ID ";
public  static EslTemplate_Ex Find(PersistentLib.ISqlFactory sf, Guid id)
{
EslTemplate_Ex dummy = new EslTemplate_Ex();
dummy.SqlFactory = sf;
dummy._ID =id;
 EslTemplate_Ex ret = dummy.SelectSingleRow<EslTemplate_Ex>(SelectBy_ID, dummy.BuildParams__ID, ReadReader_ALL);
return ret;
}

public virtual List<IDbDataParameter> BuildParams_()
{
List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
return paramlist;
}
public virtual List<IDbDataParameter> BuildParams__ID()
{
List<IDbDataParameter> paramlist=new List<IDbDataParameter>();
IDbDataParameter param=null;
param = this.SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier); PersistentObject.SetParameterValue(param, this._ID); paramlist.Add(param);

return paramlist;
}        
    
/// <summary>
/// If base.Update throws, the exception propagates and On_Updated is not raised; otherwise the base
/// result is returned unchanged.
/// </summary>
public override int Update()
{

if (On_Updating != null) 
	this.On_Updating(); 

int ret= base.Update(null, pk); 

if (On_Updated != null) 
	this.On_Updated(); 

return ret; }
/// <summary>
/// Same ordering as Update: On_Deleting, then the delete filtered by pk, then On_Deleted.
/// </summary>
public override int Delete()
{

if (On_Deleting != null) 
	this.On_Deleting(); 

int ret=base.Delete( pk );

if (On_Deleted != null) 
	this.On_Deleted();

return ret; 
}

 }//end of class

}

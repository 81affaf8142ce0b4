/*
 * Maps rows of the InvoiceCompany table to InvoiceCompany_Ex objects, with one row per company
 * keyed by CompanyID. FindAll and Find create a throwaway instance to carry the SQL factory and
 * the key. They pass a query, a parameter builder and ReadReader_ALL to the inherited SelectList
 * or SelectSingleRow. Update and Delete reuse the pk where-clause, whose @CompanyID placeholder
 * matches the parameter name built in BuildParams__CompanyID and UpdateParams__CompanyID. Each of
 * these calls is wrapped by the before and after notification events.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Xml.Serialization;
using PersistentLib;

namespace BririLor
{
[Serializable]
public  class InvoiceCompany_Ex : InvoiceCompany
   {

/// <summary>
/// The row identity is _CompanyID, because the table uses the company id as its key rather than a
/// separate ID column.
/// </summary>
public override object RowID {
get { return _CompanyID; }
}
public event PersistentLib.UpdateNotification On_Updating;
public event PersistentLib.UpdateNotification On_Updated;
public event PersistentLib.UpdateNotification On_Deleting;
public event PersistentLib.UpdateNotification On_Deleted;
public virtual void UpdateParams_(SqlParamDictionary paramlist)
{
}
/// <summary>
/// The dummy only carries the factory; BuildParams_ returns an empty list since SelectAll has no
/// placeholders.
/// </summary>
public  static List<InvoiceCompany_Ex> FindAll(PersistentLib.ISqlFactory sf)
{
InvoiceCompany_Ex dummy = new InvoiceCompany_Ex();
dummy.SqlFactory = sf;
 List<InvoiceCompany_Ex> ret= dummy.SelectList<InvoiceCompany_Ex>(SelectAll, dummy.BuildParams_, ReadReader_ALL);
return ret;
}
private static string SelectAll="Select InvoiceCompany.CompanyID, InvoiceCompany.InvoicePeriod, InvoiceCompany.InvoicePeriodType, InvoiceCompany.CcPriceValue, InvoiceCompany.CcPricePeriod, InvoiceCompany.PmPriceValue, InvoiceCompany.PmPricePeriod, InvoiceCompany.Tax, InvoiceCompany.PaymentTerms from InvoiceCompany ";
private static void ParseRow_ALL(PersistentLib.PersistentObject item, DataRow row)
{
((InvoiceCompany_Ex) item)._CompanyID = (Guid?) GetRowValue(row, 0);
((InvoiceCompany_Ex) item)._InvoicePeriod = (int?) GetRowValue(row, 1);
((InvoiceCompany_Ex) item)._InvoicePeriodType = (byte?) GetRowValue(row, 2);
((InvoiceCompany_Ex) item)._CcPriceValue = (decimal?) GetRowValue(row, 3);
((InvoiceCompany_Ex) item)._CcPricePeriod = (byte?) GetRowValue(row, 4);
((InvoiceCompany_Ex) item)._PmPriceValue = (decimal?) GetRowValue(row, 5);
((InvoiceCompany_Ex) item)._PmPricePeriod = (byte?) GetRowValue(row, 6);
((InvoiceCompany_Ex) item)._Tax = (int?) GetRowValue(row, 7);
((InvoiceCompany_Ex) item)._PaymentTerms = (int?) GetRowValue(row, 8);
}

/// <summary>
/// Reads by position in SelectAll order. The byte? casts at indices 2, 4 and 6 unbox, so those
/// columns must arrive as tinyint (byte). Likewise, 3 and 5 must arrive as decimal, or the cast
/// throws InvalidCastException.
/// </summary>
private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
{
((InvoiceCompany_Ex) item)._CompanyID = (Guid?) reader.GetField(0);
((InvoiceCompany_Ex) item)._InvoicePeriod = (int?) reader.GetField(1);
((InvoiceCompany_Ex) item)._InvoicePeriodType = (byte?) reader.GetField(2);
((InvoiceCompany_Ex) item)._CcPriceValue = (decimal?) reader.GetField(3);
((InvoiceCompany_Ex) item)._CcPricePeriod = (byte?) reader.GetField(4);
((InvoiceCompany_Ex) item)._PmPriceValue = (decimal?) reader.GetField(5);
((InvoiceCompany_Ex) item)._PmPricePeriod = (byte?) reader.GetField(6);
((InvoiceCompany_Ex) item)._Tax = (int?) reader.GetField(7);
((InvoiceCompany_Ex) item)._PaymentTerms = (int?) reader.GetField(8);
}

public virtual void UpdateParams__CompanyID(SqlParamDictionary paramlist)
{
PersistentObject.SetParameterValue(paramlist, "@CompanyID", _CompanyID); 
}
private static string SelectBy_CompanyID="Select InvoiceCompany.CompanyID, InvoiceCompany.InvoicePeriod, InvoiceCompany.InvoicePeriodType, InvoiceCompany.CcPriceValue, InvoiceCompany.CcPricePeriod, InvoiceCompany.PmPriceValue, InvoiceCompany.PmPricePeriod, InvoiceCompany.Tax, InvoiceCompany.PaymentTerms from InvoiceCompany where CompanyID = @CompanyID ";
private static string pk = "CompanyID = @CompanyID ";
public  static InvoiceCompany_Ex Find(PersistentLib.ISqlFactory sf, Guid companyid)
{
InvoiceCompany_Ex dummy = new InvoiceCompany_Ex();
dummy.SqlFactory = sf;
dummy._CompanyID =companyid;
 InvoiceCompany_Ex ret = dummy.SelectSingleRow<InvoiceCompany_Ex>(SelectBy_CompanyID, dummy.BuildParams__CompanyID, ReadReader_ALL);
return ret;
}

public virtual List<IDbDataParameter> BuildParams_()
{
List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
return paramlist;
}
/// <summary>
/// Builds a new list on each call, holding one UniqueIdentifier parameter set from this._CompanyID
/// at the moment of the call.
/// </summary>
public virtual List<IDbDataParameter> BuildParams__CompanyID()
{
List<IDbDataParameter> paramlist=new List<IDbDataParameter>();
IDbDataParameter param=null;
param = this.SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier); PersistentObject.SetParameterValue(param, this._CompanyID); paramlist.Add(param);

return paramlist;
}        
    
/// <summary>
/// On_Updating fires before the base update and On_Updated after it; if the base call throws,
/// On_Updated is skipped.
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
/// The delete is keyed by pk, so it removes the row of this object's _CompanyID, between
/// On_Deleting and On_Deleted.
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

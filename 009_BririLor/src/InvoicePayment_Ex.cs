/*
 * Maps rows of the InvoicePayment table to InvoicePayment_Ex objects, with finders for all rows,
 * one row by ID, and the payments of one invoice. FindNextPaymentNo runs a separate query whose
 * single NextPaymentNo column lands in the extra _NextPaymentNo property. That column is handled
 * in ReadReader, ParseRow, BuildDataParams and UpdateDataParameters, each of which calls the base
 * version first and then adds NextPaymentNo. Update and Delete use the pk where-clause between the
 * notification events. _PrintingPayment and _MyPaymentMethod are display properties left out of
 * XML serialization.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Xml.Serialization;
using PersistentLib;

namespace BririLor
{
[Serializable]
public  class InvoicePayment_Ex : InvoicePayment
   {
         protected string _p_nextpaymentno;
/// <summary>
/// The setter raises SendPropertyChanging with the new value before storing it and
/// SendPropertyChanged after.
/// </summary>
public virtual string _NextPaymentNo
{ get { return _p_nextpaymentno; }
set { SendPropertyChanging("_NextPaymentNo", value);  _p_nextpaymentno = value; SendPropertyChanged("_NextPaymentNo"); }
}


/// <summary>
/// The row identity is the primary key _ID, the same column pk filters on.
/// </summary>
public override object RowID {
get { return _ID; }
}
public event PersistentLib.UpdateNotification On_Updating;
public event PersistentLib.UpdateNotification On_Updated;
public event PersistentLib.UpdateNotification On_Deleting;
public event PersistentLib.UpdateNotification On_Deleted;
public virtual void UpdateParams_(SqlParamDictionary paramlist)
{
}
/// <summary>
/// BuildParams_ yields no parameters, matching SelectAll, which has no placeholders.
/// </summary>
public  static List<InvoicePayment_Ex> FindAll(PersistentLib.ISqlFactory sf)
{
InvoicePayment_Ex dummy = new InvoicePayment_Ex();
dummy.SqlFactory = sf;
 List<InvoicePayment_Ex> ret= dummy.SelectList<InvoicePayment_Ex>(SelectAll, dummy.BuildParams_, ReadReader_ALL);
return ret;
}
private static string SelectAll="Select InvoicePayment.ID, InvoicePayment.InvoiceID, InvoicePayment.Timestamp, InvoicePayment.Amount, InvoicePayment.No, InvoicePayment.Method from InvoicePayment ";
private static void ParseRow_ALL(PersistentLib.PersistentObject item, DataRow row)
{
((InvoicePayment_Ex) item)._ID = (Guid?) GetRowValue(row, 0);
((InvoicePayment_Ex) item)._InvoiceID = (Guid?) GetRowValue(row, 1);
((InvoicePayment_Ex) item)._Timestamp = (DateTime?) GetRowValue(row, 2);
((InvoicePayment_Ex) item)._Amount = (decimal?) GetRowValue(row, 3);
((InvoicePayment_Ex) item)._No = (string) GetRowValue(row, 4);
((InvoicePayment_Ex) item)._Method = (byte?) GetRowValue(row, 5);
}

/// <summary>
/// Positional reads in SelectAll order: 2 must arrive as DateTime, 3 as decimal and 5 as tinyint
/// (byte), since each cast unboxes.
/// </summary>
private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
{
((InvoicePayment_Ex) item)._ID = (Guid?) reader.GetField(0);
((InvoicePayment_Ex) item)._InvoiceID = (Guid?) reader.GetField(1);
((InvoicePayment_Ex) item)._Timestamp = (DateTime?) reader.GetField(2);
((InvoicePayment_Ex) item)._Amount = (decimal?) reader.GetField(3);
((InvoicePayment_Ex) item)._No = (string) reader.GetField(4);
((InvoicePayment_Ex) item)._Method = (byte?) reader.GetField(5);
}

public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
{
PersistentObject.SetParameterValue(paramlist, "@ID", _ID); 
}
private static string SelectBy_ID="Select InvoicePayment.ID, InvoicePayment.InvoiceID, InvoicePayment.Timestamp, InvoicePayment.Amount, InvoicePayment.No, InvoicePayment.Method from InvoicePayment where ID = @ID ";
private static string pk = "ID = @ID ";
public  static InvoicePayment_Ex Find(PersistentLib.ISqlFactory sf, Guid id)
{
InvoicePayment_Ex dummy = new InvoicePayment_Ex();
dummy.SqlFactory = sf;
dummy._ID =id;
 InvoicePayment_Ex ret = dummy.SelectSingleRow<InvoicePayment_Ex>(SelectBy_ID, dummy.BuildParams__ID, ReadReader_ALL);
return ret;
}
/// <summary>
/// The query adds 1 to the largest No and left-pads the result with zeros to eight characters. For
/// example, when the largest No is '00000041' it returns '00000042'. With no rows, MAX is NULL,
/// COALESCE gives 0, and the result is '00000001'. MAX compares No as text, so it finds the highest
/// number only while every stored No is eight-digit zero-padded.
/// </summary>
private static string SelectAll2="SELECT RIGHT('00000000' + (RIGHT('00000000'+ COALESCE(MAX(No), 0) + 1, 8)), 8) AS NextPaymentNo FROM InvoicePayment";
public  static InvoicePayment_Ex FindNextPaymentNo(PersistentLib.ISqlFactory sf)
{
InvoicePayment_Ex dummy = new InvoicePayment_Ex();
dummy.SqlFactory = sf;
 // Uses the instance ReadReader override instead of ReadReader_ALL, so the object's _NextPaymentNo
 // is filled from the query's NextPaymentNo alias.
 InvoicePayment_Ex ret= dummy.SelectSingleRow<InvoicePayment_Ex>(SelectAll2, dummy.BuildParams_, dummy.ReadReader);
return ret;
}

public virtual void UpdateParams__InvoiceID(SqlParamDictionary paramlist)
{
PersistentObject.SetParameterValue(paramlist, "@InvoiceID", _InvoiceID); 
}
/// <summary>
/// With SELECT *, ReadReader_ALL's positional reads rely on the table's column order being ID,
/// InvoiceID, Timestamp, Amount, No, Method.
/// </summary>
private static string SelectBy_InvoiceID="SELECT * FROM InvoicePayment WHERE InvoiceID=@InvoiceID";
public  static List<InvoicePayment_Ex> FindByInvoice(PersistentLib.ISqlFactory sf, Guid invoiceid)
{
InvoicePayment_Ex dummy = new InvoicePayment_Ex();
dummy.SqlFactory = sf;
dummy._InvoiceID =invoiceid;
 List<InvoicePayment_Ex> ret= dummy.SelectList<InvoicePayment_Ex>(SelectBy_InvoiceID, dummy.BuildParams__InvoiceID, ReadReader_ALL);
return ret;
}
public override void BuildDataParams()
{ base.BuildDataParams();
IDbDataParameter param;
// The parameter is bound to the NextPaymentNo source column; its value is set later by
// UpdateDataParameters from _NextPaymentNo.
param = this.SqlFactory.CreateParam("@NextPaymentNo", SqlDbType.NVarChar); param.SourceColumn="NextPaymentNo";DataParams.Add("@NextPaymentNo", param); 
}
public override void UpdateDataParameters(SqlParamDictionary paramlist)
{ base.UpdateDataParameters(paramlist);
PersistentObject.SetParameterValue(paramlist, "@NextPaymentNo", this._NextPaymentNo);
}
public override void ParseRow(DataRow row)
{ base.ParseRow(row);
// Reads by column name, not index, so the NextPaymentNo column may sit anywhere in the row.
this._NextPaymentNo = (string)GetRowValue(row, "NextPaymentNo"); 
}
/// <summary>
/// Casts the passed item rather than using this, so the value lands on the object being filled.
/// </summary>
public override void ReadReader(PersistentObject item, ReaderWrapper reader)
{ base.ReadReader(item, reader); 
((InvoicePayment_Ex) item)._NextPaymentNo = (string)reader.GetField("NEXTPAYMENTNO"); 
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
    
    public virtual List<IDbDataParameter> BuildParams__InvoiceID()
{
List<IDbDataParameter> paramlist=new List<IDbDataParameter>();
IDbDataParameter param=null;
// Builds one UniqueIdentifier parameter from the current _InvoiceID on each call.
param = this.SqlFactory.CreateParam("@InvoiceID", SqlDbType.UniqueIdentifier); PersistentObject.SetParameterValue(param, this._InvoiceID); paramlist.Add(param);

return paramlist;
}        
    
/// <summary>
/// On_Updated runs only if base.Update returns without throwing.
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
/// Deletes the row matched by pk, between On_Deleting and On_Deleted.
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

         private bool _p_PrintingPayment;
/// <summary>
/// The setter raises SendPropertyChanged on every assignment, even when the value is unchanged, and
/// raises no changing notification.
/// </summary>
[XmlIgnore]
public bool _PrintingPayment
{ get { return _p_PrintingPayment; }
set { _p_PrintingPayment = value; SendPropertyChanged("_PrintingPayment"); }
}
        
        
        private string _p_MyPaymentMethod;
[XmlIgnore]
public string _MyPaymentMethod
{ get { 
            // Each read rebuilds the label from _Method and overwrites the backing field: codes 0
            // to 4 map to labels (2 gives "Cash"). Any other code, or a null _Method, yields "". A
            // value assigned through the setter is therefore replaced on the next read.
            if(_Method==0)
                _p_MyPaymentMethod= "Bank Transfer";
            else    if (_Method==(int)1)
                _p_MyPaymentMethod= "Cheque";
            else    if (_Method==(int)2)
                _p_MyPaymentMethod= "Cash";
            else    if (_Method==(int)3)
                _p_MyPaymentMethod= "Credit";
            else    if (_Method==(int)4)
                _p_MyPaymentMethod= "Debit";
            else
                _p_MyPaymentMethod= "";
            
            return _p_MyPaymentMethod; }
set { _p_MyPaymentMethod = value; SendPropertyChanged("_MyPaymentMethod"); }
}


 }//end of class

}

/*
 * Extends Invoice with columns taken from joined tables or computed queries (dealer, company,
 * country, billing period, paid amount, next numbers) and with UI state that XML serialization
 * skips. Each static finder builds a throwaway Invoice_Ex holding the SqlFactory and any filter
 * values, then hands SelectList or SelectSingleRow a SQL text, a parameter builder and a row
 * reader. The parameter builders read those filter fields, so the fields must be set before the
 * select call. Derived properties compute display text, balance and permissions from loaded
 * fields, and two async loaders fill child collections while a busy flag is raised.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Reflection;
using System.Threading.Tasks;

using Newtonsoft.Json;
using System.Xml.Serialization;
using System.Windows.Controls;
using System.Web.UI.WebControls;

namespace BririLor
{
	/// <summary>
	/// Invoice entity plus query-only columns; the extra fields are filled only by the queries that
	/// select them by name and stay null after FindAll or Find.
	/// </summary>
	[System.Serializable]
public class Invoice_Ex: Invoice
{
            #region Private Members

            /// <summary>
            /// Backing fields for the extended columns, each bound to a same-named @-parameter in
            /// BuildDataParams and UpdateDataParameters and to an upper-case column name in
            /// ReadReader.
            /// </summary>
            protected DateTime? _p_fromdatetime ;
            protected DateTime? _p_todatetime ;
            protected string _p_nextinvoiceno ;
            protected string _p_nextcreditnoteno ;
            protected string _p_dealername ;
            protected string _p_dealeremail ;
            protected string _p_dealerphone ;
            protected string _p_dealercountry ;
            protected string _p_companytitle ;
            protected string _p_countryname ;
            protected int? _p_invoiceperiod ;
            protected byte? _p_invoiceperiodtype ;
            protected decimal? _p_paidamount ;

            #endregion

            #region Public Properties

            public virtual DateTime? _FromDateTime{
                get { return _p_fromdatetime; }
                set {	
                
                    // Each setter raises the changing notification with the new value before
                    // storing it and the changed notification after, so listeners see the old
                    // value during the first call.
                    SendPropertyChanging("_FromDateTime",value);
                                            _p_fromdatetime = value;
                    
                    SendPropertyChanged("_FromDateTime");
                }
            }

            public virtual DateTime? _ToDateTime{
                get { return _p_todatetime; }
                set {	
                
                    SendPropertyChanging("_ToDateTime",value);
                                            _p_todatetime = value;
                    
                    SendPropertyChanged("_ToDateTime");
                }
            }

            public virtual string _NextInvoiceNo{
                get { return _p_nextinvoiceno; }
                set {	
                
                    SendPropertyChanging("_NextInvoiceNo",value);
                                            _p_nextinvoiceno = value;
                    
                    SendPropertyChanged("_NextInvoiceNo");
                }
            }

            public virtual string _NextCreditNoteNo{
                get { return _p_nextcreditnoteno; }
                set {	
                
                    SendPropertyChanging("_NextCreditNoteNo",value);
                                            _p_nextcreditnoteno = value;
                    
                    SendPropertyChanged("_NextCreditNoteNo");
                }
            }

            public virtual string _DealerName{
                get { return _p_dealername; }
                set {	
                
                    SendPropertyChanging("_DealerName",value);
                                            _p_dealername = value;
                    
                    SendPropertyChanged("_DealerName");
                }
            }

            public virtual string _DealerEmail{
                get { return _p_dealeremail; }
                set {	
                
                    SendPropertyChanging("_DealerEmail",value);
                                            _p_dealeremail = value;
                    
                    SendPropertyChanged("_DealerEmail");
                }
            }

            public virtual string _DealerPhone{
                get { return _p_dealerphone; }
                set {	
                
                    SendPropertyChanging("_DealerPhone",value);
                                            _p_dealerphone = value;
                    
                    SendPropertyChanged("_DealerPhone");
                }
            }

            public virtual string _DealerCountry{
                get { return _p_dealercountry; }
                set {	
                
                    SendPropertyChanging("_DealerCountry",value);
                                            _p_dealercountry = value;
                    
                    SendPropertyChanged("_DealerCountry");
                }
            }

            public virtual string _CompanyTitle{
                get { return _p_companytitle; }
                set {	
                
                    SendPropertyChanging("_CompanyTitle",value);
                                            _p_companytitle = value;
                    
                    SendPropertyChanged("_CompanyTitle");
                }
            }

            public virtual string _CountryName{
                get { return _p_countryname; }
                set {	
                
                    SendPropertyChanging("_CountryName",value);
                                            _p_countryname = value;
                    
                    SendPropertyChanged("_CountryName");
                }
            }

            public virtual int? _InvoicePeriod{
                get { return _p_invoiceperiod; }
                set {	
                
                    SendPropertyChanging("_InvoicePeriod",value);
                                            _p_invoiceperiod = value;
                    
                    SendPropertyChanged("_InvoicePeriod");
                }
            }

            public virtual byte? _InvoicePeriodType{
                get { return _p_invoiceperiodtype; }
                set {	
                
                    // The byte? value goes to SendPropertyChanging widened to int?, with null kept
                    // as null; only the notification argument is converted, and the field still
                    // stores the byte.
                    SendPropertyChanging("_InvoicePeriodType",value == null ? (int?)null : (int?) value.Value);
                                            _p_invoiceperiodtype = value;
                    
                    SendPropertyChanged("_InvoicePeriodType");
                }
            }

            public virtual decimal? _PaidAmount{
                get { return _p_paidamount; }
                set {	
                
                    SendPropertyChanging("_PaidAmount",value);
                                            _p_paidamount = value;
                    
                    SendPropertyChanged("_PaidAmount");
                }
            }

    		#endregion
    		
		/// <summary>
		/// Row identity used by the persistence layer is the invoice's _ID Guid.
		/// </summary>
		public override object RowID
		{
			get { return  this._ID;  }
		}

            /// <summary>
            /// Raised by the Update and Delete overrides below, one before and one after the base
            /// call; with no subscribers nothing is raised.
            /// </summary>
            public event global::PersistentLib.UpdateNotification On_Updating;
            public event global::PersistentLib.UpdateNotification On_Updated;
            public event global::PersistentLib.UpdateNotification On_Deleting;
            public event global::PersistentLib.UpdateNotification On_Deleted;

            /// <summary>
            /// Contributes no parameters to the list it is given.
            /// </summary>
            public virtual void UpdateParams_ ( PersistentLib.SqlParamDictionary paramlist )
            {
            }

            /// <summary>
            /// Loads every Invoice row using the fixed 16-column SelectAll and the positional
            /// reader, so extended fields such as _PaidAmount stay null on the results.
            /// </summary>
            public static  List<Invoice_Ex> FindAll(PersistentLib.ISqlFactory sf)
		{
			Invoice_Ex item = new Invoice_Ex{SqlFactory = sf};
			
			System.Collections.Generic.List<Invoice_Ex> list =
				item.SelectList<Invoice_Ex>(
					SelectAll,
					item.BuildParams_,
					ReadReader_ALL
				);
			return list;
		}

		/// <summary>
		/// Maps columns by position 0 to 15, matching the SELECT list order of SelectAll and
		/// SelectBy_ID; inserting or reordering a column in those queries shifts every later field.
		/// </summary>
		private static void ParseRow_ALL ( PersistentLib.PersistentObject item, System.Data.DataRow row ) {
	  ((Invoice_Ex)item)._ID=(System.Nullable<System.Guid>)PersistentLib.PersistentObject.GetRowValue(row,0);
	  ((Invoice_Ex)item)._CompanyID=(System.Nullable<System.Guid>)PersistentLib.PersistentObject.GetRowValue(row,1);
	  ((Invoice_Ex)item)._DealerID=(System.Nullable<System.Guid>)PersistentLib.PersistentObject.GetRowValue(row,2);
	  ((Invoice_Ex)item)._ForDealer=(System.Nullable<System.Boolean>)PersistentLib.PersistentObject.GetRowValue(row,3);
	  ((Invoice_Ex)item)._No=(System.String)PersistentLib.PersistentObject.GetRowValue(row,4);
	  ((Invoice_Ex)item)._Po=(System.String)PersistentLib.PersistentObject.GetRowValue(row,5);
	  ((Invoice_Ex)item)._Timestamp=(System.Nullable<System.DateTime>)PersistentLib.PersistentObject.GetRowValue(row,6);
	  ((Invoice_Ex)item)._Tax=(System.Nullable<System.Int32>)PersistentLib.PersistentObject.GetRowValue(row,7);
	  ((Invoice_Ex)item)._Amount=(System.Nullable<System.Decimal>)PersistentLib.PersistentObject.GetRowValue(row,8);
	  ((Invoice_Ex)item)._TotalAfterTax=(System.Nullable<System.Decimal>)PersistentLib.PersistentObject.GetRowValue(row,9);
	  ((Invoice_Ex)item)._FromDate=(System.Nullable<System.DateTime>)PersistentLib.PersistentObject.GetRowValue(row,10);
	  ((Invoice_Ex)item)._ToDate=(System.Nullable<System.DateTime>)PersistentLib.PersistentObject.GetRowValue(row,11);
	  ((Invoice_Ex)item)._PaymentTerms=(System.String)PersistentLib.PersistentObject.GetRowValue(row,12);
	  ((Invoice_Ex)item)._CreditNote=(System.Nullable<System.Boolean>)PersistentLib.PersistentObject.GetRowValue(row,13);
	  ((Invoice_Ex)item)._CreditNoteNo=(System.String)PersistentLib.PersistentObject.GetRowValue(row,14);
	  ((Invoice_Ex)item)._CreditNoteTimestamp=(System.Nullable<System.DateTime>)PersistentLib.PersistentObject.GetRowValue(row,15);
		}

	/// <summary>
	/// Positional counterpart of ParseRow_ALL for a data reader, used by FindAll and Find; it sets
	/// only base Invoice fields and none of the extended ones.
	/// </summary>
	private static void ReadReader_ALL ( PersistentLib.PersistentObject item, PersistentLib.ReaderWrapper reader ) {
	  ((Invoice_Ex)item)._ID=(System.Nullable<System.Guid>)reader.GetField(0);
	  ((Invoice_Ex)item)._CompanyID=(System.Nullable<System.Guid>)reader.GetField(1);
	  ((Invoice_Ex)item)._DealerID=(System.Nullable<System.Guid>)reader.GetField(2);
	  ((Invoice_Ex)item)._ForDealer=(System.Nullable<System.Boolean>)reader.GetField(3);
	  ((Invoice_Ex)item)._No=(System.String)reader.GetField(4);
	  ((Invoice_Ex)item)._Po=(System.String)reader.GetField(5);
	  ((Invoice_Ex)item)._Timestamp=(System.Nullable<System.DateTime>)reader.GetField(6);
	  ((Invoice_Ex)item)._Tax=(System.Nullable<System.Int32>)reader.GetField(7);
	  ((Invoice_Ex)item)._Amount=(System.Nullable<System.Decimal>)reader.GetField(8);
	  ((Invoice_Ex)item)._TotalAfterTax=(System.Nullable<System.Decimal>)reader.GetField(9);
	  ((Invoice_Ex)item)._FromDate=(System.Nullable<System.DateTime>)reader.GetField(10);
	  ((Invoice_Ex)item)._ToDate=(System.Nullable<System.DateTime>)reader.GetField(11);
	  ((Invoice_Ex)item)._PaymentTerms=(System.String)reader.GetField(12);
	  ((Invoice_Ex)item)._CreditNote=(System.Nullable<System.Boolean>)reader.GetField(13);
	  ((Invoice_Ex)item)._CreditNoteNo=(System.String)reader.GetField(14);
	  ((Invoice_Ex)item)._CreditNoteTimestamp=(System.Nullable<System.DateTime>)reader.GetField(15);
	  }

	public virtual void UpdateParams__ID ( PersistentLib.SqlParamDictionary paramlist ) {
		PersistentLib.PersistentObject.SetParameterValue(paramlist, "@ID", this._ID);
	}

	/// <summary>
	/// Returns the invoice with the given ID, read positionally, so extended fields are not filled.
	/// </summary>
	public static Invoice_Ex Find(PersistentLib.ISqlFactory sf, System.Guid id) {
		Invoice_Ex item = new Invoice_Ex{SqlFactory = sf};
		// Must be set before the select, because BuildParams__ID reads _ID at the time the
		// parameters are built.
		item._ID = id;
			Invoice_Ex obj =
				item.SelectSingleRow<Invoice_Ex>(
					SelectBy_ID,
					item.BuildParams__ID,
					ReadReader_ALL
				);
		return obj;
	}

	/// <summary>
	/// Returns a row whose only filled column is NextInvoiceNo. ReadReader reads fields by
	/// name, so it depends on the reader tolerating the single-column result.
	/// </summary>
	public static Invoice_Ex FindNextInvoiceNo(PersistentLib.ISqlFactory sf)
	{
		// No filter is needed, so BuildParams_ supplies an empty parameter list; the result's
		// _NextInvoiceNo carries the eight-digit string produced by SelectAll2.
		Invoice_Ex item = new Invoice_Ex{SqlFactory = sf};
		
			Invoice_Ex obj =
				item.SelectSingleRow<Invoice_Ex>(
					SelectAll2,
					item.BuildParams_,
					item.ReadReader
				);
		return obj;
	}

	/// <summary>
	/// Same pattern as FindNextInvoiceNo but driven by SelectAll3, so only _NextCreditNoteNo on the
	/// returned object holds the computed number.
	/// </summary>
	public static Invoice_Ex FindNextCreditNoteNo(PersistentLib.ISqlFactory sf)
	{
		Invoice_Ex item = new Invoice_Ex{SqlFactory = sf};

			Invoice_Ex obj =
				item.SelectSingleRow<Invoice_Ex>(
					SelectAll3,
					item.BuildParams_,
					item.ReadReader
				);
		return obj;
	}

	public virtual void UpdateParams__CompanyID ( PersistentLib.SqlParamDictionary paramlist ) {
		PersistentLib.PersistentObject.SetParameterValue(paramlist, "@CompanyID", this._CompanyID);
	}

	/// <summary>
	/// Lists a company's invoices with CompanyTitle and the summed PaidAmount, which is 0 rather
	/// than null when no payments exist, so _RemainingAmount can be read on these rows.
	/// </summary>
	public static  List<Invoice_Ex> FindByCompany(PersistentLib.ISqlFactory sf, System.Guid companyid)
	{
		Invoice_Ex item = new Invoice_Ex{SqlFactory = sf};
		// Read by BuildParams__CompanyID, so it has to be assigned before SelectList runs.
		item._CompanyID = companyid;
		System.Collections.Generic.List<Invoice_Ex> list =
			item.SelectList<Invoice_Ex>(
				SelectBy_CompanyID,
				item.BuildParams__CompanyID,
				item.ReadReader
			);
		return list;
	}

	/// <summary>
	/// Fills both window bounds from the current _FromDateTime and _ToDateTime.
	/// </summary>
	public virtual void UpdateParams__FromDateTime_ToDateTime ( PersistentLib.SqlParamDictionary paramlist ) {
		PersistentLib.PersistentObject.SetParameterValue(paramlist, "@FromDateTime", this._FromDateTime);
		PersistentLib.PersistentObject.SetParameterValue(paramlist, "@ToDateTime", this._ToDateTime);
	}

	/// <summary>
	/// Returns invoices whose issue time or credit note time falls inside the inclusive window; for
	/// a January window, an invoice issued in December but credited on the tenth of January is
	/// included.
	/// </summary>
	public static  List<Invoice_Ex> FindByTimestamp(PersistentLib.ISqlFactory sf, System.DateTime fromdatetime, System.DateTime todatetime)
	{
		Invoice_Ex item = new Invoice_Ex{SqlFactory = sf};
		item._FromDateTime = fromdatetime;
		item._ToDateTime = todatetime;
		System.Collections.Generic.List<Invoice_Ex> list =
			item.SelectList<Invoice_Ex>(
				SelectBy_FromDateTime_ToDateTime,
				item.BuildParams__FromDateTime_ToDateTime,
				item.ReadReader
			);
		// The query returns no FromDateTime or ToDateTime column, so whatever ReadReader left in
		// these fields is replaced here with the requested window on every result.
		foreach (Invoice_Ex choice in list)
		{
			choice._FromDateTime = fromdatetime;
			choice._ToDateTime = todatetime;
		}
		return list;
	}

	/// <summary>
	/// Fills the two window bounds and the company filter in one call.
	/// </summary>
	public virtual void UpdateParams__FromDateTime_ToDateTime_CompanyID ( PersistentLib.SqlParamDictionary paramlist ) {
		PersistentLib.PersistentObject.SetParameterValue(paramlist, "@FromDateTime", this._FromDateTime);
		PersistentLib.PersistentObject.SetParameterValue(paramlist, "@ToDateTime", this._ToDateTime);
		PersistentLib.PersistentObject.SetParameterValue(paramlist, "@CompanyID", this._CompanyID);
	}

	/// <summary>
	/// Same window rule as FindByTimestamp, limited to one company; the company condition applies
	/// to both the issue-time and the credit-note-time branches because they are grouped in
	/// parentheses.
	/// </summary>
	public static  List<Invoice_Ex> FindByCompanyAndTimestamp(PersistentLib.ISqlFactory sf, System.DateTime fromdatetime, System.DateTime todatetime, System.Guid companyid)
	{
		Invoice_Ex item = new Invoice_Ex{SqlFactory = sf};
		item._FromDateTime = fromdatetime;
		item._ToDateTime = todatetime;
		item._CompanyID=companyid;
		System.Collections.Generic.List<Invoice_Ex> list =
			item.SelectList<Invoice_Ex>(
				SelectBy_FromDateTime_ToDateTime_CompanyID,
				item.BuildParams__FromDateTime_ToDateTime_CompanyID,
				item.ReadReader
			);
		// Copies the requested window onto each result for the same reason as in FindByTimestamp.
		foreach (Invoice_Ex choice in list)
		{
			choice._FromDateTime = fromdatetime;
			choice._ToDateTime = todatetime;
		}
		return list;
	}

	/// <summary>
	/// Returns, for each company, only its most recent invoice with dealer, company, country and
	/// billing period details; a company whose latest row is a credit note yields no row, since the
	/// latest row is chosen before the CreditNote filter.
	/// </summary>
	public static List<Invoice_Ex> GetInvoicesWithDetails(PersistentLib.ISqlFactory sf)
	{
		Invoice_Ex item = new Invoice_Ex { SqlFactory = sf };

		List<Invoice_Ex> list =
			item.SelectList<Invoice_Ex>(
				SelectAll4,
				item.BuildParams_,
				item.ReadReader
			);
		return list;
	}

	/// <summary>
	/// Single-company form of GetInvoicesWithDetails; returns the company's latest non-credit-note
	/// invoice with its details, through SelectSingleRow.
	/// </summary>
	public static Invoice_Ex GetInvoicesWithDetailsByCompany(PersistentLib.ISqlFactory sf, Guid companyid)
	{
		Invoice_Ex item = new Invoice_Ex { SqlFactory = sf };
		item._CompanyID = companyid;
		Invoice_Ex obj =
				item.SelectSingleRow<Invoice_Ex>(
					SelectBy_CompanyID2,

					item.BuildParams__CompanyID,
					item.ReadReader
				);
		return obj;
	}
		/// <summary>
		/// Registers one typed parameter per extended column, with SourceColumn naming the result
		/// column; the base parameters are built first so these are added to the same DataParams
		/// dictionary.
		/// </summary>
		public override void BuildDataParams ()
		{
			base.BuildDataParams ();

			// The dictionary keys here must match the names used in UpdateDataParameters, or
			// SetParameterValue will target a different entry.
			System.Data.IDbDataParameter fromdatetime = SqlFactory.CreateParam("@FromDateTime",System.Data.SqlDbType.DateTime);
			fromdatetime.SourceColumn="FromDateTime";
			DataParams.Add("@FromDateTime",fromdatetime);

			System.Data.IDbDataParameter todatetime = SqlFactory.CreateParam("@ToDateTime",System.Data.SqlDbType.DateTime);
			todatetime.SourceColumn="ToDateTime";
			DataParams.Add("@ToDateTime",todatetime);

			System.Data.IDbDataParameter nextinvoiceno = SqlFactory.CreateParam("@NextInvoiceNo",System.Data.SqlDbType.NVarChar);
			nextinvoiceno.SourceColumn="NextInvoiceNo";
			DataParams.Add("@NextInvoiceNo",nextinvoiceno);

			System.Data.IDbDataParameter nextcreditnoteno = SqlFactory.CreateParam("@NextCreditNoteNo",System.Data.SqlDbType.NVarChar);
			nextcreditnoteno.SourceColumn="NextCreditNoteNo";
			DataParams.Add("@NextCreditNoteNo",nextcreditnoteno);

			System.Data.IDbDataParameter dealername = SqlFactory.CreateParam("@DealerName",System.Data.SqlDbType.NVarChar);
			dealername.SourceColumn="DealerName";
			DataParams.Add("@DealerName",dealername);

			System.Data.IDbDataParameter dealeremail = SqlFactory.CreateParam("@DealerEmail",System.Data.SqlDbType.NVarChar);
			dealeremail.SourceColumn="DealerEmail";
			DataParams.Add("@DealerEmail",dealeremail);

			System.Data.IDbDataParameter dealerphone = SqlFactory.CreateParam("@DealerPhone",System.Data.SqlDbType.NVarChar);
			dealerphone.SourceColumn="DealerPhone";
			DataParams.Add("@DealerPhone",dealerphone);

			System.Data.IDbDataParameter dealercountry = SqlFactory.CreateParam("@DealerCountry",System.Data.SqlDbType.NVarChar);
			dealercountry.SourceColumn="DealerCountry";
			DataParams.Add("@DealerCountry",dealercountry);

			System.Data.IDbDataParameter companytitle = SqlFactory.CreateParam("@CompanyTitle",System.Data.SqlDbType.NVarChar);
			companytitle.SourceColumn="CompanyTitle";
			DataParams.Add("@CompanyTitle",companytitle);

			System.Data.IDbDataParameter countryname = SqlFactory.CreateParam("@CountryName",System.Data.SqlDbType.NVarChar);
			countryname.SourceColumn="CountryName";
			DataParams.Add("@CountryName",countryname);

			System.Data.IDbDataParameter invoiceperiod = SqlFactory.CreateParam("@InvoicePeriod",System.Data.SqlDbType.Int);
			invoiceperiod.SourceColumn="InvoicePeriod";
			DataParams.Add("@InvoicePeriod",invoiceperiod);

			// TinyInt matches the byte? type of _InvoicePeriodType.
			System.Data.IDbDataParameter invoiceperiodtype = SqlFactory.CreateParam("@InvoicePeriodType",System.Data.SqlDbType.TinyInt);
			invoiceperiodtype.SourceColumn="InvoicePeriodType";
			DataParams.Add("@InvoicePeriodType",invoiceperiodtype);

			System.Data.IDbDataParameter paidamount = SqlFactory.CreateParam("@PaidAmount",System.Data.SqlDbType.Decimal);
			paidamount.SourceColumn="PaidAmount";
			DataParams.Add("@PaidAmount",paidamount);

	}

	/// <summary>
	/// Copies the current extended field values into the parameter list after the base fields,
	/// using the same @-names registered in BuildDataParams.
	/// </summary>
	public override void UpdateDataParameters(PersistentLib.SqlParamDictionary paramlist) {
		base.UpdateDataParameters (paramlist);

					PersistentLib.PersistentObject.SetParameterValue(paramlist,"@FromDateTime",this._FromDateTime);
					PersistentLib.PersistentObject.SetParameterValue(paramlist,"@ToDateTime",this._ToDateTime);
					PersistentLib.PersistentObject.SetParameterValue(paramlist,"@NextInvoiceNo",this._NextInvoiceNo);
					PersistentLib.PersistentObject.SetParameterValue(paramlist,"@NextCreditNoteNo",this._NextCreditNoteNo);
					PersistentLib.PersistentObject.SetParameterValue(paramlist,"@DealerName",this._DealerName);
					PersistentLib.PersistentObject.SetParameterValue(paramlist,"@DealerEmail",this._DealerEmail);
					PersistentLib.PersistentObject.SetParameterValue(paramlist,"@DealerPhone",this._DealerPhone);
					PersistentLib.PersistentObject.SetParameterValue(paramlist,"@DealerCountry",this._DealerCountry);
					PersistentLib.PersistentObject.SetParameterValue(paramlist,"@CompanyTitle",this._CompanyTitle);
					PersistentLib.PersistentObject.SetParameterValue(paramlist,"@CountryName",this._CountryName);
					PersistentLib.PersistentObject.SetParameterValue(paramlist,"@InvoicePeriod",this._InvoicePeriod);
					PersistentLib.PersistentObject.SetParameterValue(paramlist,"@InvoicePeriodType",this._InvoicePeriodType);
					PersistentLib.PersistentObject.SetParameterValue(paramlist,"@PaidAmount",this._PaidAmount);
	}

	/// <summary>
	/// Reads the extended columns by name after the base fields; the casts assume each column holds
	/// a value of the matching CLR type or a null the cast accepts.
	/// </summary>
	public override void ParseRow ( DataRow row ) {
			base.ParseRow ( row );
					this._FromDateTime =  (System.Nullable<System.DateTime>) PersistentLib.PersistentObject.GetRowValue ( row, "FromDateTime" );
					this._ToDateTime =  (System.Nullable<System.DateTime>) PersistentLib.PersistentObject.GetRowValue ( row, "ToDateTime" );
					this._NextInvoiceNo =  (System.String) PersistentLib.PersistentObject.GetRowValue ( row, "NextInvoiceNo" );
					this._NextCreditNoteNo =  (System.String) PersistentLib.PersistentObject.GetRowValue ( row, "NextCreditNoteNo" );
					this._DealerName =  (System.String) PersistentLib.PersistentObject.GetRowValue ( row, "DealerName" );
					this._DealerEmail =  (System.String) PersistentLib.PersistentObject.GetRowValue ( row, "DealerEmail" );
					this._DealerPhone =  (System.String) PersistentLib.PersistentObject.GetRowValue ( row, "DealerPhone" );
					this._DealerCountry =  (System.String) PersistentLib.PersistentObject.GetRowValue ( row, "DealerCountry" );
					this._CompanyTitle =  (System.String) PersistentLib.PersistentObject.GetRowValue ( row, "CompanyTitle" );
					this._CountryName =  (System.String) PersistentLib.PersistentObject.GetRowValue ( row, "CountryName" );
					this._InvoicePeriod =  (System.Nullable<System.Int32>) PersistentLib.PersistentObject.GetRowValue ( row, "InvoicePeriod" );
					this._InvoicePeriodType =  (System.Nullable<System.Byte>) PersistentLib.PersistentObject.GetRowValue ( row, "InvoicePeriodType" );
					this._PaidAmount =  (System.Nullable<System.Decimal>) PersistentLib.PersistentObject.GetRowValue ( row, "PaidAmount" );
	}

	/// <summary>
	/// Row reader used by the detail and company queries: base fields first, then extended columns
	/// by upper-case name, so it keeps working when columns come back in a different order.
	/// </summary>
	public override void ReadReader ( PersistentLib.PersistentObject item, PersistentLib.ReaderWrapper reader ) {
			base.ReadReader ( item, reader );
					((Invoice_Ex)item)._FromDateTime =  (System.Nullable<System.DateTime>) reader.GetField ( "FROMDATETIME" );
					((Invoice_Ex)item)._ToDateTime =  (System.Nullable<System.DateTime>) reader.GetField ( "TODATETIME" );
					((Invoice_Ex)item)._NextInvoiceNo =  (System.String) reader.GetField ( "NEXTINVOICENO" );
					((Invoice_Ex)item)._NextCreditNoteNo =  (System.String) reader.GetField ( "NEXTCREDITNOTENO" );
					((Invoice_Ex)item)._DealerName =  (System.String) reader.GetField ( "DEALERNAME" );
					((Invoice_Ex)item)._DealerEmail =  (System.String) reader.GetField ( "DEALEREMAIL" );
					((Invoice_Ex)item)._DealerPhone =  (System.String) reader.GetField ( "DEALERPHONE" );
					((Invoice_Ex)item)._DealerCountry =  (System.String) reader.GetField ( "DEALERCOUNTRY" );
					((Invoice_Ex)item)._CompanyTitle =  (System.String) reader.GetField ( "COMPANYTITLE" );
					((Invoice_Ex)item)._CountryName =  (System.String) reader.GetField ( "COUNTRYNAME" );
					((Invoice_Ex)item)._InvoicePeriod =  (System.Nullable<System.Int32>) reader.GetField ( "INVOICEPERIOD" );
					((Invoice_Ex)item)._InvoicePeriodType =  (System.Nullable<System.Byte>) reader.GetField ( "INVOICEPERIODTYPE" );
					((Invoice_Ex)item)._PaidAmount =  (System.Nullable<System.Decimal>) reader.GetField ( "PAIDAMOUNT" );
	}



	/// <summary>
	/// Parameter list for queries with no placeholders; a new empty list is returned on every call.
	/// </summary>
	public virtual System.Collections.Generic.List<System.Data.IDbDataParameter> BuildParams_ () {
			System.Collections.Generic.List<System.Data.IDbDataParameter> paramlist =
				new System.Collections.Generic.List<System.Data.IDbDataParameter> (
				); return paramlist;
	}


	public virtual System.Collections.Generic.List<System.Data.IDbDataParameter> BuildParams__ID () {
			System.Collections.Generic.List<System.Data.IDbDataParameter> paramlist =
				new System.Collections.Generic.List<System.Data.IDbDataParameter> ();

			System.Data.IDbDataParameter iddb = SqlFactory.CreateParam("@ID",System.Data.SqlDbType.UniqueIdentifier);
			PersistentLib.PersistentObject.SetParameterValue(iddb, _ID);
			paramlist.Add(iddb);
			return paramlist;
	}

	public virtual System.Collections.Generic.List<System.Data.IDbDataParameter> BuildParams__CompanyID () {
			System.Collections.Generic.List<System.Data.IDbDataParameter> paramlist =
				new System.Collections.Generic.List<System.Data.IDbDataParameter> ();

			System.Data.IDbDataParameter companyiddb = SqlFactory.CreateParam("@CompanyID",System.Data.SqlDbType.UniqueIdentifier);
			PersistentLib.PersistentObject.SetParameterValue(companyiddb, _CompanyID);
			paramlist.Add(companyiddb);
			return paramlist;
	}

	public virtual System.Collections.Generic.List<System.Data.IDbDataParameter> BuildParams__FromDateTime_ToDateTime () {
			System.Collections.Generic.List<System.Data.IDbDataParameter> paramlist =
				new System.Collections.Generic.List<System.Data.IDbDataParameter> ();
			System.Data.IDbDataParameter fromdatetimedb = SqlFactory.CreateParam("@FromDateTime",System.Data.SqlDbType.DateTime);
			PersistentLib.PersistentObject.SetParameterValue(fromdatetimedb, _FromDateTime);
			paramlist.Add(fromdatetimedb);
			System.Data.IDbDataParameter todatetimedb = SqlFactory.CreateParam("@ToDateTime",System.Data.SqlDbType.DateTime);
			PersistentLib.PersistentObject.SetParameterValue(todatetimedb, _ToDateTime);
			paramlist.Add(todatetimedb);
			return paramlist;
	}

	public virtual System.Collections.Generic.List<System.Data.IDbDataParameter> BuildParams__FromDateTime_ToDateTime_CompanyID () {
			System.Collections.Generic.List<System.Data.IDbDataParameter> paramlist =
				new System.Collections.Generic.List<System.Data.IDbDataParameter> ();
			System.Data.IDbDataParameter fromdatetimedb = SqlFactory.CreateParam("@FromDateTime",System.Data.SqlDbType.DateTime);
			PersistentLib.PersistentObject.SetParameterValue(fromdatetimedb, _FromDateTime);
			paramlist.Add(fromdatetimedb);
			System.Data.IDbDataParameter todatetimedb = SqlFactory.CreateParam("@ToDateTime",System.Data.SqlDbType.DateTime);
			PersistentLib.PersistentObject.SetParameterValue(todatetimedb, _ToDateTime);
			paramlist.Add(todatetimedb);
			System.Data.IDbDataParameter companyiddb = SqlFactory.CreateParam("@CompanyID",System.Data.SqlDbType.UniqueIdentifier);
			PersistentLib.PersistentObject.SetParameterValue(companyiddb, _CompanyID);
			paramlist.Add(companyiddb);
			return paramlist;
	}

/// <summary>
/// Raises On_Updating, calls the base update with the pk condition, then raises On_Updated; if the
/// update throws, On_Updated is not raised.
/// </summary>
public	override int	Update	(	)	
	{
		if(On_Updating!=null) {
			On_Updating();
		}
		int result = Update ( null,pk );

		if(On_Updated!=null) {
			On_Updated();
		}
		return result;
	}

	/// <summary>
	/// Delete counterpart of Update: On_Deleting before, On_Deleted after the base delete keyed by
	/// pk, with the base row count returned unchanged.
	/// </summary>
	public	override int	Delete	(	)	
	{
		if(On_Deleting!=null) {
			On_Deleting();
		}
		int result = Delete ( pk );

		if(On_Deleted!=null) {
			On_Deleted();
		}
		return result;
	}

#region Private Members

/// <summary>
/// Backing fields for UI-only properties; each property below is marked XmlIgnore, so none of these
/// reach XML output.
/// </summary>
private int _p_DaysForNextInvoice;
private DateTime? _p_NextInvoiceDate;
private bool _p_EditingPaid;
private bool _p_NextInvoiceExpired;
private string _p_InvoiceEveryText;
private bool _p_ResolvingInvoiceRows;
private System.Collections.ObjectModel.ObservableCollection<InvoiceRow_Ex> _p_InvoiceRows = null;
private string _p_InvoiceFor;
private bool _p_PrintingInvoice;
private decimal _p_RemainingAmount;
private bool _p_ExecuteCreditNotInvoice;
private string _p_MyNo;
private DateTime? _p_MyTimestamp;
private System.Collections.ObjectModel.ObservableCollection<InvoicePayment_Ex> _p_InvoicePayments = null;
private bool _p_ResolvingInvoicePayments;
private bool _p_CanCreatePayment;
private bool _p_CanCreditNote;

#endregion



#region Public Properties

[System.Xml.Serialization.XmlIgnore]
public int _DaysForNextInvoice
{
	get { return _p_DaysForNextInvoice; }
	set { 
		_p_DaysForNextInvoice = value; 
		SendPropertyChanged("_DaysForNextInvoice"); 
	}
}

[System.Xml.Serialization.XmlIgnore]
public DateTime? _NextInvoiceDate
{
	get { return _p_NextInvoiceDate; }
	set { 
		_p_NextInvoiceDate = value; 
		SendPropertyChanged("_NextInvoiceDate"); 
	}
}

[System.Xml.Serialization.XmlIgnore]
public bool _EditingPaid
{
	get { return _p_EditingPaid; }
	set { 
		_p_EditingPaid = value; 
		SendPropertyChanged("_EditingPaid"); 
	}
}

[System.Xml.Serialization.XmlIgnore]
public bool _NextInvoiceExpired
{
	// The getter ignores any stored value and recomputes from _DaysForNextInvoice: 3 gives false,
	// while 0 or -2 gives true.
	get
	{
		if (_DaysForNextInvoice > 0)
			_p_NextInvoiceExpired = false;
		else
			_p_NextInvoiceExpired = true;

		return _p_NextInvoiceExpired;
	}
	set
	{
		// A value set here is replaced on the next read, because the getter overwrites the field.
		_p_NextInvoiceExpired = value;
		SendPropertyChanged("_NextInvoiceExpired");
	}
}

[System.Xml.Serialization.XmlIgnore]
public string _InvoiceEveryText
{
	get
	{
		// Both values must be present, e.g. period 2 with type 1 gives "2 months"; a null or a
		// type outside 0 to 2 falls back to whatever text was last set.
		if (_InvoicePeriod != null && _InvoicePeriodType != null)
		{
			if (_InvoicePeriodType == 0)
				return _InvoicePeriod + " days";
			else if (_InvoicePeriodType == 1)
				return _InvoicePeriod + " months";
			else if (_InvoicePeriodType == 2)
				return _InvoicePeriod + " years";
		}

		return _p_InvoiceEveryText;
	}
	set
	{
		_p_InvoiceEveryText = value;
		SendPropertyChanged("_InvoiceEveryText");
	}
}

/// <summary>
/// Runs the row lookup on a pool thread and, after await, replaces _InvoiceRows with the rows
/// sorted by _Start, newest first; being async void, callers cannot await it.
/// </summary>
public async void LoadInvoiceRowsAsync()
{
	// Any exception inside the lookup, including a null _ID, is caught here and turned into a null
	// result.
	var t = Task.Factory.StartNew(() => {
		try
		{
			List<InvoiceRow_Ex> lst = InvoiceRow_Ex.FindByInvoice(SqlFactory, this._ID.Value);
			return lst;
		}
		catch
		{
			return null;
		}
	});
	// Raised after the task is started and cleared in finally, so the busy flag drops whether the
	// await succeeds or not.
	_ResolvingInvoiceRows = true;
	
	try
	{
		List<InvoiceRow_Ex> result = await t;
		// On a null result the existing _InvoiceRows collection is left as it was.
		if (result != null)
			_InvoiceRows = new System.Collections.ObjectModel.ObservableCollection<InvoiceRow_Ex>(result.OrderByDescending(i => i._Start));
	}
	finally
	{
		_ResolvingInvoiceRows = false;
	}
}

/// <summary>
/// Busy flag bound by the UI while LoadInvoiceRowsAsync is running.
/// </summary>
[System.Xml.Serialization.XmlIgnore]
public bool _ResolvingInvoiceRows
{
		get { return _p_ResolvingInvoiceRows; }
		set { 
			_p_ResolvingInvoiceRows = value; 
			SendPropertyChanged("_ResolvingInvoiceRows"); 
		}
}

/// <summary>
/// Holds the sorted rows from LoadInvoiceRowsAsync; it stays null until a load succeeds.
/// </summary>
[System.Xml.Serialization.XmlIgnore]
public System.Collections.ObjectModel.ObservableCollection<InvoiceRow_Ex> _InvoiceRows
{
		get { return _p_InvoiceRows; }
		set { 
			_p_InvoiceRows = value; 
			SendPropertyChanged("_InvoiceRows"); 
		}
}

[System.Xml.Serialization.XmlIgnore]
public string _InvoiceFor
{
	get
	{			
		// A null _ForDealer keeps the last stored text, so the value returned can be null or set
		// by hand.
		if (_ForDealer != null)
		{
			if (_ForDealer.Value == true)
				_p_InvoiceFor = "Dealer";
			else
				_p_InvoiceFor = "Company";
		}

		return _p_InvoiceFor;
	}
	set
	{ 
		_p_InvoiceFor = value; 
		SendPropertyChanged("_InvoiceFor"); 
	}
}

[System.Xml.Serialization.XmlIgnore]
public bool _PrintingInvoice
{
    get { return _p_PrintingInvoice; }
    set
    {
        _p_PrintingInvoice = value;
        SendPropertyChanged("_PrintingInvoice");
    }
}

/// <summary>
/// Remaining balance, e.g. total 250.00 with 100.00 paid gives 150.00; both _TotalAfterTax and
/// _PaidAmount must have values, because .Value on an empty nullable throws
/// InvalidOperationException.
/// </summary>
[System.Xml.Serialization.XmlIgnore]
public decimal _RemainingAmount
{
    get 
	{
        _p_RemainingAmount = _TotalAfterTax.Value - _PaidAmount.Value;
        return _p_RemainingAmount; 
	}
    // A value set here is replaced by the getter's computation on the next read.
    set
    {
        _p_RemainingAmount = value;
        SendPropertyChanged("_RemainingAmount");
    }
}

[System.Xml.Serialization.XmlIgnore]
public bool _ExecuteCreditNotInvoice
{
    get { return _p_ExecuteCreditNotInvoice; }
    set
    {
        _p_ExecuteCreditNotInvoice = value;
        SendPropertyChanged("_ExecuteCreditNotInvoice");
    }
}

/// <summary>
/// Number shown for the document: a credit note with _CreditNoteNo 00000007 shows "CN-00000007",
/// any other invoice shows _No; _CreditNote must not be null.
/// </summary>
[System.Xml.Serialization.XmlIgnore]
public string _MyNo
{
    get 
	{
		if (_CreditNote.Value == true)
		{
			_p_MyNo = "CN-" + _CreditNoteNo;
		}
		else
		{
			_p_MyNo = _No;
		}

        return _p_MyNo; 
	}
    set
    {
        _p_MyNo = value;
        SendPropertyChanged("_MyNo");
    }
}

/// <summary>
/// Picks the credit note time for credit notes and the issue time otherwise, with the same non-null
/// _CreditNote requirement as _MyNo.
/// </summary>
[System.Xml.Serialization.XmlIgnore]
public DateTime? _MyTimestamp
{
    get
    {
        if (_CreditNote.Value == true)
        {
            _p_MyTimestamp = _CreditNoteTimestamp;
        }
        else
        {
            _p_MyTimestamp = _Timestamp;
        }

        return _p_MyTimestamp;
    }
    set
    {
        _p_MyTimestamp = value;
        SendPropertyChanged("_MyTimestamp");
    }
}


/// <summary>
/// Filled by LoadInvoicePaymentsAsync, newest payment first.
/// </summary>
[System.Xml.Serialization.XmlIgnore]
public System.Collections.ObjectModel.ObservableCollection<InvoicePayment_Ex> _InvoicePayments
{
        get { return _p_InvoicePayments; }
        set { 
            _p_InvoicePayments = value; 
            SendPropertyChanged("_InvoicePayments"); 
        }
}

/// <summary>
/// Same background pattern as LoadInvoiceRowsAsync, but a failed or null lookup sets an empty
/// collection instead of leaving the old one.
/// </summary>
public async void LoadInvoicePaymentsAsync()
{
	var t = Task.Factory.StartNew(() => {
		try
		{
			List<InvoicePayment_Ex> lst = InvoicePayment_Ex.FindByInvoice(SqlFactory, this._ID.Value);
			return lst;
		}
		catch
		{
			return null;
		}
	});
	_ResolvingInvoicePayments = true;
	
	try
	{
		List<InvoicePayment_Ex> result = await t;
		// Payments are ordered by _Timestamp descending.
		if (result != null)
			_InvoicePayments = new System.Collections.ObjectModel.ObservableCollection<InvoicePayment_Ex>(result.OrderByDescending(i => i._Timestamp));
		else
			_InvoicePayments = new System.Collections.ObjectModel.ObservableCollection<InvoicePayment_Ex>();
	}
	finally
	{
		_ResolvingInvoicePayments = false;
	}
}

[System.Xml.Serialization.XmlIgnore]
public bool _ResolvingInvoicePayments
{
        get { return _p_ResolvingInvoicePayments; }
        set { 
            _p_ResolvingInvoicePayments = value; 
            SendPropertyChanged("_ResolvingInvoicePayments"); 
        }
}

/// <summary>
/// False only when the balance is exactly zero; an overpaid invoice, e.g. total 100 with 120 paid,
/// gives -20 and still returns true.
/// </summary>
[System.Xml.Serialization.XmlIgnore]
public bool _CanCreatePayment
{
    // Reads _RemainingAmount, so the same rule applies: both _TotalAfterTax and _PaidAmount must
    // have values.
    get 
	{
		if (_RemainingAmount == 0)
	        _p_CanCreatePayment = false;
        else
            _p_CanCreatePayment = true;

        return _p_CanCreatePayment; 
	}
    set
    {
        _p_CanCreatePayment = value;
        SendPropertyChanged("_CanCreatePayment");
    }
}

[System.Xml.Serialization.XmlIgnore]
public bool _CanCreditNote
{
    // A credit note cannot itself be credited; reading this requires _CreditNote to have a value.
    get
    {
        if (_CreditNote.Value == true)
            _p_CanCreditNote = false;
        else
            _p_CanCreditNote = true;

        return _p_CanCreditNote;
    }
    set
    {
        _p_CanCreditNote = value;
        SendPropertyChanged("_CanCreditNote");
    }
}

#endregion

#region Queries

/// <summary>
/// Column order here is the index order ReadReader_ALL and ParseRow_ALL rely on.
/// </summary>
private static string SelectAll = "Select Invoice.ID, Invoice.CompanyID, Invoice.DealerID, Invoice.ForDealer, Invoice.No, Invoice.Po, Invoice.Timestamp, Invoice.Tax, Invoice.Amount, Invoice.TotalAfterTax, Invoice.FromDate, Invoice.ToDate, Invoice.PaymentTerms, Invoice.CreditNote, Invoice.CreditNoteNo, Invoice.CreditNoteTimestamp from Invoice ";

private static string SelectBy_ID = "Select Invoice.ID, Invoice.CompanyID, Invoice.DealerID, Invoice.ForDealer, Invoice.No, Invoice.Po, Invoice.Timestamp, Invoice.Tax, Invoice.Amount, Invoice.TotalAfterTax, Invoice.FromDate, Invoice.ToDate, Invoice.PaymentTerms, Invoice.CreditNote, Invoice.CreditNoteNo, Invoice.CreditNoteTimestamp from Invoice where ID = @ID ";

/// <summary>
/// Computes the highest No plus one as eight zero-padded digits; under SQL Server's int conversion
/// rules a highest number of 00000041 gives 00000042, and an empty table gives 00000001 via
/// COALESCE.
/// </summary>
private static string SelectAll2 = "SELECT RIGHT('00000000' + (RIGHT('00000000'+ COALESCE(MAX(No), 0) + 1, 8)), 8) AS NextInvoiceNo FROM Invoice";

/// <summary>
/// Same padding rule applied to CreditNoteNo, feeding FindNextCreditNoteNo.
/// </summary>
private static string SelectAll3 = "SELECT RIGHT('00000000' + (RIGHT('00000000'+ COALESCE(MAX(CreditNoteNo), 0) + 1, 8)), 8) AS NextCreditNoteNo FROM Invoice";

/// <summary>
/// OUTER APPLY sums payments per invoice and COALESCE turns no payments into 0; the inner JOIN
/// drops invoices with no matching Company row.
/// </summary>
private static string SelectBy_CompanyID = "select invoice.*, t.*, Company.Title AS CompanyTitle from invoice \r\n                        OUTER APPLY (SELECT COALESCE(SUM(Amount),0) AS PaidAmount FROM invoicepayment\r\n                        WHERE invoicepayment.invoiceid=invoice.ID ) AS t\r\n                        JOIN Company ON Company.ID=Invoice.CompanyID\r\n                        where companyid=@CompanyID";

/// <summary>
/// Both ranges are inclusive at each end, and an invoice matches if either its issue time or its
/// credit note time lies in the window.
/// </summary>
private static string SelectBy_FromDateTime_ToDateTime = "SELECT Invoice.*, t.*, Company.Title AS CompanyTitle FROM Invoice \r\n                        OUTER APPLY (SELECT COALESCE(SUM(Amount),0) AS PaidAmount FROM InvoicePayment\r\n                        WHERE InvoicePayment.InvoiceID=Invoice.ID ) AS t\r\n                        JOIN Company ON Company.ID=Invoice.CompanyID\r\n                        WHERE (Invoice.Timestamp >= @FromDateTime AND Invoice.Timestamp <= @ToDateTime) \r\n                        OR (Invoice.CreditNoteTimestamp >= @FromDateTime AND Invoice.CreditNoteTimestamp <= @ToDateTime)";

private static string SelectBy_FromDateTime_ToDateTime_CompanyID = "SELECT Invoice.*, t.*, Company.Title AS CompanyTitle FROM Invoice \r\n                        OUTER APPLY (SELECT COALESCE(SUM(Amount),0) AS PaidAmount FROM InvoicePayment\r\n                        WHERE InvoicePayment.InvoiceID=Invoice.ID ) AS t\r\n                        JOIN Company ON Company.ID=Invoice.CompanyID\r\n                        WHERE Invoice.CompanyID=@CompanyID AND\r\n                        ((Invoice.Timestamp >= @FromDateTime AND Invoice.Timestamp <= @ToDateTime)\r\n                        OR (Invoice.CreditNoteTimestamp >= @FromDateTime AND Invoice.CreditNoteTimestamp <= @ToDateTime))";

/// <summary>
/// The self-join keeps a row only when no invoice of the same company has a later Timestamp, so
/// each company yields its latest invoice; two invoices sharing that latest time would both be
/// returned.
/// </summary>
private static string SelectAll4 = "SELECT\r\n                        Dealer.Name AS DealerName,\r\n                        Dealer.Country AS DealerCountry,\r\n                        Dealer.Email AS DealerEmail,\r\n                        Dealer.Phone AS DealerPhone,\r\n                        Company.Title AS CompanyTitle,\r\n                        Country.Name AS CountryName,\r\n                        i.*,\r\n                        InvoiceCompany.InvoicePeriod as InvoicePeriod,\r\n                        InvoiceCompany.InvoicePeriodType as InvoicePeriodType\r\n                        FROM Invoice i\r\n                        LEFT outer join Invoice AS i1 on i1.CompanyID = i.CompanyID and i1.Timestamp > i.Timestamp\r\n                        join Company ON Company.ID=i.CompanyID\r\n                        join Country ON Country.ID=Company.CountryID\r\n                        LEFT join InvoiceCompany ON InvoiceCompany.CompanyID=Company.ID\r\n                        LEFT JOIN Dealer ON Dealer.ID=i.DealerID\r\n                        WHERE i1.Timestamp IS NULL AND i.CreditNote=0";

private static string SelectBy_CompanyID2 = "SELECT\r\n                        Dealer.Name AS DealerName,\r\n                        Dealer.Country AS DealerCountry,\r\n                        Dealer.Email AS DealerEmail,\r\n                        Dealer.Phone AS DealerPhone,\r\n                        Company.Title AS CompanyTitle,\r\n                        Country.Name AS CountryName,\r\n                        i.*,\r\n                        InvoiceCompany.InvoicePeriod as InvoicePeriod,\r\n                        InvoiceCompany.InvoicePeriodType as InvoicePeriodType\r\n                        FROM Invoice i\r\n                        LEFT outer join Invoice AS i1 on i1.CompanyID = i.CompanyID and i1.Timestamp > i.Timestamp\r\n                        join Company ON Company.ID=i.CompanyID\r\n                        join Country ON Country.ID=Company.CountryID\r\n                        LEFT join InvoiceCompany ON InvoiceCompany.CompanyID=Company.ID\r\n                        LEFT JOIN Dealer ON Dealer.ID=i.DealerID\r\n                        WHERE i1.Timestamp IS NULL AND Company.ID=@CompanyID AND i.CreditNote=0";

/// <summary>
/// Key condition text passed to the base Update and Delete calls.
/// </summary>
private static string pk = "ID = @ID ";

#endregion

}
}

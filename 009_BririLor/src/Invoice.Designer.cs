using System;
using System.Linq;

using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.SqlTypes;
using System.Reflection;

using System.Web.UI.WebControls;

using System.Xml;
using System.Xml.Serialization;

using PersistentLib;

namespace BririLor
{
	[Serializable]
	[PersistentLib.Table ( "Invoice" )]
	public class Invoice : PersistentTable, IInvoice
	{
		#region Internal Variables
		protected Guid? _p_id;
		protected Guid? _p_companyid;
		protected Guid? _p_dealerid;
		protected bool? _p_fordealer;
		protected String _p_no;
		protected String _p_po;
		protected DateTime? _p_timestamp;
		protected Int32? _p_tax;
		protected Decimal? _p_amount;
		protected Decimal? _p_totalaftertax;
		protected DateTime? _p_fromdate;
		protected DateTime? _p_todate;
		protected String _p_paymentterms;
		protected bool? _p_creditnote;
		protected String _p_creditnoteno;
		protected DateTime? _p_creditnotetimestamp;

		protected static string DefaultInsertQuery = "Insert into Invoice ( ID, CompanyID, DealerID, ForDealer, No, Po, Timestamp, Tax, Amount, TotalAfterTax, FromDate, ToDate, PaymentTerms, CreditNote, CreditNoteNo, CreditNoteTimestamp) Values ( @ID, @CompanyID, @DealerID, @ForDealer, @No, @Po, @Timestamp, @Tax, @Amount, @TotalAfterTax, @FromDate, @ToDate, @PaymentTerms, @CreditNote, @CreditNoteNo, @CreditNoteTimestamp )";
		protected static string DefaultUpdateSetQuery = "ID = @ID, CompanyID = @CompanyID, DealerID = @DealerID, ForDealer = @ForDealer, No = @No, Po = @Po, Timestamp = @Timestamp, Tax = @Tax, Amount = @Amount, TotalAfterTax = @TotalAfterTax, FromDate = @FromDate, ToDate = @ToDate, PaymentTerms = @PaymentTerms, CreditNote = @CreditNote, CreditNoteNo = @CreditNoteNo, CreditNoteTimestamp = @CreditNoteTimestamp";
		#endregion
		#region Properties
		[PersistentLib.Column ( "ID", typeof(Guid?), false )]
		[PersistentLib.Parameter ( "@ID", SqlDbType.UniqueIdentifier, "ID" )]
		public virtual Guid? _ID
		{
			get { return _p_id; }
			set
			{
				 SendPropertyChanging ( "_ID", value ); 
				 _p_id = value;
				 SendPropertyChanged ( "_ID" );
			}
		}

		[PersistentLib.Column ( "CompanyID", typeof(Guid?), false )]
		[PersistentLib.Parameter ( "@CompanyID", SqlDbType.UniqueIdentifier, "CompanyID" )]
		public virtual Guid? _CompanyID
		{
			get { return _p_companyid; }
			set
			{
				 SendPropertyChanging ( "_CompanyID", value ); 
				 _p_companyid = value;
				 SendPropertyChanged ( "_CompanyID" );
			}
		}

		[PersistentLib.Column ( "DealerID", typeof(Guid?), false )]
		[PersistentLib.Parameter ( "@DealerID", SqlDbType.UniqueIdentifier, "DealerID" )]
		public virtual Guid? _DealerID
		{
			get { return _p_dealerid; }
			set
			{
				 SendPropertyChanging ( "_DealerID", value ); 
				 _p_dealerid = value;
				 SendPropertyChanged ( "_DealerID" );
			}
		}

		[PersistentLib.Column ( "ForDealer", typeof(bool?), false )]
		[PersistentLib.Parameter ( "@ForDealer", SqlDbType.Bit, "ForDealer" )]
		public virtual bool? _ForDealer
		{
			get { return _p_fordealer; }
			set
			{
				 SendPropertyChanging ( "_ForDealer", value ); 
				 _p_fordealer = value;
				 SendPropertyChanged ( "_ForDealer" );
			}
		}

		[PersistentLib.Column ( "No", typeof(string), 100 )]
		[PersistentLib.Parameter ( "@No", SqlDbType.NVarChar, 100, "No" )]
		public virtual String _No
		{
			get { return _p_no; }
			set
			{
				 SendPropertyChanging ( "_No", value ); 
				 _p_no = value;
				 SendPropertyChanged ( "_No" );
			}
		}

		[PersistentLib.Column ( "Po", typeof(string), 100 )]
		[PersistentLib.Parameter ( "@Po", SqlDbType.NVarChar, 100, "Po" )]
		public virtual String _Po
		{
			get { return _p_po; }
			set
			{
				 SendPropertyChanging ( "_Po", value ); 
				 _p_po = value;
				 SendPropertyChanged ( "_Po" );
			}
		}

		[PersistentLib.Column ( "Timestamp", typeof(DateTime?), false )]
		[PersistentLib.Parameter ( "@Timestamp", SqlDbType.DateTime, "Timestamp" )]
		public virtual DateTime? _Timestamp
		{
			get { return _p_timestamp; }
			set
			{
				 SendPropertyChanging ( "_Timestamp", value ); 
				 _p_timestamp = value;
				 SendPropertyChanged ( "_Timestamp" );
			}
		}

		[PersistentLib.Column ( "Tax", typeof(Int32?), false )]
		[PersistentLib.Parameter ( "@Tax", SqlDbType.Int, "Tax" )]
		public virtual Int32? _Tax
		{
			get { return _p_tax; }
			set
			{
				 SendPropertyChanging ( "_Tax", value ); 
				 _p_tax = value;
				 SendPropertyChanged ( "_Tax" );
			}
		}

		[PersistentLib.Column ( "Amount", typeof(decimal?), false )]
		[PersistentLib.Parameter ( "@Amount", SqlDbType.Decimal, "Amount" )]
		public virtual Decimal? _Amount
		{
			get { return _p_amount; }
			set
			{
				 SendPropertyChanging ( "_Amount", value ); 
				 _p_amount = value;
				 SendPropertyChanged ( "_Amount" );
			}
		}

		[PersistentLib.Column ( "TotalAfterTax", typeof(decimal?), false )]
		[PersistentLib.Parameter ( "@TotalAfterTax", SqlDbType.Decimal, "TotalAfterTax" )]
		public virtual Decimal? _TotalAfterTax
		{
			get { return _p_totalaftertax; }
			set
			{
				 SendPropertyChanging ( "_TotalAfterTax", value ); 
				 _p_totalaftertax = value;
				 SendPropertyChanged ( "_TotalAfterTax" );
			}
		}

		[PersistentLib.Column ( "FromDate", typeof(DateTime?), false )]
		[PersistentLib.Parameter ( "@FromDate", SqlDbType.DateTime, "FromDate" )]
		public virtual DateTime? _FromDate
		{
			get { return _p_fromdate; }
			set
			{
				 SendPropertyChanging ( "_FromDate", value ); 
				 _p_fromdate = value;
				 SendPropertyChanged ( "_FromDate" );
			}
		}

		[PersistentLib.Column ( "ToDate", typeof(DateTime?), false )]
		[PersistentLib.Parameter ( "@ToDate", SqlDbType.DateTime, "ToDate" )]
		public virtual DateTime? _ToDate
		{
			get { return _p_todate; }
			set
			{
				 SendPropertyChanging ( "_ToDate", value ); 
				 _p_todate = value;
				 SendPropertyChanged ( "_ToDate" );
			}
		}

		[PersistentLib.Column ( "PaymentTerms", typeof(string), 200 )]
		[PersistentLib.Parameter ( "@PaymentTerms", SqlDbType.NVarChar, 200, "PaymentTerms" )]
		public virtual String _PaymentTerms
		{
			get { return _p_paymentterms; }
			set
			{
				 SendPropertyChanging ( "_PaymentTerms", value ); 
				 _p_paymentterms = value;
				 SendPropertyChanged ( "_PaymentTerms" );
			}
		}

		[PersistentLib.Column ( "CreditNote", typeof(bool?), false )]
		[PersistentLib.Parameter ( "@CreditNote", SqlDbType.Bit, "CreditNote" )]
		public virtual bool? _CreditNote
		{
			get { return _p_creditnote; }
			set
			{
				 SendPropertyChanging ( "_CreditNote", value ); 
				 _p_creditnote = value;
				 SendPropertyChanged ( "_CreditNote" );
			}
		}

		[PersistentLib.Column ( "CreditNoteNo", typeof(string), 100 )]
		[PersistentLib.Parameter ( "@CreditNoteNo", SqlDbType.NVarChar, 100, "CreditNoteNo" )]
		public virtual String _CreditNoteNo
		{
			get { return _p_creditnoteno; }
			set
			{
				 SendPropertyChanging ( "_CreditNoteNo", value ); 
				 _p_creditnoteno = value;
				 SendPropertyChanged ( "_CreditNoteNo" );
			}
		}

		[PersistentLib.Column ( "CreditNoteTimestamp", typeof(DateTime?), false )]
		[PersistentLib.Parameter ( "@CreditNoteTimestamp", SqlDbType.DateTime, "CreditNoteTimestamp" )]
		public virtual DateTime? _CreditNoteTimestamp
		{
			get { return _p_creditnotetimestamp; }
			set
			{
				 SendPropertyChanging ( "_CreditNoteTimestamp", value ); 
				 _p_creditnotetimestamp = value;
				 SendPropertyChanged ( "_CreditNoteTimestamp" );
			}
		}


		#endregion
		#region Enums
		public enum Fields
		{
			_ID,
			_CompanyID,
			_DealerID,
			_ForDealer,
			_No,
			_Po,
			_Timestamp,
			_Tax,
			_Amount,
			_TotalAfterTax,
			_FromDate,
			_ToDate,
			_PaymentTerms,
			_CreditNote,
			_CreditNoteNo,
			_CreditNoteTimestamp,
		}
		#endregion

		#region Public Properties

		public override string PhysicalTableName
		{
			get { return "Invoice"; }
		}

		public override string InsertCommandText
		{
			get { return DefaultInsertQuery; }
		}

		public override string UpdateCommandSetText
		{
			get { return DefaultUpdateSetQuery; }
		}

		#endregion
		#region Private Methods

		#endregion
		#region Protected Methods

		protected virtual void InternalCopy( Invoice existingobject )
		{
			if (existingobject == null) return;
			_p_id = existingobject._p_id;
			_p_companyid = existingobject._p_companyid;
			_p_dealerid = existingobject._p_dealerid;
			_p_fordealer = existingobject._p_fordealer;
			_p_no = existingobject._p_no;
			_p_po = existingobject._p_po;
			_p_timestamp = existingobject._p_timestamp;
			_p_tax = existingobject._p_tax;
			_p_amount = existingobject._p_amount;
			_p_totalaftertax = existingobject._p_totalaftertax;
			_p_fromdate = existingobject._p_fromdate;
			_p_todate = existingobject._p_todate;
			_p_paymentterms = existingobject._p_paymentterms;
			_p_creditnote = existingobject._p_creditnote;
			_p_creditnoteno = existingobject._p_creditnoteno;
			_p_creditnotetimestamp = existingobject._p_creditnotetimestamp;
		}
		#endregion
		#region Copy Methods
		public virtual void Copy( IInvoice existingobject )
		{
			if (existingobject == null) return;
			_ID = existingobject._ID;
			_CompanyID = existingobject._CompanyID;
			_DealerID = existingobject._DealerID;
			_ForDealer = existingobject._ForDealer;
			_No = existingobject._No;
			_Po = existingobject._Po;
			_Timestamp = existingobject._Timestamp;
			_Tax = existingobject._Tax;
			_Amount = existingobject._Amount;
			_TotalAfterTax = existingobject._TotalAfterTax;
			_FromDate = existingobject._FromDate;
			_ToDate = existingobject._ToDate;
			_PaymentTerms = existingobject._PaymentTerms;
			_CreditNote = existingobject._CreditNote;
			_CreditNoteNo = existingobject._CreditNoteNo;
			_CreditNoteTimestamp = existingobject._CreditNoteTimestamp;
		}

		public virtual bool IsEqual( IInvoice existingobject )
		{
			if (existingobject == null) return false;
			if ( _ID != existingobject._ID )
				return false;
			if ( _CompanyID != existingobject._CompanyID )
				return false;
			if ( _DealerID != existingobject._DealerID )
				return false;
			if ( _ForDealer != existingobject._ForDealer )
				return false;
			if ( _No != existingobject._No )
				return false;
			if ( _Po != existingobject._Po )
				return false;
			if ( _Timestamp != existingobject._Timestamp )
				return false;
			if ( _Tax != existingobject._Tax )
				return false;
			if ( _Amount != existingobject._Amount )
				return false;
			if ( _TotalAfterTax != existingobject._TotalAfterTax )
				return false;
			if ( _FromDate != existingobject._FromDate )
				return false;
			if ( _ToDate != existingobject._ToDate )
				return false;
			if ( _PaymentTerms != existingobject._PaymentTerms )
				return false;
			if ( _CreditNote != existingobject._CreditNote )
				return false;
			if ( _CreditNoteNo != existingobject._CreditNoteNo )
				return false;
			if ( _CreditNoteTimestamp != existingobject._CreditNoteTimestamp )
				return false;
			return true;
		}
		#endregion

		#region Row & Reader methods
		public override void ParseRow(System.Data.DataRow row)
		{
			_ID = (Guid?)GetRowValue(row, "ID");
			_CompanyID = (Guid?)GetRowValue(row, "CompanyID");
			_DealerID = (Guid?)GetRowValue(row, "DealerID");
			_ForDealer = (bool?)GetRowValue(row, "ForDealer");
			_No = (String)GetRowValue(row, "No");
			_Po = (String)GetRowValue(row, "Po");
			_Timestamp = (DateTime?)GetRowValue(row, "Timestamp");
			_Tax = (Int32?)GetRowValue(row, "Tax");
			_Amount = (Decimal?)GetRowValue(row, "Amount");
			_TotalAfterTax = (Decimal?)GetRowValue(row, "TotalAfterTax");
			_FromDate = (DateTime?)GetRowValue(row, "FromDate");
			_ToDate = (DateTime?)GetRowValue(row, "ToDate");
			_PaymentTerms = (String)GetRowValue(row, "PaymentTerms");
			_CreditNote = (bool?)GetRowValue(row, "CreditNote");
			_CreditNoteNo = (String)GetRowValue(row, "CreditNoteNo");
			_CreditNoteTimestamp = (DateTime?)GetRowValue(row, "CreditNoteTimestamp");
		}

		public override void ReadReader ( PersistentObject item, ReaderWrapper reader )
		{
			( ( Invoice ) item )._ID = (Guid ?)reader.GetField("ID");
			( ( Invoice ) item )._CompanyID = (Guid ?)reader.GetField("COMPANYID");
			( ( Invoice ) item )._DealerID = (Guid ?)reader.GetField("DEALERID");
			( ( Invoice ) item )._ForDealer = (bool ?)reader.GetField("FORDEALER");
			( ( Invoice ) item )._No = (String)reader.GetField("NO");
			( ( Invoice ) item )._Po = (String)reader.GetField("PO");
			( ( Invoice ) item )._Timestamp = (DateTime ?)reader.GetField("TIMESTAMP");
			( ( Invoice ) item )._Tax = (Int32 ?)reader.GetField("TAX");
			( ( Invoice ) item )._Amount = (Decimal ?)reader.GetField("AMOUNT");
			( ( Invoice ) item )._TotalAfterTax = (Decimal ?)reader.GetField("TOTALAFTERTAX");
			( ( Invoice ) item )._FromDate = (DateTime ?)reader.GetField("FROMDATE");
			( ( Invoice ) item )._ToDate = (DateTime ?)reader.GetField("TODATE");
			( ( Invoice ) item )._PaymentTerms = (String)reader.GetField("PAYMENTTERMS");
			( ( Invoice ) item )._CreditNote = (bool ?)reader.GetField("CREDITNOTE");
			( ( Invoice ) item )._CreditNoteNo = (String)reader.GetField("CREDITNOTENO");
			( ( Invoice ) item )._CreditNoteTimestamp = (DateTime ?)reader.GetField("CREDITNOTETIMESTAMP");
		}

		public override DataRow ToRow(DataRow row)
		{
			base.BeforeToRow(row);
			SetRowValue(row, "ID", _ID);
			SetRowValue(row, "CompanyID", _CompanyID);
			SetRowValue(row, "DealerID", _DealerID);
			SetRowValue(row, "ForDealer", _ForDealer);
			SetRowValue(row, "No", _No);
			SetRowValue(row, "Po", _Po);
			SetRowValue(row, "Timestamp", _Timestamp);
			SetRowValue(row, "Tax", _Tax);
			SetRowValue(row, "Amount", _Amount);
			SetRowValue(row, "TotalAfterTax", _TotalAfterTax);
			SetRowValue(row, "FromDate", _FromDate);
			SetRowValue(row, "ToDate", _ToDate);
			SetRowValue(row, "PaymentTerms", _PaymentTerms);
			SetRowValue(row, "CreditNote", _CreditNote);
			SetRowValue(row, "CreditNoteNo", _CreditNoteNo);
			SetRowValue(row, "CreditNoteTimestamp", _CreditNoteTimestamp);
			base.AfterToRow(row);
			return row;
		}

		public override void BuildDataParams()
		{
			DataParams = new SqlParamDictionary();
			IDbDataParameter p_tmod_invoice_dm_id = SqlFactory.CreateParam ( "@ID", SqlDbType.UniqueIdentifier);
			p_tmod_invoice_dm_id.SourceColumn = "ID";
			DataParams.Add("@ID", p_tmod_invoice_dm_id);
			IDbDataParameter p_tmod_invoice_dm_companyid = SqlFactory.CreateParam ( "@CompanyID", SqlDbType.UniqueIdentifier);
			p_tmod_invoice_dm_companyid.SourceColumn = "CompanyID";
			DataParams.Add("@CompanyID", p_tmod_invoice_dm_companyid);
			IDbDataParameter p_tmod_invoice_dm_dealerid = SqlFactory.CreateParam ( "@DealerID", SqlDbType.UniqueIdentifier);
			p_tmod_invoice_dm_dealerid.SourceColumn = "DealerID";
			DataParams.Add("@DealerID", p_tmod_invoice_dm_dealerid);
			IDbDataParameter p_tmod_invoice_dm_fordealer = SqlFactory.CreateParam ( "@ForDealer", SqlDbType.Bit);
			p_tmod_invoice_dm_fordealer.SourceColumn = "ForDealer";
			DataParams.Add("@ForDealer", p_tmod_invoice_dm_fordealer);
			IDbDataParameter p_tmod_invoice_dm_no = SqlFactory.CreateParam ( "@No", SqlDbType.NVarChar);
			p_tmod_invoice_dm_no.SourceColumn = "No";
			DataParams.Add("@No", p_tmod_invoice_dm_no);
			IDbDataParameter p_tmod_invoice_dm_po = SqlFactory.CreateParam ( "@Po", SqlDbType.NVarChar);
			p_tmod_invoice_dm_po.SourceColumn = "Po";
			DataParams.Add("@Po", p_tmod_invoice_dm_po);
			IDbDataParameter p_tmod_invoice_dm_timestamp = SqlFactory.CreateParam ( "@Timestamp", SqlDbType.DateTime);
			p_tmod_invoice_dm_timestamp.SourceColumn = "Timestamp";
			DataParams.Add("@Timestamp", p_tmod_invoice_dm_timestamp);
			IDbDataParameter p_tmod_invoice_dm_tax = SqlFactory.CreateParam ( "@Tax", SqlDbType.Int);
			p_tmod_invoice_dm_tax.SourceColumn = "Tax";
			DataParams.Add("@Tax", p_tmod_invoice_dm_tax);
			IDbDataParameter p_tmod_invoice_dm_amount = SqlFactory.CreateParam ( "@Amount", SqlDbType.Decimal);
			p_tmod_invoice_dm_amount.SourceColumn = "Amount";
			DataParams.Add("@Amount", p_tmod_invoice_dm_amount);
			IDbDataParameter p_tmod_invoice_dm_totalaftertax = SqlFactory.CreateParam ( "@TotalAfterTax", SqlDbType.Decimal);
			p_tmod_invoice_dm_totalaftertax.SourceColumn = "TotalAfterTax";
			DataParams.Add("@TotalAfterTax", p_tmod_invoice_dm_totalaftertax);
			IDbDataParameter p_tmod_invoice_dm_fromdate = SqlFactory.CreateParam ( "@FromDate", SqlDbType.DateTime);
			p_tmod_invoice_dm_fromdate.SourceColumn = "FromDate";
			DataParams.Add("@FromDate", p_tmod_invoice_dm_fromdate);
			IDbDataParameter p_tmod_invoice_dm_todate = SqlFactory.CreateParam ( "@ToDate", SqlDbType.DateTime);
			p_tmod_invoice_dm_todate.SourceColumn = "ToDate";
			DataParams.Add("@ToDate", p_tmod_invoice_dm_todate);
			IDbDataParameter p_tmod_invoice_dm_paymentterms = SqlFactory.CreateParam ( "@PaymentTerms", SqlDbType.NVarChar);
			p_tmod_invoice_dm_paymentterms.SourceColumn = "PaymentTerms";
			DataParams.Add("@PaymentTerms", p_tmod_invoice_dm_paymentterms);
			IDbDataParameter p_tmod_invoice_dm_creditnote = SqlFactory.CreateParam ( "@CreditNote", SqlDbType.Bit);
			p_tmod_invoice_dm_creditnote.SourceColumn = "CreditNote";
			DataParams.Add("@CreditNote", p_tmod_invoice_dm_creditnote);
			IDbDataParameter p_tmod_invoice_dm_creditnoteno = SqlFactory.CreateParam ( "@CreditNoteNo", SqlDbType.NVarChar);
			p_tmod_invoice_dm_creditnoteno.SourceColumn = "CreditNoteNo";
			DataParams.Add("@CreditNoteNo", p_tmod_invoice_dm_creditnoteno);
			IDbDataParameter p_tmod_invoice_dm_creditnotetimestamp = SqlFactory.CreateParam ( "@CreditNoteTimestamp", SqlDbType.DateTime);
			p_tmod_invoice_dm_creditnotetimestamp.SourceColumn = "CreditNoteTimestamp";
			DataParams.Add("@CreditNoteTimestamp", p_tmod_invoice_dm_creditnotetimestamp);
		}

		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@ID", _ID);
			SetParameterValue(paramlist, "@CompanyID", _CompanyID);
			SetParameterValue(paramlist, "@DealerID", _DealerID);
			SetParameterValue(paramlist, "@ForDealer", _ForDealer);
			SetParameterValue(paramlist, "@No", _No);
			SetParameterValue(paramlist, "@Po", _Po);
			SetParameterValue(paramlist, "@Timestamp", _Timestamp);
			SetParameterValue(paramlist, "@Tax", _Tax);
			SetParameterValue(paramlist, "@Amount", _Amount);
			SetParameterValue(paramlist, "@TotalAfterTax", _TotalAfterTax);
			SetParameterValue(paramlist, "@FromDate", _FromDate);
			SetParameterValue(paramlist, "@ToDate", _ToDate);
			SetParameterValue(paramlist, "@PaymentTerms", _PaymentTerms);
			SetParameterValue(paramlist, "@CreditNote", _CreditNote);
			SetParameterValue(paramlist, "@CreditNoteNo", _CreditNoteNo);
			SetParameterValue(paramlist, "@CreditNoteTimestamp", _CreditNoteTimestamp);
		}
		#endregion
		#region Copy Methods (Un-Editable)
		public virtual void Copy( Invoice existingobject )
		{
			base.InitializeObject(existingobject); 
			Copy ( (IInvoice) existingobject );
		}

		public virtual Invoice Copy()
		{
			Invoice newObject = new Invoice();
			newObject.Copy ( this );
			return newObject;
		}

		public virtual T Copy<T>() where T : Invoice, new()
		{
			T newObject = new T();
			newObject.Copy ( this );
			return newObject;
		}
		#endregion
		#region Xml
		System.Xml.Serialization.XmlSerializer GetXmlSerializer()
		{
			return new System.Xml.Serialization.XmlSerializer(typeof(Invoice));
		}

		#endregion
		#region Implement Virtual Methods from PersistentObject

		public override void CopyDataFrom ( PersistentObject existing )
		{
			Copy ( ( IInvoice ) existing );
		}

		public override PersistentObject GetCopy ()
		{
			Invoice newObject = new Invoice();
			newObject.InitializeObject(this);
			newObject.Copy ( this );
			return newObject;
		}

		public override bool IsEqual ( PersistentObject copy )
		{
			return IsEqual ( ( IInvoice ) copy );
		}

		#endregion

	}
}

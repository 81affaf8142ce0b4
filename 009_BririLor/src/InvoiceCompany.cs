/*
 * Maps one row of the InvoiceCompany table onto an object with nine nullable fields, and moves
 * those values between the object, DataRow instances, data readers and SQL parameters. Every
 * property setter raises change notifications around its write. Data comes in through ParseRow or
 * ReadReader, goes out through ToRow, or goes to the database when BuildDataParams creates the
 * named parameters and UpdateDataParameters fills them for the insert and update texts. Copy,
 * GetCopy and IsEqual clone and compare instances through the IInvoiceCompany properties, so their
 * rules hold for any implementation of that interface.
 */
using System;
using System.Data;
using System.Xml;

using PersistentLib;
namespace BririLor
{
	/// <summary>
	/// Persistent entity for the InvoiceCompany table; the table name given to TableAttribute and
	/// the one returned by PhysicalTableName must stay the same.
	/// </summary>
	[Serializable()]
	[PersistentLib.TableAttribute("InvoiceCompany")]
	public class InvoiceCompany : PersistentTable, IInvoiceCompany
	{
		#region To Be Generated Inside Class Fields
		/// <summary>
		/// The column list and the @ placeholders are in the same order, and each placeholder name
		/// must match a key that BuildDataParams adds. The field is static and not readonly, so
		/// assigning it changes the text for every instance.
		/// </summary>
		protected static string DefaultInsertQuery 
			= "Insert into InvoiceCompany ( CompanyID, InvoicePeriod, InvoicePeriodType, CcPriceValue, CcPricePeriod, PmPriceValue, PmPricePeriod, Tax, PaymentTerms) " +
			"Values ( @CompanyID, @InvoicePeriod, @InvoicePeriodType, @CcPriceValue, @CcPricePeriod, @PmPriceValue, @PmPricePeriod, @Tax, @PaymentTerms )";
		/// <summary>
		/// Holds only the column assignments, with no table name or WHERE clause, and uses the same
		/// placeholder names as the insert text.
		/// </summary>
		protected static string DefaultUpdateSetQuery 
			= "CompanyID = @CompanyID, InvoicePeriod = @InvoicePeriod, InvoicePeriodType = @InvoicePeriodType, CcPriceValue = @CcPriceValue, CcPricePeriod = @CcPricePeriod, PmPriceValue = @PmPriceValue, PmPricePeriod = @PmPricePeriod, Tax = @Tax, PaymentTerms = @PaymentTerms";
		#endregion
		#region To Be Generated Inside Class

		#region Data Members
		/// <summary>
		/// Backing fields for the nine columns; all are nullable and start as null, so an unset
		/// column stays distinct from zero or Guid.Empty.
		/// </summary>
		protected System.Nullable<System.Guid> _p_companyid;
		protected System.Nullable<int> _p_invoiceperiod;
		protected System.Nullable<byte> _p_invoiceperiodtype;
		protected System.Nullable<decimal> _p_ccpricevalue;
		protected System.Nullable<byte> _p_ccpriceperiod;
		protected System.Nullable<decimal> _p_pmpricevalue;
		protected System.Nullable<byte> _p_pmpriceperiod;
		protected System.Nullable<int> _p_tax;
		protected System.Nullable<int> _p_paymentterms;
		#endregion

		#region Properties
		[PersistentLib.ColumnAttribute("CompanyID", typeof(System.Nullable<System.Guid>), false)]
		[PersistentLib.ParameterAttribute("@CompanyID", SqlDbType.UniqueIdentifier, "CompanyID")]
		public virtual System.Nullable<System.Guid> _CompanyID
		{
			get
			{
				return this._p_companyid;
			}
			set
			{
				// The old value is still in the field while SendPropertyChanging runs, and the
				// field is written only after that call returns.
				this.SendPropertyChanging("_CompanyID", value);
				this._p_companyid = value;
				this.SendPropertyChanged("_CompanyID");
			}
		}
		[PersistentLib.ColumnAttribute("InvoicePeriod", typeof(System.Nullable<int>), false)]
		[PersistentLib.ParameterAttribute("@InvoicePeriod", SqlDbType.Int, "InvoicePeriod")]
		public virtual System.Nullable<int> _InvoicePeriod
		{
			get
			{
				return this._p_invoiceperiod;
			}
			set
			{
				this.SendPropertyChanging("_InvoicePeriod", value);
				this._p_invoiceperiod = value;
				this.SendPropertyChanged("_InvoicePeriod");
			}
		}
		[PersistentLib.ColumnAttribute("InvoicePeriodType", typeof(System.Nullable<byte>), false)]
		[PersistentLib.ParameterAttribute("@InvoicePeriodType", SqlDbType.TinyInt, "InvoicePeriodType")]
		public virtual System.Nullable<byte> _InvoicePeriodType
		{
			get
			{
				return this._p_invoiceperiodtype;
			}
			set
			{
				// The byte value is passed on as an int? and not as a byte?, so 3 is sent as
				// (int)3 and null stays null; the same holds for the other byte setters.
				this.SendPropertyChanging("_InvoicePeriodType", value == null ? (int?)null : (int)value);
				this._p_invoiceperiodtype = value;
				this.SendPropertyChanged("_InvoicePeriodType");
			}
		}
		[PersistentLib.ColumnAttribute("CcPriceValue", typeof(System.Nullable<decimal>), false)]
		[PersistentLib.ParameterAttribute("@CcPriceValue", SqlDbType.Decimal, "CcPriceValue")]
		public virtual System.Nullable<decimal> _CcPriceValue
		{
			get
			{
				return this._p_ccpricevalue;
			}
			set
			{
				this.SendPropertyChanging("_CcPriceValue", value);
				this._p_ccpricevalue = value;
				this.SendPropertyChanged("_CcPriceValue");
			}
		}
		[PersistentLib.ColumnAttribute("CcPricePeriod", typeof(System.Nullable<byte>), false)]
		[PersistentLib.ParameterAttribute("@CcPricePeriod", SqlDbType.TinyInt, "CcPricePeriod")]
		public virtual System.Nullable<byte> _CcPricePeriod
		{
			get
			{
				return this._p_ccpriceperiod;
			}
			set
			{
				this.SendPropertyChanging("_CcPricePeriod", value == null ? (int?)null : (int)value);
				this._p_ccpriceperiod = value;
				this.SendPropertyChanged("_CcPricePeriod");
			}
		}
		[PersistentLib.ColumnAttribute("PmPriceValue", typeof(System.Nullable<decimal>), false)]
		[PersistentLib.ParameterAttribute("@PmPriceValue", SqlDbType.Decimal, "PmPriceValue")]
		public virtual System.Nullable<decimal> _PmPriceValue
		{
			get
			{
				return this._p_pmpricevalue;
			}
			set
			{
				this.SendPropertyChanging("_PmPriceValue", value);
				this._p_pmpricevalue = value;
				this.SendPropertyChanged("_PmPriceValue");
			}
		}
		[PersistentLib.ColumnAttribute("PmPricePeriod", typeof(System.Nullable<byte>), false)]
		[PersistentLib.ParameterAttribute("@PmPricePeriod", SqlDbType.TinyInt, "PmPricePeriod")]
		public virtual System.Nullable<byte> _PmPricePeriod
		{
			get
			{
				return this._p_pmpriceperiod;
			}
			set
			{
				this.SendPropertyChanging("_PmPricePeriod", value == null ? (int?)null : (int)value);
				this._p_pmpriceperiod = value;
				this.SendPropertyChanged("_PmPricePeriod");
			}
		}
		[PersistentLib.ColumnAttribute("Tax", typeof(System.Nullable<int>), false)]
		[PersistentLib.ParameterAttribute("@Tax", SqlDbType.Int, "Tax")]
		public virtual System.Nullable<int> _Tax
		{
			get
			{
				return this._p_tax;
			}
			set
			{
				this.SendPropertyChanging("_Tax", value);
				this._p_tax = value;
				this.SendPropertyChanged("_Tax");
			}
		}
		[PersistentLib.ColumnAttribute("PaymentTerms", typeof(System.Nullable<int>), false)]
		[PersistentLib.ParameterAttribute("@PaymentTerms", SqlDbType.Int, "PaymentTerms")]
		public virtual System.Nullable<int> _PaymentTerms
		{
			get
			{
				return this._p_paymentterms;
			}
			set
			{
				this.SendPropertyChanging("_PaymentTerms", value);
				this._p_paymentterms = value;
				this.SendPropertyChanged("_PaymentTerms");
			}
		}
		#endregion

		#region Table,Columns
		/// <summary>
		/// Names the properties in the same order as the columns in the query texts.
		/// </summary>
		public enum Fields
		{
			 _CompanyID, _InvoicePeriod, _InvoicePeriodType, _CcPriceValue, _CcPricePeriod, _PmPriceValue, _PmPricePeriod, _Tax, _PaymentTerms
		};
		#endregion
		#region Object Overrides
		public override string PhysicalTableName
		{
			get
			{
				return "InvoiceCompany";
			}
		}
		public override string InsertCommandText
		{
			get
			{
				return DefaultInsertQuery;
			}
		}
		public override string UpdateCommandSetText
		{
			get
			{
				return DefaultUpdateSetQuery;
			}
		}
		#endregion
		#region ICopyOperations Interface
		/// <summary>
		/// Writes the backing fields directly, so no change notification fires, unlike
		/// Copy(IInvoiceCompany). A null source returns with nothing changed.
		/// </summary>
		protected virtual void InternalCopy(InvoiceCompany existingobject)
		{
			if(existingobject == null) return;
			_p_companyid = existingobject._p_companyid;
			_p_invoiceperiod = existingobject._p_invoiceperiod;
			_p_invoiceperiodtype = existingobject._p_invoiceperiodtype;
			_p_ccpricevalue = existingobject._p_ccpricevalue;
			_p_ccpriceperiod = existingobject._p_ccpriceperiod;
			_p_pmpricevalue = existingobject._p_pmpricevalue;
			_p_pmpriceperiod = existingobject._p_pmpriceperiod;
			_p_tax = existingobject._p_tax;
			_p_paymentterms = existingobject._p_paymentterms;
		}
		/// <summary>
		/// Calls InitializeObject on the source first and then copies the nine values through the
		/// property setters. The cast makes the call bind to the interface overload; without it the
		/// call would bind back to this method and recurse.
		/// </summary>
		public virtual void Copy(InvoiceCompany existingobject)
		{
			this.InitializeObject(existingobject);
			this.Copy((IInvoiceCompany)existingobject);
		}
		/// <summary>
		/// Builds a new instance and fills it through Copy(InvoiceCompany), so the clone gets both
		/// the initialization step and the column values.
		/// </summary>
		public virtual InvoiceCompany Copy()
		{
			InvoiceCompany newObject = new InvoiceCompany();
			newObject.Copy(this);
			return newObject;
		}
		/// <summary>
		/// Same as Copy(), but creates the caller's subclass through its parameterless constructor.
		/// Only the nine base columns are copied into it.
		/// </summary>
		public virtual T Copy<T>() where T : InvoiceCompany, new()
		{
			T newObject = new T();
			((InvoiceCompany)newObject).Copy(this);
			return newObject;
		}
		/// <summary>
		/// Creates a new XmlSerializer for InvoiceCompany on every call; nothing is cached.
		/// </summary>
		private System.Xml.Serialization.XmlSerializer GetXmlSerializer()
		{
			return new System.Xml.Serialization.XmlSerializer(typeof(InvoiceCompany));
		}
		/// <summary>
		/// Assigns through the public properties, so each of the nine writes raises its change
		/// notifications. A null source returns with nothing changed.
		/// </summary>
		public virtual void Copy(IInvoiceCompany existingobject)
		{
			if(existingobject == null) return;
			this._CompanyID = existingobject._CompanyID;
			this._InvoicePeriod = existingobject._InvoicePeriod;
			this._InvoicePeriodType = existingobject._InvoicePeriodType;
			this._CcPriceValue = existingobject._CcPriceValue;
			this._CcPricePeriod = existingobject._CcPricePeriod;
			this._PmPriceValue = existingobject._PmPriceValue;
			this._PmPricePeriod = existingobject._PmPricePeriod;
			this._Tax = existingobject._Tax;
			this._PaymentTerms = existingobject._PaymentTerms;
		}
		/// <summary>
		/// The nullable != is lifted, so two nulls compare equal and null against a value compares
		/// unequal. For example, _Tax null against _Tax 0 returns false. The first column that
		/// differs ends the check.
		/// </summary>
		public virtual bool IsEqual(IInvoiceCompany existingobject)
		{
			if(existingobject == null) return false;
			if(this._CompanyID != existingobject._CompanyID) return false;
			if(this._InvoicePeriod != existingobject._InvoicePeriod) return false;
			if(this._InvoicePeriodType != existingobject._InvoicePeriodType) return false;
			if(this._CcPriceValue != existingobject._CcPriceValue) return false;
			if(this._CcPricePeriod != existingobject._CcPricePeriod) return false;
			if(this._PmPriceValue != existingobject._PmPriceValue) return false;
			if(this._PmPricePeriod != existingobject._PmPricePeriod) return false;
			if(this._Tax != existingobject._Tax) return false;
			if(this._PaymentTerms != existingobject._PaymentTerms) return false;
			return true;
		}
		#endregion
		#region PersistentTable Methods
		/// <summary>
		/// Each cast unboxes whatever GetRowValue returns. A value boxed as a different type, such
		/// as an int for one of the byte columns, throws InvalidCastException. Setters run, so
		/// loading raises change notifications.
		/// </summary>
		public override void ParseRow(DataRow row)
		{
			this._CompanyID = (System.Nullable<System.Guid>)PersistentLib.PersistentObject.GetRowValue(row,"CompanyID");
			this._InvoicePeriod = (System.Nullable<int>)PersistentLib.PersistentObject.GetRowValue(row,"InvoicePeriod");
			this._InvoicePeriodType = (System.Nullable<byte>)PersistentLib.PersistentObject.GetRowValue(row,"InvoicePeriodType");
			this._CcPriceValue = (System.Nullable<decimal>)PersistentLib.PersistentObject.GetRowValue(row,"CcPriceValue");
			this._CcPricePeriod = (System.Nullable<byte>)PersistentLib.PersistentObject.GetRowValue(row,"CcPricePeriod");
			this._PmPriceValue = (System.Nullable<decimal>)PersistentLib.PersistentObject.GetRowValue(row,"PmPriceValue");
			this._PmPricePeriod = (System.Nullable<byte>)PersistentLib.PersistentObject.GetRowValue(row,"PmPricePeriod");
			this._Tax = (System.Nullable<int>)PersistentLib.PersistentObject.GetRowValue(row,"Tax");
			this._PaymentTerms = (System.Nullable<int>)PersistentLib.PersistentObject.GetRowValue(row,"PaymentTerms");
		}
		/// <summary>
		/// Fills the item passed in, not this instance, and fetches columns by upper-case names.
		/// The item must be an InvoiceCompany, or the cast throws; the unboxing rules in ParseRow
		/// apply to each field as well.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			((InvoiceCompany)item)._CompanyID = (System.Nullable<System.Guid>)reader.GetField("COMPANYID");
			((InvoiceCompany)item)._InvoicePeriod = (System.Nullable<int>)reader.GetField("INVOICEPERIOD");
			((InvoiceCompany)item)._InvoicePeriodType = (System.Nullable<byte>)reader.GetField("INVOICEPERIODTYPE");
			((InvoiceCompany)item)._CcPriceValue = (System.Nullable<decimal>)reader.GetField("CCPRICEVALUE");
			((InvoiceCompany)item)._CcPricePeriod = (System.Nullable<byte>)reader.GetField("CCPRICEPERIOD");
			((InvoiceCompany)item)._PmPriceValue = (System.Nullable<decimal>)reader.GetField("PMPRICEVALUE");
			((InvoiceCompany)item)._PmPricePeriod = (System.Nullable<byte>)reader.GetField("PMPRICEPERIOD");
			((InvoiceCompany)item)._Tax = (System.Nullable<int>)reader.GetField("TAX");
			((InvoiceCompany)item)._PaymentTerms = (System.Nullable<int>)reader.GetField("PAYMENTTERMS");
		}
		/// <summary>
		/// Writes the nine columns between the BeforeToRow and AfterToRow hooks and returns the
		/// same row object that was passed in.
		/// </summary>
		public override DataRow ToRow(DataRow row)
		{
			BeforeToRow(row);
			PersistentLib.PersistentObject.SetRowValue(row,"CompanyID",this._CompanyID);
			PersistentLib.PersistentObject.SetRowValue(row,"InvoicePeriod",this._InvoicePeriod);
			PersistentLib.PersistentObject.SetRowValue(row,"InvoicePeriodType",this._InvoicePeriodType);
			PersistentLib.PersistentObject.SetRowValue(row,"CcPriceValue",this._CcPriceValue);
			PersistentLib.PersistentObject.SetRowValue(row,"CcPricePeriod",this._CcPricePeriod);
			PersistentLib.PersistentObject.SetRowValue(row,"PmPriceValue",this._PmPriceValue);
			PersistentLib.PersistentObject.SetRowValue(row,"PmPricePeriod",this._PmPricePeriod);
			PersistentLib.PersistentObject.SetRowValue(row,"Tax",this._Tax);
			PersistentLib.PersistentObject.SetRowValue(row,"PaymentTerms",this._PaymentTerms);
			AfterToRow(row);
			return row;
		}
		/// <summary>
		/// Replaces any earlier DataParams with a fresh dictionary. For each column it creates a
		/// parameter through SqlFactory, keyed by its @ name, and sets SourceColumn to the column
		/// name. These keys must match the placeholders in both query texts and the names used by
		/// UpdateDataParameters.
		/// </summary>
		public override void BuildDataParams()
		{
			DataParams = new SqlParamDictionary();
			IDbDataParameter p; (DataParams).Add("@CompanyID", p = this.SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier)); p.SourceColumn = "CompanyID";
			(DataParams).Add("@InvoicePeriod", p = this.SqlFactory.CreateParam("@InvoicePeriod", SqlDbType.Int)); p.SourceColumn = "InvoicePeriod";
			(DataParams).Add("@InvoicePeriodType", p = this.SqlFactory.CreateParam("@InvoicePeriodType", SqlDbType.TinyInt)); p.SourceColumn = "InvoicePeriodType";
			(DataParams).Add("@CcPriceValue", p = this.SqlFactory.CreateParam("@CcPriceValue", SqlDbType.Decimal)); p.SourceColumn = "CcPriceValue";
			(DataParams).Add("@CcPricePeriod", p = this.SqlFactory.CreateParam("@CcPricePeriod", SqlDbType.TinyInt)); p.SourceColumn = "CcPricePeriod";
			(DataParams).Add("@PmPriceValue", p = this.SqlFactory.CreateParam("@PmPriceValue", SqlDbType.Decimal)); p.SourceColumn = "PmPriceValue";
			(DataParams).Add("@PmPricePeriod", p = this.SqlFactory.CreateParam("@PmPricePeriod", SqlDbType.TinyInt)); p.SourceColumn = "PmPricePeriod";
			(DataParams).Add("@Tax", p = this.SqlFactory.CreateParam("@Tax", SqlDbType.Int)); p.SourceColumn = "Tax";
			(DataParams).Add("@PaymentTerms", p = this.SqlFactory.CreateParam("@PaymentTerms", SqlDbType.Int)); p.SourceColumn = "PaymentTerms";
		}
		/// <summary>
		/// Puts the current property values into paramlist under the same @ keys that
		/// BuildDataParams creates, so the dictionary should come from that method.
		/// </summary>
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			PersistentLib.PersistentObject.SetParameterValue(paramlist,"@CompanyID",this._CompanyID);
			PersistentLib.PersistentObject.SetParameterValue(paramlist,"@InvoicePeriod",this._InvoicePeriod);
			PersistentLib.PersistentObject.SetParameterValue(paramlist,"@InvoicePeriodType",this._InvoicePeriodType);
			PersistentLib.PersistentObject.SetParameterValue(paramlist,"@CcPriceValue",this._CcPriceValue);
			PersistentLib.PersistentObject.SetParameterValue(paramlist,"@CcPricePeriod",this._CcPricePeriod);
			PersistentLib.PersistentObject.SetParameterValue(paramlist,"@PmPriceValue",this._PmPriceValue);
			PersistentLib.PersistentObject.SetParameterValue(paramlist,"@PmPricePeriod",this._PmPricePeriod);
			PersistentLib.PersistentObject.SetParameterValue(paramlist,"@Tax",this._Tax);
			PersistentLib.PersistentObject.SetParameterValue(paramlist,"@PaymentTerms",this._PaymentTerms);
		}
		/// <summary>
		/// A null source passes through the cast, and Copy then returns early. A source that does
		/// not implement IInvoiceCompany throws InvalidCastException.
		/// </summary>
		public override void CopyDataFrom(PersistentObject existing)
		{
			this.Copy((IInvoiceCompany)existing);
		}
		/// <summary>
		/// Runs InitializeObject from this instance before copying. Copy(this) binds to the
		/// InvoiceCompany overload, which runs InitializeObject again and then copies the nine
		/// values.
		/// </summary>
		public override PersistentObject GetCopy()
		{
			InvoiceCompany myCopy = new InvoiceCompany();
			myCopy.InitializeObject(this);
			myCopy.Copy(this);
			return myCopy;
		}
		/// <summary>
		/// A null argument is cast to null, and the interface overload then returns false. Any
		/// other argument that does not implement IInvoiceCompany throws on the cast.
		/// </summary>
		public override bool IsEqual(PersistentObject copy)
		{
			return this.IsEqual((IInvoiceCompany)copy);
		}
		#endregion
		#region SQL Functions
		/// <summary>
		/// Leaves all nine fields null; values arrive later through the setters, ParseRow,
		/// ReadReader or a copy.
		/// </summary>
		public InvoiceCompany()
		{
		}
		#endregion
		#endregion
	}
}

/*
 * Holds one invoice-company record as nine nullable values behind change-notifying properties,
 * with copy and equality helpers over the IInvoiceCompany contract. Each setter passes the
 * property name and new value to SendPropertyChanging before storing the value, then calls
 * SendPropertyChanged; both come from BaseTable. Copy reads another IInvoiceCompany through its
 * properties, so it raises those notifications for every field. InternalCopy writes the backing
 * fields of another InvoiceCompany_Base directly and raises none. IsEqual compares the same nine
 * properties in declaration order and stops at the first difference.
 */
using System;

using PersistentLib;

namespace BririLor

  {
     public class InvoiceCompany_Base : BaseTable, IInvoiceCompany
       {
        /// <summary>
        /// Backing field, where null means no company is set; InternalCopy reads and writes it
        /// directly without going through the setter.
        /// </summary>
        protected Guid? _p_companyid;
        public virtual Guid? _CompanyID
          {
           get
                {
                        return _p_companyid;
                 }
             set {
                     // The changing notification fires before the field is written, so anything
                     // reading _CompanyID at that moment still sees the old value.
                     SendPropertyChanging("_CompanyID",value);
                     _p_companyid = value;

                     SendPropertyChanged("_CompanyID");
                 }
          
          }
        protected int? _p_invoiceperiod;
        public virtual int? _InvoicePeriod
          {
           get
                {
                        return _p_invoiceperiod;
                 }
             set {
                     SendPropertyChanging("_InvoicePeriod",value);
                     _p_invoiceperiod = value;

                     SendPropertyChanged("_InvoicePeriod");
                 }
          
          }
        protected byte? _p_invoiceperiodtype;
        public virtual byte? _InvoicePeriodType
          {
           get
                {
                        return _p_invoiceperiodtype;
                 }
             set {
                     // The byte? is widened to int? only for the changing notification, so a
                     // stored 3 is reported as the int 3 and null stays null, while the field
                     // keeps the byte.
                     SendPropertyChanging("_InvoicePeriodType",(int?) value);
                     _p_invoiceperiodtype = value;

                     SendPropertyChanged("_InvoicePeriodType");
                 }
          
          }
        protected decimal? _p_ccpricevalue;
        public virtual decimal? _CcPriceValue
          {
           get
                {
                        return _p_ccpricevalue;
                 }
             set {
                     SendPropertyChanging("_CcPriceValue", value);
                     _p_ccpricevalue = value;

                     SendPropertyChanged("_CcPriceValue");
                 }
          
          }
        protected byte? _p_ccpriceperiod;
        public virtual byte? _CcPricePeriod
          {
           get
                {
                        return _p_ccpriceperiod;
                 }
             set {
                     SendPropertyChanging("_CcPricePeriod",(int?) value);
                     _p_ccpriceperiod = value;

                     SendPropertyChanged("_CcPricePeriod");
                 }
          
          }
        protected decimal? _p_pmpricevalue;
        public virtual decimal? _PmPriceValue
          {
           get
                {
                        return _p_pmpricevalue;
                 }
             set {
                     SendPropertyChanging("_PmPriceValue", value);
                     _p_pmpricevalue = value;

                     SendPropertyChanged("_PmPriceValue");
                 }
          
          }
        protected byte? _p_pmpriceperiod;
        public virtual byte? _PmPricePeriod
          {
           get
                {
                        return _p_pmpriceperiod;
                 }
             set {
                     SendPropertyChanging("_PmPricePeriod",(int?) value);
                     _p_pmpriceperiod = value;

                     SendPropertyChanged("_PmPricePeriod");
                 }
          
          }
        protected int? _p_tax;
        public virtual int? _Tax
          {
           get
                {
                        return _p_tax;
                 }
             set {
                     SendPropertyChanging("_Tax",value);
                     _p_tax = value;

                     SendPropertyChanged("_Tax");
                 }
          
          }
        protected int? _p_paymentterms;
        public virtual int? _PaymentTerms
          {
           get
                {
                        return _p_paymentterms;
                 }
             set {
                     SendPropertyChanging("_PaymentTerms",value);
                     _p_paymentterms = value;

                     SendPropertyChanged("_PaymentTerms");
                 }
          
          }

          /// <summary>
          /// The names mirror the nine properties in the same order, so their underlying values run
          /// from 0 for _CompanyID to 8 for _PaymentTerms.
          /// </summary>
          public enum Fields
           {
            _CompanyID,
            _InvoicePeriod,
            _InvoicePeriodType,
            _CcPriceValue,
            _CcPricePeriod,
            _PmPriceValue,
            _PmPricePeriod,
            _Tax,
            _PaymentTerms
           }//EOF enum
          
         #region Copy and Compare Methods
        /// <summary>
        /// Copies raw field values from another instance of this class without calling any setter,
        /// so no changing or changed notification is raised; a null source leaves this object
        /// untouched.
        /// </summary>
        protected virtual void InternalCopy(InvoiceCompany_Base existingobject)
          {
           if (existingobject == null)
                   { return; }
         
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
         /// Assigns through the public properties, so all nine setters run and raise their
         /// notifications even when a value is unchanged; a null source is ignored and nothing is
         /// reset.
         /// </summary>
         public virtual void Copy(IInvoiceCompany existingobject)
          {
           if (existingobject == null)
                   { return; }
         
          _CompanyID = existingobject._CompanyID;
          _InvoicePeriod = existingobject._InvoicePeriod;
          _InvoicePeriodType = existingobject._InvoicePeriodType;
          _CcPriceValue = existingobject._CcPriceValue;
          _CcPricePeriod = existingobject._CcPricePeriod;
          _PmPriceValue = existingobject._PmPriceValue;
          _PmPricePeriod = existingobject._PmPricePeriod;
          _Tax = existingobject._Tax;
          _PaymentTerms = existingobject._PaymentTerms;
          }
        
         /// <summary>
         /// Returns false for a null argument, and otherwise true only if all nine properties
         /// match. The comparisons use lifted nullable operators, so two nulls count as equal,
         /// while null against any value, including 0, counts as different.
         /// </summary>
         public virtual bool IsEqual(IInvoiceCompany existingobject)
          {
           if (existingobject == null) {return false;}
          
           if( _CompanyID != existingobject._CompanyID) return false;
          
           if( _InvoicePeriod != existingobject._InvoicePeriod) return false;
          
           if( _InvoicePeriodType != existingobject._InvoicePeriodType) return false;
          
           // Decimal equality ignores scale, so 1.5 and 1.50 compare as equal here.
           if( _CcPriceValue != existingobject._CcPriceValue) return false;
          
           if( _CcPricePeriod != existingobject._CcPricePeriod) return false;
          
           if( _PmPriceValue != existingobject._PmPriceValue) return false;
          
           if( _PmPricePeriod != existingobject._PmPricePeriod) return false;
          
           if( _Tax != existingobject._Tax) return false;
          
           if( _PaymentTerms != existingobject._PaymentTerms) return false;
           return true;
          }
         #endregion

      }
  }

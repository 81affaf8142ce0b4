/*
 * Holds the sixteen values of one invoice header in memory, of which three are strings and the
 * rest nullable structs, and sends every property write through the base class's change
 * notifications. Each setter calls SendPropertyChanging with the incoming value before storing it
 * and SendPropertyChanged after storing it. InternalCopy copies the sixteen backing fields
 * silently, while Copy assigns through the setters and so raises a notification pair per value.
 * IsEqual compares the same sixteen values one by one, and the nested Fields enum lists the
 * property names in declaration order.
 */
using System;

using PersistentLib;


namespace BririLor
{
    /// <summary>
    /// The base class that provides the basic implementation of the Invoice object. 
    /// </summary>
    public class Invoice_Base : PersistentLib.BaseTable, IInvoice
    {
    /// <summary>
    /// Backing fields start as null; the String fields are reference types, so a null string and an
    /// empty string are kept as different values.
    /// </summary>
    protected Nullable<System.Guid> _p_id;
    protected Nullable<System.Guid> _p_companyid;
    protected Nullable<System.Guid> _p_dealerid;
    protected Nullable<Boolean> _p_fordealer;
    protected String _p_no;
    protected String _p_po;
    protected Nullable<DateTime> _p_timestamp;
    protected Nullable<Int32> _p_tax;
    protected Nullable<Decimal> _p_amount;
    protected Nullable<Decimal> _p_totalaftertax;
    protected Nullable<DateTime> _p_fromdate;
    protected Nullable<DateTime> _p_todate;
    protected String _p_paymentterms;
    protected Nullable<Boolean> _p_creditnote;
    protected String _p_creditnoteno;
    protected Nullable<DateTime> _p_creditnotetimestamp;
        
        public virtual Nullable<System.Guid> _ID
        {
            get { return _p_id; }
            set { SendPropertyChanging("_ID", value); _p_id = value; SendPropertyChanged("_ID"); }
        }
        
        public virtual Nullable<System.Guid> _CompanyID
        {
            get { return _p_companyid; }
            set { SendPropertyChanging("_CompanyID", value); _p_companyid = value; SendPropertyChanged("_CompanyID"); }
        }
        
        public virtual Nullable<System.Guid> _DealerID
        {
            get { return _p_dealerid; }
            set { SendPropertyChanging("_DealerID", value); _p_dealerid = value; SendPropertyChanged("_DealerID"); }
        }
        
        public virtual Nullable<Boolean> _ForDealer
        {
            get { return _p_fordealer; }
            // The bool? is boxed to object before being passed, so a null value arrives as a null
            // reference and true arrives as a boxed bool.
            set { SendPropertyChanging("_ForDealer", (Object)value); _p_fordealer = value; SendPropertyChanged("_ForDealer"); }
        }
        
        public virtual String _No
        {
            get { return _p_no; }
            // Strings are already references, so the object cast only fixes which
            // SendPropertyChanging overload is picked; a null string is passed as null.
            set { SendPropertyChanging("_No", (Object)value); _p_no = value; SendPropertyChanged("_No"); }
        }
        
        public virtual String _Po
        {
            get { return _p_po; }
            set { SendPropertyChanging("_Po", (Object)value); _p_po = value; SendPropertyChanged("_Po"); }
        }
        
        public virtual Nullable<DateTime> _Timestamp
        {
            get { return _p_timestamp; }
            // The DateTime? is passed without a cast, unlike the boxed bool, decimal and string
            // setters in this class.
            set { SendPropertyChanging("_Timestamp", value); _p_timestamp = value; SendPropertyChanged("_Timestamp"); }
        }
        
        public virtual Nullable<Int32> _Tax
        {
            get { return _p_tax; }
            set { SendPropertyChanging("_Tax", value); _p_tax = value; SendPropertyChanged("_Tax"); }
        }
        
        public virtual Nullable<Decimal> _Amount
        {
            get { return _p_amount; }
            set { SendPropertyChanging("_Amount", (Object)value); _p_amount = value; SendPropertyChanged("_Amount"); }
        }
        
        public virtual Nullable<Decimal> _TotalAfterTax
        {
            get { return _p_totalaftertax; }
            set { SendPropertyChanging("_TotalAfterTax", (Object)value); _p_totalaftertax = value; SendPropertyChanged("_TotalAfterTax"); }
        }
        
        public virtual Nullable<DateTime> _FromDate
        {
            get { return _p_fromdate; }
            set { SendPropertyChanging("_FromDate", value); _p_fromdate = value; SendPropertyChanged("_FromDate"); }
        }
        
        public virtual Nullable<DateTime> _ToDate
        {
            get { return _p_todate; }
            set { SendPropertyChanging("_ToDate", value); _p_todate = value; SendPropertyChanged("_ToDate"); }
        }
        
        public virtual String _PaymentTerms
        {
            get { return _p_paymentterms; }
            set { SendPropertyChanging("_PaymentTerms", (Object)value); _p_paymentterms = value; SendPropertyChanged("_PaymentTerms"); }
        }
        
        public virtual Nullable<Boolean> _CreditNote
        {
            get { return _p_creditnote; }
            set { SendPropertyChanging("_CreditNote", (Object)value); _p_creditnote = value; SendPropertyChanged("_CreditNote"); }
        }
        
        public virtual String _CreditNoteNo
        {
            get { return _p_creditnoteno; }
            set { SendPropertyChanging("_CreditNoteNo", (Object)value); _p_creditnoteno = value; SendPropertyChanged("_CreditNoteNo"); }
        }
        
        public virtual Nullable<DateTime> _CreditNoteTimestamp
        {
            get { return _p_creditnotetimestamp; }
            set { SendPropertyChanging("_CreditNoteTimestamp", value); _p_creditnotetimestamp = value; SendPropertyChanged("_CreditNoteTimestamp"); }
        }
        /// <summary>
        /// Assigns all sixteen backing fields straight from another Invoice_Base. No notification
        /// is raised and no overridden property runs, and strings are copied by reference. A null
        /// source leaves this invoice unchanged.
        /// </summary>
        protected virtual void InternalCopy(Invoice_Base existingobject)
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
        
        /// <summary>
        /// Copies from any IInvoice implementation through the virtual setters, so each of the
        /// sixteen assignments raises a changing and changed notification in the order listed; a
        /// null source returns without changes.
        /// </summary>
        public virtual void Copy(IInvoice existingobject)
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
        
        /// <summary>
        /// Returns false for a null argument or at the first differing value, and true only when
        /// all sixteen match. The nullable operators treat two nulls as equal and null against a
        /// value as different.
        /// </summary>
        public virtual bool IsEqual(IInvoice existingobject)
        {
            if (existingobject == null) return false;
            if (_ID != existingobject._ID) return false;
            if (_CompanyID != existingobject._CompanyID) return false;
            if (_DealerID != existingobject._DealerID) return false;
            // Lifted bool? equality: null equals null, and null differs from both true and false.
            if (_ForDealer != existingobject._ForDealer) return false;
            // The String operator compares contents ordinally and case-sensitively, so "A1"
            // differs from "a1", and null differs from the empty string.
            if (_No != existingobject._No) return false;
            if (_Po != existingobject._Po) return false;
            // DateTime equality compares ticks only, so DateTimeKind is ignored and a local and a
            // UTC value with the same ticks count as equal.
            if (_Timestamp != existingobject._Timestamp) return false;
            if (_Tax != existingobject._Tax) return false;
            // Decimal equality is numeric, so an amount of 100m equals 100.00m.
            if (_Amount != existingobject._Amount) return false;
            if (_TotalAfterTax != existingobject._TotalAfterTax) return false;
            if (_FromDate != existingobject._FromDate) return false;
            if (_ToDate != existingobject._ToDate) return false;
            // The payment terms text must match exactly, including whitespace and letter case, for
            // the invoices to count as equal.
            if (_PaymentTerms != existingobject._PaymentTerms) return false;
            if (_CreditNote != existingobject._CreditNote) return false;
            if (_CreditNoteNo != existingobject._CreditNoteNo) return false;
            if (_CreditNoteTimestamp != existingobject._CreditNoteTimestamp) return false;
            return true;
        }
        
    /// <summary>
    /// Members get underlying values 0 to 15 in this order, matching the property order above.
    /// </summary>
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
    }
}

/*
 * Holds the twelve nullable values of one invoice row in memory and routes every property write
 * through the base class's change notifications. Each setter calls SendPropertyChanging with the
 * incoming value before storing it and SendPropertyChanged after, so during the first call the old
 * value is still in the backing field. InternalCopy and Copy both take all twelve values from
 * another row: the first writes the backing fields directly, and the second goes through the
 * setters. IsEqual compares the same twelve values, and the nested Fields enum names the
 * properties in declaration order.
 */
using System;

using PersistentLib;


namespace BririLor
{
    /// <summary>
    /// The base class that provides the basic implementation of the InvoiceRow object. 
    /// </summary>
    public class InvoiceRow_Base : PersistentLib.BaseTable, IInvoiceRow
    {
    /// <summary>
    /// Backing fields start as null until a setter, InternalCopy or a subclass assigns them;
    /// subclasses can read and write them without raising notifications.
    /// </summary>
    protected Nullable<System.Guid> _p_id;
    protected Nullable<System.Guid> _p_invoiceid;
    protected Nullable<DateTime> _p_start;
    protected Nullable<DateTime> _p_finish;
    protected Nullable<System.Byte> _p_product;
    protected Nullable<System.Byte> _p_periodtype;
    protected Nullable<Decimal> _p_periodvalue;
    protected Nullable<Int32> _p_stores;
    protected Nullable<Decimal> _p_unitprice;
    protected Nullable<Decimal> _p_price;
    protected Nullable<Int32> _p_discount;
    protected Nullable<Decimal> _p_finalprice;
        
        public virtual Nullable<System.Guid> _ID
        {
            get { return _p_id; }
            set { SendPropertyChanging("_ID", value); _p_id = value; SendPropertyChanged("_ID"); }
        }
        
        public virtual Nullable<System.Guid> _InvoiceID
        {
            get { return _p_invoiceid; }
            set { SendPropertyChanging("_InvoiceID", value); _p_invoiceid = value; SendPropertyChanged("_InvoiceID"); }
        }
        
        public virtual Nullable<DateTime> _Start
        {
            get { return _p_start; }
            set { SendPropertyChanging("_Start", value); _p_start = value; SendPropertyChanged("_Start"); }
        }
        
        public virtual Nullable<DateTime> _Finish
        {
            get { return _p_finish; }
            set { SendPropertyChanging("_Finish", value); _p_finish = value; SendPropertyChanged("_Finish"); }
        }
        
        public virtual Nullable<System.Byte> _Product
        {
            get { return _p_product; }
            // The byte value is widened to int? before being passed on, so a null byte? arrives as
            // a null int? and, for example, 7 arrives as the int 7.
            set { SendPropertyChanging("_Product", (Nullable<int>)value); _p_product = value; SendPropertyChanged("_Product"); }
        }
        
        public virtual Nullable<System.Byte> _PeriodType
        {
            get { return _p_periodtype; }
            set { SendPropertyChanging("_PeriodType", (Nullable<int>)value); _p_periodtype = value; SendPropertyChanged("_PeriodType"); }
        }
        
        public virtual Nullable<Decimal> _PeriodValue
        {
            get { return _p_periodvalue; }
            // The decimal? is boxed to object before being passed; a null value becomes a null
            // reference and 12.50m becomes a boxed decimal.
            set { SendPropertyChanging("_PeriodValue", (Object)value); _p_periodvalue = value; SendPropertyChanged("_PeriodValue"); }
        }
        
        public virtual Nullable<Int32> _Stores
        {
            get { return _p_stores; }
            set { SendPropertyChanging("_Stores", value); _p_stores = value; SendPropertyChanged("_Stores"); }
        }
        
        public virtual Nullable<Decimal> _UnitPrice
        {
            get { return _p_unitprice; }
            set { SendPropertyChanging("_UnitPrice", (Object)value); _p_unitprice = value; SendPropertyChanged("_UnitPrice"); }
        }
        
        public virtual Nullable<Decimal> _Price
        {
            get { return _p_price; }
            set { SendPropertyChanging("_Price", (Object)value); _p_price = value; SendPropertyChanged("_Price"); }
        }
        
        public virtual Nullable<Int32> _Discount
        {
            get { return _p_discount; }
            set { SendPropertyChanging("_Discount", value); _p_discount = value; SendPropertyChanged("_Discount"); }
        }
        
        public virtual Nullable<Decimal> _FinalPrice
        {
            get { return _p_finalprice; }
            set { SendPropertyChanging("_FinalPrice", (Object)value); _p_finalprice = value; SendPropertyChanged("_FinalPrice"); }
        }
        /// <summary>
        /// Assigns the twelve backing fields straight from another InvoiceRow_Base, so no
        /// SendPropertyChanging or SendPropertyChanged call is made and no overridden property is
        /// run; a null source leaves this row unchanged.
        /// </summary>
        protected virtual void InternalCopy(InvoiceRow_Base existingobject)
        {
            if (existingobject == null) return;
            _p_id = existingobject._p_id;
            _p_invoiceid = existingobject._p_invoiceid;
            _p_start = existingobject._p_start;
            _p_finish = existingobject._p_finish;
            _p_product = existingobject._p_product;
            _p_periodtype = existingobject._p_periodtype;
            _p_periodvalue = existingobject._p_periodvalue;
            _p_stores = existingobject._p_stores;
            _p_unitprice = existingobject._p_unitprice;
            _p_price = existingobject._p_price;
            _p_discount = existingobject._p_discount;
            _p_finalprice = existingobject._p_finalprice;
        }
        
        /// <summary>
        /// Copies through the virtual properties of any IInvoiceRow implementation, so each of the
        /// twelve assignments raises its own changing and changed notification, in the order
        /// listed; a null source returns without changes.
        /// </summary>
        public virtual void Copy(IInvoiceRow existingobject)
        {
            if (existingobject == null) return;
            _ID = existingobject._ID;
            _InvoiceID = existingobject._InvoiceID;
            _Start = existingobject._Start;
            _Finish = existingobject._Finish;
            _Product = existingobject._Product;
            _PeriodType = existingobject._PeriodType;
            _PeriodValue = existingobject._PeriodValue;
            _Stores = existingobject._Stores;
            _UnitPrice = existingobject._UnitPrice;
            _Price = existingobject._Price;
            _Discount = existingobject._Discount;
            _FinalPrice = existingobject._FinalPrice;
        }
        
        /// <summary>
        /// Uses lifted nullable operators, so two nulls count as equal and null against a value
        /// counts as different. Returns false on the first field that differs and returns false for
        /// a null argument.
        /// </summary>
        public virtual bool IsEqual(IInvoiceRow existingobject)
        {
            if (existingobject == null) return false;
            if (_ID != existingobject._ID) return false;
            if (_InvoiceID != existingobject._InvoiceID) return false;
            // DateTime equality compares ticks only, so two values with the same ticks but a
            // different DateTimeKind are treated as equal.
            if (_Start != existingobject._Start) return false;
            if (_Finish != existingobject._Finish) return false;
            // Both byte? values are widened to int? before the comparison, which keeps the
            // null-equals-null rule of the other fields.
            if ((int?)_Product != (int?)existingobject._Product) return false;
            if ((int?)_PeriodType != (int?)existingobject._PeriodType) return false;
            // Decimal equality is numeric, so 1.5m and 1.50m compare as equal even though their
            // scales differ.
            if (_PeriodValue != existingobject._PeriodValue) return false;
            if (_Stores != existingobject._Stores) return false;
            if (_UnitPrice != existingobject._UnitPrice) return false;
            if (_Price != existingobject._Price) return false;
            if (_Discount != existingobject._Discount) return false;
            if (_FinalPrice != existingobject._FinalPrice) return false;
            return true;
        }
        
    /// <summary>
    /// Members get the underlying values 0 to 11 in this order, matching the order of the
    /// properties above.
    /// </summary>
    public enum Fields
    {
        _ID,
        _InvoiceID,
        _Start,
        _Finish,
        _Product,
        _PeriodType,
        _PeriodValue,
        _Stores,
        _UnitPrice,
        _Price,
        _Discount,
        _FinalPrice,
    }
    }
}

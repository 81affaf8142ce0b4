/*
 * Holds one record of thirteen nullable values: three Guid ids, two long timestamps, a bool flag
 * and seven strings. Each value sits behind a virtual property whose setter wraps the assignment
 * in notification calls inherited from BaseTable. InternalCopy writes the backing fields directly
 * and makes no notification calls, while Copy assigns through the properties so every field goes
 * through its setter. IsEqual compares all thirteen values one by one and stops at the first
 * difference. The Fields enum lists the same names in the same order as the properties.
 */
namespace BririLor
{
    using System;
    using PersistentLib;

    public class BranchDeviceDetail_Base : BaseTable, IBranchDeviceDetail
    {
        /// <summary>
        /// Backing fields are protected so subclasses and InternalCopy can read or write them
        /// without going through the notifying setters; each one starts as null.
        /// </summary>
        protected Nullable <Guid> _p_companyid;
        protected Nullable <Guid> _p_branchid;
        protected Nullable <Guid> _p_deviceid;
        /// <summary>
        /// Both timestamps are plain nullable longs, so this class enforces no unit or range; any
        /// long value is accepted.
        /// </summary>
        protected Nullable <long> _p_emailtimestamp;
        protected Nullable <bool> _p_emailsent;
        protected Nullable <long> _p_changetimestamp;
        /// <summary>
        /// Prices are kept as text, not numbers, so IsEqual treats "1.0" and "1.00" as different
        /// values.
        /// </summary>
        protected string _p_butlerprice;
        protected string _p_price;
        protected string _p_detail1;
        protected string _p_detail2;
        protected string _p_detail3;
        protected string _p_detail4;
        protected string _p_detail5;

        public virtual Nullable <Guid> _CompanyID
        {
            get { return _p_companyid; }
            set
            {
                // The changing call comes before the store, so during that call the field still
                // holds the old value and the new one is available only as the argument. The
                // changed call comes after, with just the name. In every setter here the name
                // string matches the property name exactly.
                SendPropertyChanging("_CompanyID", value);
                this._p_companyid = value;
                SendPropertyChanged("_CompanyID");
            }
        }

        public virtual Nullable <Guid> _BranchID
        {
            get { return _p_branchid; }
            set
            {
                SendPropertyChanging("_BranchID", value);
                this._p_branchid = value;
                SendPropertyChanged("_BranchID");
            }
        }

        public virtual Nullable <Guid> _DeviceID
        {
            get { return _p_deviceid; }
            set
            {
                SendPropertyChanging("_DeviceID", value);
                this._p_deviceid = value;
                SendPropertyChanged("_DeviceID");
            }
        }

        public virtual Nullable <long> _EmailTimestamp
        {
            get { return _p_emailtimestamp; }
            set
            {
                SendPropertyChanging("_EmailTimestamp", value);
                this._p_emailtimestamp = value;
                SendPropertyChanged("_EmailTimestamp");
            }
        } 

        public virtual Nullable <bool> _EmailSent
        {
            get { return _p_emailsent; }
            set
            {
                SendPropertyChanging("_EmailSent", value);
                this._p_emailsent = value;
                SendPropertyChanged("_EmailSent");
            }
        } 

        public virtual Nullable <long> _ChangeTimestamp
        {
            get { return _p_changetimestamp; }
            set
            {
                SendPropertyChanging("_ChangeTimestamp", value);
                this._p_changetimestamp = value;
                SendPropertyChanged("_ChangeTimestamp");
            }
        } 

        public virtual string _ButlerPrice
        {
            get { return _p_butlerprice; }
            set
            {
                SendPropertyChanging("_ButlerPrice", value);
                this._p_butlerprice = value;
                SendPropertyChanged("_ButlerPrice");
            }
        } 

        public virtual string _Price
        {
            get { return _p_price; }
            set
            {
                SendPropertyChanging("_Price", value);
                this._p_price = value;
                SendPropertyChanged("_Price");
            }
        } 

        public virtual string _Detail1
        {
            get { return _p_detail1; }
            set
            {
                SendPropertyChanging("_Detail1", value);
                this._p_detail1 = value;
                SendPropertyChanged("_Detail1");
            }
        } 

        public virtual string _Detail2
        {
            get { return _p_detail2; }
            set
            {
                SendPropertyChanging("_Detail2", value);
                this._p_detail2 = value;
                SendPropertyChanged("_Detail2");
            }
        } 

        public virtual string _Detail3
        {
            get { return _p_detail3; }
            set
            {
                SendPropertyChanging("_Detail3", value);
                this._p_detail3 = value;
                SendPropertyChanged("_Detail3");
            }
        } 

        public virtual string _Detail4
        {
            get { return _p_detail4; }
            set
            {
                SendPropertyChanging("_Detail4", value);
                this._p_detail4 = value;
                SendPropertyChanged("_Detail4");
            }
        } 

        public virtual string _Detail5
        {
            get { return _p_detail5; }
            set
            {
                SendPropertyChanging("_Detail5", value);
                this._p_detail5 = value;
                SendPropertyChanged("_Detail5");
            }
        }

        /// <summary>
        /// Takes the concrete type because it reads another instance's protected fields. Assigning
        /// the fields directly skips SendPropertyChanging and SendPropertyChanged for all thirteen
        /// values.
        /// </summary>
        protected virtual void InternalCopy(BranchDeviceDetail_Base existingobject)
        {
            // A null source leaves this object untouched rather than throwing.
            if (existingobject == null) return;

            {
                _p_companyid = existingobject._p_companyid;
                _p_branchid = existingobject._p_branchid;
                _p_deviceid = existingobject._p_deviceid;
                _p_emailtimestamp = existingobject._p_emailtimestamp;
                _p_emailsent = existingobject._p_emailsent;
                _p_changetimestamp = existingobject._p_changetimestamp;
                _p_butlerprice = existingobject._p_butlerprice;
                _p_price = existingobject._p_price;
                _p_detail1 = existingobject._p_detail1;
                _p_detail2 = existingobject._p_detail2;
                _p_detail3 = existingobject._p_detail3;
                _p_detail4 = existingobject._p_detail4;
                _p_detail5 = existingobject._p_detail5;
            }
        }

        /// <summary>
        /// Works on any IBranchDeviceDetail through its properties. Because it assigns through this
        /// object's setters, the changing and changed calls are made for each of the thirteen
        /// properties, even when a value is unchanged.
        /// </summary>
        public virtual void Copy(IBranchDeviceDetail existingobject)
        {
            if (existingobject == null) return;

            {
                _CompanyID = existingobject._CompanyID;
                _BranchID = existingobject._BranchID;
                _DeviceID = existingobject._DeviceID;
                _EmailTimestamp = existingobject._EmailTimestamp;
                _EmailSent = existingobject._EmailSent;
                _ChangeTimestamp = existingobject._ChangeTimestamp;
                _ButlerPrice = existingobject._ButlerPrice;
                _Price = existingobject._Price;
                _Detail1 = existingobject._Detail1;
                _Detail2 = existingobject._Detail2;
                _Detail3 = existingobject._Detail3;
                _Detail4 = existingobject._Detail4;
                _Detail5 = existingobject._Detail5;
            }
        }

        /// <summary>
        /// Returns false for a null argument. Only the thirteen values are compared, not any state
        /// held in BaseTable.
        /// </summary>
        public virtual bool IsEqual(IBranchDeviceDetail existingobject)
        {
            if (existingobject == null) return false;

            {
                // This is a lifted nullable comparison: two nulls count as equal, and a null
                // against any value counts as different.
                if (_CompanyID != existingobject._CompanyID) return false;
                if (_BranchID != existingobject._BranchID) return false;
                if (_DeviceID != existingobject._DeviceID) return false;
                if (_EmailTimestamp != existingobject._EmailTimestamp) return false;
                if (_EmailSent != existingobject._EmailSent) return false;
                if (_ChangeTimestamp != existingobject._ChangeTimestamp) return false;
                // String != compares contents ordinally and case-sensitively, so "abc" and "ABC"
                // differ, and two nulls are equal.
                if (_ButlerPrice != existingobject._ButlerPrice) return false;
                if (_Price != existingobject._Price) return false;
                if (_Detail1 != existingobject._Detail1) return false;
                if (_Detail2 != existingobject._Detail2) return false;
                if (_Detail3 != existingobject._Detail3) return false;
                if (_Detail4 != existingobject._Detail4) return false;
                if (_Detail5 != existingobject._Detail5) return false;
            }

            return true;
        }

        /// <summary>
        /// Each member has the same name as a property and as the string passed to that property's
        /// notifications. Members are numbered 0 for _CompanyID through 12 for _Detail5 in
        /// declaration order, so reordering them changes those numbers.
        /// </summary>
        public enum Fields
        {
            _CompanyID,
            _BranchID,
            _DeviceID,
            _EmailTimestamp,
            _EmailSent,
            _ChangeTimestamp,
            _ButlerPrice,
            _Price,
            _Detail1,
            _Detail2,
            _Detail3,
            _Detail4,
            _Detail5
        }

    }
}

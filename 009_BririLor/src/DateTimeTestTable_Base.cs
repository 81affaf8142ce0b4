/*
 * Holds the same eight nullable columns as DateTimeTestTable on top of BaseTable, with no column
 * attributes, SQL text or row and parameter mapping. Each property setter raises the changing call
 * with the new value, stores it, and then raises the changed call. Copy and IsEqual work through
 * the shared IDateTimeTestTable interface, so they accept instances of either class.
 */
using System;
using PersistentLib;

namespace BririLor
{
    public class DateTimeTestTable_Base : BaseTable, IDateTimeTestTable
    {
        /// <summary>
        /// Matches DateTimeTestTable.Fields name for name and in the same order.
        /// </summary>
        public enum Fields
        {
            _id,
            _date,
            _time,
            _storeId,
            _groupId,
            _adult,
            _in_count,
            _out_count
        }

        /// <summary>
        /// Writing these directly skips the change calls raised by the properties. InternalCopy
        /// writes them this way.
        /// </summary>
        protected System.Nullable<int> _p_id;
        protected System.Nullable<System.DateTime> _p_date;
        protected System.Nullable<System.TimeSpan> _p_time;
        protected System.Nullable<System.Guid> _p_storeid;
        protected System.Nullable<System.Guid> _p_groupid;
        protected System.Nullable<bool> _p_adult;
        protected System.Nullable<int> _p_in_count;
        protected System.Nullable<int> _p_out_count;

        /// <summary>
        /// The setters are one-line forms of the same order: announce the new value, store it, then
        /// announce the name. A listener on the changing call still reads the old value.
        /// </summary>
        public virtual System.Nullable<int> _id
        {
            get { return _p_id; }
            set { SendPropertyChanging("_id", value);_p_id=value;SendPropertyChanged("_id");}
        }
        public virtual System.Nullable<System.DateTime> _date
        {
            get { return _p_date; }
            set { SendPropertyChanging("_date", value);_p_date=value;SendPropertyChanged("_date");}
        }
        public virtual System.Nullable<System.TimeSpan> _time
        {
            get { return _p_time; }
            set { SendPropertyChanging("_time", value);_p_time=value;SendPropertyChanged("_time");}
        }
        public virtual System.Nullable<System.Guid> _storeId
        {
            get { return _p_storeid; }
            set { SendPropertyChanging("_storeId", value);_p_storeid=value;SendPropertyChanged("_storeId");}
        }
        public virtual System.Nullable<System.Guid> _groupId
        {
            get { return _p_groupid; }
            set { SendPropertyChanging("_groupId", value);_p_groupid=value;SendPropertyChanged("_groupId");}
        }
        public virtual System.Nullable<bool> _adult
        {
            get { return _p_adult; }
            set { SendPropertyChanging("_adult", value);_p_adult=value;SendPropertyChanged("_adult");}
        }
        public virtual System.Nullable<int> _in_count
        {
            get { return _p_in_count; }
            set { SendPropertyChanging("_in_count", value);_p_in_count=value;SendPropertyChanged("_in_count");}
        }
        public virtual System.Nullable<int> _out_count
        {
            get { return _p_out_count; }
            set { SendPropertyChanging("_out_count", value);_p_out_count=value;SendPropertyChanged("_out_count");}
        }
        
        /// <summary>
        /// Copies the backing fields of another DateTimeTestTable_Base with no change calls. A null
        /// source returns early with nothing changed.
        /// </summary>
        protected virtual void InternalCopy(DateTimeTestTable_Base existingobject)
        {
            if (existingobject == (DateTimeTestTable_Base)null)
                return;
            _p_id = existingobject._p_id;
            _p_date = existingobject._p_date;
            _p_time = existingobject._p_time;
            _p_storeid = existingobject._p_storeid;
            _p_groupid = existingobject._p_groupid;
            _p_adult = existingobject._p_adult;
            _p_in_count = existingobject._p_in_count;
            _p_out_count = existingobject._p_out_count;
        }
			
        /// <summary>
        /// Accepts any IDateTimeTestTable, a DateTimeTestTable included, and sets each property, so
        /// all eight fields raise their change calls. A null source is ignored.
        /// </summary>
        public virtual void Copy(IDateTimeTestTable existingobject)
        {
            if (existingobject == (IDateTimeTestTable)null)
                return;
            _id = existingobject._id;
            _date = existingobject._date;
            _time = existingobject._time;
            _storeId = existingobject._storeId;
            _groupId = existingobject._groupId;
            _adult = existingobject._adult;
            _in_count = existingobject._in_count;
            _out_count = existingobject._out_count;
        }
 		  
        /// <summary>
        /// Stops at the first field that differs, and two nulls compare equal. Two new objects with
        /// no values set are therefore equal, while _id 7 against _id 8 returns false at the first
        /// test.
        /// </summary>
        public virtual bool IsEqual(IDateTimeTestTable existingobject)
		{
            if (existingobject == (IDateTimeTestTable)null)
                return(false);
            if (_id != existingobject._id)
                return(false);
            if (_date != existingobject._date)
                return(false);
            if (_time != existingobject._time)
                return(false);
            if (_storeId != existingobject._storeId)
                return(false);
            if (_groupId != existingobject._groupId)
                return(false);
            if (_adult != existingobject._adult)
                return(false);
            if (_in_count != existingobject._in_count)
                return(false);
            if (_out_count != existingobject._out_count)
                return(false);
			return true;
		}
    }
}

/*
 * Holds one campaign record as twelve nullable or string properties, each backed by a protected
 * field and wrapped in change notifications, and implements ICampaign by copying and comparing
 * those values. Each setter calls SendPropertyChanging with the incoming value before the field is
 * written, and SendPropertyChanged after it. Observers therefore see both sides of every
 * assignment made through a property. InternalCopy and Copy differ only in route: InternalCopy
 * writes the backing fields directly and raises no notifications from these setters, while Copy
 * assigns through the properties and raises a pair for each field. IsEqual compares the same
 * twelve values in declaration order and stops at the first difference.
 */
using System;
using System.Xml.Serialization;

using PersistentLib;

namespace BririLor
{
    public class Campaign_Base : BaseTable, ICampaign
    {
        /// <summary>
        /// Backing field for _ID; it stays null until assigned, and InternalCopy reads it straight
        /// from another instance without touching the setter.
        /// </summary>
        protected Guid? _p_id;
        /// <summary>
        /// Names each property in the order the properties are declared below; keep the enum and
        /// the properties in step when a column is added or removed.
        /// </summary>
        public enum Fields
        {
            _ID,
            _CountryID,
            _Name,
            _StartDay,
            _FinishDay,
            _IsContent,
            _LastChangeTimestamp,
            _Consecutive,
            _FinishTime,
            _StartTime,
            _WhereChangeTimestamp,
            _IsVideoWall
        }

        /// <summary>
        /// While SendPropertyChanging runs, it receives the new value and _p_id still holds the old
        /// one; SendPropertyChanged fires only after the write.
        /// </summary>
        public virtual Guid? _ID
        {
            get { return _p_id; }
            set
            { SendPropertyChanging("_ID", value); _p_id = value; SendPropertyChanged("_ID"); }
        }

        protected Guid? _p_countryid;
        public virtual Guid? _CountryID
        {
            get { return _p_countryid; }
            set
            { SendPropertyChanging("_CountryID", value); _p_countryid = value; SendPropertyChanged("_CountryID"); }
        }

        protected string _p_name;
        public virtual string _Name
        {
            get { return _p_name; }
            set
            { SendPropertyChanging("_Name", value); _p_name = value; SendPropertyChanged("_Name"); }
        }

        protected DateTime? _p_startday;
        public virtual DateTime? _StartDay
        {
            get { return _p_startday; }
            set
            { SendPropertyChanging("_StartDay", value); _p_startday = value; SendPropertyChanged("_StartDay"); }
        }

        protected DateTime? _p_finishday;
        public virtual DateTime? _FinishDay
        {
            get { return _p_finishday; }
            set
            { SendPropertyChanging("_FinishDay", value); _p_finishday = value; SendPropertyChanged("_FinishDay"); }
        }

        protected bool? _p_iscontent;
        public virtual bool? _IsContent
        {
            get { return _p_iscontent; }
            set
            { SendPropertyChanging("_IsContent", value); _p_iscontent = value; SendPropertyChanged("_IsContent"); }
        }

        protected long? _p_lastchangetimestamp;
        public virtual long? _LastChangeTimestamp
        {
            get { return _p_lastchangetimestamp; }
            set
            { SendPropertyChanging("_LastChangeTimestamp", value); _p_lastchangetimestamp = value; SendPropertyChanged("_LastChangeTimestamp"); }
        }

        protected bool? _p_consecutive;
        public virtual bool? _Consecutive
        {
            get { return _p_consecutive; }
            set
            { SendPropertyChanging("_Consecutive", value); _p_consecutive = value; SendPropertyChanged("_Consecutive"); }
        }

        /// <summary>
        /// Start and finish times are plain strings, not DateTime like _StartDay and _FinishDay, so
        /// no parsing or range check happens when they are set.
        /// </summary>
        protected string _p_finishtime;
        public virtual string _FinishTime
        {
            get { return _p_finishtime; }
            set
            { SendPropertyChanging("_FinishTime", value); _p_finishtime = value; SendPropertyChanged("_FinishTime"); }
        }

        protected string _p_starttime;
        public virtual string _StartTime
        {
            get { return _p_starttime; }
            set
            { SendPropertyChanging("_StartTime", value); _p_starttime = value; SendPropertyChanged("_StartTime"); }
        }

        protected DateTime? _p_wherechangetimestamp;
        public virtual DateTime? _WhereChangeTimestamp
        {
            get { return _p_wherechangetimestamp; }
            set
            { SendPropertyChanging("_WhereChangeTimestamp", value); _p_wherechangetimestamp = value; SendPropertyChanged("_WhereChangeTimestamp"); }
        }

        protected bool? _p_isvideowall;
        public virtual bool? _IsVideoWall
        {
            get { return _p_isvideowall; }
            set
            { SendPropertyChanging("_IsVideoWall", value); _p_isvideowall = value; SendPropertyChanged("_IsVideoWall"); }
        }

        /// <summary>
        /// Copies raw backing fields from another Campaign_Base and bypasses the setters, so no
        /// change notifications are sent; a null source leaves this instance unchanged. Because it
        /// is protected and typed to Campaign_Base, it cannot take an arbitrary ICampaign.
        /// </summary>
        protected virtual void InternalCopy(Campaign_Base existingobject)
        {
            if (existingobject == null)
            {
                return;
            }

            _p_id = existingobject._p_id;
            _p_countryid = existingobject._p_countryid;
            _p_name = existingobject._p_name;
            _p_startday = existingobject._p_startday;
            _p_finishday = existingobject._p_finishday;
            _p_iscontent = existingobject._p_iscontent;
            _p_lastchangetimestamp = existingobject._p_lastchangetimestamp;
            _p_consecutive = existingobject._p_consecutive;
            _p_finishtime = existingobject._p_finishtime;
            _p_starttime = existingobject._p_starttime;
            _p_wherechangetimestamp = existingobject._p_wherechangetimestamp;
            _p_isvideowall = existingobject._p_isvideowall;
        }

        /// <summary>
        /// Copies through the public properties, so each of the twelve assignments raises a
        /// changing/changed pair even when the value does not differ; a null source is ignored. Any
        /// ICampaign works as a source, because only interface members are read.
        /// </summary>
        public virtual void Copy(ICampaign existingobject)
        {
            if (existingobject == null)
            {
                return;
            }

            _ID = existingobject._ID;
            _CountryID = existingobject._CountryID;
            _Name = existingobject._Name;
            _StartDay = existingobject._StartDay;
            _FinishDay = existingobject._FinishDay;
            _IsContent = existingobject._IsContent;
            _LastChangeTimestamp = existingobject._LastChangeTimestamp;
            _Consecutive = existingobject._Consecutive;
            _FinishTime = existingobject._FinishTime;
            _StartTime = existingobject._StartTime;
            _WhereChangeTimestamp = existingobject._WhereChangeTimestamp;
            _IsVideoWall = existingobject._IsVideoWall;
        }

        /// <summary>
        /// Returns false for null, then compares field by field with the lifted != operator: two
        /// nulls count as equal, null against a value does not, and strings compare by content,
        /// case-sensitively. Example: if both _ID values are null and all else matches, the result
        /// is true; if _IsContent is true on one side and null on the other, the result is false at
        /// that check.
        /// </summary>
        public virtual bool IsEqual(ICampaign existingobject)
        {
            if (existingobject == null)
                return false;

            if (this._ID != existingobject._ID)
                return false;
            if (this._CountryID != existingobject._CountryID)
                return false;
            if (this._Name != existingobject._Name)
                return false;
            if (this._StartDay != existingobject._StartDay)
                return false;
            if (this._FinishDay != existingobject._FinishDay)
                return false;
            if (this._IsContent != existingobject._IsContent)
                return false;
            if (this._LastChangeTimestamp != existingobject._LastChangeTimestamp)
                return false;
            if (this._Consecutive != existingobject._Consecutive)
                return false;
            if (this._FinishTime != existingobject._FinishTime)
                return false;
            if (this._StartTime != existingobject._StartTime)
                return false;
            if (this._WhereChangeTimestamp != existingobject._WhereChangeTimestamp)
                return false;
            if (this._IsVideoWall != existingobject._IsVideoWall)
                return false;

            return true;
        }


    }
}

/*
 * Holds one device-state log record as 28 nullable values, each kept in a protected backing field
 * and exposed through a virtual property of the same meaning. Every setter calls
 * SendPropertyChanging with the property's name and incoming value before storing, then
 * SendPropertyChanged with the name after storing. The Fields enumeration numbers the same 28
 * properties in declaration order. Three methods act on whole records: InternalCopy moves backing
 * fields directly with no notification calls, Copy assigns through the setters so every property
 * raises its pair of calls, and IsEqual compares property by property and returns at the first
 * difference.
 */
using System;

using System.Data;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;

using PersistentLib;


namespace BririLor
{
    /// <summary>
    /// Builds on BaseTable and implements IDeviceStateLog. Because every property and copy method
    /// is virtual, a subclass can change how one value is read, stored or compared. IsEqual and
    /// Copy read through properties and so see such overrides. InternalCopy reads fields and so
    /// does not.
    /// </summary>
    public class  DeviceStateLog_Base : BaseTable, IDeviceStateLog
    {
	    #region Members
        /// <summary>
        /// Backing field for _ID. Like every _p_ field it is protected, so subclasses and
        /// InternalCopy can read or write it without passing through the setter and its
        /// notifications.
        /// </summary>
        protected Guid? _p_id;
        public virtual Guid? _ID
        {
            get
            {
                return _p_id;
            }
            set
            {
                // The changing call gets the new value while _p_id still holds the old one, so
                // both are available at that moment. Every setter below follows the same order:
                // changing, store, changed.
                this.SendPropertyChanging("_ID", value);
                _p_id = (Guid?) value;
                // Called only after the store and with just the name, so anything that reads _ID
                // from this point on gets the new value.
                this.SendPropertyChanged("_ID");
            }
        }

        protected Guid? _p_branchid;
        public virtual Guid? _BranchID
        {
            get
            {
                return _p_branchid;
            }
            set
            {
                this.SendPropertyChanging("_BranchID", value);
                _p_branchid = (Guid?) value;
                this.SendPropertyChanged("_BranchID");
            }
        }

        protected Guid? _p_deviceid;
        /// <summary>
        /// Stored as given with no check against _BranchID or _CompanyID; the three identifiers are
        /// independent values here.
        /// </summary>
        public virtual Guid? _DeviceID
        {
            get
            {
                return _p_deviceid;
            }
            set
            {
                this.SendPropertyChanging("_DeviceID", value);
                _p_deviceid = (Guid?) value;
                this.SendPropertyChanged("_DeviceID");
            }
        }

        protected Guid? _p_companyid;
        public virtual Guid? _CompanyID
        {
            get
            {
                return _p_companyid;
            }
            set
            {
                this.SendPropertyChanging("_CompanyID", value);
                _p_companyid = (Guid?) value;
                this.SendPropertyChanged("_CompanyID");
            }
        }

        protected DateTime? _p_fromdate;
        public virtual DateTime? _FromDate
        {
            get
            {
                return _p_fromdate;
            }
            set
            {
                this.SendPropertyChanging("_FromDate", value);
                _p_fromdate = (DateTime?) value;
                this.SendPropertyChanged("_FromDate");
            }
        }

        protected DateTime? _p_todate;
        /// <summary>
        /// The setter does not compare this with _FromDate, so a _ToDate earlier than _FromDate, or
        /// either one null, is stored as given.
        /// </summary>
        public virtual DateTime? _ToDate
        {
            get
            {
                return _p_todate;
            }
            set
            {
                this.SendPropertyChanging("_ToDate", value);
                _p_todate = (DateTime?) value;
                this.SendPropertyChanged("_ToDate");
            }
        }

        protected bool? _p_show;
        /// <summary>
        /// Like each bool? here, this has three states: true, false and null. IsEqual treats null
        /// as different from both true and false.
        /// </summary>
        public virtual bool? _Show
        {
            get
            {
                return _p_show;
            }
            set
            {
                this.SendPropertyChanging("_Show", value);
                _p_show = (bool?) value;
                this.SendPropertyChanged("_Show");
            }
        }

        protected bool? _p_hasinternet;
        public virtual bool? _HasInternet
        {
            get
            {
                return _p_hasinternet;
            }
            set
            {
                this.SendPropertyChanging("_HasInternet", value);
                _p_hasinternet = (bool?) value;
                this.SendPropertyChanged("_HasInternet");
            }
        }

        protected bool? _p_poweron;
        public virtual bool? _PowerOn
        {
            get
            {
                return _p_poweron;
            }
            set
            {
                this.SendPropertyChanging("_PowerOn", value);
                _p_poweron = (bool?) value;
                this.SendPropertyChanged("_PowerOn");
            }
        }

        protected bool? _p_logrunning;
        public virtual bool? _LogRunning
        {
            get
            {
                return _p_logrunning;
            }
            set
            {
                this.SendPropertyChanging("_LogRunning", value);
                _p_logrunning = (bool?) value;
                this.SendPropertyChanged("_LogRunning");
            }
        }

        protected bool? _p_instorehours;
        public virtual bool? _InStoreHours
        {
            get
            {
                return _p_instorehours;
            }
            set
            {
                this.SendPropertyChanging("_InStoreHours", value);
                _p_instorehours = (bool?) value;
                this.SendPropertyChanged("_InStoreHours");
            }
        }

        protected bool? _p_sleepfrombattery;
        public virtual bool? _SleepFromBattery
        {
            get
            {
                return _p_sleepfrombattery;
            }
            set
            {
                this.SendPropertyChanging("_SleepFromBattery", value);
                _p_sleepfrombattery = (bool?) value;
                this.SendPropertyChanged("_SleepFromBattery");
            }
        }

        protected bool? _p_batterystate;
        public virtual bool? _BatteryState
        {
            get
            {
                return _p_batterystate;
            }
            set
            {
                this.SendPropertyChanging("_BatteryState", value);
                _p_batterystate = (bool?) value;
                this.SendPropertyChanged("_BatteryState");
            }
        }

        protected byte? _p_batterylevel;
        /// <summary>
        /// byte? holds 0 to 255 or null. Any narrowing from a wider number happens at the caller,
        /// before this setter runs.
        /// </summary>
        public virtual byte? _BatteryLevel
        {
            get
            {
                return _p_batterylevel;
            }
            set
            {
                // Unlike the Guid?, DateTime?, bool? and string setters, the value is widened to
                // int? before it reaches SendPropertyChanging. For example, 80 arrives as int? 80
                // and null stays null. _BatteryTemp, _StateReason and _CecStatus are widened the
                // same way.
                this.SendPropertyChanging("_BatteryLevel", (int?) value);
                _p_batterylevel = (byte?) value;
                this.SendPropertyChanged("_BatteryLevel");
            }
        }

        protected short? _p_batterytemp;
        /// <summary>
        /// short? holds -32768 to 32767 or null, so negative readings can be stored.
        /// </summary>
        public virtual short? _BatteryTemp
        {
            get
            {
                return _p_batterytemp;
            }
            set
            {
                // Widening keeps the sign, so -5 is passed on as int? -5.
                this.SendPropertyChanging("_BatteryTemp", (int?) value);
                _p_batterytemp = (short?) value;
                this.SendPropertyChanged("_BatteryTemp");
            }
        }

        protected string _p_comment;
        /// <summary>
        /// The only reference-type value in the record. Null and any non-null string are distinct
        /// states, and IsEqual reports them as unequal.
        /// </summary>
        public virtual string _Comment
        {
            get
            {
                return _p_comment;
            }
            set
            {
                this.SendPropertyChanging("_Comment", value);
                _p_comment = (string) value;
                this.SendPropertyChanged("_Comment");
            }
        }

        protected DateTime? _p_commenttimestamp;
        /// <summary>
        /// Set independently of _Comment; nothing here keeps the comment, its timestamp and its
        /// user identifier in step when one of them changes.
        /// </summary>
        public virtual DateTime? _CommentTimestamp
        {
            get
            {
                return _p_commenttimestamp;
            }
            set
            {
                this.SendPropertyChanging("_CommentTimestamp", value);
                _p_commenttimestamp = (DateTime?) value;
                this.SendPropertyChanged("_CommentTimestamp");
            }
        }

        protected Guid? _p_commentuserid;
        public virtual Guid? _CommentUserID
        {
            get
            {
                return _p_commentuserid;
            }
            set
            {
                this.SendPropertyChanging("_CommentUserID", value);
                _p_commentuserid = (Guid?) value;
                this.SendPropertyChanged("_CommentUserID");
            }
        }

        protected byte? _p_statereason;
        /// <summary>
        /// Widened to int? on the changing call like _BatteryLevel, and compared as byte? in
        /// IsEqual.
        /// </summary>
        public virtual byte? _StateReason
        {
            get
            {
                return _p_statereason;
            }
            set
            {
                this.SendPropertyChanging("_StateReason", (int?) value);
                _p_statereason = (byte?) value;
                this.SendPropertyChanged("_StateReason");
            }
        }

        protected DateTime? _p_statereasontimestamp;
        public virtual DateTime? _StateReasonTimestamp
        {
            get
            {
                return _p_statereasontimestamp;
            }
            set
            {
                this.SendPropertyChanging("_StateReasonTimestamp", value);
                _p_statereasontimestamp = (DateTime?) value;
                this.SendPropertyChanged("_StateReasonTimestamp");
            }
        }

        protected Guid? _p_statereasonuserid;
        public virtual Guid? _StateReasonUserID
        {
            get
            {
                return _p_statereasonuserid;
            }
            set
            {
                this.SendPropertyChanging("_StateReasonUserID", value);
                _p_statereasonuserid = (Guid?) value;
                this.SendPropertyChanged("_StateReasonUserID");
            }
        }

        protected bool? _p_resolved;
        /// <summary>
        /// Like the other resolved and override values below, _Resolved is not linked to its user
        /// or timestamp properties. Setting one leaves the others unchanged.
        /// </summary>
        public virtual bool? _Resolved
        {
            get
            {
                return _p_resolved;
            }
            set
            {
                this.SendPropertyChanging("_Resolved", value);
                _p_resolved = (bool?) value;
                this.SendPropertyChanged("_Resolved");
            }
        }

        protected Guid? _p_resolveduserid;
        public virtual Guid? _ResolvedUserID
        {
            get
            {
                return _p_resolveduserid;
            }
            set
            {
                this.SendPropertyChanging("_ResolvedUserID", value);
                _p_resolveduserid = (Guid?) value;
                this.SendPropertyChanged("_ResolvedUserID");
            }
        }

        protected DateTime? _p_resolvedtimestamp;
        public virtual DateTime? _ResolvedTimestamp
        {
            get
            {
                return _p_resolvedtimestamp;
            }
            set
            {
                this.SendPropertyChanging("_ResolvedTimestamp", value);
                _p_resolvedtimestamp = (DateTime?) value;
                this.SendPropertyChanged("_ResolvedTimestamp");
            }
        }

        protected bool? _p_overrideshow;
        public virtual bool? _OverrideShow
        {
            get
            {
                return _p_overrideshow;
            }
            set
            {
                this.SendPropertyChanging("_OverrideShow", value);
                _p_overrideshow = (bool?) value;
                this.SendPropertyChanged("_OverrideShow");
            }
        }

        protected Guid? _p_overrideshowuserid;
        public virtual Guid? _OverrideShowUserID
        {
            get
            {
                return _p_overrideshowuserid;
            }
            set
            {
                this.SendPropertyChanging("_OverrideShowUserID", value);
                _p_overrideshowuserid = (Guid?) value;
                this.SendPropertyChanged("_OverrideShowUserID");
            }
        }

        protected DateTime? _p_overrideshowtimestamp;
        public virtual DateTime? _OverrideShowTimestamp
        {
            get
            {
                return _p_overrideshowtimestamp;
            }
            set
            {
                this.SendPropertyChanging("_OverrideShowTimestamp", value);
                _p_overrideshowtimestamp = (DateTime?) value;
                this.SendPropertyChanged("_OverrideShowTimestamp");
            }
        }

        protected byte? _p_cecstatus;
        /// <summary>
        /// The last of the 28 values. It is copied last by InternalCopy and Copy and compared last
        /// by IsEqual.
        /// </summary>
        public virtual byte? _CecStatus
        {
            get
            {
                return _p_cecstatus;
            }
            set
            {
                this.SendPropertyChanging("_CecStatus", (int?) value);
                _p_cecstatus = (byte?) value;
                this.SendPropertyChanged("_CecStatus");
            }
        }

		#endregion
		#region Field Name Enumerations 
		/// <summary>
		/// Each member name matches a property name exactly. Each value is that property's
		/// zero-based position in declaration order, giving 28 members from _ID = 0 to _CecStatus =
		/// 27. If a property is added or moved, this list has to change too to keep names and
		/// numbers matched.
		/// </summary>
		public enum Fields
		{
	        /// <summary>
	        /// Position 0 is the first property declared and the first one copied and compared by
	        /// the methods below.
	        /// </summary>
	        _ID = 0,
	        _BranchID = 1,
	        _DeviceID = 2,
	        _CompanyID = 3,
	        _FromDate = 4,
	        _ToDate = 5,
	        _Show = 6,
	        _HasInternet = 7,
	        _PowerOn = 8,
	        _LogRunning = 9,
	        _InStoreHours = 10,
	        _SleepFromBattery = 11,
	        _BatteryState = 12,
	        _BatteryLevel = 13,
	        _BatteryTemp = 14,
	        _Comment = 15,
	        _CommentTimestamp = 16,
	        _CommentUserID = 17,
	        _StateReason = 18,
	        _StateReasonTimestamp = 19,
	        _StateReasonUserID = 20,
	        _Resolved = 21,
	        _ResolvedUserID = 22,
	        _ResolvedTimestamp = 23,
	        _OverrideShow = 24,
	        _OverrideShowUserID = 25,
	        _OverrideShowTimestamp = 26,
	        /// <summary>
	        /// Position 27 is the last property; the trailing comma after it is legal C# and adds
	        /// no member.
	        /// </summary>
	        _CecStatus = 27,
		}
        #endregion
		#region Private utility methods
		#region XML serialization
        #endregion

        #region DataRow Utilities




        #endregion

        #endregion
		#region copy methods
        /// <summary>
        /// Takes the concrete DeviceStateLog_Base rather than the interface, because it reads the
        /// protected backing fields of the other object directly.
        /// </summary>
        protected virtual void InternalCopy(DeviceStateLog_Base existingobject)
        {
            // A null source leaves every field of this object unchanged and raises nothing.
            if (existingobject == null)
                return;
            // Each assignment writes a field directly, so none of the 28 setters run and no
            // SendPropertyChanging or SendPropertyChanged call is made. Property overrides in
            // either object are bypassed as well.
            _p_id  = existingobject._p_id ;
            _p_branchid  = existingobject._p_branchid ;
            _p_deviceid  = existingobject._p_deviceid ;
            _p_companyid  = existingobject._p_companyid ;
            _p_fromdate  = existingobject._p_fromdate ;
            _p_todate  = existingobject._p_todate ;
            _p_show  = existingobject._p_show ;
            _p_hasinternet  = existingobject._p_hasinternet ;
            _p_poweron  = existingobject._p_poweron ;
            _p_logrunning  = existingobject._p_logrunning ;
            _p_instorehours  = existingobject._p_instorehours ;
            _p_sleepfrombattery  = existingobject._p_sleepfrombattery ;
            _p_batterystate  = existingobject._p_batterystate ;
            _p_batterylevel  = existingobject._p_batterylevel ;
            _p_batterytemp  = existingobject._p_batterytemp ;
            // Strings are immutable, so sharing the reference still leaves the two objects
            // independent. A later _Comment change on one does not affect the other.
            _p_comment  = existingobject._p_comment ;
            _p_commenttimestamp  = existingobject._p_commenttimestamp ;
            _p_commentuserid  = existingobject._p_commentuserid ;
            _p_statereason  = existingobject._p_statereason ;
            _p_statereasontimestamp  = existingobject._p_statereasontimestamp ;
            _p_statereasonuserid  = existingobject._p_statereasonuserid ;
            _p_resolved  = existingobject._p_resolved ;
            _p_resolveduserid  = existingobject._p_resolveduserid ;
            _p_resolvedtimestamp  = existingobject._p_resolvedtimestamp ;
            _p_overrideshow  = existingobject._p_overrideshow ;
            _p_overrideshowuserid  = existingobject._p_overrideshowuserid ;
            _p_overrideshowtimestamp  = existingobject._p_overrideshowtimestamp ;
            _p_cecstatus  = existingobject._p_cecstatus ;
        }
		
	  	/// <summary>
	  	/// Accepts any IDeviceStateLog implementation and reads it only through its properties, so
	  	/// values come from that object's getters, including any overrides.
	  	/// </summary>
	  	public virtual void Copy(IDeviceStateLog existingobject)
	  	{
	  	    // A null source is ignored and this object keeps its current values, with no
	  	    // notifications raised.
	  	    if (existingobject == null) return;
            // Each line goes through a setter, so all 28 properties raise their changing/changed
            // pair in the order _ID to _CecStatus. This happens even when the incoming value
            // equals the current one, because the setters do no comparison.
            _ID = existingobject._ID;
            _BranchID = existingobject._BranchID;
            _DeviceID = existingobject._DeviceID;
            _CompanyID = existingobject._CompanyID;
            _FromDate = existingobject._FromDate;
            _ToDate = existingobject._ToDate;
            _Show = existingobject._Show;
            _HasInternet = existingobject._HasInternet;
            _PowerOn = existingobject._PowerOn;
            _LogRunning = existingobject._LogRunning;
            _InStoreHours = existingobject._InStoreHours;
            _SleepFromBattery = existingobject._SleepFromBattery;
            _BatteryState = existingobject._BatteryState;
            _BatteryLevel = existingobject._BatteryLevel;
            _BatteryTemp = existingobject._BatteryTemp;
            // A null _Comment on the source is assigned as null here, so Copy can clear values as
            // well as set them.
            _Comment = existingobject._Comment;
            _CommentTimestamp = existingobject._CommentTimestamp;
            _CommentUserID = existingobject._CommentUserID;
            _StateReason = existingobject._StateReason;
            _StateReasonTimestamp = existingobject._StateReasonTimestamp;
            _StateReasonUserID = existingobject._StateReasonUserID;
            _Resolved = existingobject._Resolved;
            _ResolvedUserID = existingobject._ResolvedUserID;
            _ResolvedTimestamp = existingobject._ResolvedTimestamp;
            _OverrideShow = existingobject._OverrideShow;
            _OverrideShowUserID = existingobject._OverrideShowUserID;
            _OverrideShowTimestamp = existingobject._OverrideShowTimestamp;
            _CecStatus = existingobject._CecStatus;
	  	}

	  	/// <summary>
	  	/// Compares two records value by value through their properties. The other object can be a
	  	/// different implementation of IDeviceStateLog; only the 28 values matter, not the type or
	  	/// reference identity.
	  	/// </summary>
	  	public virtual bool IsEqual(IDeviceStateLog existingobject)
	  	{
	  	    // Null never equals an instance, so the result is false rather than an exception.
	  	    if (existingobject == null) return false;
            // Uses the lifted != on Guid?: two nulls count as equal, and a null against any Guid
            // counts as different.
            if (_ID != existingobject._ID) return false;
            if (_BranchID != existingobject._BranchID) return false;
            if (_DeviceID != existingobject._DeviceID) return false;
            if (_CompanyID != existingobject._CompanyID) return false;
            // DateTime equality compares ticks only and ignores Kind. For example, the same tick
            // count marked Local and Utc compares as equal here.
            if (_FromDate != existingobject._FromDate) return false;
            if (_ToDate != existingobject._ToDate) return false;
            // Applies to each bool? line below: true against null or false against null returns
            // false from the method.
            if (_Show!=existingobject._Show) return false;
            if (_HasInternet!=existingobject._HasInternet) return false;
            if (_PowerOn!=existingobject._PowerOn) return false;
            if (_LogRunning!=existingobject._LogRunning) return false;
            if (_InStoreHours!=existingobject._InStoreHours) return false;
            if (_SleepFromBattery!=existingobject._SleepFromBattery) return false;
            if (_BatteryState!=existingobject._BatteryState) return false;
            // Both sides are already byte?, so the casts do not change the value. The lifted
            // comparison treats null and 0 as different.
            if ((byte?)_BatteryLevel != (byte?)existingobject._BatteryLevel) return false;
            // Same as the byte lines, for the signed short? value, so -5 and 5 differ and null
            // differs from 0.
            if ((short?)_BatteryTemp != (short?)existingobject._BatteryTemp) return false;
            // String != compares content ordinally and is case-sensitive. "Ok" and "ok" differ,
            // two separate strings with the same characters match, and null differs from any
            // non-null string.
            if (_Comment != existingobject._Comment) return false;
            if (_CommentTimestamp != existingobject._CommentTimestamp) return false;
            if (_CommentUserID != existingobject._CommentUserID) return false;
            if ((byte?)_StateReason != (byte?)existingobject._StateReason) return false;
            if (_StateReasonTimestamp != existingobject._StateReasonTimestamp) return false;
            if (_StateReasonUserID != existingobject._StateReasonUserID) return false;
            if (_Resolved!=existingobject._Resolved) return false;
            if (_ResolvedUserID != existingobject._ResolvedUserID) return false;
            if (_ResolvedTimestamp != existingobject._ResolvedTimestamp) return false;
            if (_OverrideShow!=existingobject._OverrideShow) return false;
            if (_OverrideShowUserID != existingobject._OverrideShowUserID) return false;
            if (_OverrideShowTimestamp != existingobject._OverrideShowTimestamp) return false;
            // The last check. Any single mismatch among the 28 values has already returned false
            // before this point.
            if ((byte?)_CecStatus != (byte?)existingobject._CecStatus) return false;
            // Reached only when all 28 values match. An object compared with itself therefore
            // returns true, as long as its getters return stable values.
            return true;
        }
		#endregion

	}
}

using System;

namespace BririLor
{
	/// <summary>
	/// Contract for one device status log row; every member maps to a column of _DeviceStateLog.
	/// All value members are nullable, so a null means the column is unset rather than false or
	/// zero. The flags describe the device state over the span from _FromDate to _ToDate. Comment,
	/// state reason, resolution and show override each carry their own user ID and timestamp.
	/// </summary>
	public interface IDeviceStateLog
	{
		/// <summary>
		/// 
        /// SQLField:_DeviceStateLog.ID
		/// </summary>
		Guid? _ID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_DeviceStateLog.BranchID
		/// </summary>
		Guid? _BranchID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_DeviceStateLog.DeviceID
		/// </summary>
		Guid? _DeviceID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_DeviceStateLog.CompanyID
		/// </summary>
		Guid? _CompanyID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_DeviceStateLog.FromDate
		/// </summary>
		DateTime? _FromDate{get;set;}
		/// <summary>
		/// 
        /// SQLField:_DeviceStateLog.ToDate
		/// </summary>
		DateTime? _ToDate{get;set;}
		/// <summary>
		/// 
        /// SQLField:_DeviceStateLog.Show
		/// </summary>
		bool? _Show{get;set;}
		/// <summary>
		/// 
        /// SQLField:_DeviceStateLog.HasInternet
		/// </summary>
		bool? _HasInternet{get;set;}
		/// <summary>
		/// 
        /// SQLField:_DeviceStateLog.PowerOn
		/// </summary>
		bool? _PowerOn{get;set;}
		/// <summary>
		/// 
        /// SQLField:_DeviceStateLog.LogRunning
		/// </summary>
		bool? _LogRunning{get;set;}
		/// <summary>
		/// 
        /// SQLField:_DeviceStateLog.InStoreHours
		/// </summary>
		bool? _InStoreHours{get;set;}
		/// <summary>
		/// 
        /// SQLField:_DeviceStateLog.SleepFromBattery
		/// </summary>
		bool? _SleepFromBattery{get;set;}
		/// <summary>
		/// 
        /// SQLField:_DeviceStateLog.BatteryState
		/// </summary>
		bool? _BatteryState{get;set;}
		/// <summary>
		/// 
        /// SQLField:_DeviceStateLog.BatteryLevel
		/// </summary>
		byte? _BatteryLevel{get;set;}
		/// <summary>
		/// 
        /// SQLField:_DeviceStateLog.BatteryTemp
		/// </summary>
		short? _BatteryTemp{get;set;}
		/// <summary>
		/// 
        /// SQLField:_DeviceStateLog.Comment
		/// </summary>
		string _Comment{get;set;}
		/// <summary>
		/// 
        /// SQLField:_DeviceStateLog.CommentTimestamp
		/// </summary>
		DateTime? _CommentTimestamp{get;set;}
		/// <summary>
		/// 
        /// SQLField:_DeviceStateLog.CommentUserID
		/// </summary>
		Guid? _CommentUserID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_DeviceStateLog.StateReason
		/// </summary>
		byte? _StateReason{get;set;}
		/// <summary>
		/// 
        /// SQLField:_DeviceStateLog.StateReasonTimestamp
		/// </summary>
		DateTime? _StateReasonTimestamp{get;set;}
		/// <summary>
		/// 
        /// SQLField:_DeviceStateLog.StateReasonUserID
		/// </summary>
		Guid? _StateReasonUserID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_DeviceStateLog.Resolved
		/// </summary>
		bool? _Resolved{get;set;}
		/// <summary>
		/// 
        /// SQLField:_DeviceStateLog.ResolvedUserID
		/// </summary>
		Guid? _ResolvedUserID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_DeviceStateLog.ResolvedTimestamp
		/// </summary>
		DateTime? _ResolvedTimestamp{get;set;}
		/// <summary>
		/// 
        /// SQLField:_DeviceStateLog.OverrideShow
		/// </summary>
		bool? _OverrideShow{get;set;}
		/// <summary>
		/// 
        /// SQLField:_DeviceStateLog.OverrideShowUserID
		/// </summary>
		Guid? _OverrideShowUserID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_DeviceStateLog.OverrideShowTimestamp
		/// </summary>
		DateTime? _OverrideShowTimestamp{get;set;}
		/// <summary>
		/// 
        /// SQLField:_DeviceStateLog.CecStatus
		/// </summary>
		byte? _CecStatus{get;set;}
    /// <summary>
    /// Overwrites this record's members with those of the given log; implementers decide whether
    /// reference members like _Comment are shared or duplicated.
    /// </summary>
    void Copy(IDeviceStateLog existingobject);
		/// <summary>
		/// True when the given log matches this one; each implementer sets which members are
		/// compared and how nulls compare.
		/// </summary>
		bool IsEqual(IDeviceStateLog existingobject);
	}
}

using System;

namespace BririLor
{
	/// <summary>
	/// Live device status at a spot in a branch. Battery, signal and CEC values are raw codes held
	/// as integers or bytes. The sync, change and device times are long counts, while
	/// _ServerTimestamp is a DateTime. _PairPositionID refers to another position when _IsPaired is
	/// set, and coordinates are decimals.
	/// </summary>
	public interface IPosition
	{
		/// <summary>
		/// 
        /// SQLField:_Position.ID
		/// </summary>
		Guid? _ID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Position.Code
		/// </summary>
		int? _Code{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Position.SpotID
		/// </summary>
		Guid? _SpotID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Position.BranchID
		/// </summary>
		Guid? _BranchID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Position.DeviceID
		/// </summary>
		Guid? _DeviceID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Position.ComID
		/// </summary>
		string _ComID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Position.Imei
		/// </summary>
		string _Imei{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Position.BatteryLevel
		/// </summary>
		int? _BatteryLevel{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Position.BatteryState
		/// </summary>
		int? _BatteryState{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Position.PosChanged
		/// </summary>
		bool? _PosChanged{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Position.Mode
		/// </summary>
		int? _Mode{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Position.ServerTimestamp
		/// </summary>
		DateTime? _ServerTimestamp{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Position.CountryID
		/// </summary>
		Guid? _CountryID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Position.BatteryTemp
		/// </summary>
		int? _BatteryTemp{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Position.UpTime
		/// </summary>
		string _UpTime{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Position.Latitude
		/// </summary>
		decimal? _Latitude{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Position.Longitude
		/// </summary>
		decimal? _Longitude{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Position.LastSyncedTimestamp
		/// </summary>
		long? _LastSyncedTimestamp{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Position.LastChangeTimestamp
		/// </summary>
		long? _LastChangeTimestamp{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Position.AppUpdated
		/// </summary>
		bool? _AppUpdated{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Position.SignalStrength
		/// </summary>
		byte? _SignalStrength{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Position.SignalType
		/// </summary>
		byte? _SignalType{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Position.IsPaired
		/// </summary>
		bool? _IsPaired{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Position.PairPositionID
		/// </summary>
		Guid? _PairPositionID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Position.CecStatus
		/// </summary>
		byte? _CecStatus{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Position.DeviceTime
		/// </summary>
		long? _DeviceTime{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Position.TvAdvisorLicenseID
		/// </summary>
		string _TvAdvisorLicenseID{get;set;}
    /// <summary>
    /// Overwrites this position's members with those of the given position.
    /// </summary>
    void Copy(IPosition existingobject);
		bool IsEqual(IPosition existingobject);
	}
}

using System;

namespace BririLor
{
	/// <summary>
	/// Mirrors the leading members of the position contract against the _Position_New table. It has
	/// no sync, signal, pairing, CEC or device time members, so code written against positions
	/// cannot use it in their place.
	/// </summary>
	public interface IPositionNew
	{
		/// <summary>
		/// 
        /// SQLField:_Position_New.ID
		/// </summary>
		Guid? _ID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Position_New.Code
		/// </summary>
		int? _Code{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Position_New.SpotID
		/// </summary>
		Guid? _SpotID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Position_New.BranchID
		/// </summary>
		Guid? _BranchID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Position_New.DeviceID
		/// </summary>
		Guid? _DeviceID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Position_New.ComID
		/// </summary>
		string _ComID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Position_New.Imei
		/// </summary>
		string _Imei{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Position_New.BatteryLevel
		/// </summary>
		int? _BatteryLevel{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Position_New.BatteryState
		/// </summary>
		int? _BatteryState{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Position_New.PosChanged
		/// </summary>
		bool? _PosChanged{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Position_New.Mode
		/// </summary>
		int? _Mode{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Position_New.ServerTimestamp
		/// </summary>
		DateTime? _ServerTimestamp{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Position_New.CountryID
		/// </summary>
		Guid? _CountryID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Position_New.BatteryTemp
		/// </summary>
		int? _BatteryTemp{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Position_New.UpTime
		/// </summary>
		string _UpTime{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Position_New.Latitude
		/// </summary>
		decimal? _Latitude{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Position_New.Longitude
		/// </summary>
		decimal? _Longitude{get;set;}
    /// <summary>
    /// Overwrites this row's members with those of the given row.
    /// </summary>
    void Copy(IPositionNew existingobject);
		bool IsEqual(IPositionNew existingobject);
	}
}

using System;

namespace BririLor
{
	/// <summary>
	/// Customer counting sensor in a branch. _DeviceId is a string, unlike the GUID device keys
	/// elsewhere. _ReverseInOut and _Bidirectional govern how direction is read, and
	/// _IntervalLength is an integer with no unit stated here.
	/// </summary>
	public interface ISensor
	{
		/// <summary>
		/// 
        /// SQLField:_Sensor.ID
		/// </summary>
		Guid? _ID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Sensor.BranchID
		/// </summary>
		Guid? _BranchID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Sensor.Name
		/// </summary>
		string _Name{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Sensor.DeviceId
		/// </summary>
		string _DeviceId{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Sensor.Bidirectional
		/// </summary>
		bool? _Bidirectional{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Sensor.ReverseInOut
		/// </summary>
		bool? _ReverseInOut{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Sensor.IntervalLength
		/// </summary>
		int? _IntervalLength{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Sensor.Notes
		/// </summary>
		string _Notes{get;set;}
    /// <summary>
    /// Overwrites this sensor's members with those of the given sensor.
    /// </summary>
    void Copy(ISensor existingobject);
		bool IsEqual(ISensor existingobject);
	}
}

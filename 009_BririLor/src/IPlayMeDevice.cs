using System;

namespace BririLor
{
	/// <summary>
	/// Assigns a PlayMe setup to a device, with _No giving its order on that device.
	/// </summary>
	public interface IPlayMeDevice
	{
		/// <summary>
		/// 
        /// SQLField:_PlayMeDevice.ID
		/// </summary>
		Guid? _ID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PlayMeDevice.PlayMeID
		/// </summary>
		Guid? _PlayMeID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PlayMeDevice.DeviceID
		/// </summary>
		Guid? _DeviceID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PlayMeDevice.No
		/// </summary>
		int? _No{get;set;}
    /// <summary>
    /// Overwrites this assignment's members with those of the given assignment.
    /// </summary>
    void Copy(IPlayMeDevice existingobject);
		bool IsEqual(IPlayMeDevice existingobject);
	}
}

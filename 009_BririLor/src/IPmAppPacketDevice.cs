/*
 * Contract for a _PmAppPacketDevice row that pairs a device ID with a PmAppPacket ID, both
 * nullable Guids, with no separate ID field.
 */
using System;

namespace BririLor
{
	public interface IPmAppPacketDevice
	{
		/// <summary>
		/// 
        /// SQLField:_PmAppPacketDevice.DeviceID
		/// </summary>
		Guid? _DeviceID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PmAppPacketDevice.PmAppPacketID
		/// </summary>
		Guid? _PmAppPacketID{get;set;}
    void Copy(IPmAppPacketDevice existingobject);
		bool IsEqual(IPmAppPacketDevice existingobject);
	}
}

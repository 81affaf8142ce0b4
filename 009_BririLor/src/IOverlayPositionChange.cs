/*
 * Contract for an _OverlayPositionChange row that pairs a store ID and a device ID with a change
 * time, which is held as a nullable long rather than a DateTime.
 */
using System;

namespace BririLor
{
	public interface IOverlayPositionChange
	{
		/// <summary>
		/// 
        /// SQLField:_OverlayPositionChange.StoreID
		/// </summary>
		Guid? _StoreID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_OverlayPositionChange.DeviceID
		/// </summary>
		Guid? _DeviceID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_OverlayPositionChange.ChangeTimestamp
		/// </summary>
		long? _ChangeTimestamp{get;set;}
    void Copy(IOverlayPositionChange existingobject);
		bool IsEqual(IOverlayPositionChange existingobject);
	}
}

/*
 * Contract for a _DeviceStateReason row: a nullable byte ID rather than a Guid, plus a text
 * description.
 */
namespace BririLor
{
	public interface IDeviceStateReason
	{
		/// <summary>
		/// 
        /// SQLField:_DeviceStateReason.ID
		/// </summary>
		byte? _ID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_DeviceStateReason.Description
		/// </summary>
		string _Description{get;set;}
    void Copy(IDeviceStateReason existingobject);
		bool IsEqual(IDeviceStateReason existingobject);
	}
}

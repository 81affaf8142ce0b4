/*
 * Declares an update-status record: nullable IDs for branch, device and country, a version,
 * timestamp and application code, with Copy and IsEqual.
 */
using System;

namespace BririLor
{
	public interface IAppUpdateStatus
	{
		Nullable<Guid> _ID { get; set; }
		Nullable<Guid> _BranchID { get; set; }
		Nullable<Guid> _DeviceID { get; set; }
		Nullable<Guid> _CountryID { get; set; }
		Nullable<int> _Version { get; set; }
		Nullable<DateTime> _Timestamp { get; set; }
		Nullable<int> _ApplicationCode { get; set; }

		void Copy(IAppUpdateStatus existingobject);

		bool IsEqual(IAppUpdateStatus existingobject);
	}
}

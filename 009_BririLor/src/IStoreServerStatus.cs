/*
 * Declares a timestamped status of a branch's store server. It holds memory and disk figures as
 * Int64, CPU usage as a byte with a description, the IP, update and sync flags, and the current
 * version.
 */
using System;

namespace BririLor
{
	public interface IStoreServerStatus
	{
		Nullable<Guid> _ID { get; set; }
		Nullable<Guid> _BranchID { get; set; }
		Nullable<Guid> _CountryID { get; set; }
		Nullable<DateTime> _Timestamp { get; set; }
		Nullable<Int64> _TotalMemory { get; set; }
		Nullable<Int64> _FreeMemory { get; set; }
		/// <summary>
		/// This is a byte, so the percentage holds 0 to 255 when set.
		/// </summary>
		Nullable<Byte> _CpuUsedPercentage { get; set; }
		String _CpuDescription { get; set; }
		Nullable<Int64> _UsableSpace { get; set; }
		Nullable<Int64> _TotalSpace { get; set; }
		String _IP { get; set; }
		Nullable<Boolean> _AppUpdated { get; set; }
		Nullable<Boolean> _Synced { get; set; }
		String _CurrentVersion { get; set; }

		void Copy(IStoreServerStatus existingobject);

		bool IsEqual(IStoreServerStatus existingobject);
	}
}

/*
 * Declares per-company settings keyed by _CompanyID: int and long intervals, a battery temperature
 * limit, a time zone int, a default content Guid, two JSON strings and logging flags, plus Copy
 * and IsEqual.
 */
using System;

namespace BririLor
{
	public interface ICompanyConfig
	{
		System.Nullable<System.Guid> _ID { get; set; }
		System.Nullable<System.Guid> _CompanyID { get; set; }
		System.Nullable<int> _DeviceInterval { get; set; }
		System.Nullable<bool> _ButlerChangeSp { get; set; }
		System.Nullable<int> _BatteryTempLimit { get; set; }
		System.Nullable<bool> _KeepImeiSimSerial { get; set; }
		System.Nullable<System.Guid> _DefContentID { get; set; }
		System.Nullable<int> _StoreServerInterval { get; set; }
		System.Nullable<int> _TimeZone { get; set; }
		/// <summary>
		/// This interval is a long, while the other intervals here are int.
		/// </summary>
		System.Nullable<long> _BranchDeviceDetailInterval { get; set; }
		/// <summary>
		/// The JSON is carried as raw text, and parsing is left to the reader.
		/// </summary>
		string _DeviceStateLogJson { get; set; }
		string _IntervalDataPrefsJson { get; set; }
		System.Nullable<bool> _LogTryMeSessions { get; set; }
		System.Nullable<bool> _IntervalScreenshot { get; set; }
		System.Nullable<bool> _LogProofOfPlay { get; set; }

		void Copy(ICompanyConfig existingobject);

		bool IsEqual(ICompanyConfig existingobject);
	}
}

/*
 * Declares per-device fields keyed by company, branch and device Guids. Timestamps are long rather
 * than DateTime, prices are strings, and there are five free-text details. Copy and IsEqual take
 * another instance.
 */
using System;

namespace BririLor
{
	public interface IBranchDeviceDetail
	{
		Guid? _CompanyID { get; set; }
		Guid? _BranchID { get; set; }
		Guid? _DeviceID { get; set; }
		long? _EmailTimestamp { get; set; }
		bool? _EmailSent { get; set; }
		long? _ChangeTimestamp { get; set; }
		string _ButlerPrice { get; set; }
		string _Price { get; set; }
		string _Detail1 { get; set; }
		string _Detail2 { get; set; }
		string _Detail3 { get; set; }
		string _Detail4 { get; set; }
		string _Detail5 { get; set; }

		void Copy(IBranchDeviceDetail existingobject);

		bool IsEqual(IBranchDeviceDetail existingobject);
	}
}

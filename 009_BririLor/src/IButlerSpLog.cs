/*
 * Declares one log entry scoped by a country Guid: user name, operation text, store, spot, int
 * position, device name and code, and a timestamp. Copy and IsEqual take another entry.
 */
using System;

namespace BririLor
{
	public interface IButlerSpLog
	{
		Nullable<System.Guid> _ID { get; set; }
		Nullable<System.Guid> _CountryID { get; set; }
		string _UserName { get; set; }
		string _Operation { get; set; }
		string _StoreName { get; set; }
		string _Spot { get; set; }
		Nullable<int> _Position { get; set; }
		string _DeviceName { get; set; }
		string _DeviceCode { get; set; }
		Nullable<System.DateTime> _Timestamp { get; set; }

		void Copy(IButlerSpLog existingobject);

		bool IsEqual(IButlerSpLog existingobject);
	}
}

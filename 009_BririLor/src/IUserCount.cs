/*
 * A count record for a device, branch and country at a timestamp. It holds an int count, with
 * gender and age as strings.
 */
using System;

namespace BririLor
{
	public interface IUserCount
	{
		System.Nullable<System.Guid> _ID { get; set; }
		System.Nullable<System.Guid> _DeviceID { get; set; }
		System.Nullable<System.Guid> _BranchID { get; set; }
		System.Nullable<System.Guid> _CountryID { get; set; }
		System.Nullable<System.DateTime> _Timestamp { get; set; }
		System.Nullable<int> _Count { get; set; }
		string _Gender { get; set; }
		string _Age { get; set; }

		void Copy(IUserCount existingobject);

		bool IsEqual(IUserCount existingobject);
	}
}

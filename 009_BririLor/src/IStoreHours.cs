/*
 * A named schedule owned by a company Guid. The schedule is a single string and _Version is an
 * int.
 */
using System;

namespace BririLor
{
	public interface IStoreHours
	{
		System.Nullable<System.Guid> _ID { get; set; }
		string _Name { get; set; }
		System.Nullable<System.Guid> _CompanyID { get; set; }
		string _Schedule { get; set; }
		System.Nullable<int> _Version { get; set; }

		void Copy(IStoreHours existingobject);

		bool IsEqual(IStoreHours existingobject);
	}
}

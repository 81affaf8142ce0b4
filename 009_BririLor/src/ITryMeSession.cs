/*
 * A start-to-finish span for one device in one branch. It has no ID field.
 */
using System;

namespace BririLor
{
	public interface ITryMeSession
	{
		Nullable<Guid> _BranchID { get; set; }
		Nullable<Guid> _DeviceID { get; set; }
		Nullable<DateTime> _Start { get; set; }
		Nullable<DateTime> _Finish { get; set; }

		void Copy(ITryMeSession existingobject);

		bool IsEqual(ITryMeSession existingobject);
	}
}

/*
 * Pairs a branch Guid with a store-hours Guid and declares Copy and IsEqual.
 */
using System;

namespace BririLor
{
	public interface IBranchStoreHours
	{
		Guid? _BranchID { get; set; }
		Guid? _StoreHoursID { get; set; }

		void Copy(IBranchStoreHours existingobject);

		bool IsEqual(IBranchStoreHours existingobject);
	}
}

/*
 * Holds an ID and a branch Guid, both nullable, and declares Copy and IsEqual.
 */
using System;

namespace BririLor
{
	public interface IBranchTestVersion
	{
		Guid? _ID { get; set; }
		Guid? _BranchID { get; set; }

		void Copy(IBranchTestVersion existingobject);

		bool IsEqual(IBranchTestVersion existingobject);
	}
}

/*
 * A named sensor group placed by company and branch Guids, with a nullable _DoorGroup flag, plus
 * Copy and IsEqual.
 */
using System;

namespace BririLor
{
	public interface ISensorGroup
	{
		System.Nullable<System.Guid> _ID { get; set; }
		System.Nullable<System.Guid> _CompanyID { get; set; }
		System.Nullable<System.Guid> _BranchID { get; set; }
		string _Name { get; set; }
		System.Nullable<bool> _DoorGroup { get; set; }

		void Copy(ISensorGroup existingobject);

		bool IsEqual(ISensorGroup existingobject);
	}
}

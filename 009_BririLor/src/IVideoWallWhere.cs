/*
 * Links an int video wall ID to a branch and a content by Guids, with no ID of its own.
 */
using System;

namespace BririLor
{
	public interface IVideoWallWhere
	{
		System.Nullable<int> _VideoWallID { get; set; }
		System.Nullable<System.Guid> _BranchID { get; set; }
		System.Nullable<System.Guid> _ContentID { get; set; }

		void Copy(IVideoWallWhere existingobject);

		bool IsEqual(IVideoWallWhere existingobject);
	}
}

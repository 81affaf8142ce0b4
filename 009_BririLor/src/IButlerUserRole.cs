/*
 * Links a user Guid to a role Guid, both nullable, with Copy and IsEqual.
 */
using System;

namespace BririLor
{
	public interface IButlerUserRole
	{
		System.Guid? _UserID { get; set; }
		System.Guid? _RoleID { get; set; }

		void Copy(IButlerUserRole existingobject);

		bool IsEqual(IButlerUserRole existingobject);
	}
}

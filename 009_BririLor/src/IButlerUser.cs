/*
 * A user linked to one branch Guid, with email, password, _ComID and name strings and a nullable
 * _PassChanged flag, plus Copy and IsEqual.
 */
using System;

namespace BririLor
{
	public interface IButlerUser
	{
		System.Guid? _ID { get; set; }
		System.Guid? _BranchID { get; set; }
		string _Email { get; set; }
		string _Password { get; set; }
		string _ComID { get; set; }
		System.Boolean? _PassChanged { get; set; }
		string _Name { get; set; }

		void Copy(IButlerUser existingobject);

		bool IsEqual(IButlerUser existingobject);
	}
}

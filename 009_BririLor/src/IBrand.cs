/*
 * A nullable Guid ID and a name, with Copy and IsEqual.
 */
using System;

namespace BririLor
{
	public interface IBrand
	{
		System.Guid? _ID { get; set; }
		string _Name { get; set; }

		void Copy(IBrand existingobject);

		bool IsEqual(IBrand existingobject);
	}
}

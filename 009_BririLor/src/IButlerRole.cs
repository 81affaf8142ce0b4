/*
 * A role with a Guid ID, an int code and description text, plus Copy and IsEqual.
 */
using System;

namespace BririLor
{
	public interface IButlerRole
	{
		Guid? _ID { get; set; }
		int? _Code { get; set; }
		string _Description { get; set; }

		void Copy(IButlerRole existingobject);

		bool IsEqual(IButlerRole existingobject);
	}
}

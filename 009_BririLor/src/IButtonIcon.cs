/*
 * An icon scoped by a country Guid, with name, path and hash strings, plus Copy and IsEqual.
 */
using System;

namespace BririLor
{
	public interface IButtonIcon
	{
		Nullable<Guid> _ID { get; set; }
		Nullable<Guid> _CountryID { get; set; }
		string _Name { get; set; }
		string _Path { get; set; }
		string _Hash { get; set; }

		void Copy(IButtonIcon existingobject);

		bool IsEqual(IButtonIcon existingobject);
	}
}

/*
 * A named filter owned by a user Guid. The filter itself is held as XML text.
 */
using System;

namespace BririLor
{
	public interface ICountMeFilter
	{
		System.Nullable<System.Guid> _ID { get; set; }
		System.Nullable<System.Guid> _UserID { get; set; }
		string _Name { get; set; }
		string _FilterXml { get; set; }

		void Copy(ICountMeFilter existingobject);

		bool IsEqual(ICountMeFilter existingobject);
	}
}

/*
 * A named spot linked to a category and a company by Guids, with Copy and IsEqual.
 */
using System;

namespace BririLor
{
	public interface ISpot
	{
		System.Nullable<Guid> _ID { get; set; }
		string _Name { get; set; }
		System.Nullable<Guid> _CategoryID { get; set; }
		System.Nullable<Guid> _CompanyID { get; set; }

		void Copy(ISpot existingobject);

		bool IsEqual(ISpot existingobject);
	}
}

/*
 * A named category owned by a company Guid, with a nullable ID, plus Copy and IsEqual.
 */
using System;

namespace BririLor
{
	public interface ICategory
	{
		System.Nullable<System.Guid> _ID { get; set; }
		string _Name { get; set; }
		System.Nullable<System.Guid> _CompanyID { get; set; }

		void Copy(ICategory existingobject);

		bool IsEqual(ICategory existingobject);
	}
}

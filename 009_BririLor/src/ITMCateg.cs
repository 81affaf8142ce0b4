/*
 * A named category with a description under a company Guid, plus Copy and IsEqual.
 */
using System;

namespace BririLor
{
	public interface ITMCateg
	{
		System.Nullable<System.Guid> _ID { get; set; }
		System.Nullable<System.Guid> _CompanyID { get; set; }
		string _Name { get; set; }
		string _Description { get; set; }

		void Copy(ITMCateg existingobject);

		bool IsEqual(ITMCateg existingobject);
	}
}

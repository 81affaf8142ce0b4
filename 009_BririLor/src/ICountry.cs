/*
 * A country with a name and code, owned by a company Guid, with an int branch count and a long
 * change stamp.
 */
using System;

namespace BririLor
{
	public interface ICountry
	{
		System.Nullable<System.Guid> _ID { get; set; }
		string _Name { get; set; }
		string _Code { get; set; }
		System.Nullable<System.Guid> _CompanyID { get; set; }
		System.Nullable<int> _Branches { get; set; }
		System.Nullable<long> _LastChangeTimestamp { get; set; }

		void Copy(ICountry existingobject);

		bool IsEqual(ICountry existingobject);
	}
}

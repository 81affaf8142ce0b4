/*
 * A name/value pair of strings under a company Guid, with a byte type. It has no ID field of its
 * own.
 */
using System;

namespace BririLor
{
	public interface ICompanyParams
	{
		string _Name { get; set; }
		string _Value { get; set; }
		System.Nullable<Guid> _CompanyID { get; set; }
		System.Nullable<byte> _Type { get; set; }

		void Copy(ICompanyParams existingobject);

		bool IsEqual(ICompanyParams existingobject);
	}
}

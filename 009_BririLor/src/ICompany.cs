/*
 * A company with a title, a country Guid, _Vat, address parts and a color string, plus Copy and
 * IsEqual.
 */
using System;

namespace BririLor
{
	public interface ICompany
	{
		Guid? _ID { get; set; }
		string _Title { get; set; }
		Guid? _CountryID { get; set; }
		string _Vat { get; set; }
		string _City { get; set; }
		string _Address { get; set; }
		string _State { get; set; }
		string _PostalCode { get; set; }
		string _Color { get; set; }

		void Copy(ICompany existingobject);

		bool IsEqual(ICompany existingobject);
	}
}

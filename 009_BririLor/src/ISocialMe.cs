/*
 * Six per-country social and web link strings, all nullable text, under a Guid ID, with Copy and
 * IsEqual.
 */
using System;

namespace BririLor
{
	public interface ISocialMe
	{
		System.Nullable<System.Guid> _ID { get; set; }
		System.Nullable<System.Guid> _CountryID { get; set; }
		string _Facebook { get; set; }
		string _Youtube { get; set; }
		string _Twitter { get; set; }
		string _GooglePlus { get; set; }
		string _WebPage { get; set; }
		string _Eshop { get; set; }

		void Copy(ISocialMe existingobject);

		bool IsEqual(ISocialMe existingobject);
	}
}

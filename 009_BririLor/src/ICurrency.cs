/*
 * Four currency text fields (country, currency, code, symbol) under a Guid ID, with Copy and
 * IsEqual.
 */
using System;

namespace BririLor
{
	public interface ICurrency
	{
		System.Nullable<System.Guid> _ID { get; set; }
		string _Country { get; set; }
		string _Currency { get; set; }
		string _Code { get; set; }
		string _Symbol { get; set; }

		void Copy(ICurrency existingobject);

		bool IsEqual(ICurrency existingobject);
	}
}

/*
 * A subscription with an int ID, a company Guid, a start and finish, an int _No, a type string, a
 * byte product and price period, and a price value.
 */
using System;

namespace BririLor
{
	public interface ISubscription
	{
		Nullable<int> _ID { get; set; }
		Nullable<System.Guid> _CompanyID { get; set; }
		Nullable<System.DateTime> _Start { get; set; }
		Nullable<System.DateTime> _Finish { get; set; }
		Nullable<int> _No { get; set; }
		string _Type { get; set; }
		Nullable<byte> _Product { get; set; }
		Nullable<byte> _ProductPricePeriod { get; set; }
		/// <summary>
		/// The price is a decimal here, while ISubscriptionState holds its price as a string.
		/// </summary>
		Nullable<decimal> _ProductPriceValue { get; set; }

		void Copy(ISubscription existingobject);

		bool IsEqual(ISubscription existingobject);
	}
}

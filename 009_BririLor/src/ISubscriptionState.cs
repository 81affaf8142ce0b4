/*
 * Ties an int subscription ID to a company, branch and device by Guids over a start-to-finish
 * span. The price is held as text.
 */
using System;

namespace BririLor
{
	public interface ISubscriptionState
	{
		System.Nullable<Guid> _ID { get; set; }
		System.Nullable<Guid> _CompanyID { get; set; }
		System.Nullable<int> _SubscriptionID { get; set; }
		System.Nullable<Guid> _BranchID { get; set; }
		System.Nullable<Guid> _DeviceID { get; set; }
		System.Nullable<DateTime> _Start { get; set; }
		System.Nullable<DateTime> _Finish { get; set; }
		string _Price { get; set; }

		void Copy(ISubscriptionState existingobject);

		bool IsEqual(ISubscriptionState existingobject);
	}
}

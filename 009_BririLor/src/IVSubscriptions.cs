/*
 * A subscription row (int ID, company, span, _No, type) with an extra int _UsedCount. It does not
 * extend ISubscription and lacks its product fields.
 */
using System;

namespace BririLor
{
	public interface IVSubscriptions
	{
		System.Nullable<int> _UsedCount { get; set; }
		System.Nullable<int> _ID { get; set; }
		System.Nullable<System.Guid> _CompanyID { get; set; }
		System.Nullable<System.DateTime> _Start { get; set; }
		System.Nullable<System.DateTime> _Finish { get; set; }
		System.Nullable<int> _No { get; set; }
		string _Type { get; set; }

		void Copy(IVSubscriptions existingobject);

		bool IsEqual(IVSubscriptions existingobject);
	}
}

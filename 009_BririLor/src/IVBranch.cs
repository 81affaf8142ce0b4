/*
 * Flattens a branch and its current and next subscription into one shape that does not extend
 * IBranch. The subscription ID, span, number and type appear twice, then the branch's own fields
 * follow.
 */
using System;

namespace BririLor
{
	public interface IVBranch
	{
		Nullable<int> _SubscriptionID { get; set; }
		Nullable<DateTime> _Start { get; set; }
		Nullable<DateTime> _Finish { get; set; }
		Nullable<int> _No { get; set; }
		string _Type { get; set; }
		Nullable<int> _NextSubscriptionID { get; set; }
		Nullable<DateTime> _NextFinish { get; set; }
		Nullable<DateTime> _NextStart { get; set; }
		Nullable<int> _NextNo { get; set; }
		string _NextType { get; set; }
		/// <summary>
		/// From here the fields repeat IBranch's names. They lack its two policies,
		/// _SpChangeTimestamp, _ButlerPriceRight, _TimeZoneName and _CommentJson.
		/// </summary>
		Nullable<Guid> _ID { get; set; }
		string _Name { get; set; }
		Nullable<Guid> _CountryID { get; set; }
		Nullable<Guid> _CategoryID { get; set; }
		string _ManagerName { get; set; }
		string _Email { get; set; }
		Nullable<Guid> _CompanyID { get; set; }
		Nullable<bool> _HasFP { get; set; }
		string _Phone { get; set; }
		string _Mobile { get; set; }
		string _Address { get; set; }
		string _City { get; set; }
		string _Latitude { get; set; }
		string _PostalCode { get; set; }
		string _Longitude { get; set; }
		string _Code { get; set; }

		void Copy(IVBranch existingobject);

		bool IsEqual(IVBranch existingobject);
	}
}

/*
 * Declares the settable, nullable fields of a branch row: Guid links to country, category and
 * company; contact and address text; int subscription IDs; byte policies; and a change timestamp.
 * Implementers also supply Copy and IsEqual, each taking another IBranch.
 */
using System;

namespace BririLor
{
	public interface IBranch
	{
		System.Nullable<System.Guid> _ID { get; set; }
		string _Name { get; set; }
		System.Nullable<System.Guid> _CountryID { get; set; }
		System.Nullable<System.Guid> _CategoryID { get; set; }
		string _ManagerName { get; set; }
		string _Email { get; set; }
		System.Nullable<System.Guid> _CompanyID { get; set; }
		System.Nullable<System.Boolean> _HasFP { get; set; }
		string _Phone { get; set; }
		string _Mobile { get; set; }
		string _Address { get; set; }
		string _City { get; set; }
		string _PostalCode { get; set; }
		/// <summary>
		/// Coordinates are strings, not numbers, so any numeric handling lies outside this
		/// contract.
		/// </summary>
		string _Latitude { get; set; }
		string _Longitude { get; set; }
		string _Code { get; set; }
		/// <summary>
		/// Subscription IDs are int, unlike the Guid IDs used for the other links here.
		/// </summary>
		System.Nullable<System.Int32> _SubscriptionID { get; set; }
		System.Nullable<System.Int32> _NextSubscriptionID { get; set; }
		System.Nullable<byte> _DeviceSyncPolicy { get; set; }
		System.Nullable<byte> _DeviceUpdatePolicy { get; set; }
		System.Nullable<System.DateTime> _SpChangeTimestamp { get; set; }
		System.Nullable<System.Boolean> _ButlerPriceRight { get; set; }
		string _TimeZoneName { get; set; }
		string _CommentJson { get; set; }

		void Copy(IBranch existingobject);

		bool IsEqual(IBranch existingobject);
	}
}

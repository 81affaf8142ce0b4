/*
 * Declares a campaign's country, name, start and finish days and times, several flags and two
 * change stamps. It also declares Copy and IsEqual, each taking another ICampaign.
 */
using System;

namespace BririLor
{
	public interface ICampaign
	{
		System.Nullable<System.Guid> _ID { get; set; }
		System.Nullable<System.Guid> _CountryID { get; set; }
		String _Name { get; set; }
		System.Nullable<System.DateTime> _StartDay { get; set; }
		System.Nullable<System.DateTime> _FinishDay { get; set; }
		System.Nullable<System.Boolean> _IsContent { get; set; }
		/// <summary>
		/// The two change stamps differ in type: this one is a long, while _WhereChangeTimestamp is
		/// a DateTime.
		/// </summary>
		System.Nullable<Int64> _LastChangeTimestamp { get; set; }
		System.Nullable<System.Boolean> _Consecutive { get; set; }
		/// <summary>
		/// Times of day are strings, kept apart from the DateTime day fields.
		/// </summary>
		String _FinishTime { get; set; }
		String _StartTime { get; set; }
		System.Nullable<System.DateTime> _WhereChangeTimestamp { get; set; }
		System.Nullable<System.Boolean> _IsVideoWall { get; set; }

		void Copy(ICampaign existingobject);

		bool IsEqual(ICampaign existingobject);
	}
}

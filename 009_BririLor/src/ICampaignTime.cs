/*
 * A start time and a finish time, both strings, under a day Guid, with Copy and IsEqual.
 */
using System;

namespace BririLor
{
	public interface ICampaignTime
	{
		Guid? _ID { get; set; }
		Guid? _DayID { get; set; }
		String _StartTime { get; set; }
		String _FinishTime { get; set; }

		void Copy(ICampaignTime existingobject);

		bool IsEqual(ICampaignTime existingobject);
	}
}

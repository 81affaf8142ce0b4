/*
 * One day of a campaign, keyed by its own ID and _CampaignID, with a byte day value and two flags,
 * plus Copy and IsEqual.
 */
using System;

namespace BririLor
{
	public interface ICampaignDay
	{
		Guid? _ID { get; set; }
		Guid? _CampaignID { get; set; }
		byte? _Day { get; set; }
		String _Name { get; set; }
		bool? _Active { get; set; }
		bool? _AllDay { get; set; }

		void Copy(ICampaignDay existingobject);

		bool IsEqual(ICampaignDay existingobject);
	}
}

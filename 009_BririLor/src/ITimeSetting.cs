/*
 * Two int time values under a country Guid, with Copy and IsEqual each taking another
 * ITimeSetting.
 */
using System;

namespace BririLor
{
	public interface ITimeSetting
	{
		System.Nullable<System.Guid> _ID { get; set; }
		System.Nullable<System.Guid> _CountryID { get; set; }
		System.Nullable<int> _TryMeTime { get; set; }
		System.Nullable<int> _SocialMeTime { get; set; }

		void Copy(ITimeSetting existingobject);

		bool IsEqual(ITimeSetting existingobject);
	}
}

/*
 * Per-position state under a country Guid: a nullable updated flag and a long version, plus Copy
 * and IsEqual.
 */
using System;

namespace BririLor
{
	public interface ISyncStatus
	{
		System.Guid? _ID { get; set; }
		System.Guid? _PositionID { get; set; }
		bool? _Updated { get; set; }
		System.Guid? _CountryID { get; set; }
		long? _Version { get; set; }

		void Copy(ISyncStatus existingobject);

		bool IsEqual(ISyncStatus existingobject);
	}
}

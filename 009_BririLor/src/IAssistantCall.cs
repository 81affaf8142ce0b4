/*
 * Nullable counters and a timestamp keyed by a Guid ID and _BranchID. Copy and IsEqual each take
 * another IAssistantCall.
 */
using System;

namespace BririLor
{
	public interface IAssistantCall
	{
		Guid? _ID { get; set; }
		Guid? _BranchID { get; set; }
		DateTime? _Timestamp { get; set; }
		int? _Count { get; set; }
		int? _Served { get; set; }
		int? _ServedAvg { get; set; }

		void Copy(IAssistantCall existingobject);

		bool IsEqual(IAssistantCall existingobject);
	}
}

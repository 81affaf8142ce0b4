/*
 * A version record with an int code, version text, path, timestamp and comment. It matches
 * IApplicationVersionTest without _Application and _AppDescription.
 */
using System;

namespace BririLor
{
	public interface IStoreServerVersion
	{
		Guid? _ID { get; set; }
		int? _Code { get; set; }
		string _Version { get; set; }
		string _Path { get; set; }
		DateTime? _Timestamp { get; set; }
		string _Comment { get; set; }

		void Copy(IStoreServerVersion existingobject);

		bool IsEqual(IStoreServerVersion existingobject);
	}
}

/*
 * Holds two storage key strings under a Guid ID. Copy and IsEqual take another IStorageKey.
 */
using System;

namespace BririLor
{
	public interface IStorageKey
	{
		System.Nullable<System.Guid> _ID { get; set; }
		string _AzureStorageKey { get; set; }
		string _PmAppsStorageKey { get; set; }

		void Copy(IStorageKey existingobject);

		bool IsEqual(IStorageKey existingobject);
	}
}

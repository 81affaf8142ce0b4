/*
 * Only a Guid ID and a type string, with Copy and IsEqual.
 */
using System;

namespace BririLor
{
	public interface ISubscriptionType
	{
		System.Nullable<Guid> _ID { get; set; }
		string _Type { get; set; }

		void Copy(ISubscriptionType existingobject);

		bool IsEqual(ISubscriptionType existingobject);
	}
}

/*
 * Joins a _TMCategID to a _TeachMeID with a short _No and a DateTime change stamp. It has no ID of
 * its own.
 */
using System;

namespace BririLor
{
	public interface ITMCategTM
	{
		System.Nullable<System.Guid> _TMCategID { get; set; }
		System.Nullable<System.Guid> _TeachMeID { get; set; }
		System.Nullable<System.Int16> _No { get; set; }
		System.Nullable<System.DateTime> _WhoChangeTimestamp { get; set; }

		void Copy(ITMCategTM existingobject);

		bool IsEqual(ITMCategTM existingobject);
	}
}

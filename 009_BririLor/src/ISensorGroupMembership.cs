/*
 * Joins one sensor Guid to one sensor group Guid under its own ID, with Copy and IsEqual.
 */
using System;

namespace BririLor
{
	public interface ISensorGroupMembership
	{
		System.Nullable<System.Guid> _ID { get; set; }
		System.Nullable<System.Guid> _SensorID { get; set; }
		System.Nullable<System.Guid> _SensorGroupID { get; set; }

		void Copy(ISensorGroupMembership existingobject);

		bool IsEqual(ISensorGroupMembership existingobject);
	}
}

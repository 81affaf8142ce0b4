/*
 * An item Guid in an int-keyed selection, with a short _Type, plus Copy and IsEqual.
 */
using System;

namespace BririLor
{
	public interface ISensorSelItem
	{
		int? _ID { get; set; }
		int? _SensorSelID { get; set; }
		Guid? _ItemID { get; set; }
		short? _Type { get; set; }

		void Copy(ISensorSelItem existingobject);

		bool IsEqual(ISensorSelItem existingobject);
	}
}

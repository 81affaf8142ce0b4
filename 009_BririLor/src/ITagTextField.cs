/*
 * A text field with a string type and an int code under a Guid ID.
 */
using System;

namespace BririLor
{
	public interface ITagTextField
	{
		Guid? _ID { get; set; }
		string _Type { get; set; }
		int? _Code { get; set; }

		void Copy(ITagTextField existingobject);

		bool IsEqual(ITagTextField existingobject);
	}
}

/*
 * Links a content Guid to a page Guid under its own ID, with Copy and IsEqual.
 */
using System;

namespace BririLor
{
	public interface IContentFirstPage
	{
		Guid? _ID { get; set; }
		Guid? _ContentID { get; set; }
		Guid? _PageID { get; set; }

		void Copy(IContentFirstPage existingobject);

		bool IsEqual(IContentFirstPage existingobject);
	}
}

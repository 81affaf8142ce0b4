/*
 * Styles one text field within one tag template, keyed by both Guids, with font color, int size
 * and weight text.
 */
using System;

namespace BririLor
{
	public interface ITagTextFieldStyle
	{
		Nullable<Guid> _ID { get; set; }
		Nullable<Guid> _TagTemplateID { get; set; }
		Nullable<Guid> _TagTextFieldID { get; set; }
		string _FontColor { get; set; }
		Nullable<int> _FontSize { get; set; }
		string _Weight { get; set; }

		void Copy(ITagTextFieldStyle existingobject);

		bool IsEqual(ITagTextFieldStyle existingobject);
	}
}

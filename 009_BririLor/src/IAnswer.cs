/*
 * Declares an answer record's nullable keys, text and number, with Copy and IsEqual against
 * another IAnswer.
 */
using System;

namespace BririLor
{
	public interface IAnswer
	{
		System.Guid? _ID { get; set; }
		System.Guid? _QuestionnarieID { get; set; }
		System.Guid? _LanguageID { get; set; }
		string _Answer { get; set; }
		System.Int32? _No { get; set; }

		void Copy(IAnswer existingobject);

		bool IsEqual(IAnswer existingobject);
	}
}

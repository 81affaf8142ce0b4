/*
 * Links content to a questionnaire by Guids with an int _No, plus Copy and IsEqual.
 */
using System;

namespace BririLor
{
	public interface IContentQuestionnaire
	{
		Guid? _ID { get; set; }
		Guid? _ContentID { get; set; }
		Guid? _QuestionnaireID { get; set; }
		int? _No { get; set; }

		void Copy(IContentQuestionnaire existingobject);

		bool IsEqual(IContentQuestionnaire existingobject);
	}
}

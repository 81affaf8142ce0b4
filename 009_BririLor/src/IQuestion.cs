using System;

namespace BririLor
{
	/// <summary>
	/// Question text in one language, ordered within its questionnaire by _No.
	/// </summary>
	public interface IQuestion
	{
		/// <summary>
		/// 
        /// SQLField:_Question.ID
		/// </summary>
		Guid? _ID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Question.QuestionnarieID
		/// </summary>
		Guid? _QuestionnarieID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Question.LanguageID
		/// </summary>
		Guid? _LanguageID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Question.Question
		/// </summary>
		string _Question{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Question.No
		/// </summary>
		int? _No{get;set;}
    /// <summary>
    /// Overwrites this question's members with those of the given question.
    /// </summary>
    void Copy(IQuestion existingobject);
		bool IsEqual(IQuestion existingobject);
	}
}

using System;

namespace BririLor
{
	/// <summary>
	/// Company styling for questionnaires. Colors are held as strings and assets are referenced by
	/// path. _LogoLeft and _LogoRight are separate flags, so nothing here stops both being set at
	/// once.
	/// </summary>
	public interface IQuestStyle
	{
		/// <summary>
		/// 
        /// SQLField:_QuestStyle.ID
		/// </summary>
		Guid? _ID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_QuestStyle.CompanyID
		/// </summary>
		Guid? _CompanyID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_QuestStyle.BackgroundColor
		/// </summary>
		string _BackgroundColor{get;set;}
		/// <summary>
		/// 
        /// SQLField:_QuestStyle.QuestionColor
		/// </summary>
		string _QuestionColor{get;set;}
		/// <summary>
		/// 
        /// SQLField:_QuestStyle.AnswerColor
		/// </summary>
		string _AnswerColor{get;set;}
		/// <summary>
		/// 
        /// SQLField:_QuestStyle.ProgBarColor
		/// </summary>
		string _ProgBarColor{get;set;}
		/// <summary>
		/// 
        /// SQLField:_QuestStyle.LogoPath
		/// </summary>
		string _LogoPath{get;set;}
		/// <summary>
		/// 
        /// SQLField:_QuestStyle.LogoLeft
		/// </summary>
		bool? _LogoLeft{get;set;}
		/// <summary>
		/// 
        /// SQLField:_QuestStyle.LogoRight
		/// </summary>
		bool? _LogoRight{get;set;}
		/// <summary>
		/// 
        /// SQLField:_QuestStyle.HasProgBar
		/// </summary>
		bool? _HasProgBar{get;set;}
		/// <summary>
		/// 
        /// SQLField:_QuestStyle.NextIconPath
		/// </summary>
		string _NextIconPath{get;set;}
		/// <summary>
		/// 
        /// SQLField:_QuestStyle.PreviousIconPath
		/// </summary>
		string _PreviousIconPath{get;set;}
		/// <summary>
		/// 
        /// SQLField:_QuestStyle.FinishIconPath
		/// </summary>
		string _FinishIconPath{get;set;}
		/// <summary>
		/// 
        /// SQLField:_QuestStyle.FontPath
		/// </summary>
		string _FontPath{get;set;}
		/// <summary>
		/// 
        /// SQLField:_QuestStyle.ProgBarBackgroundColor
		/// </summary>
		string _ProgBarBackgroundColor{get;set;}
		/// <summary>
		/// 
        /// SQLField:_QuestStyle.AnswerBackgroundColor
		/// </summary>
		string _AnswerBackgroundColor{get;set;}
    /// <summary>
    /// Overwrites this style's members with those of the given style.
    /// </summary>
    void Copy(IQuestStyle existingobject);
		bool IsEqual(IQuestStyle existingobject);
	}
}

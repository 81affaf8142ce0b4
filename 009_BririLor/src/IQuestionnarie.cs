using System;

namespace BririLor
{
	/// <summary>
	/// Questionnaire owned by a company and country. The smiley, rate and thumb answer styles are
	/// independent nullable flags.
	/// </summary>
	public interface IQuestionnarie
	{
		/// <summary>
		/// 
        /// SQLField:_Questionnarie.ID
		/// </summary>
		Guid? _ID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Questionnarie.CompanyID
		/// </summary>
		Guid? _CompanyID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Questionnarie.CountryID
		/// </summary>
		Guid? _CountryID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Questionnarie.Name
		/// </summary>
		string _Name{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Questionnarie.HasFreeText
		/// </summary>
		bool? _HasFreeText{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Questionnarie.IsSmiley
		/// </summary>
		bool? _IsSmiley{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Questionnarie.IsRate
		/// </summary>
		bool? _IsRate{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Questionnarie.IsThumb
		/// </summary>
		bool? _IsThumb{get;set;}
    /// <summary>
    /// Overwrites this questionnaire's members with those of the given questionnaire.
    /// </summary>
    void Copy(IQuestionnarie existingobject);
		bool IsEqual(IQuestionnarie existingobject);
	}
}

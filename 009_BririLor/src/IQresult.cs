using System;

namespace BririLor
{
	/// <summary>
	/// One questionnaire answer given on a device at a position in a branch. _Count lets one row
	/// stand for repeated answers. Gender and age are free strings.
	/// </summary>
	public interface IQresult
	{
		/// <summary>
		/// 
        /// SQLField:_Qresult.ID
		/// </summary>
		Guid? _ID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Qresult.QuestionnarieID
		/// </summary>
		Guid? _QuestionnarieID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Qresult.AnswerID
		/// </summary>
		Guid? _AnswerID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Qresult.BranchID
		/// </summary>
		Guid? _BranchID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Qresult.PositionID
		/// </summary>
		Guid? _PositionID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Qresult.DeviceID
		/// </summary>
		Guid? _DeviceID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Qresult.FreeComment
		/// </summary>
		string _FreeComment{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Qresult.Timestamp
		/// </summary>
		DateTime? _Timestamp{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Qresult.Count
		/// </summary>
		int? _Count{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Qresult.Gender
		/// </summary>
		string _Gender{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Qresult.Age
		/// </summary>
		string _Age{get;set;}
    /// <summary>
    /// Overwrites this result's members with those of the given result.
    /// </summary>
    void Copy(IQresult existingobject);
		bool IsEqual(IQresult existingobject);
	}
}

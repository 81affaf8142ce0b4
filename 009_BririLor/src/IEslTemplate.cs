using System;

namespace BririLor
{
	/// <summary>
	/// Contract for a company's shelf label layout template. Width and height are nullable
	/// integers, and the layout body is held as text in _Data together with a file name.
	/// </summary>
	public interface IEslTemplate
	{
		/// <summary>
		/// 
        /// SQLField:_EslTemplate.ID
		/// </summary>
		Guid? _ID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_EslTemplate.CompanyID
		/// </summary>
		Guid? _CompanyID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_EslTemplate.Name
		/// </summary>
		string _Name{get;set;}
		/// <summary>
		/// 
        /// SQLField:_EslTemplate.Width
		/// </summary>
		int? _Width{get;set;}
		/// <summary>
		/// 
        /// SQLField:_EslTemplate.Height
		/// </summary>
		int? _Height{get;set;}
		/// <summary>
		/// 
        /// SQLField:_EslTemplate.Type
		/// </summary>
		string _Type{get;set;}
		/// <summary>
		/// 
        /// SQLField:_EslTemplate.Data
		/// </summary>
		string _Data{get;set;}
		/// <summary>
		/// 
        /// SQLField:_EslTemplate.StationCode
		/// </summary>
		string _StationCode{get;set;}
		/// <summary>
		/// 
        /// SQLField:_EslTemplate.FileName
		/// </summary>
		string _FileName{get;set;}
    /// <summary>
    /// Overwrites this template's members with those of the given template.
    /// </summary>
    void Copy(IEslTemplate existingobject);
		bool IsEqual(IEslTemplate existingobject);
	}
}

using System;

namespace BririLor
{
	/// <summary>
	/// Contract for a store staff member belonging to one company; _Inactive marks staff that are
	/// kept on record but no longer active.
	/// </summary>
	public interface IEmployee
	{
		/// <summary>
		/// 
        /// SQLField:_Employee.ID
		/// </summary>
		Guid? _ID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Employee.CompanyID
		/// </summary>
		Guid? _CompanyID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Employee.Code
		/// </summary>
		string _Code{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Employee.FName
		/// </summary>
		string _FName{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Employee.LName
		/// </summary>
		string _LName{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Employee.Phone
		/// </summary>
		string _Phone{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Employee.Email
		/// </summary>
		string _Email{get;set;}
		/// <summary>
		/// 
        /// SQLField:_Employee.Inactive
		/// </summary>
		bool? _Inactive{get;set;}
    /// <summary>
    /// Overwrites this employee's members with those of the given employee.
    /// </summary>
    void Copy(IEmployee existingobject);
		bool IsEqual(IEmployee existingobject);
	}
}

using System;

namespace BririLor
{
	/// <summary>
	/// Link row joining an employee to a TMCateg and a TeachMe record; all three keys are nullable
	/// GUIDs.
	/// </summary>
	public interface IEmployeeTMCateg
	{
		/// <summary>
		/// 
        /// SQLField:_EmployeeTMCateg.ID
		/// </summary>
		Guid? _ID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_EmployeeTMCateg.EmployeeID
		/// </summary>
		Guid? _EmployeeID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_EmployeeTMCateg.TMCategID
		/// </summary>
		Guid? _TMCategID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_EmployeeTMCateg.TeachMeID
		/// </summary>
		Guid? _TeachMeID{get;set;}
    /// <summary>
    /// Overwrites this link's keys with those of the given link.
    /// </summary>
    void Copy(IEmployeeTMCateg existingobject);
		bool IsEqual(IEmployeeTMCateg existingobject);
	}
}

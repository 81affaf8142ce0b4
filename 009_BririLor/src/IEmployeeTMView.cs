/*
 * Contract for an _EmployeeTMView row that pairs an employee ID with a TMMedia ID and a nullable
 * timestamp; it declares no ID field of its own.
 */
using System;

namespace BririLor
{
	public interface IEmployeeTMView
	{
		/// <summary>
		/// 
        /// SQLField:_EmployeeTMView.EmployeeID
		/// </summary>
		Guid? _EmployeeID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_EmployeeTMView.TMMediaID
		/// </summary>
		Guid? _TMMediaID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_EmployeeTMView.Timestamp
		/// </summary>
		DateTime? _Timestamp{get;set;}
    void Copy(IEmployeeTMView existingobject);
		bool IsEqual(IEmployeeTMView existingobject);
	}
}

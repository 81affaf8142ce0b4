/*
 * Imports employees from an .xls sheet into the company, and switches employees between active and
 * inactive. ImportEmployees checks the sheet's columns and codes and builds Employee_Ex records
 * with newEmployee. It then matches them by code against the company's stored employees, updating
 * or inserting each, while reporting progress through the _ImportProgress properties. Both the
 * import and SetEmployeesInactive send the IDs of newly deactivated employees to MyServices for
 * data cleanup.
 */
using PersistentLib;
using BririLor.MyServices;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;

namespace BririLor
{
	public partial class Workspace
	{
		/// <summary>
		/// Returns the inserted or matched records, or null when a check fails or an exception
		/// occurs. Failed checks set _ImportHasErrorMessageEmpl and a message; exceptions set only
		/// the message text.
		/// </summary>
		public List<Employee_Ex> ImportEmployees(string filepath)
		{
			FileStream stream = null;
			Excel.IExcelDataReader reader = null;
			try
			{
				List<Employee_Ex> employees = new List<Employee_Ex>( );
				// The extension is the text after the last dot and must be exactly 'xls'; 'XLS' or
				// 'xlsx' leave reader null and skip the import block.
				string[] parts = filepath.Split('.');
				string extension = parts.Last( );
				if (extension == "xls")
				{
					stream = File.Open(filepath, FileMode.Open, FileAccess.Read );
					reader = Excel.ExcelReaderFactory.CreateBinaryReader( stream );
				}
				if (reader != null)
				{
					reader.IsFirstRowAsColumnNames = true;
					DataSet result = reader.AsDataSet( );

					#region Reade total number of entries
					this._ImportProgressEmpl = 0;
					this._ImportProgressPercEmpl = "0%";
					this._ImportProgressTxtEmpl = "Loading data";
					// Progress for the parsing pass counts cells: 10 rows of 6 columns give 60, so
					// after 30 cells the bar shows 50%. Blank rows removed later are still counted
					// here, which is why 100% is set after the loop.
					int rowSum = result.Tables[0].Rows.Count * result.Tables[0].Columns.Count;
					int number = 0;
					#endregion

					#region Check columns name
					string col1 = result.Tables[0].Columns[0].ColumnName;
					string col2 = result.Tables[0].Columns[1].ColumnName;
					string col3 = result.Tables[0].Columns[2].ColumnName;
					string col4 = result.Tables[0].Columns[3].ColumnName;
					string col5 = result.Tables[0].Columns[4].ColumnName;
					string col6 = result.Tables[0].Columns[5].ColumnName;
					// The first six headers must read exactly Code, FirstName, LastName, Active,
					// Phone and Email; a sheet with fewer than six columns throws on the indexes
					// above and ends in the catch.
					if (col1 != Workspace.ImportEmployeesColumn.Code.ToString( ) | col2 != Workspace.ImportEmployeesColumn.FirstName.ToString( ) | col3 != Workspace.ImportEmployeesColumn.LastName.ToString( ) | col4 != Workspace.ImportEmployeesColumn.Active.ToString( ) | col5 != Workspace.ImportEmployeesColumn.Phone.ToString( ) | col6 != Workspace.ImportEmployeesColumn.Email.ToString( ))
					{
						this._ImportHasErrorMessageEmpl = true;
						this._ImportErrorMessageEmpl = "Invalid columns. Please check name for the first four columns of your file.";
						reader.Close( );
						stream.Close( );
						return null;
					}
					#endregion

					#region Delete blank rows
					// Blank rows are gathered first and removed afterwards, because removing them
					// inside the index loop would shift later rows and skip some.
					List<DataRow> rowsToDelete = new List<DataRow>( );
					for (int i = 0; i < result.Tables[0].Rows.Count; i++)
					{
						string Code = result.Tables[0].Rows[ i ].ItemArray.ElementAt( 0 ).ToString( );
						string FName = result.Tables[0].Rows[ i ].ItemArray.ElementAt( 1 ).ToString( );
						string LName = result.Tables[0].Rows[ i ].ItemArray.ElementAt( 2 ).ToString( );
						string Active = result.Tables[0].Rows[ i ].ItemArray.ElementAt( 3 ).ToString( );
						string Phone = result.Tables[0].Rows[ i ].ItemArray.ElementAt( 4 ).ToString( );
						string Email = result.Tables[0].Rows[ i ].ItemArray.ElementAt( 5 ).ToString( );
						if (string.IsNullOrEmpty( Code ) & string.IsNullOrEmpty( FName ) & string.IsNullOrEmpty( LName ) & string.IsNullOrEmpty( Active ) & string.IsNullOrEmpty( Phone ) & string.IsNullOrEmpty( Email ))
							rowsToDelete.Add( result.Tables[0].Rows[ i ] );
					}
					foreach (DataRow row in rowsToDelete)
						result.Tables[0].Rows.Remove( row );
					#endregion

					#region Check codes format
					List<string> codes = new List<string>( );
					for (int i = 0; i < result.Tables[0].Rows.Count; i++)
					{
						string Code = result.Tables[0].Rows[ i ].ItemArray.ElementAt( 0 ).ToString( );
						codes.Add( Code );
					}
					// Empty cells read as '', so one missing code, or any code repeated with an
					// exact, case-sensitive match, rejects the whole file before anything is
					// written.
					if (codes.Find( i => i == "" | i == null ) != null | codes.GroupBy( n => n ).Any( c => c.Count( ) > 1 ))
					{
						this._ImportHasErrorMessageEmpl = true;
						this._ImportErrorMessageEmpl = "Code values must be unique and not empty. Please check data of column Code.";
						reader.Close( );
						stream.Close( );
						return null;
					}
					#endregion

					for (int i = 0; i < result.Tables[0].Rows.Count; i++)
					{
						Employee_Ex newEmp = this.newEmployee( );
						for (int j = 0; j < result.Tables[0].Columns.Count; j++)
						{
							if (j == 0)
								newEmp._Code = result.Tables[0].Rows[ i ].ItemArray.ElementAt( j ).ToString( );
							else if (j == 1)
								newEmp._FName = result.Tables[0].Rows[ i ].ItemArray.ElementAt( j ).ToString( );
							else if (j == 2)
								newEmp._LName = result.Tables[0].Rows[ i ].ItemArray.ElementAt( j ).ToString( );
							else if (j == 3)
							{
								// Only a trimmed '0' marks the employee inactive; any other value,
								// including an empty cell, makes it active.
								if (result.Tables[0].Rows[ i ].ItemArray.ElementAt( j ).ToString( ).Trim( ) == "0")
									newEmp._Inactive = true;
								else
									newEmp._Inactive = false;
							}
							else if (j == 4)
								newEmp._Phone = result.Tables[0].Rows[ i ].ItemArray.ElementAt( j ).ToString( );
							else if (j == 5)
								newEmp._Email = result.Tables[0].Rows[ i ].ItemArray.ElementAt( j ).ToString( );
							number++;
							this._ImportProgressEmpl = (int) Math.Round( (decimal) ( number * 100 ) / (decimal) rowSum );
							this._ImportProgressPercEmpl = _ImportProgressEmpl.ToString( ) + "%";
							Thread.Sleep( 1 );
						}
						employees.Add( newEmp );
					}
					this._ImportProgressPercEmpl = "100%";
					this._ImportProgressEmpl = 100;

					#region Insert Employees
					List<Employee_Ex> insertedEmployees = new List<Employee_Ex>( );
					this._AllEmployees = Employee_Ex.FindByCompany( this._SqlFactory, this._Company._ID.Value );
					List<string> inactivatedIDs = new List<string>( );
					this._ImportProgressTxtEmpl = "Insert employees";
					this._ImportProgressEmpl = 0;
					int totalImport = employees.Count;
					int importProgress = 0;
					foreach (Employee_Ex employee in employees)
					{
						#region Calculate progress bar
						importProgress++;
						// The integer division runs before the cast, so values truncate: 1 of 3
						// gives 33. The last item forces 100.
						this._ImportProgressEmpl = (int) Math.Round( (decimal) ( importProgress * 100 / totalImport ) );
						this._ImportProgressPercEmpl = _ImportProgressEmpl.ToString( ) + "%";
						Thread.Sleep( 20 );
						if (importProgress == employees.Count)
						{
							this._ImportProgressEmpl = 100;
							this._ImportProgressPercEmpl = _ImportProgressEmpl.ToString( ) + "%";
							Thread.Sleep( 1 );
						}
						#endregion

						// Employees are matched by code against every stored employee of the
						// company; if several share the code, each of them is updated.
						List<Employee_Ex> emp = _AllEmployees.ToList( ).FindAll( i => i._Code == employee._Code ); //Find employee with this code
						if (emp.Count > 0)
						{
							foreach (Employee_Ex oldEmployee in emp)
							{
								bool toUpdate = false;
								if (employee._Inactive != oldEmployee._Inactive)
								{
									// Only a change from active to inactive queues the ID for
									// cleanup, and each ID is queued once.
									if (oldEmployee._Inactive.Value == false && employee._Inactive.Value == true)
									{
										if (inactivatedIDs.Find( i => i == oldEmployee._ID.ToString( ) ) == null)
											inactivatedIDs.Add( oldEmployee._ID.ToString( ) );
									}
									oldEmployee._Inactive = employee._Inactive;
									toUpdate = true;
								}
								if (employee._FName != oldEmployee._FName | employee._LName != oldEmployee._LName | employee._Phone != oldEmployee._Phone | employee._Email != oldEmployee._Email)
								{
									oldEmployee._FName = employee._FName;
									oldEmployee._LName = employee._LName;
									oldEmployee._Phone = employee._Phone;
									oldEmployee._Email = employee._Email;
									toUpdate = true;
								}
								if (toUpdate)
									oldEmployee.Update( );

								// An existing record is returned once, even when several sheet
								// rows carry its code.
								if (insertedEmployees.FirstOrDefault( i => i._ID == oldEmployee._ID ) == null)
									insertedEmployees.Add( oldEmployee );
							}
						}
						else
						{
							// A code not found among stored employees becomes a new record,
							// inserted with the ID from newEmployee.
							employee.Insert( );
							insertedEmployees.Add( employee );
						}
					}
					#endregion

					#region Close connections
					reader.Close( );
					stream.Close( );
					#endregion

					#region Remove deleted employees
					MyServices.MyServices services = new MyServices.MyServices( );
					// Cleanup is requested only when some stored employee went from active to
					// inactive during this import.
					if(inactivatedIDs.Count > 0)
						services.CleanInactivatedEmployeeDataAsync( inactivatedIDs.ToArray( ), this._Environment );
					#endregion

					return insertedEmployees;
				}
				#region We shouldn't get in this region
				reader.Close( );
				stream.Close( );
				return new List<Employee_Ex>( );
				#endregion
			}
			catch(Exception ex)
			{
				this._ImportErrorMessageEmpl = "Import has failed. Please try again.";
				// reader or stream may still be null here, so closing is wrapped and any failure
				// of its own is ignored.
				try
				{
					reader.Close( );
					stream.Close( );
				}
				catch { }
				return null;
			}
			
		}
		/// <summary>
		/// Builds an unsaved employee for the current company, with a new ID and inactive by
		/// default; callers set the fields and call Insert.
		/// </summary>
		public Employee_Ex newEmployee()
		{
			Employee_Ex newEmployee = new Employee_Ex( );
			newEmployee._ID = Guid.NewGuid( );
			newEmployee._Inactive = true;
			newEmployee._CompanyID = this._Company._ID;
			newEmployee.SqlFactory = this._SqlFactory;
			return newEmployee;
		}
		/// <summary>
		/// Activates or deactivates the employees as the import does: each record is updated and
		/// moved by its ID between _ActiveEmployees and _InactiveEmployees, and the services clear
		/// the data of those deactivated. Returns false on a failure.
		/// </summary>
		public bool SetEmployeesInactive(List<Employee_Ex> employees, bool inactive)
		{
			// Records updated before an exception stay updated and moved, and the method then
			// returns false.
			try
			{
				var from = inactive ? this._ActiveEmployees : this._InactiveEmployees;
				var to = inactive ? this._InactiveEmployees : this._ActiveEmployees;
				foreach (Employee_Ex employee in employees)
				{
					employee._Inactive = inactive;
					employee.Update( );
					// When no match is found, Remove receives null and the list is left unchanged.
					from.Remove( from.FirstOrDefault( i => i._ID == employee._ID ) );
					if (to.FirstOrDefault( i => i._ID == employee._ID ) == null)
						to.AddSorted<Employee_Ex>( employee );
				}
				if (inactive)
					new MyServices.MyServices( ).CleanInactivatedEmployeeDataAsync( employees.Select( i => i._ID.ToString( ) ).ToArray( ), this._Environment );
				return true;
			}
			catch
			{
				return false;
			}
		}
	}
}

/*
 * Keeps the company's employee lists and the fields of the new-employee form for binding, and
 * stores a new employee. LoadAsyncEmployees reads all employees on a task and splits them into
 * active and inactive lists. _SearchedEmployeeList filters _AllEmployees by the management code
 * and name searches and is rebuilt each time it is read. SaveEmployee reloads the employees to
 * check the new code, then inserts one built from the trimmed form fields. The import properties
 * hold progress and error text for an employee import.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace BririLor
{
    public partial class Workspace : INotifyPropertyChanged
    {
        #region Crud

        /// <summary>
        /// The setter raises a change only when a different collection is assigned, and always when
        /// null is assigned.
        /// </summary>
        public ObservableCollection<Employee_Ex> _ActiveEmployees { get { return _p_ActiveEmployees; } set { if (_p_ActiveEmployees != value || value == null) { _p_ActiveEmployees = value; SendPropertyChanged("_ActiveEmployees"); } } }
        public ObservableCollection<Employee_Ex> _InactiveEmployees { get { return _p_InactiveEmployees; } set { if (_p_InactiveEmployees != value || value == null) { _p_InactiveEmployees = value; SendPropertyChanged("_InactiveEmployees"); } } }
        /// <summary>
        /// Setting the full list also tells bindings to read the filtered list again.
        /// </summary>
        public List<Employee_Ex> _AllEmployees { get { return _p_AllEmployees; } set { _p_AllEmployees = value; SendPropertyChanged("_AllEmployees"); SendPropertyChanged("_SearchedEmployeeList"); } }
        public string _SearchEmployeeText { get { return _p_SearchEmployeeText; } set { _p_SearchEmployeeText = value; SendPropertyChanged("_SearchEmployeeText"); SendPropertyChanged("_SearchedEmployeeList"); } }
        /// <summary>
        /// With both search fields blank every employee is returned. Otherwise an employee must
        /// have a non-null code and full name that contain the trimmed searches, compared in upper
        /// case. A blank field matches any non-null value: a code search of "a1" with no name
        /// search keeps each employee whose code contains A1 and whose full name isn't null.
        /// </summary>
        public ObservableCollection<Employee_Ex> _SearchedEmployeeList
        {
            get
            {
                if (_AllEmployees != null)
                {
                    if (string.IsNullOrEmpty(_ManagementEmployeeNameSearch) && string.IsNullOrEmpty(_ManagementEmployeeCodeSearch))
                        return new ObservableCollection<Employee_Ex>(_AllEmployees);
                    else
                        return new ObservableCollection<Employee_Ex>((_AllEmployees.ToList() ?? new List<Employee_Ex>()).FindAll(c => 
                            c._Code != null && c._Code.ToUpper().Contains(((_ManagementEmployeeCodeSearch ?? "").Trim()).ToUpper()) &&
                            c._FullName != null && c._FullName.ToUpper().Contains(((_ManagementEmployeeNameSearch ?? "").Trim()).ToUpper())));
                }
                else
                {
                    return new ObservableCollection<Employee_Ex>();
                }
            }
        }
        public string _ManagementEmployeeNameSearch { get { return _p_ManagementEmployeeNameSearch; } set { _p_ManagementEmployeeNameSearch = value; SendPropertyChanged("_ManagementEmployeeNameSearch"); SendPropertyChanged("_SearchedEmployeeList"); } }
        public string _ManagementEmployeeCodeSearch { get { return _p_ManagementEmployeeCodeSearch; } set { _p_ManagementEmployeeCodeSearch = value; SendPropertyChanged("_ManagementEmployeeCodeSearch"); SendPropertyChanged("_SearchedEmployeeList"); } }
        public string _NewEmployeeName { get { return _p_NewEmployeeName; } set { _p_NewEmployeeName = value; SendPropertyChanged("_NewEmployeeName"); } }
        public string _NewEmployeeLastName { get { return _p_NewEmployeeLastName; } set { _p_NewEmployeeLastName = value; SendPropertyChanged("_NewEmployeeLastName"); } }
        public string _NewEmployeeCode { get { return _p_NewEmployeeCode; } set { _p_NewEmployeeCode = value; SendPropertyChanged("_NewEmployeeCode"); } }
        public string _NewEmployeePhone { get { return _p_NewEmployeePhone; } set { _p_NewEmployeePhone = value; SendPropertyChanged("_NewEmployeePhone"); } }
        public string _NewEmployeeEmail { get { return _p_NewEmployeeEmail; } set { _p_NewEmployeeEmail = value; SendPropertyChanged("_NewEmployeeEmail"); } }
        public bool _SavingEmployee { get { return _p_SavingEmployee; } set { _p_SavingEmployee = value; SendPropertyChanged("_SavingEmployee"); } }

        /// <summary>
        /// There are three outcomes: a blank Employee_Ex when the trimmed code is already used,
        /// null when anything throws (including a null form field, whose Trim fails), and otherwise
        /// the inserted employee. The duplicate check compares codes exactly, case included.
        /// </summary>
        public Employee_Ex SaveEmployee()
        {
            try
            {
                // Assigning the fresh list also raises change notifications for _AllEmployees and
                // _SearchedEmployeeList.
                _AllEmployees = Employee_Ex.FindByCompany(_SqlFactory, _Company._ID.Value);
                if (_AllEmployees.FirstOrDefault(i => i._Code == _NewEmployeeCode.Trim()) != null)
                {
                    Employee_Ex employee = new Employee_Ex();
                    return employee;
                }
                Employee_Ex newemployee = new Employee_Ex();
                newemployee._ID = Guid.NewGuid();
                newemployee._CompanyID = _Company._ID;
                newemployee._FName = _NewEmployeeName.Trim();
                newemployee._LName = _NewEmployeeLastName.Trim();
                newemployee._Code = _NewEmployeeCode.Trim();
                newemployee._Phone = _NewEmployeePhone.Trim();
                newemployee._Email = _NewEmployeeEmail.Trim();
                newemployee._Inactive = false;
                newemployee.SqlFactory = _SqlFactory;
                newemployee.Insert();
                return newemployee;
            }
            catch
            {
                return null;
            }
        }
        #endregion

        /// <summary>
        /// The employees of the company, sorted by code, and from them the active and the inactive ones; failures are
        /// caught, and resolved is set even on failure.
        /// </summary>
        public async void LoadAsyncEmployees()
        {
            // Unlike LoadAsyncSettings there is no resolved check, so each call reads the
            // employees again.
            var loadTask = System.Threading.Tasks.Task<List<Employee_Ex>>.Factory.StartNew(() =>
            {
                return Employee_Ex.FindByCompany(_SqlFactory, _Company._ID.Value).OrderBy(i => i._Code).ToList();
            });
            _LoadingEmployees = true;
            try
            {
                var result = await loadTask;
                _AllEmployees = result;
                // An employee is inactive only when _Inactive is true; every other employee goes
                // into the active list.
                _ActiveEmployees = new ObservableCollection<Employee_Ex>(result.FindAll(i => i._Inactive != true));
                _InactiveEmployees = new ObservableCollection<Employee_Ex>(result.FindAll(i => i._Inactive == true));
            }
            catch { }
            finally
            {
                _LoadingEmployees = false;
                _EmployeesResolved = true;
            }
        }

        #region Import

        public string _ImportProgressTxtEmpl { get { return _p_ImportProgressTxtEmpl; } set { _p_ImportProgressTxtEmpl = value; SendPropertyChanged("_ImportProgressTxtEmpl"); } }
        public string _ImportProgressPercEmpl { get { return _p_ImportProgressPercEmpl; } set { _p_ImportProgressPercEmpl = value; SendPropertyChanged("_ImportProgressPercEmpl"); } }
        public int _ImportProgressEmpl { get { return _p_ImportProgressEmpl; } set { _p_ImportProgressEmpl = value; SendPropertyChanged("_ImportProgressEmpl"); } }
        /// <summary>
        /// Unlike the properties around them, these two setters raise no change notification.
        /// </summary>
        public string _ImportErrorMessageEmpl { get { return _p_ImportErrorMessageEmpl; } set { _p_ImportErrorMessageEmpl = value; } }
        public bool _ImportHasErrorMessageEmpl { get { return _p_ImportHasErrorMessageEmpl; } set { _p_ImportHasErrorMessageEmpl = value; } }
        public bool _ImportingEmployees { get { return _p_ImportingEmployees; } set { _p_ImportingEmployees = value; SendPropertyChanged("_ImportingEmployees"); } }

        #endregion
    }
}

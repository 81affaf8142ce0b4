/*
 * Provides the employee panel's handlers for adding one employee, switching selected employees
 * between active and inactive, importing employees from an .xls file, and opening the import help
 * window. Every handler works on the Workspace taken from the control's DataContext. Saving and
 * importing run the Workspace call on a thread-pool task and await it, so the results are merged
 * into the Workspace collections back on the calling (UI) context. While a task runs, a busy flag
 * on the Workspace is raised, and a finally block lowers it again.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using PersistentLib;
using BririLor;
using System.Threading.Tasks;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for EmployeeGroupCtrl.xaml
    /// </summary>
    public partial class EmployeeGroupCtrl : UserControl
    {
        /// <summary>
        /// Null when the DataContext is not a Workspace; the handlers below dereference it without
        /// checking, so the control must be bound to a Workspace before any button is used.
        /// </summary>
        public Workspace Space
        {
            get
            {
                return this.DataContext as Workspace;
            }
        }
        public EmployeeGroupCtrl()
        {
            InitializeComponent();
        }

        private void SaveEmployeeBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // First name, last name and code must each be non-null and contain something other
            // than whitespace; phone and email are not required.
            if (Space._NewEmployeeName != null && Space._NewEmployeeName.Trim() != "" &&
                Space._NewEmployeeLastName != null && Space._NewEmployeeLastName.Trim() != "" &&
                Space._NewEmployeeCode != null && Space._NewEmployeeCode.Trim() != "")
            {
                // The trimmed input is compared exactly against each stored _Code, so existing
                // "A12" with input " A12 " is caught, but "a12" is not.
                if (Space._AllEmployees.FirstOrDefault(i => i._Code == Space._NewEmployeeCode.Trim()) != null)
                    System.Windows.MessageBox.Show("Employee " + Space._NewEmployeeCode + " already exists.", "Warning", System.Windows.MessageBoxButton.OK);
                else
                    SaveEmployeeAsync(Space); 
            }
            else
                System.Windows.MessageBox.Show("Fill Employee Name Last Name and Code.", "Warning", System.Windows.MessageBoxButton.OK);
        }

        /// <summary>
        /// Runs Space.SaveEmployee off the UI thread and then merges the returned employee into the
        /// in-memory lists. A null result means the save failed, and a result without an _ID is
        /// reported as a same-name conflict.
        /// </summary>
        public async void SaveEmployeeAsync(Workspace Space)
        {
            // StartNew starts the task at once, so the busy flag on the next line is set after the
            // save has already started.
            Task<Employee_Ex> t = Task<Employee_Ex>.Factory.StartNew(() =>
            {
                Employee_Ex newEmployee = Space.SaveEmployee();
                return newEmployee;
            });
            Space._SavingEmployee = true;
           
            try
            {
                // Execution resumes on the UI context after the await, so the observable lists
                // below are changed on the UI thread.
                Employee_Ex newEmployee = await t;
                if (newEmployee == null)
                {
                    // The flag is lowered before the modal message box blocks, not only in the
                    // finally block.
                    Space._SavingEmployee = false;
                    System.Windows.MessageBox.Show("Employee is not saved. Try again.", "Warning", System.Windows.MessageBoxButton.OK);
                }
                else
                {
                    // Only an employee that came back with a database ID is added to the lists;
                    // the form fields are cleared only on this path.
                    if (newEmployee._ID.HasValue)
                    {
                        Space._AllEmployees.Add(newEmployee);
                        Space._AllEmployees.OrderBy(i => i._LName);
                        Space.SendPropertyChanged("_SearchedEmployeeList");
                        // The new employee is also added to the currently selected category's
                        // list, when one exists, so that view refreshes without a reload.
                        if (Space._SelectedTeachMe != null && Space._SelectedTeachMe._SelectedCateg != null)
                        {
                            Space._SelectedTeachMe._SelectedCateg._AllEmployees.Add(newEmployee);
                            Space._SelectedTeachMe._SelectedCateg.SendPropertyChanged("_SearchedEmployeeList");
                        }
                        // Empty strings, not null, so the form is cleared and the validation in
                        // SaveEmployeeBtn_Click rejects it until it is filled in again.
                        Space._NewEmployeeName = "";
                        Space._NewEmployeeLastName = "";
                        Space._NewEmployeeCode = "";
                        Space._NewEmployeePhone = "";
                        Space._NewEmployeeEmail = "";
                    }
                    else
                    {
                        Space._SavingEmployee = false;
                        System.Windows.MessageBox.Show("Employee with same name already exist.", "Warning", System.Windows.MessageBoxButton.OK);
                    }
                }
            }
            finally
            {
                // Runs on every path, including an exception from the awaited task, so the busy
                // flag is never left raised.
                Space._SavingEmployee = false;
            }
        }

        private void ActivateEmployees_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Only the selected employees that are currently inactive are kept; for example, if
            // three are selected and one is inactive, only that one is sent to be activated.
            List<Employee_Ex> activatedList = EmployeesList.SelectedItems.Cast<Employee_Ex>().ToList().FindAll(i => i._Inactive.Value);
            if (activatedList != null && activatedList.Count > 0)
            {
                MessageBoxResult boxResult = System.Windows.MessageBox.Show("Activate selected Employees?", "Activate employees",
                         System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);
                if (boxResult == System.Windows.MessageBoxResult.Yes)
                {
                    // A false result from SetEmployeesInactive is taken as failure; the list
                    // refresh itself is left to the Workspace.
                    if (!Space.SetEmployeesInactive(activatedList, false))
                        System.Windows.MessageBox.Show("Employees are not activated. Try again.", "Activate employees", System.Windows.MessageBoxButton.OK);
                }
            }
            else
            {
                System.Windows.MessageBox.Show("Selected employees are already activated", "Activate employees",
                         System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
            }
        }

        private void DeactivateEmployees_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The reverse filter: only selected employees that are currently active are kept for
            // deactivation.
            List<Employee_Ex> activatedList = EmployeesList.SelectedItems.Cast<Employee_Ex>().ToList().FindAll(i => !i._Inactive.Value);
            if (activatedList != null && activatedList.Count > 0)
            {
                MessageBoxResult boxResult = System.Windows.MessageBox.Show("Deactivate selected Employees?", "Deactivate employees",
                         System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);
                if (boxResult == System.Windows.MessageBoxResult.Yes)
                {
                    if (!Space.SetEmployeesInactive(activatedList, true))
                        System.Windows.MessageBox.Show("Employees are not deactivated. Try again.", "Deactivate employees", System.Windows.MessageBoxButton.OK);
                }
            }
            else
            {
                System.Windows.MessageBox.Show("Selected employees are already deactivated", "deactivate employees",
                         System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
            }
        }

        private void ImportEmployeesBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // The WinForms dialog is used here; the filter limits the choice to a single .xls
            // file.
            System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
            openFileDialog.Multiselect = false;
            openFileDialog.Filter = "Excel file (*.xls)|*.xls";

            openFileDialog.Title = "File Browser";
            System.Windows.Forms.DialogResult res = openFileDialog.ShowDialog();
            if (res == System.Windows.Forms.DialogResult.OK)
            {
                MessageBoxResult boxResult = System.Windows.MessageBox.Show("Import will update existing devices and create new employees. Continue?",
                    "Import", System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);
                // Nothing is imported unless the user picks a file and then confirms.
                if (boxResult == System.Windows.MessageBoxResult.Yes)
                    ImportEmployeesAsync(Space, openFileDialog.FileName);
            }
        }

        /// <summary>
        /// Calls Space.ImportEmployees on a thread-pool task, then merges each returned employee
        /// into the Workspace lists by _ID. A null list means failure, and the Workspace's error
        /// message is shown.
        /// </summary>
        public async void ImportEmployeesAsync(Workspace Space, string filepath)
        {
            Task<List<Employee_Ex>> t = Task<List<Employee_Ex>>.Factory.StartNew(() =>
            {
                List<Employee_Ex> newEmployee = Space.ImportEmployees(filepath);
                return newEmployee;
            });
            Space._ImportingEmployees = true;
            // The progress grid stays visible until the finally block hides it.
            ImportEmployeesProgGrid.Visibility = System.Windows.Visibility.Visible;
            try
            {
                List<Employee_Ex> employees = await t;
                if (employees != null)
                {
                    foreach (Employee_Ex e in employees)
                    {
                        // For an existing employee, only the _Inactive value is copied; any other
                        // imported changes to that object are not applied here.
                        Employee_Ex emp = Space._AllEmployees.FirstOrDefault(i => i._ID == e._ID);
                        if (emp != null)
                            emp._Inactive = e._Inactive;
                        else
                            Space._AllEmployees.AddSorted<Employee_Ex>(e);
                        // Keeps _ActiveEmployees and _InactiveEmployees in step with the imported
                        // flag: the employee is removed from the list it no longer belongs to and
                        // added to the other if missing.
                        if (e._Inactive.Value)
                        {
                            Employee_Ex actived = Space._ActiveEmployees.FirstOrDefault(i => i._ID == e._ID);
                            if (actived != null)
                                Space._ActiveEmployees.Remove(actived);
                            Employee_Ex inactived = Space._InactiveEmployees.FirstOrDefault(i => i._ID == e._ID);
                            if (inactived == null)
                                Space._InactiveEmployees.AddSorted<Employee_Ex>(e);
                        }
                        else
                        {
                            Employee_Ex actived = Space._ActiveEmployees.FirstOrDefault(i => i._ID == e._ID);
                            if (actived == null)
                                Space._ActiveEmployees.AddSorted<Employee_Ex>(e);
                            Employee_Ex inactived = Space._InactiveEmployees.FirstOrDefault(i => i._ID == e._ID);
                            if (inactived != null)
                                Space._InactiveEmployees.Remove(inactived);
                        }
                        // The selected category's list holds only active employees: a missing
                        // active one is added, and a present inactive one is removed.
                        if (Space._SelectedTeachMe != null && Space._SelectedTeachMe._SelectedCateg != null)
                        {
                            Employee_Ex _emp = Space._SelectedTeachMe._SelectedCateg._AllEmployees.
                                FirstOrDefault(i => i._ID == e._ID);
                            if (_emp == null && !e._Inactive.Value)
                             Space._SelectedTeachMe._SelectedCateg._AllEmployees.AddSorted<Employee_Ex>(e);
                            else if (_emp != null && e._Inactive.Value)
                                Space._SelectedTeachMe._SelectedCateg._AllEmployees.Remove(_emp);
                            // The lookup is done again after the add or remove; if the employee is
                            // still listed, its contact fields and _FullName are refreshed, e.g.
                            // FName "Ana" and LName "Ruiz" give "Ana Ruiz".
                            Employee_Ex emp1 = Space._SelectedTeachMe._SelectedCateg._AllEmployees.
                                FirstOrDefault(i => i._ID == e._ID);
                            if (emp1 != null)
                            {
                                emp1._Email = e._Email;
                                emp1._Phone = e._Phone;
                                emp1._FName = e._FName;
                                emp1._LName = e._LName;
                                emp1._FullName = emp1._FName + " " + emp1._LName;
                            }
                                                            
                        }
                    }
                    // Change notifications are raised once after the whole loop, not once per
                    // employee.
                    Space.SendPropertyChanged("_SearchedEmployeeList");
                    if (Space._SelectedTeachMe != null && Space._SelectedTeachMe._SelectedCateg != null)
                        Space._SelectedTeachMe._SelectedCateg.SendPropertyChanged("_SearchedEmployeeList");
                }
                else
                {
                    Space._ImportingEmployees = false;
                    // With _ImportHasErrorMessageEmpl set, the Workspace message is shown alone;
                    // otherwise a hint that the file may be open in another program is appended to
                    // it.
                    if (Space._ImportHasErrorMessageEmpl)
                        System.Windows.MessageBox.Show(Space._ImportErrorMessageEmpl, "Import", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                    else
                        System.Windows.MessageBox.Show(Space._ImportErrorMessageEmpl + "Please check if the file is opened.", "Import", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                }
            }
            catch (Exception exc)
            {
                // Exceptions from the import or the merge go to the console and are shown to the
                // user.
                Console.WriteLine(exc.Message);
                System.Windows.MessageBox.Show("Import failed: " + exc.Message, "Import", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
            finally
            {
                // Lowers the busy flag and hides the progress grid on success, on failure and
                // after an exception.
                Space._ImportingEmployees = false;
                ImportEmployeesProgGrid.Visibility = System.Windows.Visibility.Hidden;
            }
        }


        private void ImportEmployeesHelp_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // Opens a non-modal help window bound to the same Workspace, naming the help text and
            // sample spreadsheet it should offer.
            HelpWindow window = new HelpWindow();
            window.Title = "Import Employees Help";
            window.HelpFileToOpen = "ImportEmployeesHelp.txt";
            window.SampleFileName = "ImportEmployeesSample.xls";
            window.DataContext = Space;
            window.Show();
        }

    }
}

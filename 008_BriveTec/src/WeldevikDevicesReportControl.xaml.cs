/*
 * Adds and deletes report persons for the workspace's company by calling a remote service from a
 * WPF user control. Each click handler validates its input or asks for confirmation, then starts
 * an async void method. That method serializes a request to JSON and calls the service on a
 * background task, while a flag on the workspace or on the person marks the operation as in
 * progress. On success the workspace's person list is updated and a change notification is raised
 * for the filtered list. A false result or any exception shows an error message box instead.
 */
using BriveTec.Helpers;
using BririLor;
using BririLor.WeldevikReportPersons;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace BriveTec
{
    public partial class WeldevikDevicesReportControl : UserControl
    {
        /// <summary>
        /// Read from DataContext on every access, so it is null whenever the control's DataContext
        /// is not a Workspace.
        /// </summary>
        private Workspace Space { get { return DataContext as Workspace; } }
        public WeldevikDevicesReportControl()
        {
            InitializeComponent();
        }



        #region report persons

        private void SaveNewPersonBtn_Click(object sender, RoutedEventArgs e)
        {
            // The untrimmed text is tested here, so whitespace-only input passes this check and is
            // then rejected by the email validation below.
            if (!String.IsNullOrEmpty(newPersonEmail.Text) && newPersonType.SelectedIndex != -1)
            {
                if (EmailHelper.IsValidEmail(newPersonEmail.Text.Trim()))
                {
                    var email = newPersonEmail.Text.Trim();
                    var type = newPersonType.SelectedIndex;
                    // The key is made on the client and reused as the local entry's ID, so the
                    // list matches the stored record without reloading.
                    var rowKey = Guid.NewGuid().ToString().ToUpper();
                    savePersonAsync(Space, email, type, rowKey); 
                }
                else
                {
                    MessageBox.Show("Email must be a valid email address", "New person", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            else
            {
                MessageBox.Show("Please fill all the fields", "New person", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// The service call runs on a pool thread and uses the space argument. Code after the await
        /// resumes on the UI thread when called from the click handler, so it can touch controls
        /// and the Workspace through Space.
        /// </summary>
        public async void savePersonAsync(Workspace space, string email, int type, string rowKey)
        {
            var result = false;
            // Any exception, whether from serialization or from the service, is turned into false,
            // so the caller shows a single failure message.
            var t = Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    var request = new AddWeldevikReportPersonRequest();
                    request.Environment = space._Environment;
                    request.Email = email;
                    request.Type = type;
                    request.CompanyID = space._Company._ID.ToString().ToUpper();
                    request.RowKey = rowKey;

                    var json = JsonHelper.Serialize(request);

                    var services = new BririLor.MyServices.MyServices();
                    var saved = services.addWeldevikReportPerson(json);

                    return saved;
                }
                catch
                {
                    return false;
                }
            });

            // Cleared in finally, so the busy flag resets even if the success branch throws.
            Space._SavingNewWeldevikReportPerson = true;
            try
            {
                result = await t; //wait for the task to complete

                if (result == false)
                {
                    MessageBox.Show("Create Person failed. Please try again.", "New person", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    // The inputs are cleared only on success, so the user can retry a failed save
                    // without retyping.
                    newPersonEmail.Text = null;
                    newPersonType.SelectedIndex = -1;

                    var v = Space.NewWeldevikReportPerson(new Workspace.WeldevikReportPersonResponse() { ID = rowKey, Email = email, Name = "", Type = type });
                    Space._WeldevikReportPersons.AddSorted(v);
                    // A new list instance is assigned, ordered by type descending and then by
                    // email; for example, all type-1 entries come before type-0 entries, each
                    // group sorted alphabetically.
                    Space._WeldevikReportPersons = Space._WeldevikReportPersons.OrderByDescending(i => i._Type).ThenBy(x => x._Email).ToList();

                    // Raised by name so that bindings to the filtered view re-read it after the
                    // list changes.
                    Space.SendPropertyChanged("_FilteredWeldevikReportPersons");
                    Space._SelectedWeldevikReportPerson = v;
                }
            }
            finally
            {
                Space._SavingNewWeldevikReportPerson = false;
            }
        }

        private void DeletePersonCnt_Click(object sender, RoutedEventArgs e)
        {
            // The context menu item inherits the clicked row's DataContext; if that is not a
            // person, nothing happens.
            var v = (e.Source as MenuItem).DataContext as BririLor.WeldevikReportPersons.WeldevikDeviceReportPerson;
            if (v != null)
            {
                if (MessageBox.Show("Are you sure you want to delete " + v._Email + " ?", "Delete", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    deletePersonAsync(Space, v);
                }
            }
        }

        public async void deletePersonAsync(Workspace space, WeldevikDeviceReportPerson person)
        {
            //create the task
            var result = false;
            var t = Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    var request = new DeleteWeldevikReportPersonRequest();
                    request.Environment = space._Environment;
                    request.CompanyID = space._Company._ID.ToString().ToUpper();
                    // Upper-cased to match the upper-case row keys created when saving.
                    request.PersonID = person._ID.ToUpper();
                    request.Type = person._Type;

                    var json = JsonHelper.Serialize(request);

                    var services = new BririLor.MyServices.MyServices();
                    var deleted = services.deleteWeldevikReportPerson(json);

                    return deleted;
                }
                catch
                {
                    return false;
                }
            });

            // The flag is kept per person, so several rows can each show their own pending delete.
            person._Deleting = true;
            try
            {
                result = await t; //wait for the task to complete

                if (result == false)
                {
                    MessageBox.Show("Delete Person failed. Please try again.", "Delete", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    // Removing an item keeps the existing order, so no re-sort is needed here.
                    Space._WeldevikReportPersons.Remove(person);
                    Space.SendPropertyChanged("_FilteredWeldevikReportPersons");
                }
            }
            finally
            {
                person._Deleting = false;
            }
        }

        /// <summary>
        /// Serialized by savePersonAsync as the body of the add request; RowKey carries the
        /// client-generated ID.
        /// </summary>
        public class AddWeldevikReportPersonRequest
        {
            public string CompanyID { get; set; }
            public string Email { get; set; }
            public string Environment { get; set; }
            public string RowKey { get; set; }
            public int Type { get; set; }
        }

        /// <summary>
        /// Serialized by deletePersonAsync; it identifies the person by ID together with type
        /// within the company and environment.
        /// </summary>
        public class DeleteWeldevikReportPersonRequest
        {
            public string CompanyID { get; set; }
            public string Environment { get; set; }
            public string PersonID { get; set; }
            public int Type { get; set; }
        }
        #endregion
    }
}

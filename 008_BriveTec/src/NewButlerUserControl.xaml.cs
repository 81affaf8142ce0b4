/*
 * Code-behind for the form that creates a butler administrator user for a selected store. The
 * click handler requires a selected store and a non-blank, valid email before it calls
 * `SaveButlerUserAsync`. That method runs `Workspace.SaveButlerUser` in the background. On "ok" it
 * adds `_NewButlerUserCreated` to `_ButlerUsers`, then resets the form's Workspace fields.
 */
namespace BriveTec
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using BririLor;
    using BriveTec.Helpers;

    public partial class NewButlerUserControl : UserControl
    {
        Workspace Space
        {
            get { return this.DataContext as Workspace; }
        }

        public NewButlerUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Checks run in order: store, then email present, then email format. Only the first
        /// failure is reported.
        /// </summary>
        private void SaveButlerUser_Click(object sender, RoutedEventArgs e)
        {
            if (Space._NewButlerUserSelectedStore != null)
            {
                if (!string.IsNullOrEmpty(Space._NewButlerUserEmail.Trim()))
                {
                    if (EmailHelper.IsValidEmail(Space._NewButlerUserEmail.Trim())) SaveButlerUserAsync(Space);
                    else
                        MessageBox.Show("Please enter a valid email.", "Warning", MessageBoxButton.OK);
                }
                else
                    MessageBox.Show("Email is required.", "Warning", MessageBoxButton.OK);
            }
            else
                MessageBox.Show("Select store first.", "Warning", MessageBoxButton.OK);
        }

        /// <summary>
        /// "failed" shows an error, "storeexist" means the store already has a butler
        /// administrator, and "exist" means the username is taken. Unknown results are ignored.
        /// </summary>
        public async void SaveButlerUserAsync(Workspace Space)
        {
            var t = System.Threading.Tasks.Task<String>.Factory.StartNew(() => { return Space.SaveButlerUser(); });
            Space._SavingButlerUser = true;
            try
            {
                var res = await t;
                if (res == "failed") { MessageBox.Show("Butler administrator user is not saved. Try again.", "New butler administrator", MessageBoxButton.OK, MessageBoxImage.Error); }
                else
                    if (res == "ok") { Space._ButlerUsers.Add(Space._NewButlerUserCreated); Space.SendPropertyChanged("_ButlerUsers"); }
                    else if (res == "storeexist") { MessageBox.Show("You have already a butler administrator user for this store.", "New butler administrator", MessageBoxButton.OK, MessageBoxImage.Asterisk); }
                    else if (res == "exist") { MessageBox.Show("Username is not available. Try with another email.", "New butler administrator", MessageBoxButton.OK, MessageBoxImage.Asterisk); }
                    else { }
            }
            finally
            {
                // Clears the created user, store selection, email and flags whatever the result,
                // including the `_CreateButlerUser` option.
                Space._NewButlerUserCreated = null;
                Space._SavingButlerUser = false;
                Space._NewButlerUserEmail = "";
                Space._CreateButlerUser = false;
                Space._NewButlerUserSelectedStore = null;
            }

        }

    }
}

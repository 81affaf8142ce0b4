/*
 * Code-behind for the form that creates a country user. It validates only the email, then runs
 * `Workspace.SaveCountryUser` in the background. The returned `PmUser_Ex` tells the outcome: null
 * for failure, a user without `_ID` for a taken username, and a user with `_ID` for success. A
 * successful user is added to `_CountryUsers`, and its country is added to the company's countries
 * if it is not already there.
 */
namespace BriveTec
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using BririLor;
    using BriveTec.Helpers;

    public partial class NewCountryUserControl : UserControl
    {
        Workspace Space
        {
            get { return this.DataContext as Workspace; }
        }

        public NewCountryUserControl()
        {
            InitializeComponent();
        }

        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// No store or country selection is checked here; the only checks are that the email is
        /// non-blank and valid.
        /// </summary>
        private void SaveUser_Click(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(Space._NewCountryUserEmail.Trim()))
            {
                if (EmailHelper.IsValidEmail(Space._NewCountryUserEmail.Trim())) SaveCountryUserAsync(Space);
                else
                    MessageBox.Show("Please enter a valid email and try again.", "Create user", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
                MessageBox.Show("Email is required.", "Create user", MessageBoxButton.OK, MessageBoxImage.Asterisk);

        }

        public async void SaveCountryUserAsync(Workspace Space)
        {
            var t = System.Threading.Tasks.Task<PmUser_Ex>.Factory.StartNew(() => { return Space.SaveCountryUser(); });
            Space._SavingCountryUser = true;
            try
            {
                var res = await t;
                // A null result means the save failed. A non-null user without an `_ID` was not
                // stored and is reported as an unavailable username.
                if (res != null)
                {
                    if (res._ID.HasValue)
                    {
                        Space._CountryUsers.Add(res);
                        // The `Contains` check keeps `_MyCountries` free of duplicates when
                        // several users share a country.
                        if (!Space._Company._MyCountries.Contains(res._Country))
                        {
                            Space._Company._MyCountries.Add(res._Country);
                            // The notification is raised under the dotted name
                            // "_Company._MyCountries" on the Workspace.
                            Space.SendPropertyChanged("_Company._MyCountries");
                        }
                    }
                    else
                    {
                        MessageBox.Show("Username is not available. Please try with another email.", "Create user", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                }
                else
                {
                    Space._SavingCountryUser = false;
                    MessageBox.Show("Country user is not saved. Please try again.", "Create user", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            finally
            {
                // The flag and the name and email fields are reset after every outcome, so the
                // form is empty for the next user.
                Space._SavingCountryUser = false;
                Space._NewCountryUser = null;
                Space._NewCountryUserEmail = "";
                Space._NewCountryUserName = "";
            }
        }
    }
}

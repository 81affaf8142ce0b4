/*
 * Code-behind for the form that creates a store user. The click handler checks three things in
 * turn and stops at the first that fails: a store is selected, the email is not blank, and the
 * email passes `EmailHelper.IsValidEmail`. It then calls `SaveBranchUserAsync`. That method runs
 * `Workspace.SaveBranchUser` on a background task and reads the string it returns. It adds the new
 * store user, and any butler user created with it, to the Workspace lists. Whatever the outcome,
 * it clears the form fields on the shared Workspace.
 */
namespace BriveTec
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using BririLor;
    using BriveTec.Helpers;

    public partial class NewBranchUserControl : UserControl
    {
        /// <summary>
        /// The DataContext cast with `as`, so this is null when the DataContext is not a Workspace.
        /// </summary>
        Workspace Space
        {
            get { return this.DataContext as Workspace; }
        }

        public NewBranchUserControl()
        {
            InitializeComponent();
        }

        private void SaveBranchUser_Click(object sender, RoutedEventArgs e)
        {
            if (Space._NewBranchUser != null)
            {
                if (!string.IsNullOrEmpty(Space._NewBranchUserEmail.Trim()))
                {
                    if (EmailHelper.IsValidEmail(Space._NewBranchUserEmail.Trim())) SaveBranchUserAsync(Space);
                    else
                        MessageBox.Show("Please enter a valid email.", "New store user", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                else
                    MessageBox.Show("Email is required.", "New store user", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
                MessageBox.Show("Select store first.", "New store user", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        /// <summary>
        /// Handled results are "ok" (store user saved), "failed", "storeexist" (the store already
        /// has a store user) and "exist" (username taken). Any other string does nothing apart from
        /// the reset in finally.
        /// </summary>
        public async void SaveBranchUserAsync(Workspace Space)
        {
            // The save runs on a thread-pool task. The await resumes on the WPF dispatcher, so the
            // message boxes and collection changes below happen on the UI thread.
            var t = System.Threading.Tasks.Task<string>.Factory.StartNew(() => { return Space.SaveBranchUser(); });
            Space._SavingBranchUser = true;
            try
            {
                var res = await t;
                if (res == "failed") { MessageBox.Show("Store user is not saved. Please try again.", "New store user", MessageBoxButton.OK, MessageBoxImage.Error); }
                else
                {
                    if (res == "ok") 
                    {
                        // The list gets `_NewStoreUser`, which `SaveBranchUser` is expected to
                        // fill, not the selected `_NewBranchUser`.
                        Space._BranchUsers.Add(Space._NewStoreUser);
                        Space.SendPropertyChanged("_BranchUsers");
                        //nur für butler user!!!
                        if (Space._NewButlerUser != null)
                        {
                            // A butler user may have been created with the store user. It is added
                            // to `_ButlerUsers` only when its `_CreateMessage` is neither
                            // "storeexist" nor "exist"; otherwise the user is told why it was
                            // skipped.
                            if (Space._NewButlerUser._CreateMessage == "storeexist")
                            {
                                MessageBox.Show("Butler User not created because you have already a butler user for this store.", "New butler administrator", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            }
                            else
                                if (Space._NewButlerUser._CreateMessage == "exist")
                                {
                                    MessageBox.Show("Butler User not created because username is not available for butler user. Please try with another Email for butler user.", "New butler administrator", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                }
                                else
                                {
                                    Space._ButlerUsers.Add(Space._NewButlerUser);
                                    Space.SendPropertyChanged("_ButlerUsers");
                                }
                        }
                    }
                    else if (res == "storeexist") { MessageBox.Show("You have already a store user for this store.", "New store user", MessageBoxButton.OK, MessageBoxImage.Asterisk); }
                    else if (res == "exist") { MessageBox.Show("Username is not available. Try with another email.", "New store user", MessageBoxButton.OK, MessageBoxImage.Asterisk); }
                    else { }
                }
            }
            finally
            {
                // Runs after every outcome, so the next entry starts with an empty form, no
                // selected store and the saving flag off.
                Space._CreateButlerUser = false;
                Space._NewButlerUser = null;
                Space._NewStoreUser = null;
                Space._SavingBranchUser = false;
                Space._NewBranchUserName = "";
                Space._NewBranchUser = null;
                Space._NewBranchUserEmail = "";
            }

        }


    }
}

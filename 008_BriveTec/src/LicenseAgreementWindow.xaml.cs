/*
 * Shows the license terms in an embedded browser on a draggable window and records whether the
 * user accepts. On load, the terms HTML is copied from the project resources into a LicenseTerms
 * folder under the workspace's work folder and displayed. Accepting stores the flag in preferences
 * and opens the main window maximized. Declining or closing only closes this window.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BriveTec.Helpers;
using BriveTec.Properties;
using BririLor;

namespace BriveTec
{
    public partial class LicenseAgreementWindow
    {
        private Workspace Space { get { return DataContext as Workspace; } }
        
        public LicenseAgreementWindow()
        {
            InitializeComponent();

            Loaded += LicenseAgreementWindow_Loaded;
        }

        private void LicenseAgreementWindow_Loaded(object sender, RoutedEventArgs e)
        {
            WebView.Focus();

            if (!Directory.Exists(Path.Combine(Space._WorkFolder, "LicenseTerms")))
            {
                Directory.CreateDirectory(Path.Combine(Space._WorkFolder, "LicenseTerms"));
            }

            // The single-element array overload gives the same path as the inner Combine.
            var FileName = Path.Combine(new [] { Path.Combine(Space._WorkFolder, "LicenseTerms", "LicenseTerms.html") });

            if (File.Exists(FileName))
            {
                File.Delete(FileName);
            }
            Stream FileStream = File.Create(FileName);
            FileStream.Close();

            string fileContents = Properties.Resources.LicenseTerms;

            File.WriteAllText(FileName, fileContents);

            // Concatenated rather than combined, so it matches FileName only when _WorkFolder ends
            // with a separator.
            string pageToNavigate = "file:///" + Space._WorkFolder + "LicenseTerms/LicenseTerms.html";

            WebView.Navigate(new Uri(pageToNavigate));
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // allow user to drag window with click&drag
            DragMove();
        }

        private void MinimizeBtn_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Accept_Click(object sender, RoutedEventArgs e)
        {
            // The preference is saved before the main window is created, so acceptance is already
            // stored when MainWindow starts.
            var Prefs = Preferences.GetPrefs();
            Prefs.LicenseAgreementChecked = true;
            Preferences.SavePrefs(Prefs);

            MainWindow window = new MainWindow();
            window.WindowState = WindowState.Maximized;
            Close();
            window.Show();
        }

        private void NoAccept_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}

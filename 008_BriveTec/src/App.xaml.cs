/*
 * Starts the WPF application. On startup it applies the current culture to all elements, reads the
 * connection text from embedded resources, and configures the shared Workspace resource and its
 * two polling timers. It then prepares the work folder tree, loads or creates preferences, and
 * opens either the license window or the maximised main window. Static members hold settings read
 * from the app configuration, and they lazily build the shared SqlServerFactory and the work
 * folder path. Unhandled dispatcher exceptions are absorbed: SQL errors are shown to the user, and
 * other errors are written as err_ logs in the work folder, where old logs are pruned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Configuration;
using System.Threading;
using System.Windows;
using System.Data.SqlClient;
using System.Deployment.Application;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Threading;
using BriveTec.Helpers;
using BririLor;
using PersistentLib;
using System.Timers;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// These static fields are read from app settings when the type is first used; a missing
        /// key leaves the field null.
        /// </summary>
        public static string weblink = ConfigurationManager.AppSettings["WebLink"];
        public static string cntext;
        public static string SupportVersion;
        public static string AppDownloadLink = ConfigurationManager.AppSettings["AppDownloadLink"];
        public static string _Environment = ConfigurationManager.AppSettings["Environment"];
        protected static SqlServerFactory sqlServerFactory;
        /// <summary>
        /// The factory is built once, on first access, from cntext and weblink. cntext is assigned
        /// in App_Startup, so reading this property before then builds a factory with a null cntext
        /// and keeps it for the rest of the run.
        /// </summary>
        public static SqlServerFactory SqlServerFactory
        {
            get
            {
                if (sqlServerFactory == null)
                {
                    sqlServerFactory = new SqlServerFactory(cntext, weblink);
                }
                return sqlServerFactory;
            }
        }

        public App()
        {
            // Both handlers are attached in the constructor so that they are in place before
            // Startup fires.
            this.Startup += new System.Windows.StartupEventHandler(this.App_Startup);
            this.DispatcherUnhandledException += new System.Windows.Threading.DispatcherUnhandledExceptionEventHandler(this.App_DispatcherUnhandledException);
        }

        private void App_Startup(object sender, StartupEventArgs e)
        {
            // WPF elements default to en-US for formatting in bindings. Overriding the Language
            // metadata once, before any window exists, makes dates and numbers follow the user's
            // current culture.
            FrameworkElement.LanguageProperty.OverrideMetadata(
                     typeof(FrameworkElement),
                     new FrameworkPropertyMetadata(
                         System.Windows.Markup.XmlLanguage.GetLanguage(System.Globalization.CultureInfo.CurrentCulture.IetfLanguageTag)));


            System.Reflection.Assembly asm = this.GetType().Assembly;

            ResourceManager r = new ResourceManager("ProductMe.Properties.Resources", asm);

            // cntext must be assigned before anything reads SqlServerFactory, because the factory
            // captures its value on first build.
            cntext = r.GetString("cntext");

            // set local variables in _Space object
            if (_Space != null)
            {
                _Space._WorkFolder = WorkFolder;
                try
                {
                    SupportVersion = ConfigurationManager.AppSettings["SupportVersion"];
                }
                catch
                {
                    _Space._SupportVersion = false;
                }
                // When SupportVersion is exactly "true", the workspace gets only the support flag.
                // Any other value, including a missing key, hands it the factory, the environment
                // and the download link instead.
                if (SupportVersion == "true")
                {
                    _Space._SupportVersion = true;
                }
                else
                {
                    _Space._SqlFactory = SqlServerFactory;
                    _Space._Environment = _Environment;
                    _Space._AppDownloadLink = AppDownloadLink;
                    _Space._SupportVersion = false;
                }

                // System.Timers.Timer raises Elapsed on a thread-pool thread, so both handlers run
                // off the UI thread. The check timer fires every 120000 ms (2 minutes) and the
                // active-tasks timer every 2000 ms (2 seconds); both start at once.
                _Space.checkTasksTimer = new System.Timers.Timer();
                _Space.checkTasksTimer.Interval = 120000;
                _Space.checkTasksTimer.Elapsed += new ElapsedEventHandler(_Space.checkTasksTimer_Elapsed);
                _Space.checkTasksTimer.Start();

                _Space.activeTasksTimer = new System.Timers.Timer();
                _Space.activeTasksTimer.Interval = 2000;
                _Space.activeTasksTimer.Elapsed += new ElapsedEventHandler(_Space.activeTasksTimer_Elapsed);
                _Space.activeTasksTimer.Start();
            }

            // Reading WorkFolder already creates the root folder. These checks also create the
            // template and floor plan subfolders, each path ending in a backslash.
            if (!Directory.Exists(WorkFolder))
                Directory.CreateDirectory(WorkFolder);

            string templateDir = Path.Combine(WorkFolder, "DefaultContentTemplate") + "\\";
            if (!Directory.Exists(templateDir))
                Directory.CreateDirectory(templateDir);

            string floorPlansDir = Path.Combine(WorkFolder, "FloorPlans") + "\\";
            if (!Directory.Exists(floorPlansDir))
                Directory.CreateDirectory(floorPlansDir);

            // remove font files from QuestStyleLocalDir
            DirectoryInfo qStyDir = new DirectoryInfo(_Space._QuestStyleLocalDir);
            if (qStyDir.Exists)
            {
                FileInfo[] files = qStyDir.GetFiles();
                foreach (FileInfo file in files)
                {
                    // Only names ending in lowercase .ttf are deleted, because EndsWith is
                    // case-sensitive here; a file named FONT.TTF is left in place.
                    if (file.FullName.EndsWith(".ttf"))
                        file.Delete();
                }
            }

            #region Preferences

            // A null result counts as a first run. Defaults are saved with LicenseAgreementChecked
            // false, so the license window is shown instead of the main window.
            Preferences prefs = Preferences.GetPrefs();
            if (prefs == null)
            {
                //first run - set default values
                prefs = new Preferences();
                prefs.FirstRun = true;
                prefs.StoreStatusAutoRefresh = true;
                prefs.LicenseAgreementChecked = false;
                prefs._ShowDashboardStoresCharts = true;
                Preferences.SavePrefs(prefs);
            }

            #endregion

            #region show License screen

            // Only one window opens: the license window until the agreement flag is set, and the
            // maximised main window after that.
            if (!prefs.LicenseAgreementChecked)
            {
                // license screen
                LicenseAgreementWindow lf = new LicenseAgreementWindow();
                lf.Show();
            }
            else
            {
                MainWindow f = new MainWindow();
                f.WindowState = WindowState.Maximized;
                f.Show();
            }
            #endregion
        }

        private static string _workfolder = null;
        public static string WorkFolder
        {
            get
            {
                // The path is resolved once and cached. ClickOnce installs use the deployment's
                // data directory and other installs use the assembly's folder, with ProductMeApp\
                // appended. Creating the folder also saves first-run preferences, which leave out
                // the dashboard chart flag that App_Startup sets.
                if (_workfolder == null)
                {
                    string root;
                    if (ApplicationDeployment.IsNetworkDeployed)
                    {
                        root = ApplicationDeployment.CurrentDeployment.DataDirectory;
                    }
                    else
                    {
                        root = GetAppDataPath();
                    }

                    string wspath = "ProductMeApp";

                    _workfolder = Path.Combine(root, wspath) + "\\";
                    if (!Directory.Exists(_workfolder))
                    {
                        Directory.CreateDirectory(_workfolder);
                        // first run - set default preferences
                        Preferences prefs = new Preferences();
                        prefs.FirstRun = true;
                        prefs.StoreStatusAutoRefresh = true;
                        prefs.LicenseAgreementChecked = false;
                        Preferences.SavePrefs(prefs);
                    }
                }
                return _workfolder;
            }
        }

        /// <summary>
        /// block the application from crashing
        /// </summary>
        private void App_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            // generate an error log
            if (e.Exception is System.Data.SqlClient.SqlException)
                MessageBox.Show("A connection error has occurred. Please check your connection and try again.", "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            else
            {
                // A non-SQL exception is published as an XML log in the work folder, with a file
                // name starting with err_.
                PersistentLib.XmlExceptionPublisher.Publish(Path.Combine(WorkFolder, "err_"), e.Exception);
                // delete older than 30 days
                if (Directory.GetFiles(WorkFolder).Count() > 30)
                {
                    List<string> delFiles = Directory.GetFiles(WorkFolder, "err_*").ToList();
                    foreach (string filename in delFiles)
                    {
                        FileInfo fi = new FileInfo(filename);
                        if (fi.CreationTime.Date < DateTime.Now.AddDays(-30))
                            fi.Delete();
                    }
                }
            }
            // Marking the exception handled keeps the application running instead of terminating
            // it. SQL errors get only the message box and are not logged.
            e.Handled = true;
        }

        public static Workspace _Space
        {
            get
            {
                // The Space resource is looked up on every access. FindResource throws when the
                // key is missing, and the as cast returns null when the resource is not a
                // Workspace.
                return Application.Current.FindResource("Space") as Workspace;
            }
        }

        private static string GetAppDataPath()
        {
            // CodeBase is a file URI, so its path is taken and unescaped (%20 back to spaces)
            // before the file name is stripped. The result is the folder that holds the assembly.
            string codeBase = Assembly.GetExecutingAssembly().CodeBase;
            UriBuilder uri = new UriBuilder(codeBase);
            string path = Uri.UnescapeDataString(uri.Path);
            return Path.GetDirectoryName(path);
        }
    }
}

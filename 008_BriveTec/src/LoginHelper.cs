/*
 * Ends a session and stores login details. Logout empties the Workspace's work folder, keeping
 * only top-level files named Preferences, and then resets the login fields. It also resets every
 * cached list along with its resolved flag, so the screens load them again on the next login.
 * SaveUserXml writes the current user's name and password, with Remember set to "on", through
 * UserXML. Because it reads Space._User, it has to run before Logout clears that field.
 */
using BririLor;
using System.Windows;
using System.Collections.ObjectModel;

using System.IO;

using Newtonsoft.Json;


using Microsoft.WindowsAzure.Storage.Blob;

namespace BriveTec
{
    class LoginHelper
    {
        /// <summary>
        /// Both listings are taken before anything is deleted, so only top-level files are checked
        /// against the Preferences name, and every subfolder is removed with all its content.
        /// </summary>
        public static void Logout(MainWindow window, Workspace Space)
        {
            // --- clear cache ---
            // Delete all the sub directories and all files except the preferences file
            string[] files = System.IO.Directory.GetFiles(Space._WorkFolder);

            string[] folders = System.IO.Directory.GetDirectories(Space._WorkFolder);

            foreach (string folder in folders)
            {
                Directory.Delete(folder, true);
            }

            foreach (string file in files)
            {
                // The name is compared without its extension and with case, so Preferences.xml and
                // Preferences.json are both kept while preferences.xml is deleted.
                string fileName = Path.GetFileNameWithoutExtension(file);

                if (fileName != "Preferences")
                {
                    File.Delete(file);
                }
            }

            // logout
            Space._WindowTitle = "Central App";
            // From here the Workspace returns to its logged-out state, with the login button
            // header set back to "Login".
            Space._LicenseDetails = null;
            Space._User = null;
            Space._Company = null;
            Space._Country = null;
            Space._SelectedCountry = null;
            Space._Container = null;
            Space._GlobalContainer = null;
            Space._Name = null;
            Space._Remember = false;
            Space._LogedIn = false;
            Space._LoginBtnGroupHeader = "Login";

            // the lists the screens loaded for this login; the next login reads them again
            Space._SelectedTagTemplate = null;
            Space._DefaultContentTemplateResolved = false;
            Space._AllEmployees = null;
            Space._ActiveEmployees = null;
            Space._InactiveEmployees = null;
            Space._EmployeesResolved = false;
            Space._BranchUsers = null;
            Space._BranchUsersResolved = false;
            Space._ButlerUsers = null;
            Space._ButlerUsersResolved = false;
            Space._CountryUsers = null;
            Space._CountryUsersResolved = false;
            Space._SelectedWeldevikReportPerson = null;
            Space._WeldevikReportPersons = null;
            Space._WeldevikReportPersonsResolved = false;
            Space._Collectors = null;
            Space._CollectorsResolved = false;
            Space._SubStates = null;
            Space._ButlerSpLogs = null;
            Space._ButlerSpLogResolved = false;
            // empty, as Device state logs shows no rows, so its export and sorting still run
            Space._DeviceStateLogs = new ObservableCollection<DeviceStateLog_Ex>();
            // The statistics list is also replaced with an empty collection rather than null.
            Space._DslStatisticsList = new ObservableCollection<DslStatistic>();
            Space._DslGeneralStats = null;
            Space._DslSelectedStore = null;
            Space._DslSelectedDevice = null;
            Space._StatusSelectedSpot = null;
            Space._BoLogs = null;
            Space._BoLogResolved = false;
            Space._SelectedVideoWall = null;
            Space._VideoWalls = null;
            Space._VideoWallsResolved = false;
            Space._StoreHours = null;
            Space._StoreHoursResolved = false;
            Space._SettingsResolved = false;
            Space._Questionnaries = null;
            Space._QuestsResolved = false;
            Space._CountMeFilters = null;
            Space._CountMeFiltersResolved = false;
            Space._SelectedTeachMe = null;
            Space._AllTeachMe = null;
            Space._TeachMeResolved = false;
            Space._AllTMCategories = null;
            Space._TMCategResolved = false;
            Space._SelectedPlayMe = null;
            Space._AllPlayMe = null;
            Space._PlayMeResolved = false;
            Space._AllPlayMeCategs = null;
            Space._PlayMeCategResolved = false;
        }

        /// <summary>
        /// Space._User must be set; its user name and password are copied into a UserXML marked
        /// Remember "on", which that class then saves.
        /// </summary>
        public static void SaveUserXml(Workspace Space)
        {
            UserXML user = new UserXML();
            user.Remember = "on";
            user.Name = Space._User._UserName;
            user.Password = Space._User._Password;

            user.SaveToXml();
        }
    }
}

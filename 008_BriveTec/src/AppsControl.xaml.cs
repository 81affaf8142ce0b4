/*
 * Switches the app area to the app picked from the list and starts whatever loading that app
 * needs. The selection handler copies the chosen app's UI ID into the shared Workspace, shows that
 * app's screen, then branches on the ID. TeachMe and PlayMe load their lists and categories
 * through the Workspace, and HairSalon through its host control. Each of those loads is skipped
 * once it has resolved or while it is still running, so the state lives on the Workspace or on the
 * host. Screen visibility depends on the ID stored first, so that write must come before the
 * screen switch.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using BririLor;
using System.Net.Http;
using System.Net.Http.Headers;
using BririLor.MyServices;

namespace BriveTec
{
    public partial class AppsControl : UserControl
    {
        /// <summary>
        /// Reads the DataContext as a Workspace; the result is null if the DataContext is something
        /// else.
        /// </summary>
        private Workspace Space
        {
            get { return this.DataContext as Workspace; }
        }
        
        public AppsControl()
        {
            this.InitializeComponent();
        }

        private void AppsList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (Space._SelectedApp != null)
            {
                // ShowSelectedAppScreen reads _SelectedAppUiID rather than _SelectedApp, so this
                // write has to happen before the call below.
                Space._SelectedAppUiID = Space._SelectedApp._UiID.Value;
                ShowSelectedAppScreen();
                if (Space._SelectedApp._UiID == BririLor.PmAppsHelper.PmAppsUiID.TeachMe)
                {
                    // Both flags are checked so that reselecting TeachMe neither repeats a
                    // finished load nor starts a second one while the first is still running;
                    // lists and categories are guarded separately.
                    if (!Space._TeachMeResolved && !Space._LoadingTeachMeList)
                        Space.LoadTeachMeAsync();
                    if (!Space._TMCategResolved && !Space._LoadingTMCategList)
                        Space.LoadTMCategAsync();
                }
                else if (Space._SelectedApp._UiID == BririLor.PmAppsHelper.PmAppsUiID.PlayMe)
                {
                    if (!Space._PlayMeResolved && !Space._LoadingPlayMeList)
                        Space.LoadPlayMeAsync();
                    if (!Space._PlayMeCategResolved && !Space._LoadingPlayMeCategList)
                        Space.LoadPlayMeCategAsync();
                }
                else if (Space._SelectedApp._UiID == BririLor.PmAppsHelper.PmAppsUiID.HairSalon)
                {
                    // The once-only guard here is the host control's own LoadingApp/AppResolved
                    // state, not a Workspace flag.
                    if (!hairSalonHostControl.LoadingApp && !hairSalonHostControl.AppResolved)
                        hairSalonHostControl.startApp(Space, Space._SelectedApp._ID.Value);
                }
                else if (Space._SelectedApp._UiID == BririLor.PmAppsHelper.PmAppsUiID.Menu)
                {
                    // Menu, TvAdvisor, PickUp and Ralleria get a new space and a fresh load on
                    // every selection; nothing is kept between selections.
                    MenuLib.MenuSpace menuSpace = new MenuLib.MenuSpace();
                    // PmSpace links the new per-app space back to the shared Workspace; Menu gets
                    // no MyPmApp, unlike the three branches below.
                    menuSpace.PmSpace = Space;
                    menuHostControl.setControlDataContext(menuSpace);
                    menuHostControl.loadMenuApps();
                }
                else if (Space._SelectedApp._UiID == BririLor.PmAppsHelper.PmAppsUiID.TvAdvisor)
                {
                    TvAdvisorLib.TvAdvisorSpace tvaSpace = new TvAdvisorLib.TvAdvisorSpace();
                    tvaSpace.PmSpace = Space;
                    // MyPmApp is looked up by UI ID in the full app list instead of being taken
                    // from _SelectedApp; FirstOrDefault yields null when no entry matches.
                    tvaSpace.MyPmApp = Space._AllAppsList.FirstOrDefault(i => i._UiID == BririLor.PmAppsHelper.PmAppsUiID.TvAdvisor);
                    tvAdvisorHostControl.setControlDataContext(tvaSpace);
                    tvAdvisorHostControl.loadTvAdvisorApps();
                }
                else if (Space._SelectedApp._UiID == BririLor.PmAppsHelper.PmAppsUiID.PickUp)
                {
                    PickUpLib.PickUpSpace pickSpace = new PickUpLib.PickUpSpace();
                    pickSpace.PmSpace = Space;
                    pickSpace.MyPmApp = Space._AllAppsList.FirstOrDefault(i => i._UiID == BririLor.PmAppsHelper.PmAppsUiID.PickUp);
                    pickUpHostControl.setControlDataContext(pickSpace);
                    pickUpHostControl.loadPickUpApps();
                }
                else if (Space._SelectedApp._UiID == BririLor.PmAppsHelper.PmAppsUiID.Ralleria)
                {
                    QuameVio.RalleriaSpace myspace =
                        new QuameVio.RalleriaSpace();
                    myspace.PmSpace = Space;
                    myspace.MyPmApp =
                        Space._AllAppsList.FirstOrDefault(
                            i => i._UiID == PmAppsHelper.PmAppsUiID.Ralleria);
                    ralleriaHostControl.setControlDataContext(myspace);
                    ralleriaHostControl.loadRalleriaApps();
                }
            }
        }

        /// <summary>
        /// The app screens share one cell: only the one of the selected app (_SelectedAppUiID) is
        /// shown.
        /// </summary>
        private void ShowSelectedAppScreen()
        {
            // Maps each app's UI ID to its screen; the loop sets Visible on the one whose key
            // equals _SelectedAppUiID and Collapsed on the rest, so hidden screens take no layout
            // space. Selecting PickUp leaves six screens collapsed and one visible; an ID matching
            // no key collapses all seven.
            var screens = new System.Collections.Generic.Dictionary<int, UIElement>
            {
                { PmAppsHelper.PmAppsUiID.TeachMe, TeachMeControl },
                { PmAppsHelper.PmAppsUiID.PlayMe, PlayMeControl },
                { PmAppsHelper.PmAppsUiID.HairSalon, hairSalonHostControl },
                { PmAppsHelper.PmAppsUiID.Menu, menuHostControl },
                { PmAppsHelper.PmAppsUiID.TvAdvisor, tvAdvisorHostControl },
                { PmAppsHelper.PmAppsUiID.PickUp, pickUpHostControl },
                { PmAppsHelper.PmAppsUiID.Ralleria, ralleriaHostControl }
            };
            foreach (var screen in screens)
                screen.Value.Visibility = screen.Key == Space._SelectedAppUiID ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}

using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using BririLor;
using HairSalonLib;

namespace HairSalon
{
    /// <summary>
    /// Interaction logic for HairSalonHostControl.xaml
    /// </summary>
    public partial class HairSalonHostControl : UserControl
    {
        public HairSalonHostControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// True from startApp until the salon's data has loaded or failed to load, or until logout.
        /// </summary>
        public bool LoadingApp { get; private set; }

        // Bumped by each startApp and by logout: a load whose number is no longer current drops its result.
        private int load;

        /// <summary>
        /// True once the salon and all of its data have loaded; the app is then kept and not
        /// started again until logout.
        /// </summary>
        public bool AppResolved { get; private set; }

        /// <summary>
        /// Finds the company's salon, hands it the workspace's environment and library, shows it in
        /// MainControl and loads its stores, customers, offers and rewards.
        /// </summary>
        public async void startApp(Workspace space, Guid appId)
        {
            int myLoad = ++load;
            LoadingApp = true;
            space.PropertyChanged -= Space_PropertyChanged;
            space.PropertyChanged += Space_PropertyChanged;
            HsHairSalon_Ex hs;
            try
            {
                hs = await Task.Factory.StartNew(() => HsHairSalon_Ex.FindByCompany(space._SqlFactory, space._Company._ID.Value));
            }
            catch
            {
                if (myLoad != load) return;
                LoadingApp = false;
                MessageBox.Show("Loading Hair Salon has failed. Please try again.", "Hair Salon", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            if (myLoad != load) return;
            if (hs == null)
            {
                LoadingApp = false;
                MessageBox.Show("There is no Hair Salon for this company.", "Hair Salon", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            hs._Environment = space._Environment;
            hs._Library = space._Library;
            // LoadDataAsync keeps its result to itself: the load has succeeded when the last list
            // it reads, the offers, is set once _LoadingData falls.
            hs.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == "_LoadingData" && !hs._LoadingData && myLoad == load)
                {
                    AppResolved = hs._AllOffers != null;
                    LoadingApp = false;
                }
            };
            mainControl.DataContext = hs;
            hs.LoadDataAsync(appId);
        }

        /// <summary>
        /// Logout (on the UI thread) drops the salon and any load still running, so the next selection
        /// loads the salon of the company then logged in.
        /// </summary>
        private void Space_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "_LogedIn" && !((Workspace)sender)._LogedIn)
            {
                load++;
                AppResolved = false;
                LoadingApp = false;
                mainControl.DataContext = null;
            }
        }
    }
}

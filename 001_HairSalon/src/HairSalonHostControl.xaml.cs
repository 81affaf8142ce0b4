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
        /// True from startApp until the salon's data has loaded or failed to load.
        /// </summary>
        public bool LoadingApp { get; private set; }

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
            LoadingApp = true;
            HsHairSalon_Ex hs;
            try
            {
                hs = await Task.Factory.StartNew(() => HsHairSalon_Ex.FindByCompany(space._SqlFactory, space._Company._ID.Value));
            }
            catch
            {
                LoadingApp = false;
                MessageBox.Show("Loading Hair Salon has failed. Please try again.", "Hair Salon", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            if (hs == null)
            {
                LoadingApp = false;
                MessageBox.Show("There is no Hair Salon for this company.", "Hair Salon", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            space.PropertyChanged -= Space_PropertyChanged;
            space.PropertyChanged += Space_PropertyChanged;
            hs._Environment = space._Environment;
            hs._Library = space._Library;
            // LoadDataAsync keeps its result to itself: the load has succeeded when the last list
            // it reads, the offers, is set once _LoadingData falls.
            hs.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == "_LoadingData" && !hs._LoadingData)
                {
                    AppResolved = hs._AllOffers != null;
                    LoadingApp = false;
                }
            };
            mainControl.DataContext = hs;
            hs.LoadDataAsync(appId);
        }

        /// <summary>
        /// Logout (on the UI thread) drops the salon, so the next selection loads the salon of the
        /// company then logged in.
        /// </summary>
        private void Space_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "_LogedIn" && !((Workspace)sender)._LogedIn)
            {
                AppResolved = false;
                mainControl.DataContext = null;
            }
        }
    }
}

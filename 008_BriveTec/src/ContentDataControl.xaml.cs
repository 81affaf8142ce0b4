using BririLor;
using System.Windows;
using System.Windows.Controls;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for ContentDataControl.xaml: the selected content or campaign (a Campaign_Ex, its
    /// DataContext) with its media, schedule, video-wall places, overlay and apps.
    /// </summary>
    public partial class ContentDataControl : UserControl
    {
        public static readonly DependencyProperty SpaceProperty = DependencyProperty.Register("Space", typeof(Workspace), typeof(ContentDataControl));

        public Workspace Space
        {
            get { return (Workspace)GetValue(SpaceProperty); }
            set { SetValue(SpaceProperty, value); }
        }

        /// <summary>
        /// Null when nothing is selected.
        /// </summary>
        private Campaign_Ex Campaign { get { return DataContext as Campaign_Ex; } }

        public ContentDataControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each newly selected content loads its parts; a campaign's schedule is loaded too (contents have none).
        /// </summary>
        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Campaign_Ex c = e.NewValue as Campaign_Ex;
            if (c == null || Space == null)
                return;
            c.LoadWhatDataAsync(Space._Container);
            c.LoadWhenDataAsync();
            c.LoadWhereDataAsync();
        }

        private void SaveScheduleBtn_Click(object sender, RoutedEventArgs e)
        {
            SaveAsync(Campaign, "Save schedule", c => c.SaveSchedule(), (c, b) => c._SavingSchedule = b);
        }

        private void SaveOverlayBtn_Click(object sender, RoutedEventArgs e)
        {
            SaveAsync(Campaign, "Save overlay", c => c.SaveOverlay(), (c, b) => c._SavingOverlay = b);
        }

        private void RemoveOverlayBtn_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to remove the overlay?", "Remove overlay", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                SaveAsync(Campaign, "Remove overlay", c => c.DeleteOverlay(), (c, b) => c._RemovingOverlay = b);
        }

        /// <summary>
        /// Runs the store on a worker thread with its busy flag set; false is reported.
        /// </summary>
        public async void SaveAsync(Campaign_Ex campaign, string title, System.Func<Campaign_Ex, bool> save, System.Action<Campaign_Ex, bool> busy)
        {
            if (campaign == null)
                return;
            var t = System.Threading.Tasks.Task<bool>.Factory.StartNew(() => save(campaign));
            busy(campaign, true);
            try
            {
                if (!await t)
                    MessageBox.Show(title + " has failed. Please try again.", title, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                busy(campaign, false);
            }
        }
    }
}

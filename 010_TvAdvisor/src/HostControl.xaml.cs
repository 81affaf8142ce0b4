using TvAdvisorLib;
using System.Windows.Controls;

namespace TvAdvisor
{
    /// <summary>
    /// Interaction logic for HostControl.xaml
    /// </summary>
    public partial class HostControl : UserControl
    {
        public HostControl()
        {
            InitializeComponent();
        }

        public void setControlDataContext(TvAdvisorSpace mSpace)
        {
            mainControl.DataContext = mSpace;
        }

        /// <summary>
        /// Loads the TV Advisor packets and the TV groups, each unless its load is already running.
        /// </summary>
        public void loadTvAdvisorApps()
        {
            // mSpace is not null-checked, so setControlDataContext must be called first.
            TvAdvisorSpace mSpace = mainControl.DataContext as TvAdvisorSpace;

            if (!mSpace._LoadingTvAdvisorsList)
            {
                mSpace.LoadTvAdvisorsListAsync();
            }
            if (!mSpace._LoadingTvGroups)
            {
                mSpace.LoadTvGroupsAsync();
            }
        }
    }
}

using QuameVio;
using System.Windows.Controls;

namespace Ralleria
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

        /// <summary>
        /// The space is set on the inner MainControl, not on this control, so loadRalleriaApps reads
        /// it from there.
        /// </summary>
        public void setControlDataContext(RalleriaSpace mSpace)
        {
            mainControl.DataContext = mSpace;
        }

        public void loadRalleriaApps()
        {
            // Assumes setControlDataContext has been called first; otherwise mSpace is null.
            RalleriaSpace mSpace = mainControl.DataContext as RalleriaSpace;
            // Skips a new load while one is already running.
            if (!mSpace._LoadingRalleriaList)
                mSpace.LoadRalleriaListAsync();
            // The music categories are the company's, shared with PlayMe.
            if (!mSpace.PmSpace._PlayMeCategResolved && !mSpace.PmSpace._LoadingPlayMeCategList)
                mSpace.PmSpace.LoadPlayMeCategAsync();
        }
    }
}

/*
 * Hosts the main control, lets the caller assign its PickUpSpace data context, and later starts
 * loading the pick-up list unless a load is already running.
 */
using PickUpLib;
using System.Windows.Controls;

namespace PickUp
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

        public void setControlDataContext(PickUpSpace mSpace)
        {
            mainControl.DataContext = mSpace;
        }

        public void loadPickUpApps()
        {
            PickUpSpace mSpace = mainControl.DataContext as PickUpSpace;

            if (!mSpace._LoadingPickUpsList)
            {
                mSpace.LoadPickUpsListAsync();
            }
        }
    }
}

using MenuLib;
using System.Windows.Controls;

namespace Menu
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

        public void setControlDataContext(MenuSpace mSpace)
        {
            mainControl.DataContext = mSpace;
        }

        /// <summary>
        /// Does nothing while a list load is in progress. setControlDataContext must be called
        /// first.
        /// </summary>
        public void loadMenuApps()
        {
            MenuSpace mSpace = mainControl.DataContext as MenuSpace;

            if (!mSpace._LoadingMenuAppList)
            {
                mSpace.LoadMenuAppListAsync(mSpace.PmSpace);
            }
        }
    }
}

/*
 * WPF user control whose constructor only loads its compiled XAML layout.
 */
using System.Windows.Controls;

namespace BriveTec.Controls.Dashboard.CustomerCount
{
    public partial class CustCountExport : UserControl
    {
        public CustCountExport()
        {
            InitializeComponent();
        }
    }
}

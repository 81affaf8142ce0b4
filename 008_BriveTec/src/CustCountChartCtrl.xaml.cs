using System.Windows;
using System.Windows.Controls;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for CustCountChartCtrl.xaml
    /// </summary>
    public partial class CustCountChartCtrl : UserControl
    {
        /// <summary>
        /// Chart view for one tab; the dashboard reads its DataContext as a CustCountChartVM.
        /// </summary>
        public CustCountChartCtrl()
        {
            InitializeComponent();
        }
    }
}

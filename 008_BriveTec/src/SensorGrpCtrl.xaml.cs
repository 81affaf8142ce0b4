using System.Windows;
using System.Windows.Controls;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for SensorGrpCtrl.xaml
    /// </summary>
    public partial class SensorGrpCtrl : UserControl
    {
        /// <summary>
        /// Only loads the XAML-defined content; no further logic here.
        /// </summary>
        public SensorGrpCtrl()
        {
            InitializeComponent();
        }
    }
}

using System.Windows;
using System.Windows.Controls;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for SensorCtrl.xaml
    /// </summary>
    public partial class SensorCtrl : UserControl
    {
        /// <summary>
        /// Only loads the XAML-defined content; no further logic here.
        /// </summary>
        public SensorCtrl()
        {
            InitializeComponent();
        }
    }
}

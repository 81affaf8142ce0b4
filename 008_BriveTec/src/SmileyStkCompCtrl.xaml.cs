using System.Windows;
using System.Windows.Controls;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for SmileyStkCompCtrl.xaml
    /// </summary>
    public partial class SmileyStkCompCtrl : UserControl
    {
        /// <summary>
        /// Only loads the XAML-defined content; no further logic here.
        /// </summary>
        public SmileyStkCompCtrl()
        {
            InitializeComponent();
        }
    }
}

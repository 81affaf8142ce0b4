using System.Windows;
using System.Windows.Controls;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for CountMeChartControl.xaml
    /// </summary>
    public partial class CountMeChartControl : UserControl
    {
        /// <summary>
        /// Only loads the XAML-defined content; no further logic here.
        /// </summary>
        public CountMeChartControl()
        {
            InitializeComponent();
        }
    }
}

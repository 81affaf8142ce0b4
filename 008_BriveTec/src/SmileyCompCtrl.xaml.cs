using System.Windows;
using System.Windows.Controls;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for SmileyCompCtrl.xaml
    /// </summary>
    public partial class SmileyCompCtrl : UserControl
    {
        /// <summary>
        /// Only loads the XAML-defined content; no further logic here.
        /// </summary>
        public SmileyCompCtrl()
        {
            InitializeComponent();
        }
    }
}

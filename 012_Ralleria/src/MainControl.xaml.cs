using System.Windows;
using System.Windows.Controls;

namespace Ralleria
{
    /// <summary>
    /// Interaction logic for MainControl.xaml
    /// </summary>
    public partial class MainControl : UserControl
    {
        /// <summary>
        /// No logic beyond loading its XAML.
        /// </summary>
        public MainControl()
        {
            InitializeComponent();
        }
    }
}

/*
 * WPF user control code-behind that loads its XAML markup when constructed.
 */
using System.Windows;
using System.Windows.Controls;
using HairSalonLib;

namespace HairSalon {
    public partial class DataControl : UserControl {
        /// <summary>
        /// Null when DataContext is unset or of another type, because of the as cast.
        /// </summary>
        private HsHairSalon_Ex hairSalon => DataContext as HsHairSalon_Ex;

        public DataControl() {
            InitializeComponent();
        }
    }
}

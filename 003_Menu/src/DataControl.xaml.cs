/*
 * Code-behind for a user control that only loads its XAML and exposes a bound model and a settable
 * MenuSpace.
 */
using MenuLib;
using System.Windows;
using System.Windows.Controls;

namespace Menu
{
    /// <summary>
    /// Interaction logic for DataControl.xaml
    /// </summary>
    public partial class DataControl : UserControl
    {       
       
        #region properties        

        public MenuApp_Ex menuApp
        {
            // Cast on each read; null when DataContext is not a MenuApp_Ex.
            get { return DataContext as MenuApp_Ex; }
        }
        
        public MenuSpace Space { get; set; }

        #endregion

        #region public

        public DataControl()
        {
            InitializeComponent();            
        }

        #endregion
        
    }
}

/*
 * Code-behind for the dashboard view; it only loads its XAML and exposes its data context as the
 * salon model, which is null when the context is of another type.
 */
using System.Windows;
using System.Windows.Controls;
using HairSalonLib;
using PersistentLib;
using System.Data.SqlClient;
using BririLor;
using MahApps.Metro;
using BririLor.Helpers;
using System.Windows.Threading;
using System.Windows.Media.Effects;
using Xceed.Wpf.Toolkit;

namespace HairSalon
{
    public partial class DashboardControl : UserControl
    {
        private HsHairSalon_Ex hairSalon
        {
            get { return this.DataContext as HsHairSalon_Ex; }
        }

        public DashboardControl()
        {
            InitializeComponent();
        }
    }
}

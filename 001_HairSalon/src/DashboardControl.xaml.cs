using System.Windows;
using System.Windows.Controls;
using HairSalonLib;
using PersistentLib;
using System.Data.SqlClient;
using BririLor;
using Microsoft.Samples.KinectWpfViewers;
using MahApps.Metro;
using PersistentLib.DB2009;
using BririLor.Helpers;
using System.Windows.Threading;
using BririLor.Controls;
using System.Windows.Media.Effects;
using HairSalon.Dialogs;
using Xceed.Wpf.Toolkit;

namespace HairSalon
{
    public partial class DashboardControl : UserControl
    {
        /// <summary>
        /// Returns null unless DataContext is an HsHairSalon_Ex. The three child panels in the XAML
        /// set no DataContext of their own, so they inherit this one.
        /// </summary>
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

using System.Windows;
using System.Windows.Controls;
using DataAccessLib;
using DataAccessLib.Helpers;
using HairSalonLib;
using BririLor;
using BririLor.Enums;
using PersistentLib;
using MahApps.Metro;
using BririLor.Helpers;
using System.Windows.Controls.Primitives;
using Microsoft.WindowsAzure.Storage.Blob;
using Microsoft.WindowsAzure.Storage.Table;
using System.Windows.Controls.Ribbon;
using HairSalon.Dialogs;
using Microsoft.WindowsAzure.Storage;
using DataAccessLib.Workers;
using PersistentLib.ControlsEx;

namespace HairSalon
{
    public partial class MainControl : UserControl
    {
        /// <summary>
        /// Same DataContext lookup as the other screens. It returns null until an HsHairSalon_Ex is
        /// bound.
        /// </summary>
        private HsHairSalon_Ex hairSalon
        {
            get { return this.DataContext as HsHairSalon_Ex; }
        }

        public MainControl()
        {
            InitializeComponent();
        }
    }
}

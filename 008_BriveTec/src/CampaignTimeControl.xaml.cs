/*
 * A user control that shows one campaign time, taken from its DataContext, and whose delete button
 * removes that time from the day bound through the CampaignDay property, matching entries by _ID.
 */
using System;
using System.Linq;
using Microsoft.WindowsAzure.Storage.Blob;
using System.Windows;
using System.Windows.Resources;
using PersistentLib;
using BririLor;
using System.Windows.Controls;

namespace BriveTec
{
    public partial class CampaignTimeControl : UserControl
    {
        public CampaignTimeControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Yields null when the DataContext is not a CampaignTime_Ex.
        /// </summary>
        CampaignTime_Ex CampaignTime { get { return this.DataContext as CampaignTime_Ex; } }

        public CampaignDay_Ex CampaignDay
        {
            get { return (CampaignDay_Ex)GetValue(SpaceProperty); }
            set { SetValue(SpaceProperty, value); }
        }

        // Using a DependencyProperty as the backing store for CampaignDay.
        public static readonly DependencyProperty SpaceProperty =
            DependencyProperty.Register("CampaignDay", typeof(CampaignDay_Ex), typeof(CampaignTimeControl));

        private void DeleteBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only the first entry with a matching _ID is removed; any later duplicates stay
                // in the list.
                var index = CampaignDay._MyTimes.FirstOrDefault(i => i._ID == CampaignTime._ID);
                if (index != null) CampaignDay._MyTimes.RemoveAt(CampaignDay._MyTimes.IndexOf(index));

                // Raised even when no entry matched.
                CampaignDay.SendPropertyChanged("_MyTimes");
            }
            catch (Exception ex)
            {
                // Any exception, such as from an unset CampaignDay, is only written to the
                // console.
                Console.WriteLine(ex.Message);
            }

        }

    }
}

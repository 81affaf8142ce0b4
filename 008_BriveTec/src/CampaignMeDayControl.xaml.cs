/*
 * A WPF control edits the campaign day in its DataContext: a button appends a new time period to
 * the day's list, and hovering a help element toggles a popup.
 */
using BririLor;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using PersistentLib;

namespace BriveTec
{
    public partial class CampaignMeDayControl : System.Windows.Controls.UserControl
    {
        private CampaignDay_Ex CampaignDay
        {
            // Yields null when the DataContext is not a CampaignDay_Ex.
            get { return this.DataContext as CampaignDay_Ex; }
        }

        public CampaignMeDayControl()
        {
            this.InitializeComponent();
            
        }

        private void AddTimePeriodBtn_Click(object sender, RoutedEventArgs e)
        {
            // Creates the list on demand so a day with no periods can receive its first one.
            if (CampaignDay._MyTimes == null)
                CampaignDay._MyTimes = new System.ComponentModel.BindingList<CampaignTime_Ex>();

            // The period links to this day through _DayID and shares its SqlFactory.
            var cti = new CampaignTime_Ex()
            {
                _ID = Guid.NewGuid(),
                _DayID = CampaignDay._ID,
                _IsNew = true,
                SqlFactory = CampaignDay.SqlFactory
            };

            CampaignDay._MyTimes.Add(cti);

            // Raised explicitly so bindings to _MyTimes refresh, including when the list was just
            // created.
            CampaignDay.SendPropertyChanged("_MyTimes");

        }

        private void AllDayHelp_MouseEnter(object sender, MouseEventArgs e)
        {
            this.AllDayHelpPopup.IsOpen = true;
        }

        private void AllDayHelp_MouseLeave(object sender, MouseEventArgs e)
        {
            this.AllDayHelpPopup.IsOpen = false;
        }
    }
}

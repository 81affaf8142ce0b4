/*
 * Code-behind for the pricing-log view. Reload fetches the company's logs by company ID through
 * the Workspace's SQL factory on a background task. Back on the UI thread, it fills each log's
 * store and device names from the Workspace branch and device lists and publishes the logs newest
 * first as a new ObservableCollection. _PricingLogResolving stays true while the task is awaited,
 * and a null result or any exception shows the same error box. The clear button blanks the five
 * search strings.
 */
using BririLor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for PricingLogControl.xaml
    /// </summary>
    public partial class PricingLogControl : UserControl
    {
        private Workspace Space { get { return DataContext as Workspace; } }

        public PricingLogControl()
        {
            InitializeComponent();
        }

        private void ReloadLogsBtn_Click(object sender, RoutedEventArgs e)
        {
            LoadLogAsync(Space);
        }

        public async void LoadLogAsync(Workspace _space)
        {
            var t = System.Threading.Tasks.Task<List<PricingLog_Ex>>.Factory.StartNew(() =>
            {
                return PricingLog_Ex.FindByCompany(_space._SqlFactory, _space._Company._ID.Value);
            });

            try
            {
                _space._PricingLogResolving = true;

                var res = await t;

                if (res != null)
                {
                    // A log whose branch or device ID matches nothing keeps its existing
                    // _StoreName or _DeviceName.
                    foreach (var l in res)
                    {
                        var ss = Space._Branches.FirstOrDefault(i => i._ID == l._BranchID);
                        if (ss != null) l._StoreName = ss._Name;
                        var dd = Space._Devices.FirstOrDefault(i => i._ID == l._DeviceID);
                        if (dd != null) l._DeviceName = dd._Name;
                    }
                    // The collection is replaced, sorted descending by _Timestamp, so logs loaded
                    // at 10:00, 09:00 and 11:00 are shown as 11:00, 10:00, 09:00.
                    _space._PricingLogs = new System.Collections.ObjectModel.ObservableCollection<PricingLog_Ex>(res.OrderByDescending(i => i._Timestamp));
                }
                else
                {
                    MessageBox.Show("Load logs have failed. Please try again.", "Load", MessageBoxButton.OK, MessageBoxImage.Error);
                }

            }
            catch (Exception)
            {
                MessageBox.Show("Load logs have failed. Please try again.", "Load", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                _space._PricingLogResolving = false;
            }

        }

        private void ClearSearchBtn_Click(object sender, RoutedEventArgs e)
        {
            Space._SearchPriceLogStore = "";
            Space._SearchPriceLogDevice = "";
            Space._SearchPriceLogUser = "";
            Space._SearchPriceLogSource = "";
            Space._SearchPriceLogTimestamp = "";
        }
    }
}

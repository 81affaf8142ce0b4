/*
 * Code-behind for a log list view whose DataContext is a Workspace. Its buttons reload the logs,
 * blank the five search strings, or delete the rows selected in LogsList. Deletion asks for
 * confirmation and then runs each item's Delete on a background task, with the item's _Deleting
 * flag set while the task is awaited. On success the item is removed from _ButlerSpLogs and a
 * change notification for _SearchedButlerSpLogs is raised.
 */
using BririLor;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for ButlerSpLogControl.xaml
    /// </summary>
    public partial class ButlerSpLogControl : UserControl
    {
        /// <summary>
        /// Read from DataContext on each access, so it follows rebinding; the cast gives null for
        /// any DataContext that is not a Workspace.
        /// </summary>
        private Workspace Space { get { return DataContext as Workspace; } }

        public ButlerSpLogControl()
        {
            InitializeComponent();
        }

        private void ReloadLogsBtn_Click(object sender, RoutedEventArgs e)
        {
            Space.LoadButlerSpLogAsync();
        }

        private void ClearSearchBtn_Click(object sender, RoutedEventArgs e)
        {
            Space._SearchButlerSpLogUser = "";
            Space._SearchButlerSpLogOperation = "";
            Space._SearchButlerSpLogStoreName = "";
            Space._SearchButlerSpLogSpot = "";
            Space._SearchButlerSpLogDeviceName = "";
        }

        private void ClearSelectedBtn_Click(object sender, RoutedEventArgs e)
        {
            if (LogsList.SelectedItems.Count > 0)
            {
                if (MessageBox.Show("Are you sure you want to delete selected logs?", "Delete", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    // Each selected log starts its own delete without waiting for the previous
                    // one, so the deletes overlap and the loop ends before any removal happens.
                    foreach (var l in LogsList.SelectedItems)
                    {
                        DeleteLogsAsync((ButlerSpLog_Ex)l);
                    }
                }
            }
            else
            {
                MessageBox.Show("Select logs to delete.", "Delete", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        public async void DeleteLogsAsync(ButlerSpLog_Ex item)
        {
            var t = System.Threading.Tasks.Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    item.Delete();
                    return true;
                }
                catch
                {
                    return false;
                }
            });

            item._Deleting = true;

            try
            {
                // An exception from Delete is caught inside the task and turned into false, so
                // that item stays in the list; finally clears _Deleting on both outcomes.
                var res = await t;

                if (res)
                {
                    Space._ButlerSpLogs.Remove(item);
                    Space.SendPropertyChanged("_SearchedButlerSpLogs");
                }

            }
            finally
            {
                item._Deleting = false;
            }
        }
    }
}

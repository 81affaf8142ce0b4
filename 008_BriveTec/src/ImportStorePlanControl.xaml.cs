/*
 * Runs a two-step wizard that imports a store plan from an Excel file into the workspace held in
 * DataContext. In step 1 the user picks a file, which is read on a background task, and a
 * category. Next then validates the data on another background task and turns the store IDs it
 * returns into the step 2 store list. In step 2 the user ticks stores one by one, all at once, or
 * by group, and Execute starts the import. On success the returned log joins the workspace's
 * active tasks and Finish resets every step back to step 1.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Imaging;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for ImportStorePlanControl.xaml
    /// </summary>
    public partial class ImportStorePlanControl : UserControl
    {
        /// <summary>
        /// Set when one store's box is unticked, so that the Unchecked event this raises on the
        /// select-all box clears only that box and does not deselect every store.
        /// </summary>
        private bool unCheckOneStore = false;

        /// <summary>
        /// Null when DataContext is not a Workspace, yet every handler dereferences it, so the
        /// control needs a Workspace DataContext before any user action.
        /// </summary>
        private BririLor.Workspace Space
        {
            get
            {
                return DataContext as BririLor.Workspace;
            }
        }

        public ImportStorePlanControl()
        {
            InitializeComponent();
        }

        private void Step1Btn_Click(object sender, RoutedEventArgs e)
        {
            // Store selections are dropped on every click, so going back to step 1 always forces
            // Next to rebuild the store list.
            ClearSearchTexts();
            ClearSelections(1);

            // A click while already on step 1 opens the file browser; from any other step it only
            // returns to step 1.
            if(Space._ImportStorePlanActiveStep == 1)
            {
                BrowseForFile2Import();
            }
            else
            {
                Space._ImportStorePlanActiveStep = 1;
            }
        }

        private void Step2Btn_Click(object sender, RoutedEventArgs e)
        {
        }

        private void NextBtn_Click(object sender, RoutedEventArgs e)
        {
            // Next acts only on step 1, and only once a file has been read into the data set and a
            // category has been chosen.
            if(Space._ImportStorePlanActiveStep == 1)
            {
                if(Space._ImportStorePlanDataSet != null)
                {
                    if(Space._ImportStorePlanSelectedCategory != null)
                    {
                        CheckFiles2ImportAsync(Space);
                    }
                    else
                    {
                        MessageBox.Show("To continue please select a Category.", "Import Store plan", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                }
                else
                {
                    MessageBox.Show("To continue please select a file to import.", "Import Store plan", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
        }

        private void ExecuteBtn_Click(object sender, RoutedEventArgs e)
        {
            // Import needs at least one ticked store; a null store list counts as none.
            if(Space._ImportStorePlanStores != null && Space._ImportStorePlanStores.ToList().Find(i => i._ImportStorePlanSelected == true) != null)
            {
                ImportStorePlanAsync(Space);
            }
            else
            {
                MessageBox.Show("To continue select stores.", "Import Store Plan", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        public void ClearSearchTexts()
        {
            Space._ImportStorePlanStoreNameSearch = "";
        }

        /// <summary>
        /// Step 0 is a full reset of file, data, category and stores; step 1 clears only the store
        /// list; any other value does nothing.
        /// </summary>
        public void ClearSelections(int step)
        {
            if(step == 0)
            {
                if(Space._ImportStorePlanStores != null)
                {
                    // The store objects are the same instances as in Space._Branches, so their
                    // selected flag is cleared first or it would carry into the next import.
                    foreach(var i in Space._ImportStorePlanStores)
                        i._ImportStorePlanSelected = false;
                }
                Space._ImportStorePlanStores = null;
                Space._ImportStorePlanSelectedCategory = null;
                Space._ImportStorePlanDataSet = null;
                Space._ImportStorePlanDataList = null;
                Space._SelectedFileToImportStorePlan = null;
                Space.SendPropertyChanged("_ImportStorePlanStep2Summary");
                Space.SendPropertyChanged("_ImportStorePlanStep1Summary");
            }
            else if(step == 1)
            {
                if(Space._ImportStorePlanStores != null)
                {
                    foreach(var i in Space._ImportStorePlanStores)
                        i._ImportStorePlanSelected = false;
                }
                Space._ImportStorePlanStores = null;
                Space.SendPropertyChanged("_ImportStorePlanStep2Summary");
            }
        }

        private void BrowseForFile2Import()
        {
            var dlg = new System.Windows.Forms.OpenFileDialog();
            dlg.Multiselect = false;
            // Only .xls files are offered, and the Windows Forms dialog is used for single-file
            // picking.
            dlg.Filter = "Excel file (*.xls)|*.xls";
            dlg.Title = "File Browser";

            System.Windows.Forms.DialogResult result = dlg.ShowDialog();
            if(result == System.Windows.Forms.DialogResult.OK)
            {
                ReadExcelDataAsync(Space, dlg.FileName);
            }
        }

        public async void ReadExcelDataAsync(BririLor.Workspace Space, string filename)
        {
            // The task is started before the loading flag is set, and the await resumes on the UI
            // thread, so the message box and workspace updates below run there.
            Task<bool> t = Task<bool>.Factory.StartNew(() =>
            {
                return Space.ReadStorePlanImportExcel(filename);
            });
            try
            {
                Space._LoadingImportSpExcelData = true;

                var result = await t;
                // On a false result the workspace's error text is shown and then all error fields
                // are reset so the next attempt starts clean.
                if(result == false)
                {
                    MessageBox.Show(Space._ImportSpErrorMessage, "Import StorePlan", MessageBoxButton.OK, MessageBoxImage.Error);
                    Space._ErrorImportFile = "";
                    Space._ImportSpHasErrorMessage = false;
                    Space._ImportSpErrorMessage = "";
                }
            }
            finally
            {
                Space._LoadingImportSpExcelData = false;
            }
        }

        public async void CheckFiles2ImportAsync(BririLor.Workspace Space)
        {
            // CheckData2Import returns four lists in a fixed order: store IDs, then wrong spots,
            // wrong devices and wrong spot-no sequences; null means the check itself failed.
            Task<List<List<string>>> t = Task<List<List<string>>>.Factory.StartNew(() =>
            {
                return Space.CheckData2Import();
            });
            try
            {
                NextBtn.IsEnabled = false;
                NextBtn.Opacity = 0.5;
                Space._GoingToNextStep = true;

                List<List<string>> result = await t;
                if(result != null)
                {
                    List<string> storeIDs = result[0];
                    List<string> wrongSpots = result[1];
                    List<string> wrongDevices = result[2];
                    List<string> wrongSpotNoSequence = result[3];

                    // Any entry in the three error lists keeps the wizard on step 1; the finally
                    // block still re-enables Next.
                    if(wrongSpots.Count > 0 || wrongDevices.Count > 0 || wrongSpotNoSequence.Count > 0)
                    {
                        MessageBox.Show("Wrong data. Please check red cells.", "Import Store Plan", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        return;
                    }

                    // The step only advances after validation passes.
                    Space._ImportStorePlanActiveStep++;

                    List<BririLor.Branch_Ex> stores = new List<BririLor.Branch_Ex>();
                    // IDs are matched against branch IDs as strings; an ID with no branch is
                    // dropped and a repeated ID adds the branch twice. For IDs "12", "7" and "99"
                    // where only 12 and 7 exist, two stores are listed, sorted by name.
                    foreach(var id in storeIDs)
                    {
                        if(Space._Branches.FirstOrDefault(i => i._ID.ToString() == id) != null)
                        {
                            stores.Add(Space._Branches.FirstOrDefault(i => i._ID.ToString() == id));
                        }
                    }
                    Space._ImportStorePlanStores = new ObservableCollection<BririLor.Branch_Ex>(stores.OrderBy(i => i._Name));
                }
                else
                {
                    MessageBox.Show(Space._ImportSpErrorMessage, "Import StorePlan", MessageBoxButton.OK, MessageBoxImage.Error);
                    Space._ErrorImportFile = "";
                    Space._ImportSpHasErrorMessage = false;
                    Space._ImportSpErrorMessage = "";
                }
            }
            finally
            {
                NextBtn.IsEnabled = true;
                NextBtn.Opacity = 1.0;
                Space._GoingToNextStep = false;
            }
        }

        /// <summary>
        /// The import runs on a background task while the grid and Execute button are disabled;
        /// they are re-enabled here on failure or by Finish on success.
        /// </summary>
        public async void ImportStorePlanAsync(BririLor.Workspace Space)
        {
            Task<BririLor.BundleOperationsLog_Ex> t = Task<BririLor.BundleOperationsLog_Ex>.Factory.StartNew(() =>
            {
                return Space.ImportStorePlan();
            });

            Space._ImportingStorePlanGridEnable = false;
            Space._ImportingStorePlan = true;
            ExecuteBtn.Opacity = 0.7;
            ExecuteBtn.IsHitTestVisible = false;

            try
            {
                BririLor.BundleOperationsLog_Ex b = await t;
                if(b == null)
                {
                    Space._ImportingStorePlanGridEnable = true;
                    Space._ImportingStorePlan = false;
                    ExecuteBtn.Opacity = 1.0;
                    ExecuteBtn.IsHitTestVisible = true;
                    System.Windows.MessageBox.Show("Importing Store plan has failed. Please try again.", "Import Store plan", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    // The count and list are updated together, and the list is replaced by a new
                    // collection sorted by timestamp so bindings see the new order.
                    Space._ActiveTasks.Add(b);
                    Space._ActiveTasksNo++;
                    Space._ActiveTasks = new ObservableCollection<BririLor.BundleOperationsLog_Ex>(Space._ActiveTasks.ToList().OrderBy(i => i._Timestamp));

                    Finish();
                }
            }
            finally
            {
                // Runs on both the failure and success paths, so the importing indicator never
                // stays on.
                Space._ImportingStorePlan = false;
            }
        }

        /// <summary>
        /// Ticks every listed store and clears the single-uncheck flag, then refreshes the step 2
        /// summary binding.
        /// </summary>
        private void SelectAllStoresCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            foreach(var b in Space._ImportStorePlanStores)
            {
                b._ImportStorePlanSelected = true;
            }
            unCheckOneStore = false;
            Space.SendPropertyChanged("_ImportStorePlanStep2Summary");
        }

        private void SelectAllStoresCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            // When a single store's uncheck caused this event, only the flag is consumed and the
            // other stores keep their ticks.
            if(!unCheckOneStore)
            {
                if(Space._ImportStorePlanStores != null)
                {
                    foreach(var b in Space._ImportStorePlanStores)
                    {
                        b._ImportStorePlanSelected = false;
                    }
                }
            }
            else
            {
                unCheckOneStore = false;
            }

            Space.SendPropertyChanged("_ImportStorePlanStep2Summary");
        }

        private void StoreCheck_Checked(object sender, RoutedEventArgs e)
        {
            // When no store is left unticked the select-all box is ticked to match, which raises
            // its Checked handler and sets every store again.
            if(Space._ImportStorePlanStores.ToList().Find(i => i._ImportStorePlanSelected == false) == null)
            {
                SelectAllStoresCheckBox.IsChecked = true;
            }

            unCheckOneStore = false;
            Space.SendPropertyChanged("_ImportStorePlanStep2Summary");
        }

        private void StoreCheck_Unchecked(object sender, RoutedEventArgs e)
        {
            // The flag must be set before the select-all box is unticked so its handler knows not
            // to clear all stores.
            unCheckOneStore = true;
            SelectAllStoresCheckBox.IsChecked = false;

            Space.SendPropertyChanged("_ImportStorePlanStep2Summary");
        }

        private void StoresFilterCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            BririLor.PmGroup_Ex group = StoresFilterCombo.SelectedItem as BririLor.PmGroup_Ex;
            if(group != null)
            {
                if(group._MyItems != null && Space._ImportStorePlanStores != null)
                {
                    foreach(var store in Space._ImportStorePlanStores)
                    {
                        // The group's members become exactly the selected stores: a store is
                        // ticked if its ID matches an item ID in the group and unticked otherwise.
                        if(group._MyItems.FirstOrDefault(i => i._ItemID == store._ID) != null)
                            store._ImportStorePlanSelected = true;
                        else
                            store._ImportStorePlanSelected = false;
                    }
                }
            }

            Space.SendPropertyChanged("_ImportStorePlanStep2Summary");
        }

        private void FinishBtn_Click(object sender, RoutedEventArgs e)
        {
            Finish();
        }

        /// <summary>
        /// Shared by the Finish button and a successful import; it restores the Execute button and
        /// grid and fully clears the wizard state.
        /// </summary>
        public void Finish()
        {
            Space._ImportingStorePlanGridEnable = true;
            ExecuteBtn.Opacity = 1.0;
            ExecuteBtn.IsHitTestVisible = true;
            ClearSearchTexts();
            ClearSelections(0);
            Space._ImportStorePlanActiveStep = 1;
            // The store list is already null here, so the select-all Unchecked handler depends on
            // its null check.
            SelectAllStoresCheckBox.IsChecked = false;
            OkStackPanel.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void OpenImportStorePlanSelectedStoresBtn_Click(object sender, RoutedEventArgs e)
        {
            // Toggles the selected-stores panel flag and swaps the arrow image to match.
            if(Space._ShowImportStorePlanSelectedStores == false)
            {
                ShowSelectedImportStorePlanStoresImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/collapse.png", UriKind.Relative));
                Space._ShowImportStorePlanSelectedStores = true;
            }
            else
            {
                ShowSelectedImportStorePlanStoresImg.Source = new BitmapImage(new Uri("/PmCommonUtilsWpf;Component/Images/expand.png", UriKind.Relative));
                Space._ShowImportStorePlanSelectedStores = false;
            }
        }

        private void HelpBtn_Click(object sender, RoutedEventArgs e)
        {
            // The help window is modeless and shares the workspace as its DataContext.
            var helpWindow = new HelpWindow();
            helpWindow.Title = "Import StorePlan Help";
            helpWindow.HelpFileToOpen = "ImportStorePlanHelp.txt";
            helpWindow.SampleFileName = "ImportStorePlanSample.xls";
            helpWindow.DataContext = Space;
            helpWindow.Show();
        }
    }
}

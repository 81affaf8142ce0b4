/*
 * Lets the user assign stores to a report person by dragging them from StoresToAddList onto
 * personStoresList, and unassign them from personStoresList after a confirmation prompt. Both
 * paths build a small request object from the Space environment, the person's ID and the store's
 * ID, serialize it to JSON and call the service on a background task. Adding moves the store from
 * _AllStores to _Stores at once and moves it back if the call reports false. Removing waits for
 * the call and moves the store back to _AllStores only on success. The mouse-down and mouse-move
 * handlers share _selItemsStores, startPointStore and isDragingStore to decide what is dragged and
 * when.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BririLor;
using BriveTec.Helpers;
using WeldevikReportPersons = BririLor.WeldevikReportPersons;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for WeldevikDeviceReportPersonDataControl.xaml
    /// </summary>
    public partial class WeldevikDeviceReportPersonDataControl : UserControl
    {
        #region private properties
        /// <summary>
        /// Stores captured on mouse-down for the next drag. The mouse-move handler passes this same
        /// list object, not a copy, as the drag payload.
        /// </summary>
        List<Branch_Ex> _selItemsStores = new List<Branch_Ex>();
        #endregion

        #region Declarations
        /// <summary>
        /// Position of the last press, relative to the root element, used to measure how far the
        /// mouse has moved.
        /// </summary>
        Point startPointStore;
        /// <summary>
        /// Set while DoDragDrop runs, so a move event arriving during a drag does not start a
        /// second one.
        /// </summary>
        bool isDragingStore = false;

        #endregion

        #region Constructors and Destructors

        public WeldevikDeviceReportPersonDataControl()
        {
            this.InitializeComponent();
        }
        #endregion

        #region Public Properties
        /// <summary> Workspace </summary>
        public Workspace Space
        {
            get { return (Workspace)this.GetValue(SpaceProperty); }
            set { this.SetValue(SpaceProperty, value); }
        }
        /// <summary> Person </summary>
        private WeldevikReportPersons.WeldevikDeviceReportPerson Person
        {
            // Null when the DataContext is not a WeldevikDeviceReportPerson; the handlers use it
            // without checking.
            get { return this.DataContext as WeldevikReportPersons.WeldevikDeviceReportPerson; }
        }
        #endregion

        #region Public Fields
        /// <summary>
        /// Registered with no default metadata, so Space is null until a binding or code sets it;
        /// both async methods read its _Environment.
        /// </summary>
        public static readonly DependencyProperty SpaceProperty
            = DependencyProperty.Register("Space", typeof(Workspace), typeof(WeldevikDeviceReportPersonDataControl));
        #endregion


        private void RemoveStoresCnt_Click(object sender, RoutedEventArgs e)
        {
            // Does nothing when no rows are selected.
            if (this.personStoresList.SelectedItems != null && this.personStoresList.SelectedItems.Count > 0)
            {
                if (MessageBox.Show("Are you sure you want to remove selected Store(s) ?", "Remove Store(s)", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    // Each selected store gets its own request. The calls are not awaited here, so
                    // they run concurrently and may finish in any order.
                    foreach (Branch_Ex selItem in this.personStoresList.SelectedItems)
                    {
                        this.RemoveStoreAsync(this.Space, this.Person, selItem);
                    }
                }
            }
        }

        /// <summary>
        /// Request body for the remove call; JsonHelper serializes its three properties.
        /// </summary>
        public class RemoveWeldevikReportPersonStore
        {
            public string Environment { get; set; }
            public string PersonID { get; set; }
            public Guid BranchID { get; set; }
        }

        /// <summary>
        /// The service call runs on a thread-pool task, and the person's lists change only after it
        /// reports true. A false result, or an exception caught as false, leaves the lists
        /// unchanged and shows no message.
        /// </summary>
        public async void RemoveStoreAsync(Workspace space, WeldevikReportPersons.WeldevikDeviceReportPerson _Person, Branch_Ex item)
        {
            var task = System.Threading.Tasks.Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    var weldevikReportPersonStore = new RemoveWeldevikReportPersonStore();
                    weldevikReportPersonStore.Environment = space._Environment;
                    weldevikReportPersonStore.PersonID = _Person._ID;
                    weldevikReportPersonStore.BranchID = item._ID.Value;
                    //
                    string jsonIn = JsonHelper.Serialize(weldevikReportPersonStore);
                    BririLor.MyServices.MyServices services = new BririLor.MyServices.MyServices();
                    bool result = services.removeWeldevikReportPersonStore(jsonIn);
                    //
                    return result;
                }
                catch { return false; }
            });

            // Marks the item as pending for the length of the call; the finally block clears it
            // whatever the outcome.
            item._RemovingFromWeldevikReportPerson = true;
            try
            {
                bool result = await task;
                //
                if (result)
                {
                    // Moves the store out of _Stores and into _AllStores in sorted position. The
                    // change notifications make bindings on _StoresSearched and _AllStoresSearched
                    // re-read.
                    this.Person._Stores.Remove(item);
                    this.Person.SendPropertyChanged("_StoresSearched");

                    this.Person._AllStores.AddSorted(item, null);
                    this.Person.SendPropertyChanged("_AllStoresSearched");
                }
            }
            finally
            {
                item._RemovingFromWeldevikReportPerson = false;
            }
        }

        private void StoresToAddList_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {   //https://stackoverflow.com/questions/7566866/wpf-drag-and-drop-multiple-items
            // OriginalSource is the element actually hit, such as a text inside a row, and its
            // DataContext is that row's item. A failed cast is swallowed and leaves myItem null.
            FrameworkElement element = (FrameworkElement)e.OriginalSource;
            Branch_Ex myItem = null;            
            try { myItem = (Branch_Ex)element.DataContext; }
            catch { }
            //
            this._selItemsStores.Clear();
            if (myItem != null)
            {
                this.startPointStore = e.GetPosition(null);
                //
                if (this.StoresToAddList.SelectedItems.Cast<Branch_Ex>().Contains(myItem))
                {
                    this._selItemsStores.AddRange(this.StoresToAddList.SelectedItems.Cast<Branch_Ex>());
                };
                //
                if (myItem != null && this._selItemsStores.FirstOrDefault(i => i._ID == myItem._ID) == null)
                    this._selItemsStores.Add(myItem);
            }
        }

        private void StoresToAddList_PreviewMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {   //https://stackoverflow.com/questions/7566866/wpf-drag-and-drop-multiple-items
            Point mousePos = e.GetPosition(null);
            // A drag starts only once either axis passes the system minimum. Example: if the
            // minimum were 4, moving 3 right and 2 down starts nothing, while moving 5 right does.
            Vector diff = this.startPointStore - mousePos;
            //
            if (e.LeftButton == MouseButtonState.Pressed && this._selItemsStores.Count > 0
              && (Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance || Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance))
            {
                try
                {
                    if (!this.isDragingStore)
                    {
                        this.isDragingStore = true;
                        // Sets the list's selection to exactly the captured stores, since the
                        // press may have changed the selection.
                        this.StoresToAddList.SelectedItems.Clear();

                        foreach (var selItem in this._selItemsStores)
                        {
                            if (!this.StoresToAddList.SelectedItems.Contains(selItem))
                                this.StoresToAddList.SelectedItems.Add(selItem);
                        }
                        //
                        if (this.StoresToAddList.SelectedItems.Count == 0) return;
                        //
                        string dragDataKey = DataFormats.FileDrop;
                        // Stores the store list under the FileDrop key; personStoresList_Drop
                        // reads it back with the same key.
                        DataObject dragData = new DataObject(dragDataKey, this._selItemsStores);
                        // DoDragDrop returns only when the drag ends, so any drop handler runs
                        // before isDragingStore is cleared.
                        DragDrop.DoDragDrop(this.StoresToAddList, dragData, DragDropEffects.Copy);
                    }
                    this.isDragingStore = false;
                }
                catch { this.isDragingStore = false; }
            }
            // Reset after every move, whether or not a drag started.
            this.isDragingStore = false;
        }

        private void personStoresList_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // The drag source stores the list of stores under the FileDrop key, so the payload
                // is read back as List<Branch_Ex> here; file paths from the file system are ignored.
                var stores = e.Data.GetData(DataFormats.FileDrop) as List<Branch_Ex>;
                if (stores != null && stores.Count > 0)
                {
                    // A person of _Type 0 can hold at most one store. A drop of several stores, or
                    // any drop while the person already has one, is refused with a warning.
                    // Example: with no stores, dropping [A] is allowed, but dropping [A, B] is
                    // refused.
                    if (this.Person._Type == 0 && (stores.Count > 1 || (this.Person._Stores != null && this.Person._Stores.Count > 0)))
                    {
                        MessageBox.Show("Store Manager can have only one Store for daily report.", "Add Store(s)", MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                    else
                    {
                        // Clears the person's store search text and raises its change notification
                        // before any store is added.
                        this.Person._SearchStoresTxt = null;
                        this.Person.SendPropertyChanged("_SearchStoresTxt");
                        foreach (var store in stores)
                        {
                            // Stores already assigned (same _ID) are skipped, so they get no add
                            // request.
                            if (this.Person._Stores.FirstOrDefault(i => i._ID == store._ID) == null)
                                this.AddStoreAsync(this.Space, this.Person, store);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Request body for the add call; it has the same shape as the remove request.
        /// </summary>
        public class AddWeldevikReportPersonStore
        {
            public string Environment { get; set; }
            public string PersonID { get; set; }
            public Guid BranchID { get; set; }
        }

        /// <summary>
        /// Updates the lists before the result is known. On a false result, including a caught
        /// exception, it undoes the move and shows an error naming the store.
        /// </summary>
        public async void AddStoreAsync(Workspace space, WeldevikReportPersons.WeldevikDeviceReportPerson _Person, Branch_Ex store)
        {
            var task = System.Threading.Tasks.Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    var weldevikReportPersonStore = new AddWeldevikReportPersonStore();
                    weldevikReportPersonStore.Environment = space._Environment;
                    weldevikReportPersonStore.PersonID = _Person._ID;
                    weldevikReportPersonStore.BranchID = store._ID.Value;
                    //
                    string jsonIn = JsonHelper.Serialize(weldevikReportPersonStore);
                    BririLor.MyServices.MyServices services = new BririLor.MyServices.MyServices();
                    bool result = services.addWeldevikReportPersonStore(jsonIn);
                    //
                    return result;
                }
                catch { return false; }
            });

            // Runs on the UI thread right after StartNew, while the service call may already be in
            // progress.
            this.Person._Stores.AddSorted(store, null);
            this.Person.SendPropertyChanged("_StoresSearched");
            this.Person._AllStores.Remove(store);
            this.Person.SendPropertyChanged("_AllStoresSearched");
            // Reuses the removal flag to mark the store as pending while the add call runs.
            store._RemovingFromWeldevikReportPerson = true;
            try
            {
                bool result = await task;
                // Undo mirrors the optimistic move: out of _Stores, back into _AllStores in sorted
                // position, with both notifications raised.
                if (!result)
                {
                    this.Person._Stores.Remove(store);
                    this.Person.SendPropertyChanged("_StoresSearched");
                    this.Person._AllStores.AddSorted(store, null);
                    this.Person.SendPropertyChanged("_AllStoresSearched");
                    MessageBox.Show("Add Store " + store._Name + " to Person failed. Please try again.", "Add Store(s)", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            finally
            {
                store._RemovingFromWeldevikReportPerson = false;
            }
        }

    }
}

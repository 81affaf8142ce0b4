/*
 * WPF code-behind for a user control that edits the TeachMe_Ex held in its DataContext. It adds
 * and removes categories, manages the media list of the selected category, chooses which employees
 * a category applies to, and saves two per-TeachMe options. Most long operations follow one
 * pattern: the data call runs on a worker task started with Task.Factory.StartNew, a busy flag on
 * the affected object is raised while the UI thread awaits it, and the flag is cleared in a
 * finally block. Space, a dependency property, supplies the SQL factory, container and company
 * used by the media and who operations. Some operations chain: a category removal starts a
 * reorder, and a who check starts the real select or unselect only after the stored timestamp
 * matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Threading.Tasks;
using System.Data.SqlTypes;
using System.ComponentModel;
using System.IO;
using BririLor;
using PersistentLib;

namespace BriveTec
{
    public partial class TeachMeDataControl : UserControl
    {
        /// <summary>
        /// Backing store for Space, registered so the workspace can be supplied by a XAML binding;
        /// no metadata is given, so Space stays null until it is set.
        /// </summary>
        public static readonly DependencyProperty SpaceProperty =
            DependencyProperty.Register("Space", typeof(Workspace), typeof(TeachMeDataControl));


        public TeachMeDataControl()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Read fresh from DataContext on every access, so it follows DataContext changes; null
        /// whenever DataContext holds some other type.
        /// </summary>
        public TeachMe_Ex teachMe
        {
            get
            {
                return DataContext as TeachMe_Ex;
            }
        }

        public Workspace Space
        {
            get { return (Workspace)GetValue(SpaceProperty); }
            set { SetValue(SpaceProperty, value); }
        }


        // Add category

        protected void HandleDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Rows whose data item is not a TMCateg_Ex are ignored. The duplicate test matches _ID
            // against categories already shown, while AddCategAsync separately handles a category
            // that the store already has linked.
            TMCateg_Ex categ = (sender as ListViewItem).DataContext as TMCateg_Ex;
            if (categ != null)
            {
                if (teachMe._MyCategories.FirstOrDefault(i => i._ID == categ._ID) == null )
                    AddCategAsync(teachMe, categ);
                else
                    MessageBox.Show("Category has already been added.", "Add Category", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        public async void AddCategAsync(TeachMe_Ex teachme, TMCateg_Ex categ)
        {
            // The busy flag is set on the control's current TeachMe_Ex, after the worker has
            // started. A null result counts as a failed write, a result without _TeachMeID counts
            // as already added, and otherwise the returned _No is copied onto the category before
            // it joins _MyCategories.
            var t = Task<TMCategTM_Ex>.Factory.StartNew(() => teachme.AddCategory(categ));
            teachMe._LoadingData = true;

            try
            {
                var ret = await t;

                if (ret != null)
                {
                    if( ret._TeachMeID.HasValue)
                    {
                        categ._No = ret._No;
                        teachMe._MyCategories.Add(categ);
                    }
                    else
                        MessageBox.Show("Category has already been added.", "Add Category", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                else
                    MessageBox.Show("Changes have failed. Pleaset try again.", "Add Category", MessageBoxButton.OK, MessageBoxImage.Hand);
            }

            finally
            {
                teachMe._LoadingData = false;
            }
        }


        // Remove category
        private void CntxRemove_Click(object sender, RoutedEventArgs e)
        {
            // SelectedItems is copied into a fixed list because the list is handed to a worker
            // task and later used to remove those same items from _MyCategories, which can change
            // the live selection.
            List<TMCateg_Ex> selCategs = new List<TMCateg_Ex>();
            foreach(TMCateg_Ex item in MyCategoriesList.SelectedItems)
                selCategs.Add(item);

            if (selCategs.Count > 0)
            {
                if (MessageBox.Show("Are you sure you want to remove selected Categories?",
                    "Remove categories", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    RemoveCategsAsync(teachMe, selCategs);
                }
            }
        }

        public async void RemoveCategsAsync(TeachMe_Ex teachme, List<TMCateg_Ex> list)
        {
            var t = Task<bool>.Factory.StartNew(() => teachme.RemoveCategories(list));
            // mustReorder is set only after a confirmed removal, so a failed or faulted call
            // leaves numbering alone; the reorder starts from finally after _LoadingData is
            // cleared, and ReorderCategsAsync raises the flag again for its own run.
            bool mustReorder = false;
            teachMe._LoadingData = true;

            try
            {
                var ret = await t;

                if (!ret)
                    MessageBox.Show("Remove Categories have failed. Pleaset try again.", "Remove Categories", MessageBoxButton.OK, MessageBoxImage.Hand);
                else
                {
                    mustReorder = true;
                    foreach(TMCateg_Ex item in list)
                        teachMe._MyCategories.Remove(item);
                }
            }

            finally
            {
                teachMe._LoadingData = false;

                if (mustReorder)
                    ReorderCategsAsync(teachme);
            }
        }


        public async void ReorderCategsAsync(TeachMe_Ex teachme)
        {
            // The bool from ReorderCategories is awaited but never inspected; here it only keeps
            // _LoadingData raised for the duration of the call.
            var t = Task<bool>.Factory.StartNew(() => teachme.ReorderCategories());
            teachMe._LoadingData = true;

            try
            {
                var ret = await t;
            }

            finally
            {
                teachMe._LoadingData = false;
            }
        }

        // Media Tab -----------------------------------

        // Drop media

        private void MediaList_Drop(object sender, DragEventArgs e)
        {
            // Only FileDrop payloads are considered, and the payload must be a
            // List<LibraryMedia_Ex>; anything else makes the as cast yield null and the drop is
            // ignored without a message.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // Note that you can have more than one file.
                List<LibraryMedia_Ex> objs = e.Data.GetData(DataFormats.FileDrop) as List<LibraryMedia_Ex>;

                if (objs != null && objs.Count > 0)
                {
                    List<string> notAccepted = new List<string>();
                    foreach (LibraryMedia_Ex file in objs)
                    {
                        // The extension test is case-insensitive through ToUpper, and a single
                        // unacceptable name rejects the whole drop. Example: dropping intro.MP4
                        // and logo.png gives notAccepted = [logo.png], so neither file is added; a
                        // name with no extension gives an empty string and is rejected as well.
                        var ext = System.IO.Path.GetExtension(file._Name).ToUpper();
                        if (ext != ".MP4" && ext != ".PDF")
                        {
                            notAccepted.Add(file._Name);
                        }
                    }

                    if (notAccepted.Count > 0)
                        MessageBox.Show("You can add only .mp4 and .pdf files", "Add Files", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    else
                        CheckFilesExistAsync(teachMe._SelectedCateg, objs);
                }
            }
        }

        public async void CheckFilesExistAsync( TMCateg_Ex tmCateg, List<LibraryMedia_Ex> files)
        {
            // The code reads index 0 of the result as files missing from the library and index 1
            // as files present. The category is captured up front, so the result belongs to it
            // even if the selection moves on.
            var t = Task<List<List<LibraryMedia_Ex>>>.Factory.StartNew(() => tmCateg.CheckFilesExist(files));
            tmCateg._AddingMedia = true;

            try
            {
                var ret = await t;

                var notExist = ret[0];
                var exist = ret[1];

                if (notExist != null && notExist.Count > 0)
                {
                    string msg = "";
                    foreach (LibraryMedia_Ex item in notExist)
                        msg += item._Name + "\n";

                    MessageBox.Show("Below files missing data from Library. Please upload again.\n\n" + msg, "Warning", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }

                // Present files are added only if this category is still the selected one, because
                // AddMedia always writes into teachMe._SelectedCateg; if the user switched
                // categories during the await, the files would otherwise land in the wrong one.
                if (exist != null && exist.Count > 0 && tmCateg == teachMe._SelectedCateg)
                {
                    AddMedia(exist);
                }
            }

            finally
            {
                tmCateg._AddingMedia = false;
            }
        }

        /// <summary>
        /// A file counts as a duplicate when an existing item's _FileName equals the text after the
        /// last backslash of the dropped _Name. Each duplicate gets its own message box, and the
        /// rest of the list is still processed.
        /// </summary>
        private void AddMedia(List<LibraryMedia_Ex> files)
        {
            foreach (LibraryMedia_Ex src in files)
            {
                var path = src._Name;

                bool notExist = true;
                if (teachMe._SelectedCateg._MyMedia != null)
                {
                    foreach (TMMedia_Ex item in teachMe._SelectedCateg._MyMedia)
                    {
                        if (item._FileName == path.Split('\\').Last())
                        {
                            notExist = false;
                            break;
                        }
                    }
                }

                if (notExist)
                {
                    // The new item gets a fresh Guid, the TeachMe, category and company ids, the
                    // library path without leading slashes, and the file name without its
                    // extension as its name.
                    var media = new TMMedia_Ex();
                    media._ID = Guid.NewGuid();
                    media._TeachMeID = teachMe._ID;
                    media._TMCategID = teachMe._SelectedCateg._ID;
                    // Space must be set by this point, since both its _Company and, further down,
                    // its _SqlFactory are read.
                    media._CompanyID = Space._Company._ID;
                    media._Path = src._Path.TrimStart('/');
                    media._Name = System.IO.Path.GetFileNameWithoutExtension(src._Name);

                    // _IsNew keeps the item marked as changed through later moves, because the Up
                    // and Down handlers reset _HasChanged only on items that are not new.
                    media._IsNew = true;
                    media._HasChanged = true;
                    switch (System.IO.Path.GetExtension(src._Name).ToUpper())
                    {
                        case (".PNG"):
                            media._Type = (byte)TeachMeContentType.PNG;
                            break;
                    }

                    media.SqlFactory = Space._SqlFactory;

                    teachMe._SelectedCateg._MyMedia.Add(media);
                    // Both notifications are raised by hand so that bindings on these two
                    // properties refresh after the add.
                    teachMe._SelectedCateg.SendPropertyChanged("_MyMedia");
                    teachMe._SelectedCateg.SendPropertyChanged("_HasMedia");
                }
                else
                    MessageBox.Show("File " + path.Split('\\').Last() + " already exists.", "Add files", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }
        // Remove Media
        public async void RemoveSelectedMediaAsync(Workspace Space, TMCateg_Ex Categ, List<TMMedia_Ex> items)
        {
            // RemoveMedia returns the items it failed to remove. Each requested item is matched
            // against that list by _ID: it is dropped from _MyMedia when absent and named in the
            // failure message otherwise. Example: removing A, B and C with a return of [B] drops A
            // and C and reports B. The Space and Categ parameters hide the control's own Space
            // property in this method.
            var t = Task<List<TMMedia_Ex>>.Factory.StartNew(() => Categ.RemoveMedia(items, Space._Container));
            Categ._RemovingMedia = true;

            try
            {
                var ret = await t;

                string msg = "";
                foreach (TMMedia_Ex item in items)
                {
                    if (!ret.Exists(i => i._ID == item._ID))
                        Categ._MyMedia.Remove(item);
                    else
                        msg += item._FileName + "\n";
                }

                // The notifications are sent once after the whole batch, not once per removed
                // item.
                Categ.SendPropertyChanged("_Media");
                Categ.SendPropertyChanged("_HasMedia");

                if (msg != "")
                {
                    MessageBox.Show("Removing below files failed. Please try again.\n\n" + msg, "Removing media", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }

            finally
            {
                Categ._RemovingMedia = false;
            }
        }

        private void RemoveMediaBtn_Click(object sender, RoutedEventArgs e)
        {
            if (MediaList.SelectedItems.Count > 0)
            {
                List<TMMedia_Ex> items = new List<TMMedia_Ex>();

                foreach (TMMedia_Ex item in MediaList.SelectedItems)
                {
                    items.Add(item);
                }

                if (items.Count > 0) 
                {
                    RemoveSelectedMediaAsync(Space, teachMe._SelectedCateg, items);
                }
            }
            else
            {
                MessageBox.Show("Please select media and try again.", "Removing media", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        // Save Media
        private void SaveMediaBtn_Click(object sender, RoutedEventArgs e)
        {
            SaveMediaAsync(Space, teachMe._SelectedCateg);
        }

        public async void SaveMediaAsync(Workspace Space, TMCateg_Ex Categ)
        {
            // SaveMedia returns the items that failed to save; null or an empty list counts as
            // full success, and any other result lists each failed file name.
            var t = Task<List<TMMedia_Ex>>.Factory.StartNew(() => Categ.SaveMedia(Space._Container));
            Categ._SavingMedia = true;

            try
            {
                var ret = await t;

                if (ret != null && ret.Count > 0)
                {
                    string msg = "";

                    foreach (TMMedia_Ex item in ret)
                    {
                        msg += item._FileName + "\n";
                    }

                    MessageBox.Show("Saving below media failed. Please try again.\n\n" + msg, "Warning", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }

            finally
            {
                Categ._SavingMedia = false;
            }
        }

        // Revert Media
        private void RevertMediaBtn_Click(object sender, RoutedEventArgs e)
        {
            RevertMediaAsync(teachMe._SelectedCateg);
        }

        public async void RevertMediaAsync(TMCateg_Ex Content)
        {
            // Any exception from RevertMedia is caught on the worker and turned into false, but
            // that result is never inspected, so a failed revert shows no message; _RevertingMedia
            // is still cleared in finally.
            var t = Task<bool>.Factory.StartNew(() =>
                {
                    try
                    {
                        Content.RevertMedia();
                        return true;
                    }
                    catch
                    {
                        return false;
                    }
                });

            Content._RevertingMedia = true;

            try
            {
                var ret = await t;
            }

            finally
            {
                Content._RevertingMedia = false;
            }
        }


        // List movements

        private void UpMediaBtn_Click(object sender, RoutedEventArgs e)
        {
            if (teachMe._SelectedCateg._MyMedia != null)
            {
                // The test index > 0 also skips the move when nothing is selected (-1) or the
                // first item is selected. The loop then recomputes _HasChanged for the whole list
                // by comparing each stored _No with the item's new index. Example: A, B, C with
                // _No 0, 1, 2 and C selected become A, C, B; C and B no longer match their index
                // and are marked changed, while A matches and, unless new, is marked unchanged.
                // Moving C back down makes all three unchanged again.
                int index = teachMe._SelectedCateg._MyMedia.IndexOf(teachMe._SelectedCateg._SelectedMedia);
                if (index > 0)
                {
                    teachMe._SelectedCateg._MyMedia.Move(index, index - 1);
                }

                for (int i = 0; i < teachMe._SelectedCateg._MyMedia.Count; i++)
                {
                    if (teachMe._SelectedCateg._MyMedia[i]._No != i)
                    {
                        teachMe._SelectedCateg._MyMedia[i]._HasChanged = true;
                    }
                    else
                    {
                        if (!teachMe._SelectedCateg._MyMedia[i]._IsNew)
                        {
                            teachMe._SelectedCateg._MyMedia[i]._HasChanged = false;
                        }
                    }
                }
            }
        }

        private void DownMediaBtn_Click(object sender, RoutedEventArgs e)
        {
            if (teachMe._SelectedCateg._MyMedia != null)
            {
                int index = teachMe._SelectedCateg._MyMedia.IndexOf(teachMe._SelectedCateg._SelectedMedia);
                // With nothing selected the index is -1, which fails this test, so the move is
                // skipped.
                if (index >= 0 && index < teachMe._SelectedCateg._MyMedia.Count - 1)
                {
                    teachMe._SelectedCateg._MyMedia.Move(index, index + 1);
                }

                // Same recomputation as the Up handler: _HasChanged follows whether _No still
                // equals the index, except that new items are never reset to unchanged.
                for (int i = 0; i < teachMe._SelectedCateg._MyMedia.Count; i++)
                {
                    if (teachMe._SelectedCateg._MyMedia[i]._No != i)
                    {
                        teachMe._SelectedCateg._MyMedia[i]._HasChanged = true;
                    }
                    else
                    {
                        if (!teachMe._SelectedCateg._MyMedia[i]._IsNew)
                        {
                            teachMe._SelectedCateg._MyMedia[i]._HasChanged = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Which way the employee checkbox moved; CheckWhoChangesAsync carries it through the
        /// timestamp check and turns it into the _checked argument of SelectUnselectWhoAsync.
        /// </summary>
        public enum WhoAction
        {
            SelectEmployee,
            UnselectEmployee
        }

        /// <summary>
        /// Outcome of comparing the stored who-change timestamp with the local one; Error covers
        /// any exception raised during the lookup.
        /// </summary>
        public enum CheckWhoResult
        {
            DifferentTimestamp,
            Ok,
            Error
        }

        // Who Tab -----------------------------------
        private bool check = false;
        /// <summary>
        /// check and uncheck record that one direction is being processed, and while one is set the
        /// opposite handler does nothing. If code flips the box back during the check, this stops a
        /// second round from starting. Both flags are cleared when CheckWhoChangesAsync ends, which
        /// is before the select or unselect it starts has finished, since that call is not awaited.
        /// </summary>
        private bool uncheck = false;

        private void EmployeeCheck_Checked(object sender, RoutedEventArgs e)
        {
            // Changes made while the category is loading its data or who list are skipped, so
            // boxes set during loading are not treated as user edits.
            if (!uncheck && !teachMe._SelectedCateg._LoadingData && !teachMe._SelectedCateg._LoadingWhoData)
            {
                check = true;
                
                var emp = (sender as System.Windows.Controls.CheckBox).DataContext as Employee_Ex;

                CheckWhoChangesAsync(WhoAction.SelectEmployee, teachMe, teachMe._SelectedCateg, emp, Space);
            }
        }

        private void EmployeeCheck_Unchecked(object sender, RoutedEventArgs e)
        {
            if (!check && !teachMe._SelectedCateg._LoadingData && !teachMe._SelectedCateg._LoadingWhoData)
            {
                uncheck = true;

                var emp = (sender as System.Windows.Controls.CheckBox).DataContext as Employee_Ex;

                CheckWhoChangesAsync(WhoAction.UnselectEmployee, teachMe, teachMe._SelectedCateg, emp, Space);
            }
        }

        public async void CheckWhoChangesAsync(WhoAction wAction, TeachMe_Ex _teachMe, TMCateg_Ex _categ, Employee_Ex emp, Workspace _Space)
        {
            var t = Task<CheckWhoResult>.Factory.StartNew(() =>
                {
                    try 
                    {
                        // Optimistic concurrency check: the stored link row for this category and
                        // TeachMe is read fresh, and its _WhoChangeTimestamp is compared with the
                        // local one. The local value passes through SqlDateTime first because SQL
                        // Server datetime keeps about 1/300 s, so an unrounded DateTime would
                        // rarely equal the stored value even when nothing changed. Null ids, a
                        // null local timestamp or a null lookup result all throw and are reported
                        // as Error.
                        TMCategTM_Ex find = TMCategTM_Ex.Find(_Space._SqlFactory, _categ._ID.Value, _teachMe._ID.Value);

                        if (find._WhoChangeTimestamp != new SqlDateTime(_categ._WhoChangeTimestamp.Value).Value)
                            return CheckWhoResult.DifferentTimestamp;
                        else
                            return CheckWhoResult.Ok;                                            
                    }
                    catch
                    {
                        return CheckWhoResult.Error;
                    }                    
                });

            // The DifferentTimestamp and Error branches clear these flags directly. The Ok branch
            // leaves them raised, and SelectUnselectWhoAsync raises them again and clears them
            // when its own call ends.
            _categ._SelectingWho = true;
            emp._SelectingWho = true;

            try
            {
                var ret = await t;

                switch (ret)
                {
                    case (CheckWhoResult.DifferentTimestamp):
                        {
                            // The box is set back to detached and a reload of the who list is
                            // started, so the other user's stored version replaces the local
                            // state.
                            emp._IsAttached = false;

                            emp._SelectingWho = false;
                            _categ._SelectingWho = false;

                            _categ.LoadWhoDataAsync();
                            MessageBox.Show("Another user has made a change to Who of this TeachMe. Changes will be reloaded.",
                                "TeachMe - Who", MessageBoxButton.OK, MessageBoxImage.Error);
                            break;
                        }
                    case (CheckWhoResult.Error):
                        {
                            emp._IsAttached = false;

                            emp._SelectingWho = false;
                            _categ._SelectingWho = false;
                            MessageBox.Show("Change Who has failed. Please try again.", 
                            "TeachMe - Who", MessageBoxButton.OK, MessageBoxImage.Error);
                            break;
                        }
                    case (CheckWhoResult.Ok):
                        {
                            switch (wAction)
                            {
                                case (WhoAction.SelectEmployee):
                                    SelectUnselectWhoAsync(_teachMe, _categ, emp, true); 
                                    break;
                                case (WhoAction.UnselectEmployee):
                                    SelectUnselectWhoAsync(_teachMe, _categ, emp, false); 
                                    break;
                            }
                            break;
                        }
                }
            }

            finally
            {
                check = false;
                uncheck = false;
            }
        }

        public async void SelectUnselectWhoAsync(TeachMe_Ex _teachMe, TMCateg_Ex _categ, Employee_Ex emp, bool _checked)
        {
            // SelectUnselectWho writes the change for one employee. On a false result _IsAttached
            // is set to the opposite of the requested state, undoing the box: a failed select
            // leaves the employee detached and a failed unselect leaves them attached.
            var t = Task<bool>.Factory.StartNew(() => _categ.SelectUnselectWho(emp, _checked));

            _categ._SelectingWho = true;
            emp._SelectingWho = true;

           try
            {
                var ret = await t;

                if (!ret)
                {
                    if (_checked)
                        emp._IsAttached = false;
                    else
                        emp._IsAttached = true;
                }
            }

            finally
            {
                _categ._SelectingWho = false;
                emp._SelectingWho = false;
            }
        }


        private void is4EmployeesCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // Turning the option on shows the Who element before the save task starts.
            Who.Visibility = System.Windows.Visibility.Visible;
            EmployeesCheckAsync(teachMe, true);
        }

        private void is4EmployeesCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            // Turning it off first clears the dependent is4Eyes box, whose Unchecked handler saves
            // _AskForAck if that box was checked. The Who element is then collapsed and WhatWho is
            // selected in its place.
            is4EyesCheckBox.IsChecked = false;
            Who.Visibility = System.Windows.Visibility.Collapsed;
            WhatWho.IsSelected = true;
            EmployeesCheckAsync(teachMe, false);
        }

        public async void EmployeesCheckAsync(TeachMe_Ex _teachMe, bool _checked)
        {
            var t = Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    // The write happens only when the value differs, so a handler call that
                    // matches the current value causes no database work. Update runs before
                    // UpdateLastChangeTimestamp, and any exception becomes false and a warning.
                    if (_teachMe != null && _teachMe._IdentifyUser != _checked)
                    {
                        _teachMe._IdentifyUser = _checked;
                        _teachMe.Update();
                        _teachMe.UpdateLastChangeTimestamp();
                    }
                    return true;
                }
                catch
                {
                    return false;
                }
            });
            try
            {
                var ret = await t;

                if (!ret)
                    MessageBox.Show("Save option failed. Try again.", "Warning", MessageBoxButton.OK);
            }
            finally
            {
            }
        }

        private void is4EyesCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            EmployeesCheckFeedbackAsync(teachMe, true);
        }

        private void is4EyesCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            EmployeesCheckFeedbackAsync(teachMe, false);
        }

        public async void EmployeesCheckFeedbackAsync(TeachMe_Ex _teachMe, bool _checked)
        {
            var t = Task<bool>.Factory.StartNew(() =>
            {
                try
                {
                    // Same pattern as EmployeesCheckAsync, applied to _AskForAck: the write
                    // happens only on a real change, and any exception is reported as a warning.
                    if (_teachMe != null && _teachMe._AskForAck != _checked)
                    {
                        _teachMe._AskForAck = _checked;
                        _teachMe.Update();
                        _teachMe.UpdateLastChangeTimestamp();
                    }
                    return true;
                }
                catch
                {
                    return false;
                }
            });
            try
            {
                var ret = await t;

                if (!ret)
                    MessageBox.Show("Save option failed. Try again.", "Warning", MessageBoxButton.OK);
            }
            finally
            {
            }
        }
    }


}

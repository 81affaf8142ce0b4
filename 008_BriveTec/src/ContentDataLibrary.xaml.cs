/*
 * Code-behind for a library view with a folder tree (library) and a file list (FilesList), both
 * bound to LibraryMedia_Ex items and served by the Workspace found in the DataContext. A mouse
 * press on either view records a start point and the items to drag, and the next mouse move beyond
 * the system drag distance starts a Copy drag. That drag carries a List<LibraryMedia_Ex> under the
 * FileDrop format, which library_Drop reads back to move or copy into a tree folder. A right-click
 * on a tree node stores the node and its container, and the tree context-menu commands then act on
 * that stored folder. Slow Workspace calls run on pool threads, and their result lists go to
 * ShowFailures on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using BririLor;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for ContentDataLibrary.xaml
    /// </summary>
    public partial class ContentDataLibrary : UserControl
    {
        /// <summary>
        /// Press position in the file list, read with GetPosition(null) so it matches the
        /// coordinates used in FilesList_PreviewMouseMove.
        /// </summary>
        private Point startPoint;
        private Point libraryStartPoint;

        /// <summary>
        /// Null when the DataContext is not a Workspace; the handlers dereference it without
        /// checking.
        /// </summary>
        private Workspace Space { get { return this.DataContext as Workspace; } }
        /// <summary>
        /// Items to drag from the file list, filled on each press and read on the following mouse
        /// moves.
        /// </summary>
        private List<LibraryMedia_Ex> _selItems = new List<LibraryMedia_Ex>();
        /// <summary>
        /// Set while DoDragDrop runs so that a move event arriving during the drag cannot start a
        /// second drag.
        /// </summary>
        bool isDraging = false;
        /// <summary>
        /// Set by TreeViewItem_PreviewMouseRightButtonDown and read by the tree context-menu
        /// handlers; null until the first right-click on a node.
        /// </summary>
        LibraryMedia_Ex _RightClickTreeViewItem = null;
        /// <summary>
        /// The TreeViewItem container of the right-clicked item, needed because ExpandSubtree
        /// belongs to the container, not to the data item.
        /// </summary>
        TreeViewItem _RightClickTVI = null;

        public ContentDataLibrary()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Passes the tree selection to the workspace; a folder with an overlay root folder path
        /// disables the file list and shows it at half opacity, while any other selection or none
        /// re-enables it.
        /// </summary>
        private void library_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            Space._LibrarySelectedItem = library.SelectedItem as LibraryMedia_Ex;

            if (Space._LibrarySelectedItem != null && !string.IsNullOrEmpty(Space._LibrarySelectedItem._OverlayRootFolderPath))
            {
                ContentDataLibraryFilesListGrid.IsEnabled = false;
                ContentDataLibraryFilesListGrid.Opacity = 0.5;
            }
            else
            {
                ContentDataLibraryFilesListGrid.IsEnabled = true;
                ContentDataLibraryFilesListGrid.Opacity = 1;
            }
        }

        /// <summary>
        /// Decides what a drag from the file list will carry: pressing an already selected item
        /// takes the whole selection, and pressing any other item takes only that item. For
        /// example, with A and B selected, a press on B gives [A, B] and a press on C gives [C]. A
        /// press on empty space clears the snapshot, so no drag can start.
        /// </summary>
        private void FilesList_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var originalSource = (FrameworkElement)e.OriginalSource;

            LibraryMedia_Ex myItem = null;

            try
            {
                // The DataContext of the element under the mouse may be some other type; the
                // failed cast is swallowed and myItem stays null.
                myItem = (LibraryMedia_Ex)originalSource.DataContext;
            }
            catch( Exception ex)
            {
            };


            _selItems.Clear();

            if (myItem != null)
            {
                startPoint = e.GetPosition(null);
                if (FilesList.SelectedItems.Cast<LibraryMedia_Ex>().Contains(myItem))
                {
                    _selItems.AddRange(FilesList.SelectedItems.Cast<LibraryMedia_Ex>());
                }
                // The pressed item is added only when no item with the same _Path is already in
                // the snapshot, so it is never listed twice.
                if (myItem != null && _selItems.FirstOrDefault(i => i._Path == myItem._Path) == null) _selItems.Add(myItem);
            }
        }
        /// <summary>
        /// A drag needs the left button held, a non-empty snapshot, and a move past both the
        /// horizontal and the vertical minimum distance. For example, with minimums of 4, a move of
        /// (10, 2) starts nothing because the Y distance is too short.
        /// </summary>
        private void FilesList_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            Point mousePos = e.GetPosition(null);
            Vector diff = this.startPoint - mousePos;

            if (e.LeftButton == MouseButtonState.Pressed && _selItems.Count > 0 &&
                Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance &&
                Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance)
            {
                try
                {
                    if (!this.isDraging)
                    {
                        this.isDraging = true;

                        // The list's selection is reset to the snapshot so that it shows exactly
                        // what is being dragged.
                        FilesList.SelectedItems.Clear();

                        foreach (var item in _selItems)
                        {
                            if (FilesList.SelectedItems.Contains(item) == false) FilesList.SelectedItems.Add(item);
                        }

                        if (FilesList.SelectedItems.Count == 0) return;
                        string format = DataFormats.FileDrop;
                        // The payload is the list of objects themselves, not file paths;
                        // library_Drop casts it back to List<LibraryMedia_Ex>.
                        DataObject obj = new DataObject(format, _selItems);

                        // Blocks until the drop completes or is cancelled; the flag is then
                        // cleared below.
                        DragDrop.DoDragDrop(FilesList, obj, DragDropEffects.Copy);
                    }
                    this.isDraging = false;
                }
                catch (Exception ex)
                {
                    this.isDraging = false;
                }
            }
            this.isDraging = false;
        }

        /// <summary>
        /// Opens the dialog in "html" mode for the item bound to the clicked button. On OK the
        /// typed text is set on the item at once and the item notifies a _HasStartPage change.
        /// After that the save runs in the background.
        /// </summary>
        private void StartPageBtn_Click(object sender, RoutedEventArgs e)
        {
            var item = (sender as Button).DataContext as LibraryMedia_Ex;
            if (item != null)
            {
                HtmlStartPageDialog htmlDialog = new HtmlStartPageDialog();
                htmlDialog.Owner = Window.GetWindow(this.Parent);
                htmlDialog.type = "html";
                bool? result = htmlDialog.ShowDialog();
                if (result == true)
                {

                    string htmlText = htmlDialog.htmlStartPageTxt.Text;
                    item._HtmlPage = htmlText;
                    item.SendPropertyChanged("_HasStartPage");
                    SaveHtmlPageAsync(Space, item, htmlText);
                }
            }

        }
        /// <summary>
        /// Runs UpdateHtmlStartPage on a pool thread and shows the item as _Working until it ends.
        /// The await resumes on the UI thread, where a non-null result replaces _HtmlPage with the
        /// returned path. A null result shows an error and leaves the text set by
        /// StartPageBtn_Click in place.
        /// </summary>
        public async void SaveHtmlPageAsync(Workspace Space, LibraryMedia_Ex item, string startpage)
        {
            var t = System.Threading.Tasks.Task<string>.Factory.StartNew(() =>
            {
                return Space.UpdateHtmlStartPage(item, startpage);
            });

            item._Working = true;
            try
            {
                string urlPath = await t;

                if (urlPath != null)
                {
                    item._HtmlPage = urlPath;
                    item.SendPropertyChanged("_HasStartPage");
                }
                else
                {
                    MessageBox.Show("Save html start page failed. Try again.", "Html Start Page", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            finally
            {
                item._Working = false;
            }
        }




        private void TreeCntxRefresh_Click(object sender, RoutedEventArgs e)
        {
            // Reloads the folder last right-clicked in the tree.
            Space.ReloadFolderAsync(_RightClickTreeViewItem);
        }

        private void TreeCntxExpand_Click(object sender, RoutedEventArgs e)
        {
            // Null until a node has been right-clicked.
            if (_RightClickTVI != null)
            {
                _RightClickTVI.ExpandSubtree();
            }
        }

        /// <summary>
        /// Wired to a Border in the tree item template. It records the node under the right-click
        /// and its TreeViewItem, and it marks the node selected. It also sets the workspace
        /// selection directly, so the context-menu commands see that folder even when the tree's
        /// own selection has not changed yet.
        /// </summary>
        private void TreeViewItem_PreviewMouseRightButtonDown(object sender, MouseEventArgs e)
        {
            LibraryMedia_Ex item = (sender as Border).DataContext as LibraryMedia_Ex;

            if (item != null)
            {
                _RightClickTreeViewItem = item;
                item._IsSelected = true;
                _RightClickTVI = FindAncestor(sender as Visual, typeof(TreeViewItem))as TreeViewItem;

                Space._LibrarySelectedItem = item;

            }
 
        }

        /// <summary>
        /// Walks up the visual tree, starting at the child's parent, so the child itself is never
        /// returned. It returns the first element that is an instance of typeAncestor or of a
        /// subclass, or null when the root is passed without a match.
        /// </summary>
        public Visual FindAncestor(Visual child, Type typeAncestor)
        {
            DependencyObject parent = System.Windows.Media.VisualTreeHelper.GetParent(child);

            while (parent != null && !typeAncestor.IsInstanceOfType(parent))
            {
                parent = System.Windows.Media.VisualTreeHelper.GetParent(parent);
            }

            return parent as Visual;
        }

        /// <summary>
        /// Reset to null on every tree press, so the initial instance matters only before the first
        /// press.
        /// </summary>
        private LibraryMedia_Ex _librarySelectedItem = new LibraryMedia_Ex();
        bool libraryIsDraging = false;
        /// <summary>
        /// Records the press point and remembers the pressed node only when it is already the
        /// tree's selected item. A press on an unselected node leaves null, so that node can be
        /// dragged only after it has been selected.
        /// </summary>
        private void library_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var originalSource = (FrameworkElement)e.OriginalSource;

            LibraryMedia_Ex myItem = null;

            try
            {
                myItem = (LibraryMedia_Ex)originalSource.DataContext;
            }
            catch (Exception ex)
            {
            };


            _librarySelectedItem = null;

            if (myItem != null)
            {
                libraryStartPoint = e.GetPosition(null);
                if (library.SelectedItem == myItem)
                {
                    _librarySelectedItem = library.SelectedItem as LibraryMedia_Ex;
                }
            }	
        }
        /// <summary>
        /// Uses the same distance rule as the file list, but the drag always carries a one-item
        /// list holding the remembered node.
        /// </summary>
        private void library_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            Point mousePos = e.GetPosition(null);
            Vector diff = this.libraryStartPoint - mousePos;

            if (e.LeftButton == MouseButtonState.Pressed &&
                Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance &&
                Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance)
            {
                try
                {
                    if (!this.libraryIsDraging)
                    {
                        libraryIsDraging = true;

                        if (_librarySelectedItem == null) return;
                        List<LibraryMedia_Ex> items2 = new List<LibraryMedia_Ex>();

                        items2.Add(_librarySelectedItem );
                        
                        string format = DataFormats.FileDrop;
                        DataObject obj = new DataObject(format, items2);

                        DragDrop.DoDragDrop(library, obj, DragDropEffects.Copy);
                    }
                    this.libraryIsDraging = false;
                }
                catch (Exception ex)
                {
                    this.libraryIsDraging = false;
                }
            }
            libraryIsDraging = false;
        }

        private void FilesList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// Downloads the selected files into a folder the user picks; DownloadFilesWindow shows the
        /// progress and lists the files that failed.
        /// </summary>
        private void FilesCntxDownload_Click(object sender, RoutedEventArgs e)
        {
            // The list of selected items is copied before the modal dialogs run.
            List<LibraryMedia_Ex> files = FilesList.SelectedItems.Cast<LibraryMedia_Ex>().ToList();
            if (files.Count == 0) return;
            var dlg = new System.Windows.Forms.FolderBrowserDialog();
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                DownloadFilesWindow downloadWindow = new DownloadFilesWindow();
                downloadWindow.Owner = Window.GetWindow(this);
                // Downloader receives the items and the chosen folder; the window is modal, so the
                // handler returns only after it closes.
                downloadWindow.DataContext = new Downloader(files, dlg.SelectedPath);
                downloadWindow.ShowDialog();
            }
        }

        /// <summary>
        /// Makes a folder, named in the dialog, in the right-clicked folder.
        /// </summary>
        private void TreeCntxNewFolder_Click(object sender, RoutedEventArgs e)
        {
            // The same text dialog serves for the folder name, switched by type "newfolder". The
            // dialog is not shown at all when no node has been right-clicked.
            HtmlStartPageDialog dialog = new HtmlStartPageDialog { Owner = Window.GetWindow(this), type = "newfolder" };
            if (_RightClickTreeViewItem == null || dialog.ShowDialog() != true)
                return;
            // The name is placed on the workspace before CreateFolder, which receives only the
            // parent folder.
            Space._NewFolderName = dialog.htmlStartPageTxt.Text;
            LibraryMedia_Ex folder = Space.CreateFolder(_RightClickTreeViewItem);
            // A created folder is added to the parent's _Folders straight away, so the tree shows
            // it without a reload.
            if (folder != null)
                _RightClickTreeViewItem._Folders.Add(folder);
            else
                MessageBox.Show("Creating the folder failed. Please try again.", "New folder", MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>
        /// Uploads the files the user picks into the right-clicked folder; a file of the same name there
        /// is replaced only when the user agrees.
        /// </summary>
        private async void TreeCntxUpload_Click(object sender, RoutedEventArgs e)
        {
            // The folder and the workspace are captured here. A later right-click can change the
            // field during the await, and DataContext must not be read from the worker thread.
            LibraryMedia_Ex folder = _RightClickTreeViewItem;
            Workspace space = Space;
            var dlg = new System.Windows.Forms.OpenFileDialog { Multiselect = true };
            if (folder == null || dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;
            // Builds one item per picked file, with _Path formed by appending the file name to the
            // folder's _Path and _LocalPath kept for hashing and upload. For example, folder
            // "media/" and C:\x\b.png give "media/b.png".
            List<LibraryMedia_Ex> files = dlg.FileNames.Select(f => new LibraryMedia_Ex { _Parent = folder, _Name = System.IO.Path.GetFileName(f), _IsFile = true, _Path = folder._Path + System.IO.Path.GetFileName(f), _LocalPath = f }).ToList();
            // Files whose names match a file already in the folder are moved from files into
            // replace. If the user answers No, replace is emptied, so those files are skipped
            // entirely. For example, picking a and b into a folder holding b uploads only a after
            // No.
            List<LibraryMedia_Ex> replace = files.FindAll(f => folder._Files.Any(i => i._Name == f._Name));
            files = files.Except(replace).ToList();
            if (replace.Count > 0 && MessageBox.Show("Below files are in the folder already. Replace them?\n\n" + string.Join("\n", replace.Select(i => i._Name)), "Upload files", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                replace.Clear();
            List<List<LibraryMedia_Ex>> result = await Task.Factory.StartNew(() =>
            {
                // Hashes are computed on the worker thread, from the local files, before the
                // upload.
                files.Concat(replace).ToList().ForEach(f => f._Hash = space.GetHash(f._LocalPath));
                return space.UploadFiles(folder, files, replace);
            });
            space.ReloadFolderAsync(folder);
            // The first result list holds failed files and the second holds files kept because
            // contents use them.
            ShowFailures("Upload files", result[0], result[1]);
        }

        /// <summary>
        /// Deletes the right-clicked folder with all it holds; what could not be deleted stays.
        /// </summary>
        private async void TreeCntxDelete_Click(object sender, RoutedEventArgs e)
        {
            LibraryMedia_Ex folder = _RightClickTreeViewItem;
            Workspace space = Space;
            // A folder without a parent, such as the root, is never deleted.
            if (folder == null || folder._Parent == null || MessageBox.Show("Delete folder " + folder._Name + " and all it holds?", "Delete", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                return;
            List<List<LibraryMedia_Ex>> result = await Task.Factory.StartNew(() => space.DeleteFolder(folder));
            // The tree node is removed only when the workspace marks the folder _Deleted;
            // otherwise it stays, and the reload shows what remained.
            if (folder._Deleted)
                folder._Parent._Folders.Remove(folder);
            space.ReloadFolderAsync(folder);
            // The second and third result lists are both reported as files left in use.
            ShowFailures("Delete", result[0], result[1].Concat(result[2]));
        }

        /// <summary>
        /// Deletes the selected files after confirmation. The first result list holds the deleted
        /// files, which are taken out of their parents' _Files on the UI thread; the other two
        /// lists go to ShowFailures.
        /// </summary>
        private async void FilesCntxDelete_Click(object sender, RoutedEventArgs e)
        {
            List<LibraryMedia_Ex> files = FilesList.SelectedItems.Cast<LibraryMedia_Ex>().ToList();
            Workspace space = Space;
            if (files.Count == 0 || MessageBox.Show("Delete the selected files?", "Delete", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                return;
            List<List<LibraryMedia_Ex>> result = await Task.Factory.StartNew(() => space.DeleteFiles(files));
            foreach (LibraryMedia_Ex file in result[0])
                file._Parent._Files.Remove(file);
            ShowFailures("Delete", result[1], result[2]);
        }

        /// <summary>
        /// Files or a folder dragged from the library onto a tree folder are moved there, or copied when
        /// Ctrl is held; files of the same name there are replaced only when the user agrees.
        /// </summary>
        private async void library_Drop(object sender, DragEventArgs e)
        {
            // The drop target is the item bound to the element under the pointer.
            LibraryMedia_Ex target = ((FrameworkElement)e.OriginalSource).DataContext as LibraryMedia_Ex;
            List<LibraryMedia_Ex> items = e.Data.GetData(DataFormats.FileDrop) as List<LibraryMedia_Ex>;
            // Null entries and items already inside the target are dropped; nothing happens if
            // none remain.
            if (target == null || items == null || (items = items.FindAll(i => i != null && i._Parent != target)).Count == 0)
                return;
            // A folder is not dropped into itself or a folder below it.
            for (LibraryMedia_Ex p = target; p != null; p = p._Parent)
                if (items.Contains(p)) return;
            Workspace space = Space;
            // Ctrl held at the moment of the drop turns the move into a copy.
            bool copy = (e.KeyStates & DragDropKeyStates.ControlKey) != 0;
            // The source folder is taken from the first item's parent.
            LibraryMedia_Ex source = items[0]._Parent;
            // When the first item is a folder, only that folder is copied or moved.
            if (!items[0]._IsFile)
            {
                LibraryMedia_Ex folder = items[0];
                // The copy is listed by the reload below, not added to the tree from the worker thread.
                target._MovingRootFolder = target._CopyingRootFolder = true;
                // A move counts as done only when MoveFolderToFolder returns non-null and
                // DeleteMovedFolders succeeds. Because of &&, the delete is skipped when the move
                // fails.
                bool done = await Task.Factory.StartNew(() => copy ? space.CopyFolderToFolder(folder, target) != null : space.MoveFolderToFolder(folder, target) != null && space.DeleteMovedFolders(folder));
                target._MovingRootFolder = target._CopyingRootFolder = false;
                // The node leaves the source's _Folders only when the workspace marked the folder
                // _Moved.
                if (folder._Moved)
                    source._Folders.Remove(folder);
                // A folder that keeps files in use stays; the source is listed again without what moved.
                if (!copy)
                    space.ReloadFolderAsync(source);
                if (!done)
                    MessageBox.Show((copy ? "Copying" : "Moving") + " folder " + folder._Name + " failed. Please try again.", copy ? "Copy" : "Move", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                // Items are split by name against the target's files. The replace answer is passed
                // to the workspace together with both lists, instead of removing exist here.
                List<LibraryMedia_Ex> exist = items.FindAll(i => target._Files.Any(f => f._Name == i._Name));
                List<LibraryMedia_Ex> fresh = items.Except(exist).ToList();
                bool replace = exist.Count > 0 && MessageBox.Show("Below files are in " + target._Name + " already. Replace them?\n\n" + string.Join("\n", exist.Select(i => i._Name)), copy ? "Copy" : "Move", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes;
                List<List<LibraryMedia_Ex>> result = await Task.Factory.StartNew(() => copy ? space.CopyItems(exist, fresh, target, replace) : space.MoveItems(exist, fresh, target, replace));
                // Only after a move are the moved files (the first result list) removed from the
                // source listing; after a copy the source keeps them.
                if (!copy)
                    foreach (LibraryMedia_Ex file in result[0])
                        source._Files.Remove(file);
                ShowFailures(copy ? "Copy" : "Move", result[1], result[2]);
            }
            // The target is reloaded after either branch so that it lists what arrived.
            space.ReloadFolderAsync(target);
        }

        /// <summary>
        /// Names the files a library command could not handle: those that failed and those contents use.
        /// </summary>
        private static void ShowFailures(string title, IEnumerable<LibraryMedia_Ex> failed, IEnumerable<LibraryMedia_Ex> used)
        {
            string text = (failed.Any() ? "Below files failed. Please try again.\n\n" + string.Join("\n", failed.Select(i => i._Name)) + "\n\n" : "")
                + (used.Any() ? "Below files are used in contents and were left as they are.\n\n" + string.Join("\n", used.Select(i => i._Name)) : "");
            if (text != "")
                MessageBox.Show(text.Trim(), title, MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        /// <summary>
        /// Set once the first root node has been expanded; after that the handler does nothing.
        /// </summary>
        bool rootExpanded = false;
        /// <summary>
        /// LayoutUpdated fires on every layout pass. Until the first root's container has been
        /// generated, ContainerFromItem returns null and the check repeats on later passes.
        /// </summary>
        private void library_LayoutUpdated(object sender, EventArgs e)
        {
            if (!rootExpanded)
            {
                if (library != null && library.HasItems)
                {
                    TreeViewItem node = library.ItemContainerGenerator.ContainerFromItem(library.Items[0]) as TreeViewItem;
                    if (node != null)
                    {
                        rootExpanded = true;
                        node.IsExpanded = true;
                    }
                }

            }
        }




    }

     
    
}

using System;
using System.Collections.Generic;
using System.Linq;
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
        /// Recorded on button-down in window coordinates (GetPosition(null)); the mouse-move
        /// handler measures drag distance from here.
        /// </summary>
        private Point startPoint;
        private Point libraryStartPoint;

        private Workspace Space { get { return this.DataContext as Workspace; } }
        private List<LibraryMedia_Ex> _selItems = new List<LibraryMedia_Ex>();
        bool isDraging = false;
        LibraryMedia_Ex _RightClickTreeViewItem = null;
        TreeViewItem _RightClickTVI = null;

        public ContentDataLibrary()
        {
            InitializeComponent();
        }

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

        private void FilesList_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var originalSource = (FrameworkElement)e.OriginalSource;

            LibraryMedia_Ex myItem = null;

            try
            {
                myItem = (LibraryMedia_Ex)originalSource.DataContext;
            }
            catch( Exception ex)
            {
            };


            // Cleared on every press, so a drag only carries what this press selected; a press off
            // any item leaves the list empty and no drag starts.
            _selItems.Clear();

            if (myItem != null)
            {
                startPoint = e.GetPosition(null);
                // Pressing an item that is already part of the selection drags the whole
                // selection; pressing an unselected item drags only that item.
                if (FilesList.SelectedItems.Cast<LibraryMedia_Ex>().Contains(myItem))
                {
                    _selItems.AddRange(FilesList.SelectedItems.Cast<LibraryMedia_Ex>());
                }
                // Matched by _Path rather than by reference, so the pressed item is never added
                // twice.
                if (myItem != null && _selItems.FirstOrDefault(i => i._Path == myItem._Path) == null) _selItems.Add(myItem);
            }
        }
        private void FilesList_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            Point mousePos = e.GetPosition(null);
            Vector diff = this.startPoint - mousePos;

            // Both axes must pass the system threshold, so a purely horizontal or vertical move
            // never starts a drag.
            if (e.LeftButton == MouseButtonState.Pressed &&
                Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance &&
                Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance)
            {
                try
                {
                    if (!this.isDraging)
                    {
                        this.isDraging = true;

                        // The press may have changed the selection before the move, so it is
                        // rebuilt from _selItems so that the visible selection matches what is
                        // dragged.
                        FilesList.SelectedItems.Clear();

                        foreach (var item in _selItems)
                        {
                            if (FilesList.SelectedItems.Contains(item) == false) FilesList.SelectedItems.Add(item);
                        }

                        if (FilesList.SelectedItems.Count == 0) return;
                        string format = DataFormats.FileDrop;
                        // The payload is the list of LibraryMedia_Ex objects under the FileDrop
                        // format, not file path strings, so only a target that reads this list can
                        // use it.
                        DataObject obj = new DataObject(format, _selItems);

                        // DoDragDrop blocks until the drop ends; isDraging stops a nested start
                        // while it runs.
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
                    // The page text is set and announced before the background save, so the UI
                    // reflects it at once; the save may later replace it with the returned value.
                    SaveHtmlPageAsync(Space, item, htmlText);
                }
            }

        }
        /// <summary>
        /// async void: the caller cannot await it, so success and failure are shown only through
        /// the item and a message box.
        /// </summary>
        public async void SaveHtmlPageAsync(Workspace Space, LibraryMedia_Ex item, string startpage)
        {
            // UpdateHtmlStartPage runs on a pool thread; the code after await resumes on the UI
            // thread, so touching item and MessageBox is allowed there.
            var t = System.Threading.Tasks.Task<string>.Factory.StartNew(() =>
            {
                return Space.UpdateHtmlStartPage(item, startpage);
            });

            item._Working = true;
            try
            {
                string urlPath = await t;

                // A null result means the save failed; the text set before the save is kept.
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
                // In finally so _Working is reset even when the save throws; the exception still
                // propagates from the async void.
                item._Working = false;
            }
        }




        private void TreeCntxRefresh_Click(object sender, RoutedEventArgs e)
        {
            Space.ReloadFolderAsync(_RightClickTreeViewItem);
        }

        private void TreeCntxExpand_Click(object sender, RoutedEventArgs e)
        {
            if (_RightClickTVI != null)
            {
                _RightClickTVI.ExpandSubtree();
            }
        }

        /// <summary>
        /// Right-click does not select a TreeViewItem by itself, so the item is selected and
        /// remembered here for the context-menu handlers.
        /// </summary>
        private void TreeViewItem_PreviewMouseRightButtonDown(object sender, MouseEventArgs e)
        {
            LibraryMedia_Ex item = (sender as Border).DataContext as LibraryMedia_Ex;

            if (item != null)
            {
                _RightClickTreeViewItem = item;
                item._IsSelected = true;
                // The TreeViewItem container is needed because ExpandSubtree exists on the
                // container, not on the data item.
                _RightClickTVI = FindAncestor(sender as Visual, typeof(TreeViewItem))as TreeViewItem;

                Space._LibrarySelectedItem = item;

            }
 
        }

        /// <summary>
        /// Returns null when no ancestor of that type exists.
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

        private LibraryMedia_Ex _librarySelectedItem = new LibraryMedia_Ex();
        bool libraryIsDraging = false;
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


            // Set only when the pressed node is already selected, so a drag needs a press on a
            // selected node.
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

                        // Drag starts only after a move past the threshold; a null selection ends
                        // here.
                        if (library.SelectedItem == null) return;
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
            List<LibraryMedia_Ex> files = FilesList.SelectedItems.Cast<LibraryMedia_Ex>().ToList();
            if (files.Count == 0) return;
            var dlg = new System.Windows.Forms.FolderBrowserDialog();
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                DownloadFilesWindow downloadWindow = new DownloadFilesWindow();
                downloadWindow.Owner = Window.GetWindow(this);
                downloadWindow.DataContext = new Downloader(files, dlg.SelectedPath);
                downloadWindow.ShowDialog();
            }
        }

        bool rootExpanded = false;
        /// <summary>
        /// Runs on every layout pass until the first root container exists; then it expands that
        /// root once and stays idle.
        /// </summary>
        private void library_LayoutUpdated(object sender, EventArgs e)
        {
            if (!rootExpanded)
            {
                if (library != null && library.HasItems)
                {
                    // The container may not be generated yet, so this returns null and the next
                    // layout pass tries again.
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

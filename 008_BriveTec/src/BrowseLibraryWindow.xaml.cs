/*
 * Dialog for picking a library item: a tree of library entries on one side and a file list on the
 * other, with the Workspace taken from DataContext as shared state. Each tree selection, by click
 * or right-click, is written into the Workspace's _BrowseLibrarySelectedItem and tagged with
 * TypeToBrowse, so the caller should set TypeToBrowse before showing the window. Right-click also
 * records the item and its TreeViewItem for the refresh and expand menu commands. OK or a
 * double-click on a list row closes the dialog with DialogResult true.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Microsoft.Win32;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using BririLor;

namespace BriveTec
{
    public partial class BrowseLibraryWindow : Window
    {

        /// <summary>
        /// Re-read from DataContext on every access; yields null when DataContext is not a
        /// Workspace.
        /// </summary>
        private Workspace Space { get { return DataContext as Workspace; } }

        public string TypeToBrowse;

        //=================================
        // _CTOR
        //=================================

        private LibraryMedia_Ex _RightClickTreeViewItem = null;
        /// <summary>
        /// Visual container of the right-clicked row, used only by the expand command.
        /// </summary>
        private TreeViewItem _RightClickTVI = null;

        public BrowseLibraryWindow()
        {
            InitializeComponent();
            Loaded += new RoutedEventHandler(BrowseLibraryWindow_Loaded);
        }

        /// <summary>
        /// Runs once containers exist; selecting the first root also raises SelectedItemChanged, so
        /// the Workspace gets a selection immediately.
        /// </summary>
        void BrowseLibraryWindow_Loaded(object sender, RoutedEventArgs e)
        {
            ((library.ItemContainerGenerator.ContainerFromIndex(0) ) as TreeViewItem).IsSelected = true;
            ((library.ItemContainerGenerator.ContainerFromIndex(0)) as TreeViewItem).ExpandSubtree();

        }
        //----------------
        // SelectedItemChanged
        //---------------
        void library_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Reads library.SelectedItem rather than e.NewValue.
            Space._BrowseLibrarySelectedItem = library.SelectedItem as LibraryMedia_Ex;
            Space._BrowseLibrarySelectedItem._TypeToBrowse = this.TypeToBrowse;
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
        /// Preview fires before the TreeView reacts, so setting _IsSelected here selects the
        /// right-clicked row before its context menu opens; the sender is the Border in the item
        /// template.
        /// </summary>
        private void TreeViewItem_PreviewMouseRightButtonDown(object sender, MouseEventArgs e)
        {
            LibraryMedia_Ex lmer = (sender as Border).DataContext as LibraryMedia_Ex;
            if (lmer != null)
            {
                _RightClickTreeViewItem = lmer;
                lmer._IsSelected = true;
                // The Border sits inside the TreeViewItem's visual tree, so walking up finds the
                // row's container.
                _RightClickTVI = FindAncestor((sender as Visual), typeof(TreeViewItem)) as TreeViewItem;

                Space._BrowseLibrarySelectedItem = lmer;
                Space._BrowseLibrarySelectedItem._TypeToBrowse = this.TypeToBrowse;
            }


        }

        /// <summary>
        /// Starts at the parent, so child itself is never returned; gives null if no ancestor has
        /// the type.
        /// </summary>
        public Visual FindAncestor(Visual child, Type typeAncestor)
        {
            // Start the tree at the current node
            DependencyObject item = VisualTreeHelper.GetParent(child);
            // Loop through the tree until we find the ancestor or run out of root nodes
            while (item != null && !typeAncestor.IsInstanceOfType(item))
            {
                item = VisualTreeHelper.GetParent(item);
            }
            return item as Visual;
        }

        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Accepts only rows whose DataContext is a LibraryMedia_Ex; the choice is already in the
        /// Workspace from the tree selection.
        /// </summary>
        protected void HandleDoubleClick(object sender, MouseButtonEventArgs e)
        {

            LibraryMedia_Ex lime = ((ListViewItem)sender).DataContext as LibraryMedia_Ex;
            if (lime != null)
            {
                DialogResult = true;
                this.Close();
            }
        }
        /// <summary>
        /// Without a selected file the dialog stays open.
        /// </summary>
        private void OkBtn_Click(object sender, RoutedEventArgs e)
        {
            if (FilesList.SelectedItem != null)
            {
                DialogResult = true;
                this.Close();
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BririLor;

namespace PmCommonUtilsWpf
{
    /// <summary>
    /// Media-library browser for the app screens: folders on the left, the selected folder's files
    /// on the right. Files are dragged from here onto the screens around it, which read the drag as
    /// a List&lt;LibraryMedia_Ex&gt; under DataFormats.FileDrop.
    /// </summary>
    public partial class PmLibraryControl : UserControl
    {
        private Point startPoint;
        private readonly List<LibraryMedia_Ex> dragItems = new List<LibraryMedia_Ex>();
        private bool isDragging = false;

        public PmLibraryControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Pressing a file of the selection takes the whole selection along; pressing any other file
        /// takes that file alone. A press off the files takes nothing.
        /// </summary>
        private void FilesList_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            dragItems.Clear();

            FrameworkElement source = e.OriginalSource as FrameworkElement;
            LibraryMedia_Ex pressed = source == null ? null : source.DataContext as LibraryMedia_Ex;
            if (pressed == null) return;

            startPoint = e.GetPosition(null);
            if (FilesList.SelectedItems.Contains(pressed))
                dragItems.AddRange(FilesList.SelectedItems.Cast<LibraryMedia_Ex>());
            else
                dragItems.Add(pressed);
        }

        private void FilesList_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (isDragging || dragItems.Count == 0 || e.LeftButton != MouseButtonState.Pressed) return;

            Vector diff = startPoint - e.GetPosition(null);
            if (Math.Abs(diff.X) <= SystemParameters.MinimumHorizontalDragDistance &&
                Math.Abs(diff.Y) <= SystemParameters.MinimumVerticalDragDistance) return;

            isDragging = true;
            try
            {
                DataObject data = new DataObject(DataFormats.FileDrop, new List<LibraryMedia_Ex>(dragItems));
                // Blocks until the drop ends.
                DragDrop.DoDragDrop(FilesList, data, DragDropEffects.Copy);
            }
            finally
            {
                isDragging = false;
                dragItems.Clear();
            }
        }
    }
}

/*
 * Keeps the overlay's four corner flags on the bound Campaign_Ex in step with the corner controls.
 * A combo box picks exactly one corner, a master checkbox switches between all four corners and
 * top-left only, and the per-corner uncheck handlers restore a corner when fewer than two flags
 * remain set. The combo handler skips its first change after _cornerSelectionResolved is cleared
 * and only marks it resolved.
 */
using System.Windows;
using System.Windows.Controls;

namespace BriveTec
{
    using System.Windows;
    using System.Windows.Controls;
    using PersistentLib;
    using System.Windows.Controls.Primitives;
    using BririLor;


    /// <summary>
    /// Interaction logic for OverlaySettingsControl.xaml
    /// </summary>

    public partial class OverlaySettingsControl : UserControl
    {

        /// <summary>
        /// Null when the DataContext is not a Campaign_Ex; every handler checks this before
        /// touching _MyOverlay.
        /// </summary>
        private BririLor.Campaign_Ex content
        {
            get
            {
                return this.DataContext as BririLor.Campaign_Ex;
            }
        }
        
        public OverlaySettingsControl()
        {
            InitializeComponent();
        }


        private void cornerComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (content != null)
            {
                // While _cornerSelectionResolved is not true, the selection change only sets it to
                // true, so that first change leaves the corner flags alone.
                if ((content._MyOverlay != null && content._cornerSelectionResolved == true))
                {
                    // Indices 0 to 3 map to top-left, top-right, bottom-left and bottom-right, and
                    // each sets exactly one flag. Any other index, such as -1 for no selection,
                    // changes nothing.
                    if (cornerComboBox.SelectedIndex == 0)
                    {
                        content._MyOverlay._NewTopLeft = true;
                        content._MyOverlay._NewTopRight = false;
                        content._MyOverlay._NewBottomLeft = false;
                        content._MyOverlay._NewBottomRight = false;
                    }
                    else if (cornerComboBox.SelectedIndex == 1)
                    {
                        content._MyOverlay._NewTopLeft = false;
                        content._MyOverlay._NewTopRight = true;
                        content._MyOverlay._NewBottomLeft = false;
                        content._MyOverlay._NewBottomRight = false;
                    }
                    else if (cornerComboBox.SelectedIndex == 2)
                    {
                        content._MyOverlay._NewTopLeft = false;
                        content._MyOverlay._NewTopRight = false;
                        content._MyOverlay._NewBottomLeft = true;
                        content._MyOverlay._NewBottomRight = false;
                    }
                    else if (cornerComboBox.SelectedIndex == 3)

                    {
                        content._MyOverlay._NewTopLeft = false;
                        content._MyOverlay._NewTopRight = false;
                        content._MyOverlay._NewBottomLeft = false;
                        content._MyOverlay._NewBottomRight = true;
                    }
                }
                else
                    content._cornerSelectionResolved = true;
            }
        }

        private void cornersCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (content != null)
            {
                if (content._MyOverlay != null)
                {
                    // Checking selects all four corners and resets the stored combo index to 0.
                    content._MyOverlay._NewTopLeft = true;
                    content._MyOverlay._NewTopRight = true;
                    content._MyOverlay._NewBottomLeft = true;
                    content._MyOverlay._NewBottomRight = true;
                    content._MyOverlay._SelectedCornerIndex = 0;
                }
            }
        }

        private void cornersCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (content != null)
            {
                if (content._MyOverlay != null)
                {
                    // Unchecking goes back to a single corner, top-left, which matches combo index
                    // 0 set on the next line.
                    content._MyOverlay._NewTopLeft = true;
                    content._MyOverlay._NewTopRight = false;
                    content._MyOverlay._NewBottomLeft = false;
                    content._MyOverlay._NewBottomRight = false;
                    content._MyOverlay._SelectedCornerIndex = 0;
                }
            }
        }

        private void topLeft_Unchecked(object sender, RoutedEventArgs e)
        {
            if (content != null)
            {
                if (content._MyOverlay != null)
                {
                    // countCorners reads the overlay flags, not the checkboxes. If fewer than two
                    // are set when this runs, top-left is set back to true. The other three
                    // handlers apply the same rule to their own corner.
                    if (countCorners() < 2)
                    {
                        content._MyOverlay._NewTopLeft = true;
                    }
                }
            }
        }

        private void topRight_Unchecked(object sender, RoutedEventArgs e)
        {
            if (content != null)
            {
                if (content._MyOverlay != null)
                {
                    if (countCorners() < 2)
                    {
                        content._MyOverlay._NewTopRight = true;
                    }
                }
            }
        }

        private void bottomLeft_Unchecked(object sender, RoutedEventArgs e)
        {
            if (content != null)
            {
                if (content._MyOverlay != null)
                {
                    if (countCorners() < 2)
                    {
                        content._MyOverlay._NewBottomLeft = true;
                    }
                }
            }
        }

        private void bottomRight_Unchecked(object sender, RoutedEventArgs e)
        {
            if (content != null)
            {
                if (content._MyOverlay != null)
                {
                    if (countCorners() < 2)
                    {
                        content._MyOverlay._NewBottomRight = true;
                    }
                }
            }
        }

        /// <summary>
        /// Counts the set corner flags, e.g. top-left and bottom-right set give 2. It dereferences
        /// content and _MyOverlay, so callers check both for null first.
        /// </summary>
        private int countCorners()
        {
            int count = 0;
            if (content._MyOverlay._NewTopLeft) count++;
            if (content._MyOverlay._NewTopRight) count++;
            if (content._MyOverlay._NewBottomLeft) count++;
            if (content._MyOverlay._NewBottomRight) count++;
            return count;
        }
    }

}

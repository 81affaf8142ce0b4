/*
 * Code-behind for a user control that reads a BoLog from its DataContext, takes a Workspace
 * through a bindable Space property, and lets a button flip one step's expand flag.
 */
using BririLor;
using System.Windows;
using System.Windows.Controls;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for BoLogSummaryControl.xaml
    /// </summary>
    public partial class BoLogSummaryControl : UserControl
    {

        /// <summary>
        /// Registered as a dependency property so XAML can bind a Workspace into Space; with no
        /// default value given, it starts as null.
        /// </summary>
        public static readonly DependencyProperty SpaceProperty = DependencyProperty.Register("Space", typeof(Workspace), typeof(BoLogSummaryControl));

        public BoLogSummaryControl()
        {
            InitializeComponent();
        }

        private BoLog boLog
        {
            get { return DataContext as BoLog; }
        }

        public Workspace Space
        {
            get { return (Workspace)GetValue(SpaceProperty); }
            set { SetValue(SpaceProperty, value); }
        }

        private void ExpandBtn_Click(object sender, RoutedEventArgs e)
        {
            // The step comes from the clicked button's DataContext; if that is not a BoStep
            // nothing changes, otherwise its _ShowExpandButton flag is inverted.
            var boStep = (sender as Button).DataContext as BoStep;
            if (boStep != null)
            {
                if (boStep._ShowExpandButton)
                {
                    boStep._ShowExpandButton = false;
                }
                else
                {
                    boStep._ShowExpandButton = true;
                }
            }
        }

    }
}

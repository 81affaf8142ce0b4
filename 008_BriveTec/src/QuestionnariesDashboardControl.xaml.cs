/*
 * Code-behind for the questionnaires dashboard. It only loads its XAML and exposes its DataContext
 * as a Workspace through `Space`.
 */
using BriveTec.Helpers;
using BririLor;
using System.Windows;
using System.Windows.Controls;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for QuestionnariesDashboardControl.xaml
    /// </summary>
    public partial class QuestionnariesDashboardControl : UserControl
    {
        Workspace Space
        {
            get { return this.DataContext as Workspace; }
        }

        public QuestionnariesDashboardControl()
        {
            InitializeComponent();
        }
    }
}

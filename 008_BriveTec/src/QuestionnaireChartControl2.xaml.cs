namespace BriveTec
{
    using De.TorstenMandelkow.MetroChart;
    using BririLor;
    using System.Windows;
    using System.Windows.Controls;

    public partial class QuestionnaireChartControl2 : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Charts and stacking checkboxes are declared entirely in XAML.
        /// </summary>
        public QuestionnaireChartControl2()
        {
            InitializeComponent();
        }
    }
}

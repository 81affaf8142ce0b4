/*
 * A chart user control that adds one bool dependency property, Partitioned, which defaults to
 * false and can be set or bound from XAML.
 */
namespace BriveTec
{
    using De.TorstenMandelkow.MetroChart;
    using BririLor;
    using System.Windows;
    using System.Windows.Controls;
	
	public partial class QuestionnaireChartControl : UserControl
    {
        public QuestionnaireChartControl()
        {
            InitializeComponent();
        }

		/// <summary>
		/// Bindings and styles set the dependency property directly, so this wrapper must only read
		/// and write it.
		/// </summary>
		public bool Partitioned
        {
            get { return (bool)GetValue(PartitionedProperty); }
            set { SetValue(PartitionedProperty, value); }
        }

        public static readonly DependencyProperty PartitionedProperty =
            DependencyProperty.Register("Partitioned", typeof(bool), typeof(QuestionnaireChartControl), new PropertyMetadata(false));

    }
}

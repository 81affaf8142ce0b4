namespace BriveTec
{
    using De.TorstenMandelkow.MetroChart;
    using BririLor;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;

    public partial class QuestionnaireChartControl2 : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// The view-model's Data3D, bound here so each change rebuilds the series of the column charts.
        /// </summary>
        private static readonly DependencyProperty Data3DProperty = DependencyProperty.Register("Data3D", typeof(IEnumerable<ChartDataSeries>),
            typeof(QuestionnaireChartControl2), new PropertyMetadata(null, Data3D_Changed));

        /// <summary>
        /// The answer totals (Data2D) are bound in XAML; the grouped results (Data3D) are set on the column
        /// charts from code, one series a group.
        /// </summary>
        public QuestionnaireChartControl2()
        {
            InitializeComponent();
            SetBinding(Data3DProperty, "Data3D");
        }

        /// <summary>
        /// Each group of the results (an hour, a weekday, a month, a store or a device) becomes one series
        /// of every column chart, its answers with their counts.
        /// </summary>
        private static void Data3D_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            QuestionnaireChartControl2 ctrl = (QuestionnaireChartControl2)d;
            foreach (ChartBase chart in new ChartBase[] { ctrl.ClustChart, ctrl.StackedChart, ctrl.Stacked100Chart })
            {
                chart.Series.Clear();
                foreach (ChartDataSeries group in (e.NewValue as IEnumerable<ChartDataSeries>) ?? new ChartDataSeries[0])
                    chart.Series.Add(new ChartSeries { SeriesTitle = group.Name, DisplayMember = "Answer", ValueMember = "Value", ItemsSource = group.Series });
            }
        }

        /// <summary>
        /// Unstacked shows the clustered columns; stacked shows the stacked columns, or their 100% form when
        /// "100%" is ticked too.
        /// </summary>
        private void ChartKind_Changed(object sender, RoutedEventArgs e)
        {
            bool stacked = cbStack.IsChecked == true, full = cb100.IsChecked == true;
            ClustChart.Visibility = stacked ? Visibility.Collapsed : Visibility.Visible;
            StackedChart.Visibility = stacked && !full ? Visibility.Visible : Visibility.Collapsed;
            Stacked100Chart.Visibility = stacked && full ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}

// Stand-in for the chart controls of De.TorstenMandelkow.MetroChart, which is not to be had here: a chart
// shows its title and, under each series' title, the series' items as plain label/value rows.
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace De.TorstenMandelkow.MetroChart
{
    /// <summary>
    /// A chart: its title, then its series one under the other, in the order of Series.
    /// </summary>
    public class ChartBase : StackPanel
    {
        public static readonly DependencyProperty ChartTitleProperty = DependencyProperty.Register("ChartTitle", typeof(string), typeof(ChartBase),
            new PropertyMetadata(null, (d, e) => ((ChartBase)d).title.Text = (string)e.NewValue));

        private readonly TextBlock title = new TextBlock { FontWeight = FontWeights.Bold };

        public ChartBase()
        {
            Children.Add(title);
            Series = new ObservableCollection<ChartSeries>();
            Series.CollectionChanged += Series_CollectionChanged;
        }

        public string ChartTitle
        {
            get { return (string)GetValue(ChartTitleProperty); }
            set { SetValue(ChartTitleProperty, value); }
        }

        public ObservableCollection<ChartSeries> Series { get; private set; }

        private void Series_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Children.RemoveRange(1, Children.Count - 1);
            foreach (ChartSeries series in Series)
            {
                TextBlock seriesTitle = new TextBlock { Margin = new Thickness(0, 4, 0, 0) };
                seriesTitle.SetBinding(TextBlock.TextProperty, new Binding("SeriesTitle") { Source = series });
                Children.Add(seriesTitle);
                Children.Add(series);
            }
        }
    }

    /// <summary>
    /// One series of a chart: each item of ItemsSource is a row of its DisplayMember and ValueMember values.
    /// </summary>
    public class ChartSeries : ItemsControl
    {
        public static readonly DependencyProperty SeriesTitleProperty = DependencyProperty.Register("SeriesTitle", typeof(string), typeof(ChartSeries));
        public static readonly DependencyProperty DisplayMemberProperty = DependencyProperty.Register("DisplayMember", typeof(string), typeof(ChartSeries),
            new PropertyMetadata(null, Members_Changed));
        public static readonly DependencyProperty ValueMemberProperty = DependencyProperty.Register("ValueMember", typeof(string), typeof(ChartSeries),
            new PropertyMetadata(null, Members_Changed));

        public string SeriesTitle
        {
            get { return (string)GetValue(SeriesTitleProperty); }
            set { SetValue(SeriesTitleProperty, value); }
        }

        public string DisplayMember
        {
            get { return (string)GetValue(DisplayMemberProperty); }
            set { SetValue(DisplayMemberProperty, value); }
        }

        public string ValueMember
        {
            get { return (string)GetValue(ValueMemberProperty); }
            set { SetValue(ValueMemberProperty, value); }
        }

        private static void Members_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ChartSeries series = (ChartSeries)d;
            FrameworkElementFactory row = new FrameworkElementFactory(typeof(StackPanel));
            row.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            foreach (string member in new[] { series.DisplayMember, series.ValueMember })
            {
                FrameworkElementFactory cell = new FrameworkElementFactory(typeof(TextBlock));
                cell.SetBinding(TextBlock.TextProperty, new Binding(member));
                cell.SetValue(FrameworkElement.MinWidthProperty, 60.0);
                cell.SetValue(FrameworkElement.MarginProperty, new Thickness(8, 0, 0, 0));
                row.AppendChild(cell);
            }
            series.ItemTemplate = new DataTemplate { VisualTree = row };
        }
    }

    /// <summary>
    /// These chart classes add nothing in this stub, so clustered column, pie, doughnut, stacked
    /// column and 100% stacked column charts all show the same title and text rows. The library
    /// draws each one as its own kind of chart.
    /// </summary>
    public class ClusteredColumnChart : ChartBase
    {
    }

    public class PieChart : ChartBase
    {
    }

    public class DoughnutChart : ChartBase
    {
    }

    public class StackedColumnChart : ChartBase
    {
    }

    public class StackedColumn100Chart : ChartBase
    {
    }
}

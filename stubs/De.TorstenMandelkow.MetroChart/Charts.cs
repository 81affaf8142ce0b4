// Stand-in for the chart controls of De.TorstenMandelkow.MetroChart, as the plain WPF Control they extend;
// the screens name them and set nothing on them.
using System.Windows.Controls;

namespace De.TorstenMandelkow.MetroChart
{
    public class ClusteredColumnChart : Control
    {
    }

    public class PieChart : Control
    {
    }

    public class DoughnutChart : Control
    {
    }

    public class StackedColumnChart : Control
    {
    }

    public class StackedColumn100Chart : Control
    {
    }
}

// Stand-in for System.Windows.Controls.DataVisualization.Charting.DateTimeIntervalType of the WPF Toolkit.
namespace System.Windows.Controls.DataVisualization.Charting
{
    /// <summary>
    /// The step of a date axis.
    /// </summary>
    public enum DateTimeIntervalType
    {
        Hours,
        Days,
        Months
    }
}

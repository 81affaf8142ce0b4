/*
 * Holds six boolean options as WPF dependency properties, so UI controls can bind to them and get
 * change notification. Each CLR property is only a wrapper over GetValue and SetValue on its
 * static registered key, and the class has no logic of its own.
 */
using System.Windows;
using System.Windows.Controls.DataVisualization.Charting;

namespace BriveTec.ViewModels
{
    class CCountExportOptions : DependencyObject
    {
        /// <summary>
        /// The registered name must match the wrapper property's name, because XAML and bindings
        /// find the property by this string.
        /// </summary>
        public static readonly DependencyProperty PivotProperty = DependencyProperty.Register("Pivot", typeof(bool), typeof(CCountExportOptions));
        public bool Pivot { get { return (bool)GetValue(PivotProperty); } set { SetValue(PivotProperty, value); } }

        public static readonly DependencyProperty GroupByMonthProperty = DependencyProperty.Register("GroupByMonth", typeof(bool), typeof(CCountExportOptions));
        public bool GroupByMonth { get { return (bool)GetValue(GroupByMonthProperty); } set { SetValue(GroupByMonthProperty, value); } }

        public static readonly DependencyProperty FilterProperty = DependencyProperty.Register("Filter", typeof(bool), typeof(CCountExportOptions));
        public bool Filter { get { return (bool)GetValue(FilterProperty); } set { SetValue(FilterProperty, value); } }

        /// <summary>
        /// FltIn is the only option registered with a default value. A new instance starts with
        /// FltIn true, while the other five start false, the default for bool.
        /// </summary>
        public static readonly DependencyProperty FltInProperty = DependencyProperty.Register("FltIn", typeof(bool), typeof(CCountExportOptions), new PropertyMetadata(true));
        public bool FltIn { get { return (bool)GetValue(FltInProperty); } set { SetValue(FltInProperty, value); } }

        public static readonly DependencyProperty FltOutProperty = DependencyProperty.Register("FltOut", typeof(bool), typeof(CCountExportOptions));
        public bool FltOut { get { return (bool)GetValue(FltOutProperty); } set { SetValue(FltOutProperty, value); } }

        public static readonly DependencyProperty OpenInExcelProperty = DependencyProperty.Register("OpenInExcel", typeof(bool), typeof(CCountExportOptions));
        public bool OpenInExcel { get { return (bool)GetValue(OpenInExcelProperty); } set { SetValue(OpenInExcelProperty, value); } }


    }
}

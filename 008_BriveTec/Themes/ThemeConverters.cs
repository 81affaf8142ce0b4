using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace BriveTec
{
    /// <summary>
    /// A wizard button is unlocked when its step is allowed (the first value is true) and nothing is
    /// being saved (every following value is false).
    /// </summary>
    public class CombLockConverter : IMultiValueConverter
    {
        public static bool Unlocked(object[] values)
        {
            return values.Length > 0 && values[0] is bool && (bool)values[0]
                && values.Skip(1).All(v => !(v is bool) || !(bool)v);
        }

        public virtual object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return Unlocked(values);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// The opacity of such a button: full when unlocked, dimmed otherwise.
    /// </summary>
    public class CombUnlockConverter : CombLockConverter
    {
        public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return Unlocked(values) ? 1.0 : 0.4;
        }
    }
}

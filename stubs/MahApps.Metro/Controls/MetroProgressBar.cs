// Stand-in for MahApps.Metro.Controls.MetroProgressBar: the plain WPF ProgressBar it extends.
using System.Windows.Controls;

namespace MahApps.Metro.Controls
{
    public class MetroProgressBar : ProgressBar
    {
    }
}

// Stand-in for MahApps.Metro.Controls.MetroTabControl: the plain WPF TabControl it extends.
using System.Windows.Controls;

namespace MahApps.Metro.Controls
{
    public class MetroTabControl : TabControl
    {
    }
}

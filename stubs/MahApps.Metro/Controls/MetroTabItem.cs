// Stand-in for MahApps.Metro.Controls.MetroTabItem: the plain WPF TabItem it extends.
using System.Windows.Controls;

namespace MahApps.Metro.Controls
{
    public class MetroTabItem : TabItem
    {
    }
}

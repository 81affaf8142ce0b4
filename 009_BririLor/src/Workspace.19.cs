using System.ComponentModel;

namespace BririLor
{
    public partial class Workspace : INotifyPropertyChanged
    {
    }
}

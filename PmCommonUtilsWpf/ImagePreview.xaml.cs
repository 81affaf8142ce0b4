using System.Windows;

namespace PmCommonUtilsWpf
{
    /// <summary>
    /// Shows the image of the app data item set as DataContext.
    /// </summary>
    public partial class ImagePreview : Window
    {
        public ImagePreview()
        {
            InitializeComponent();
        }
    }
}

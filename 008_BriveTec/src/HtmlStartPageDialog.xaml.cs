/*
 * Small dialog that asks for one line of text: either an HTML start page or a new folder name,
 * depending on type. The caller sets type before showing the dialog, and the entered text stays in
 * htmlStartPageTxt. DialogResult becomes true only when non-blank text is confirmed with the
 * button or the Return key.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace BriveTec
{
    public partial class HtmlStartPageDialog : Window
    {
        public HtmlStartPageDialog()
        {
            InitializeComponent();

            Loaded += HtmlStartPageDialog_Loaded;
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            PmCommonUtilsWpf.IconHelper.RemoveIcon(this);
        }

        private void HtmlStartPageDialog_Loaded(object sender, RoutedEventArgs e)
        {
            // type is read only here and in OkBtn. Any value other than "html" gets the folder
            // wording and the shorter window.
            if (type == "html")
            {
                description.Text = "Type the start page of this html item, the page it opens first.";
                htmlexampleTxt.Text = "For example: index.html or index.html#offers";
                htmlexampleTxt.Visibility = System.Windows.Visibility.Visible;
                // Taller to make room for the example line, which the folder variant collapses.
                Height = 170;
            }
            else
            {
                description.Text = "Type a name for the new folder.";
                htmlexampleTxt.Visibility = System.Windows.Visibility.Collapsed;
                Height = 150;
            }
        }
        
        public string type { get; set; }

        private void saveHtmlPageBtn_Click(object sender, RoutedEventArgs e)
        {
            OkBtn();
        }

        private void cancelHtmlPageBtn_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void htmlStartPageTxt_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                OkBtn();
            }
        }

        /// <summary>
        /// Text that is empty or only whitespace keeps the dialog open. A warning appears only for
        /// "html" or "newfolder"; other type values get no message.
        /// </summary>
        private void OkBtn()
        {
            if (htmlStartPageTxt.Text != null && htmlStartPageTxt.Text.Trim() != "")
            {
                DialogResult = true;
                Close();
            }
            else
            {
                if (type == "html")
                {
                    MessageBox.Show("You must type a start page.", "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else if (type == "newfolder")
                {
                    MessageBox.Show("You must type a name for the new folder.", "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }
    }
}

/*
 * Shows a bundled help page in an embedded browser and can also save a sample file for the user.
 * When the window loads, the help HTML chosen by HelpFileToOpen is taken from the project
 * resources, written to a subfolder of the workspace's work folder named after that file, and the
 * browser is pointed at it. HelpFileToOpen, SampleFileName and a Workspace DataContext must be set
 * before the window loads, because the Loaded handler reads them. The download button copies the
 * resource matching SampleFileName into a folder the user picks, and asks before it overwrites.
 */
using System;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows;
using BriveTec.Properties;
using BririLor;

namespace BriveTec
{
    public partial class HelpWindow
    {
        /// <summary>
        /// Null when the DataContext is not a Workspace, in which case the Loaded handler fails at
        /// its first use of _WorkFolder.
        /// </summary>
        private Workspace Space { get { return DataContext as Workspace; } }

        public string HelpFileToOpen { get; set; }
        /// <summary>
        /// For example "ImportDevicesHelp.html" yields "ImportDevicesHelp", which names both the
        /// subfolder and the page written on load and also selects the resource.
        /// </summary>
        public string HelpFileToOpenWithoutExtension { get { return Path.GetFileNameWithoutExtension(HelpFileToOpen); } }

        public string SampleFileName { get; set; }
        /// <summary>
        /// Used as the resource key for the sample bytes, while the full name with its extension
        /// becomes the saved file's name.
        /// </summary>
        public string SampleFileNameWithoutExtension { get { return Path.GetFileNameWithoutExtension(SampleFileName); } }

        public HelpWindow()
        {
            InitializeComponent();

            Loaded += ImportDevicesHelpWindow_Loaded;
        }

        private void ImportDevicesHelpWindow_Loaded(object sender, RoutedEventArgs e)
        {           
            WebView.Focus();

            // The download area appears only when a sample file was assigned.
            if (SampleFileName != null)
                DownloadStackPanel.Visibility = Visibility.Visible;
            else
                DownloadStackPanel.Visibility = Visibility.Collapsed;

            if (!Directory.Exists(Path.Combine(Space._WorkFolder, HelpFileToOpenWithoutExtension)))
            {
                Directory.CreateDirectory(Path.Combine(Space._WorkFolder, HelpFileToOpenWithoutExtension));
            }

            var FileName = Path.Combine(Space._WorkFolder, HelpFileToOpenWithoutExtension, HelpFileToOpenWithoutExtension + ".html");

            if (File.Exists(FileName))
            {
                File.Delete(FileName);
            }
            // Deleting and then recreating means each load starts from an empty file before the
            // resource text is written.
            File.Create(FileName).Close();

            string fileContents = "";

            // Any name outside these five leaves fileContents empty, so an empty page is written
            // and shown.
            if (HelpFileToOpenWithoutExtension == "ImportDevicesHelp")
            {
                fileContents = Properties.Resources.ImportDevicesHelp;
            }
            else if (HelpFileToOpenWithoutExtension == "ImportStorePlanHelp")
            {
                fileContents = Properties.Resources.ImportStorePlanHelp;
            }
            else if (HelpFileToOpenWithoutExtension == "ImportBdDetailsHelp")
            {
                fileContents = Properties.Resources.ImportBdDetailsHelp;
            }
            else if (HelpFileToOpenWithoutExtension == "ImportGroupItemsHelp")
            {
                fileContents = Properties.Resources.ImportGroupItemsHelp;
            }
            else if (HelpFileToOpenWithoutExtension == "ImportEmployeesHelp")
            {
                fileContents = Properties.Resources.ImportEmployeesHelp;
            }

            File.WriteAllText(FileName, fileContents);

            // Built by plain concatenation, so it points at the file written above only when
            // _WorkFolder ends with a path separator.
            string pageToNavigate = "file:///" + Space._WorkFolder + HelpFileToOpenWithoutExtension + "/" + HelpFileToOpenWithoutExtension + ".html";

            WebView.Navigate(pageToNavigate);
        }

        private void DownloadExcelSampleBtn_Click(object sender, RoutedEventArgs e)
        {
            var dlg = new System.Windows.Forms.FolderBrowserDialog();

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (dlg.SelectedPath != null && dlg.SelectedPath != "")
                {
                    // GetFiles returns full paths prefixed with SelectedPath, so the check below
                    // compares against that same combined form. The match is exact and
                    // case-sensitive.
                    string[] files = Directory.GetFiles(dlg.SelectedPath);

                    if (files.Contains(Path.Combine(dlg.SelectedPath, SampleFileName)))
                    {
                        MessageBoxResult messageBoxResult;

                        messageBoxResult = MessageBox.Show("Destination already contains a file with name " + SampleFileName + ".\n\nReplace file?", "Download files", System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Warning);

                        // Answering No leaves the existing file untouched and writes nothing.
                        if (messageBoxResult == System.Windows.MessageBoxResult.Yes)
                        {
                            var saveTarget = Path.Combine(dlg.SelectedPath, SampleFileName);

                            var containingAssembly = (GetType()).Assembly;
                            var resxManager = new ResourceManager("ProductMe.Properties.Resources", containingAssembly);

                            var myFile = resxManager.GetObject(SampleFileNameWithoutExtension); // specify the filename without the extension for the RESX item to get a byte array

                            using (var stream = File.Create(saveTarget))
                            {
                                // GetObject returns the resource as an object. Its bytes are
                                // written whole into the file that File.Create has just created or
                                // truncated.
                                var fileBytes = myFile as byte[];
                                stream.Write(fileBytes, 0, fileBytes.Length);
                            }               
                        }
                    }
                    else
                    {
                        // No file of that name exists in the chosen folder, so the sample is
                        // written without asking.
                        var saveTarget = Path.Combine(dlg.SelectedPath, SampleFileName);

                        var containingAssembly = (GetType()).Assembly;
                        var resxManager = new ResourceManager("ProductMe.Properties.Resources", containingAssembly);

                        var myFile = resxManager.GetObject(SampleFileNameWithoutExtension);   // specify the filename without the extension for the RESX item to get a byte array

                        using (var stream = File.Create(saveTarget))
                        {
                            var fileBytes = myFile as byte[];
                            stream.Write(fileBytes, 0, fileBytes.Length);
                        }
                    }
                }
            }
        }
    }
}

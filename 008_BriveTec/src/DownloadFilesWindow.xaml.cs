/*
 * Runs the Downloader held in the DataContext on a pool thread once the window loads, then shows
 * any failed files in a message box and closes. The window closes whether the download succeeds,
 * partly fails or throws.
 */
using BririLor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace BriveTec
{
    /// <summary>
    /// Interaction logic for DownloadFilesWindow.xaml
    /// </summary>
    public partial class DownloadFilesWindow : Window
    {
        /// <summary>
        /// Null when the DataContext is not a Downloader, so it must be set before Loaded fires.
        /// </summary>
        Downloader downloader { get { return this.DataContext as Downloader; } }
        public DownloadFilesWindow()
        {
            InitializeComponent();
            this.Loaded += DownloadFilesWindow_Loaded;
        }

        private void DownloadFilesWindow_Loaded(object sender, RoutedEventArgs e)
        {
            StartDownload();
        }

        public void StartDownload()
        {
            StartDownloadAsync(downloader);
        }

        public async void StartDownloadAsync(Downloader downloader)
        {
            Task<List<LibraryMedia_Ex>> t = Task<List<LibraryMedia_Ex>>.Factory.StartNew(() => { return downloader.Download(); });
            try { 
                // Code after the await resumes on the UI thread, so MessageBox and Close run
                // there.
                List<LibraryMedia_Ex> failed = await t;
                if (failed != null && failed.Count > 0)
                {
                    string msg = "";
                    foreach (LibraryMedia_Ex file in failed)
                    {
                        // Keeps the text after the last slash, so "a/b/c.txt" is listed as
                        // "c.txt".
                        msg += file._Name.Split('/').Last() + "\n";
                    }
                    MessageBox.Show("Downloading below files failed.\n\n" + msg, "Download files", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                this.Close();
            }
            catch (Exception ex)
            {
                // Exceptions thrown inside Download reach this handler through the await.
                MessageBox.Show("Downloading files failed.\n\n" + ex.Message, "Download files", MessageBoxButton.OK, MessageBoxImage.Error);
                this.Close();
            }
            finally { }

        }
    }
}

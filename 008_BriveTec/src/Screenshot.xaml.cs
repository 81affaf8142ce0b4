/*
 * Shows a device's latest screenshot from Azure blob storage in a window. When the window loads,
 * the caller-supplied CompanyID and the Position_Ex in DataContext pick a blob in the company's
 * container. A background task builds an image URI through a shared access policy and reads the
 * blob's timestamp and cntname metadata. Meanwhile the UI thread hides the panels, starts a
 * progress ring and awaits the task, then fills in the image and text, or shows a no-screenshot
 * message when the task yields null.
 */
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;
using BririLor;
using BririLor.Helpers;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media.Imaging;

namespace BriveTec
{
    public partial class Screenshot : Window
    {
        /// <summary>
        /// Must be set before the window loads, because the Loaded handler reads it.
        /// </summary>
        public string CompanyID;

        private Position_Ex Position
        {
            get { return DataContext as Position_Ex; }
        }

        public Screenshot() {
            this.InitializeComponent();
            Loaded += Screenshot_Loaded;
        }

        /// <summary>
        /// A null CompanyID or DataContext throws inside the background task, is caught there and
        /// ends as the no-screenshot message.
        /// </summary>
        private void Screenshot_Loaded(object sender, RoutedEventArgs e) {
            LoadImageAsync(Position, CompanyID);
        }

        private class MyRes
        {
            public Uri Uri { get; set; }
            public string Timestamp { get; set; }
            public string CntName { get; set; }
        }

        public async void LoadImageAsync(Position_Ex position, string CompanyID) {
            Task<MyRes> t = Task<MyRes>.Factory.StartNew(() =>
            {
                try
                {
                    // The container name is the ID lowercased with dashes removed, so "AB-12"
                    // gives "ab12"; the same string also serves as the policy name.
                    string CompanyName = CompanyID.ToLower().Replace("-", "");

                    CloudStorageAccount storageAccount = CloudStorageAccount.Parse(MyGlobal.StorageKey);
                    CloudBlobClient cloudBlobClient = storageAccount.CreateCloudBlobClient();
                    CloudBlobContainer container = cloudBlobClient.GetContainerReference(CompanyName);
                    CloudBlockBlob blockBlob = container.GetBlockBlobReference("Screenshots/" + position._BranchID + "/" + position._DeviceID + "/screenshot.jpeg");

                    string policyName = CompanyName;

                    AzureStorageHelper helper = new AzureStorageHelper();

                    helper.CreateSharedAccessPolicy(cloudBlobClient, container, policyName);

                    string sasBlobToken = helper.GetBlobSasUriWithPolicy(container, policyName, "Screenshots/" + position._BranchID + "/" + position._DeviceID + "/screenshot.jpeg");

                    MyRes res = new MyRes();
                    res.Uri = new Uri(sasBlobToken);

                    blockBlob.FetchAttributes();
                    // A missing timestamp key throws here, so the lookup returns null instead of a
                    // partial result.
                    res.Timestamp = blockBlob.Metadata["timestamp"];

                    string cntName = "";
                    if (blockBlob.Metadata.ContainsKey("cntname")) {
                        cntName = blockBlob.Metadata["cntname"];
                    }
                    res.CntName = cntName;

                    return res;
                }
                catch {
                    return null;
                }
            });

            DetailsGrid.Visibility = Visibility.Collapsed;
            MyImage.Visibility = Visibility.Collapsed;
            Prog.IsActive = true;

            try
            {
                MyRes result = await t;

                if (result != null && result.Uri != null)
                {
                    MyImage.Source = new BitmapImage(result.Uri);

                    detailsTxt.Text = position._StatusBranchName + " - " + position._StatusDeviceName;
                    // The timestamp metadata is parsed as a long count of milliseconds since the
                    // Unix epoch.
                    timestampTxt.Text = TimeHelper.FromMillisecondsSinceUnixEpoch(long.Parse(result.Timestamp)).ToString();
                    if (!string.IsNullOrEmpty(result.CntName))
                    {
                        cntNameTxt.Text = "Content - " + result.CntName;
                        cntNameTxt.Visibility = Visibility.Visible;
                    }
                }
                else
                {
                    detailsTxt.Text = "No screenshot for selected device";
                }
            }
            finally
            {
                // Runs even if the timestamp parse throws, so the progress ring is cleared and
                // both panels reappear.
                DetailsGrid.Visibility = Visibility.Visible;
                MyImage.Visibility = Visibility.Visible;
                Prog.IsActive = false;
            }
        }
    }
}

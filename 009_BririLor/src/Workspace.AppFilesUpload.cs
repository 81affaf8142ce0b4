/*
 * Uploads an app's files to Azure blob storage and returns the storage paths they were placed
 * under. Each file in filePaths keeps its path relative to folderPath and is stored under
 * name/global/templateName. The biPath image goes to name/bi.png in the same container. Each local
 * file is hashed before upload and the hash is passed with it. The result holds two paths prefixed
 * with the container name, or null if any step throws, even when some blobs were already uploaded.
 */
using BririLor.MyServices;
using System;
using System.Collections.Generic;
using System.Configuration;
using BririLor.Helpers;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;
using System.Web;

namespace BririLor
{
    partial class Workspace
    {
        public List<String> uploadAppFiles(string folderPath, List<string> filePaths, string name, string templateName, string biPath)
        {
            List<string> paths = new List<string>();
            try
            {
                string containerNameApps = ConfigurationManager.AppSettings["ContainerNameApps"];
                Helpers.AzureStorageHelper helper = new Helpers.AzureStorageHelper();
                var storageAccount = CloudStorageAccount.Parse(ConfigurationManager.AppSettings["StorageConnectionStringPmApps"]);
                CloudBlobClient blobClient = storageAccount.CreateCloudBlobClient();
                var containerApps = blobClient.GetContainerReference(containerNameApps);
                string basePath = containerNameApps + "/" + name + "/global/" + templateName;

                foreach (string item in filePaths)
                {
                    string hash = GetHash(item);
                    // Relative part: with folderPath C:\a and item C:\a\img\x.png this gives
                    // img\x.png, so the blob is named name/global/templateName/img\x.png.
                    string folder = item.Replace(folderPath, "").TrimStart('\\');
                    string BlobName = name + "/global/" + templateName + "/" + folder;
                    helper.UploadBlobWithoutSaS(containerApps, BlobName, item, null, "PmApp", hash, this);
                }
                paths.Add(basePath);

                string biBasePath = containerNameApps + "/" + name + "/bi.png";

                string biBlobName = name + "/bi.png";
                string biHash = PmHelper.GetHash(biPath);
                helper.UploadBlobWithoutSaS(containerApps, biBlobName, biPath, null, "PmApp", biHash, this);
                paths.Add(biBasePath);

                return paths;

            }
            catch
            {
                return null;
            }
        }
    }
}

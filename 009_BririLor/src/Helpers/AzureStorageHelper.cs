using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.WindowsAzure.Storage.Blob;

namespace BririLor.Helpers
{
    /// <summary>
    /// Blob storage work of the library, the apps, the questionnaire style, the default content and the
    /// store-server packages. The container's shared access policy is named after the container
    /// (CreateSharedAccessPolicy); the calls that take a container name work through a SAS of that policy,
    /// the "WithoutSaS" upload through the account key of the container reference.
    /// </summary>
    public class AzureStorageHelper
    {
        /// <summary>
        /// Size of the blocks a file is uploaded in; progress is reported and a cancel is seen after each block.
        /// </summary>
        private const int BlockSize = 4 * 1024 * 1024;

        /// <summary>
        /// How long a policy stays valid after it is (re)created; it is refreshed before every blob job.
        /// </summary>
        private static readonly TimeSpan PolicyLifetime = TimeSpan.FromDays(1);

        /// <summary>
        /// Creates or refreshes the container's stored access policy of the given name, with read, write,
        /// list and delete rights. The container is created when missing; its public access stays as it is.
        /// </summary>
        public void CreateSharedAccessPolicy(CloudBlobClient blobClient, CloudBlobContainer container, string policyName)
        {
            container.CreateIfNotExists();
            BlobContainerPermissions permissions = container.GetPermissions();
            permissions.SharedAccessPolicies[policyName] = new SharedAccessBlobPolicy
            {
                SharedAccessExpiryTime = DateTimeOffset.UtcNow.Add(PolicyLifetime),
                Permissions = SharedAccessBlobPermissions.Read | SharedAccessBlobPermissions.Write |
                              SharedAccessBlobPermissions.List | SharedAccessBlobPermissions.Delete |
                              SharedAccessBlobPermissions.Create | SharedAccessBlobPermissions.Add
            };
            container.SetPermissions(permissions);
        }

        /// <summary>
        /// The blob's address with a SAS token of the stored policy.
        /// </summary>
        public string GetBlobSasUriWithPolicy(CloudBlobContainer container, string policyName, string blobName)
        {
            CloudBlockBlob blob = container.GetBlockBlobReference(blobName);
            return blob.Uri + blob.GetSharedAccessSignature(null, policyName);
        }

        /// <summary>
        /// Same address as GetBlobSasUriWithPolicy, for the callers that name the policy by the container name.
        /// </summary>
        public string GetBlobSasUriWithPolicyOld(CloudBlobContainer container, string containerName, string blobName)
        {
            return GetBlobSasUriWithPolicy(container, containerName, blobName);
        }

        /// <summary>
        /// The blob's content, or null when there is no such blob.
        /// </summary>
        public byte[] GetBlob(CloudBlobContainer container, string containerName, string blobName)
        {
            CloudBlockBlob blob = SasBlob(container, containerName, blobName);
            if (!blob.Exists())
                return null;
            using (MemoryStream ms = new MemoryStream())
            {
                blob.DownloadToStream(ms);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Copies a blob, with its metadata, to another name in the same container and waits for the copy.
        /// </summary>
        public bool CopyBlob(CloudBlobContainer container, string sourceBlobName, string targetBlobName, LibraryMedia_Ex file)
        {
            CloudBlockBlob source = container.GetBlockBlobReference(sourceBlobName);
            if (!source.Exists())
                return false;
            CloudBlockBlob target = container.GetBlockBlobReference(targetBlobName);
            target.StartCopy(source);
            target.FetchAttributes();
            while (target.CopyState != null && target.CopyState.Status == CopyStatus.Pending)
            {
                System.Threading.Thread.Sleep(200);
                target.FetchAttributes();
            }
            return target.CopyState == null || target.CopyState.Status == CopyStatus.Success;
        }

        /// <summary>
        /// Deletes a library file's blob; true when it is gone.
        /// </summary>
        public bool DeleteBlob(CloudBlobContainer container, string containerName, string blobName, LibraryMedia_Ex item)
        {
            return DeleteBlobSimple(container, containerName, blobName);
        }

        /// <summary>
        /// Deletes a blob; true when it is gone (also when there was none).
        /// </summary>
        public bool DeleteBlobSimple(CloudBlobContainer container, string containerName, string blobName)
        {
            CloudBlockBlob blob = SasBlob(container, containerName, blobName);
            blob.DeleteIfExists();
            return true;
        }

        /// <summary>
        /// Uploads a default-content file (logo, font, svg); type names what it is, for the progress item.
        /// </summary>
        public bool UploadBlob(CloudBlobContainer container, string containerName, string blobName, string filePath, LibraryMedia_Ex progress, string type)
        {
            CloudBlockBlob blob = SasBlob(container, containerName, blobName);
            return Upload(blob, filePath, new Dictionary<string, string>(), progress, null);
        }

        /// <summary>
        /// Uploads an app or store-server package file with the container's own credentials. The file's hash,
        /// when given, is kept as HASH metadata. For a "Jar" the progress goes to the Workspace's
        /// _JarUploadProg and _JarUploadProgPerc.
        /// </summary>
        public bool UploadBlobWithoutSaS(CloudBlobContainer container, string blobName, string filePath, LibraryMedia_Ex progress, string type, string hash, Workspace space)
        {
            CloudBlockBlob blob = container.GetBlockBlobReference(blobName);
            Dictionary<string, string> metadata = new Dictionary<string, string>();
            if (hash != null)
                metadata["HASH"] = hash;
            return Upload(blob, filePath, metadata, progress, type == "Jar" ? space : null);
        }

        /// <summary>
        /// Uploads a library file to its storage path with its hash. A new file starts unused (USED 0); a
        /// replacement (replace true) must find the blob and keeps its USED count. An html file gets its
        /// start page (HTMLPAGE).
        /// </summary>
        public bool UploadFile(CloudBlobContainer container, string containerName, string blobName, string localPath, LibraryMedia_Ex file, bool replace)
        {
            CloudBlockBlob blob = SasBlob(container, containerName, blobName);
            Dictionary<string, string> metadata = LibraryMetadata(blob, file, replace);
            if (metadata == null)
                return false;
            return Upload(blob, localPath, metadata, file, null);
        }

        /// <summary>
        /// Uploads a file of an overlay folder like UploadFile, marking it with the folder's overlay root.
        /// </summary>
        public bool UploadOverlayFile(CloudBlobContainer container, string containerName, string blobName, string localPath, LibraryMedia_Ex file, bool replace, string overlayRootFolderPath)
        {
            CloudBlockBlob blob = SasBlob(container, containerName, blobName);
            Dictionary<string, string> metadata = LibraryMetadata(blob, file, replace);
            if (metadata == null)
                return false;
            metadata[OverlayMetaData.IsOverlayFolder.ToString()] = false.ToString();
            metadata[OverlayMetaData.OverlayRootFolderPath.ToString()] = overlayRootFolderPath;
            return Upload(blob, localPath, metadata, file, null);
        }

        /// <summary>
        /// Uploads a questionnaire-style file (logo, font, icon) with its hash.
        /// </summary>
        public bool UploadQuestStyleBlob(CloudBlobContainer container, string containerName, string blobName, string localPath, string hash)
        {
            CloudBlockBlob blob = SasBlob(container, containerName, blobName);
            Dictionary<string, string> metadata = new Dictionary<string, string>();
            if (hash != null)
                metadata["HASH"] = hash;
            return Upload(blob, localPath, metadata, null, null);
        }

        private CloudBlockBlob SasBlob(CloudBlobContainer container, string policyName, string blobName)
        {
            return new CloudBlockBlob(new Uri(GetBlobSasUriWithPolicy(container, policyName, blobName)));
        }

        private Dictionary<string, string> LibraryMetadata(CloudBlockBlob blob, LibraryMedia_Ex file, bool replace)
        {
            Dictionary<string, string> metadata = new Dictionary<string, string>();
            string used = "0";
            if (replace)
            {
                if (!blob.Exists())
                    return null;
                blob.FetchAttributes();
                string old;
                if (blob.Metadata.TryGetValue("USED", out old) || blob.Metadata.TryGetValue("used", out old))
                    used = old;
            }
            metadata["USED"] = used;
            if (file != null && file._Hash != null)
                metadata["HASH"] = file._Hash;
            // An html file is its own start page until one is set (UpdateHtmlStartPage writes this key).
            if (file != null && file._IsHtml)
                metadata[OverlayMetaData.HTMLPAGE.ToString()] = blob.Name.Split('/').Last();
            return metadata;
        }

        /// <summary>
        /// Puts the file up block by block and commits it with the metadata. A library file whose upload is
        /// cancelled (_CancelingUpload) stops after the current block and is not committed.
        /// </summary>
        private bool Upload(CloudBlockBlob blob, string filePath, Dictionary<string, string> metadata, LibraryMedia_Ex file, Workspace space)
        {
            List<string> blockIds = new List<string>();
            using (FileStream fs = File.OpenRead(filePath))
            {
                long length = fs.Length;
                long sent = 0;
                byte[] buffer = new byte[BlockSize];
                int read;
                while ((read = fs.Read(buffer, 0, buffer.Length)) > 0)
                {
                    if (file != null && file._CancelingUpload)
                        return false;
                    string blockId = Convert.ToBase64String(Encoding.UTF8.GetBytes(blockIds.Count.ToString("d6")));
                    using (MemoryStream block = new MemoryStream(buffer, 0, read))
                        blob.PutBlock(blockId, block, null);
                    blockIds.Add(blockId);
                    sent += read;
                    ReportProgress(file, space, length == 0 ? 100 : (int)(sent * 100 / length));
                }
            }
            foreach (KeyValuePair<string, string> m in metadata)
                blob.Metadata[m.Key] = m.Value;
            blob.PutBlockList(blockIds);
            ReportProgress(file, space, 100);
            return true;
        }

        private void ReportProgress(LibraryMedia_Ex file, Workspace space, int percent)
        {
            if (file != null)
            {
                file._UploadProg = percent;
                file._UploadProgPerc = percent + "%";
            }
            if (space != null)
            {
                space._JarUploadProg = percent;
                space._JarUploadProgPerc = percent + "%";
            }
        }
    }
}

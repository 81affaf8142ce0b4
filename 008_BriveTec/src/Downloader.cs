using BririLor;
using Microsoft.WindowsAzure.Storage.Blob;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace BriveTec
{
    /// <summary>
    /// Downloads library files from their blobs into a local folder (the DataContext of DownloadFilesWindow).
    /// </summary>
    public class Downloader
    {
        public List<LibraryMedia_Ex> Files { get; set; }
        public string Folder { get; set; }

        public Downloader(List<LibraryMedia_Ex> files, string folder)
        {
            Files = files;
            Folder = folder;
        }

        /// <summary>
        /// Each file is written under its own name into Folder; returns the files whose download failed.
        /// </summary>
        public List<LibraryMedia_Ex> Download()
        {
            var failed = new List<LibraryMedia_Ex>();
            foreach (LibraryMedia_Ex file in Files)
            {
                try
                {
                    file._MyBlob.DownloadToFile(Path.Combine(Folder, file._Name.Split('/').Last()), FileMode.Create);
                }
                catch (Exception)
                {
                    failed.Add(file);
                }
            }
            return failed;
        }
    }
}

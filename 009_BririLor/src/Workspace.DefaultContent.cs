using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Microsoft.WindowsAzure.Storage.Blob;

namespace BririLor
{
    /// <summary>
    /// The default content of the selected country: its tag template, shown on devices with nothing else
    /// to play.
    /// </summary>
    public partial class Workspace
    {
        public bool _DefaultContentTemplateResolved { get { return _p_DefaultContentTemplateResolved; } set { _p_DefaultContentTemplateResolved = value; SendPropertyChanged("_DefaultContentTemplateResolved"); } }
        private bool _p_DefaultContentTemplateResolved;
        public bool _DefaultContentTemplateResolving { get { return _p_DefaultContentTemplateResolving; } set { _p_DefaultContentTemplateResolving = value; SendPropertyChanged("_DefaultContentTemplateResolving"); } }
        private bool _p_DefaultContentTemplateResolving;

        public TagTemplate_Ex _SelectedTagTemplate { get { return _p_SelectedTagTemplate; } set { _p_SelectedTagTemplate = value; SendPropertyChanged("_SelectedTagTemplate"); } }

        /// <summary>
        /// Reads the tag templates of the selected country and selects the first, the one the default
        /// content screen edits, with the work folder and the company's containers for its files, after fetching the
        /// template's files and the country's own logo, font and svg into the work folder. False when the country has
        /// no template or it cannot be read.
        /// </summary>
        public bool LoadDefaultContent()
        {
            try
            {
                List<TagTemplate_Ex> templates = TagTemplate_Ex.FindByCountry(_SqlFactory, _SelectedCountry._ID.Value);
                TagTemplate_Ex template = templates.FirstOrDefault();
                if (template == null)
                    return false;
                template._WorkFolder = _WorkFolder;
                template._Container = _Container;
                template._GlobalContainer = _GlobalContainer;
                FetchDefaultContentTemplate();
                FetchDefaultContentMedia(template._MyLogo, "logo.png");
                FetchDefaultContentMedia(template._MyFont, "font.otf");
                FetchDefaultContentMedia(template._MySvg, "background.svg");
                _SelectedTagTemplate = template;
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Downloads the files of the global container's "DefaultContentTemplate/" folder into the work folder's
        /// one, which the template's preview reads. Without the container the files already there are used.
        /// </summary>
        private void FetchDefaultContentTemplate()
        {
            if (_GlobalContainer == null)
                return;
            try
            {
                CloudBlobDirectory folder = _GlobalContainer.GetDirectoryReference("DefaultContentTemplate");
                foreach (CloudBlockBlob blob in folder.ListBlobs(true).OfType<CloudBlockBlob>())
                {
                    string path = Path.Combine(_WorkFolder + "DefaultContentTemplate/", blob.Name.Substring(folder.Prefix.Length));
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    blob.DownloadToFile(path, FileMode.Create);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Downloads the country's own logo, font or svg background from the company's container over the
        /// template's file of that name in the work folder, as the template's Revert methods do.
        /// </summary>
        private void FetchDefaultContentMedia(Media_Ex media, string fileName)
        {
            if (media == null)
                return;
            _Container.GetBlockBlobReference(media._BlobName).DownloadToFile(_WorkFolder + "DefaultContentTemplate/" + fileName, FileMode.Create);
        }
    }
}

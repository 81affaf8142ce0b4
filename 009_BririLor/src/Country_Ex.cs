using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using PersistentLib;
using System.Collections.ObjectModel;
using System.Linq;
using BririLor.Helpers;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;

namespace BririLor
{
    /// <summary>
    /// A country a company works in (Country row), with the company and the icons the devices of
    /// the country show on their buttons.
    /// </summary>
    [Serializable]
    public class Country_Ex : Country
    {
        /// <summary>
        /// Read on first use from _CompanyID.
        /// </summary>
        [XmlIgnore]
        public Company_Ex _MyCompany
        {
            get
            {
                if (_p_MyCompany == null && _CompanyID.HasValue && SqlFactory != null)
                {
                    _p_MyCompany = Company_Ex.Find(SqlFactory, _CompanyID.Value);
                }
                return _p_MyCompany;
            }
            set { _p_MyCompany = value; SendPropertyChanged("_MyCompany"); }
        }
        private Company_Ex _p_MyCompany;

        /// <summary>
        /// The country's button icons, read on first use; new and edited icons are marked
        /// _IsNew or _IsChanged and keep their image in _FilePath until SaveButtonIcons.
        /// </summary>
        [XmlIgnore]
        public ObservableCollection<ButtonIcon_Ex> _MyButtonIcons
        {
            get
            {
                if (_p_MyButtonIcons == null && _ID.HasValue && SqlFactory != null)
                {
                    _p_MyButtonIcons = new ObservableCollection<ButtonIcon_Ex>(ButtonIcon_Ex.FindByCountry(SqlFactory, _ID.Value));
                }
                return _p_MyButtonIcons;
            }
            set { _p_MyButtonIcons = value; SendPropertyChanged("_MyButtonIcons"); }
        }
        private ObservableCollection<ButtonIcon_Ex> _p_MyButtonIcons;

        /// <summary>
        /// Uploads each new or edited button icon to the company's container as
        /// "Country/ButtonIcons/NameIcon.png" and then writes its row. Returns true when at least
        /// one icon was saved, so that the device settings version is raised; an icon whose
        /// upload fails keeps its marks and is tried again on the next save.
        /// </summary>
        public bool SaveButtonIcons(string environment)
        {
            if (_p_MyButtonIcons == null) return false;
            List<ButtonIcon_Ex> changed = _p_MyButtonIcons.Where(i => (i._IsNew || i._IsChanged) && i._FilePath != null).ToList();
            if (changed.Count == 0) return false;

            string containerName = _MyCompany._ContainerName;
            AzureStorageHelper helper = new AzureStorageHelper();
            CloudBlobClient blobClient = CloudStorageAccount.Parse(MyGlobal.StorageKey).CreateCloudBlobClient();
            CloudBlobContainer container = blobClient.GetContainerReference(containerName);
            helper.CreateSharedAccessPolicy(blobClient, container, containerName);

            bool saved = false;
            foreach (ButtonIcon_Ex icon in changed)
            {
                string blobName = _Name + "/ButtonIcons/" + icon._Name + "Icon.png";
                if (!helper.UploadBlob(container, containerName, blobName, icon._FilePath, null, "ButtonIcon"))
                {
                    continue;
                }
                icon.SqlFactory = SqlFactory;
                icon._CountryID = _ID;
                icon._Path = containerName + "\\" + blobName.Replace('/', '\\');
                icon._Hash = PmHelper.GetHash(icon._FilePath);
                if (icon._IsNew)
                {
                    if (!icon._ID.HasValue) icon._ID = Guid.NewGuid();
                    icon.Insert();
                }
                else
                {
                    icon.Update();
                }
                icon._IsNew = false;
                icon._IsChanged = false;
                saved = true;
            }
            return saved;
        }

        public override object RowID { get { return _ID; } }

        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;

        /// <summary>
        /// Key condition for Update and Delete.
        /// </summary>
        private static string pk = "ID = @ID ";

        /// <summary>
        /// The finders select every column of the table, so the row is read by column name
        /// through the record's own reader.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            ((Country)item).ReadReader(item, reader);
        }

        private static string SelectBy_ID = "select * from Country where ID=@ID";
        private static string SelectBy_CompanyID = "select * from Country where CompanyID=@CompanyID";

        public static Country_Ex Find(ISqlFactory sf, Guid id)
        {
            Country_Ex item = new Country_Ex();
            item.SqlFactory = sf;
            item._ID = id;
            return item.SelectSingleRow<Country_Ex>(SelectBy_ID, item.BuildParams__ID, ReadReader_ALL);
        }

        public static List<Country_Ex> FindByCompany(ISqlFactory sf, Guid companyid)
        {
            Country_Ex item = new Country_Ex();
            item.SqlFactory = sf;
            item._CompanyID = companyid;
            return item.SelectList<Country_Ex>(SelectBy_CompanyID, item.BuildParams__CompanyID, ReadReader_ALL);
        }

        public virtual List<IDbDataParameter> BuildParams__ID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter ID_param = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            SetParameterValue(ID_param, _ID);
            paramlist.Add(ID_param);
            return paramlist;
        }

        public virtual List<IDbDataParameter> BuildParams__CompanyID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter CompanyID_param = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            SetParameterValue(CompanyID_param, _CompanyID);
            paramlist.Add(CompanyID_param);
            return paramlist;
        }

        public override int Update()
        {
            if (On_Updating != null) { On_Updating(); }
            int count = Update(null, pk);
            if (On_Updated != null) { On_Updated(); }
            return count;
        }

        public override int Delete()
        {
            if (On_Deleting != null) { On_Deleting(); }
            int count = Delete(pk);
            if (On_Deleted != null) { On_Deleted(); }
            return count;
        }
    }
}

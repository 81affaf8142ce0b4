using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using PersistentLib;
using System.Collections.ObjectModel;

namespace BririLor
{
    /// <summary>
    /// A customer company (Company row), with its country, its countries and the name of its
    /// blob container.
    /// </summary>
    [Serializable]
    public class Company_Ex : Company
    {
        /// <summary>
        /// The company's blob container: its id in lower case without hyphens, as container names
        /// allow.
        /// </summary>
        [XmlIgnore]
        public string _ContainerName
        {
            get { return _ID.HasValue ? _ID.Value.ToString("N") : null; }
        }

        /// <summary>
        /// The company's home country, read on first use from _CountryID.
        /// </summary>
        [XmlIgnore]
        public Country_Ex _MyCountry
        {
            get
            {
                if (_p_MyCountry == null && _CountryID.HasValue && SqlFactory != null)
                {
                    _p_MyCountry = Country_Ex.Find(SqlFactory, _CountryID.Value);
                }
                return _p_MyCountry;
            }
            set { _p_MyCountry = value; SendPropertyChanged("_MyCountry"); }
        }
        private Country_Ex _p_MyCountry;

        /// <summary>
        /// The countries the company works in, read on first use.
        /// </summary>
        [XmlIgnore]
        public ObservableCollection<Country_Ex> _MyCountries
        {
            get
            {
                if (_p_MyCountries == null && _ID.HasValue && SqlFactory != null)
                {
                    _p_MyCountries = new ObservableCollection<Country_Ex>(Country_Ex.FindByCompany(SqlFactory, _ID.Value));
                }
                return _p_MyCountries;
            }
            set { _p_MyCountries = value; SendPropertyChanged("_MyCountries"); }
        }
        private ObservableCollection<Country_Ex> _p_MyCountries;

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
            ((Company)item).ReadReader(item, reader);
        }

        private static string SelectAll = "select * from Company";
        private static string SelectBy_ID = "select * from Company where ID=@ID";

        public static List<Company_Ex> FindAll(ISqlFactory sf)
        {
            Company_Ex item = new Company_Ex();
            item.SqlFactory = sf;
            return item.SelectList<Company_Ex>(SelectAll, item.BuildParams_, ReadReader_ALL);
        }

        public static Company_Ex Find(ISqlFactory sf, Guid id)
        {
            Company_Ex item = new Company_Ex();
            item.SqlFactory = sf;
            item._ID = id;
            return item.SelectSingleRow<Company_Ex>(SelectBy_ID, item.BuildParams__ID, ReadReader_ALL);
        }

        public virtual List<IDbDataParameter> BuildParams_()
        {
            return new List<IDbDataParameter>();
        }

        public virtual List<IDbDataParameter> BuildParams__ID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter ID_param = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            SetParameterValue(ID_param, _ID);
            paramlist.Add(ID_param);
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

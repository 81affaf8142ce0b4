using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using PersistentLib;

namespace BririLor
{
    /// <summary>
    /// A user of the Butler store application (ButlerUser row), with the outcome of its creation
    /// and the state of its removal on the users screen.
    /// </summary>
    [Serializable]
    public class ButlerUser_Ex : ButlerUser
    {
        /// <summary>
        /// Set while the user is being deleted.
        /// </summary>
        [XmlIgnore]
        public bool _DeletingUser
        {
            get { return _p_DeletingUser; }
            set { _p_DeletingUser = value; SendPropertyChanged("_DeletingUser"); }
        }
        private bool _p_DeletingUser;

        /// <summary>
        /// The outcome of creating the user: "storeexist" when its store has a Butler user already,
        /// "exist" when the user name is taken, else the user was created.
        /// </summary>
        [XmlIgnore]
        public string _CreateMessage
        {
            get { return _p_CreateMessage; }
            set { _p_CreateMessage = value; SendPropertyChanged("_CreateMessage"); }
        }
        private string _p_CreateMessage;

        public override object RowID { get { return _ID; } }

        /// <summary>
        /// Key condition for Delete.
        /// </summary>
        private static string pk = "ID = @ID ";

        /// <summary>
        /// The Butler users of the stores of one country.
        /// </summary>
        private static string SelectBy_CountryID = "select ButlerUser.* from ButlerUser inner join Branch on Branch.ID = ButlerUser.BranchID where Branch.CountryID=@CountryID";
        private static string SelectBy_Email = "select * from ButlerUser where Email=@Email";

        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            ((ButlerUser)item).ReadReader(item, reader);
        }

        public static List<ButlerUser_Ex> FindByCountry(ISqlFactory sf, Guid countryid)
        {
            ButlerUser_Ex item = new ButlerUser_Ex();
            item.SqlFactory = sf;
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter CountryID_param = sf.CreateParam("@CountryID", SqlDbType.UniqueIdentifier);
            SetParameterValue(CountryID_param, countryid);
            paramlist.Add(CountryID_param);
            return item.SelectList<ButlerUser_Ex>(SelectBy_CountryID, () => paramlist, ReadReader_ALL);
        }

        public static ButlerUser_Ex FindByEmail(ISqlFactory sf, string email)
        {
            ButlerUser_Ex item = new ButlerUser_Ex();
            item.SqlFactory = sf;
            item._Email = email;
            return item.SelectSingleRow<ButlerUser_Ex>(SelectBy_Email, item.BuildParams__Email, ReadReader_ALL);
        }

        public virtual List<IDbDataParameter> BuildParams__Email()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter Email_param = SqlFactory.CreateParam("@Email", SqlDbType.NVarChar);
            SetParameterValue(Email_param, _Email);
            paramlist.Add(Email_param);
            return paramlist;
        }

        public override int Delete()
        {
            return Delete(pk);
        }
    }
}

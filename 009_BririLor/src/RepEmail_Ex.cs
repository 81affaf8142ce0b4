/*
 * Reads and writes rows of the RepEmail table as RepEmail_Ex objects and adds bindable state for
 * picking recipients from the same company. The static finders share one pattern: a throwaway
 * instance holds the filter value, a BuildParams method turns that field into a typed parameter,
 * and ReadReader_ALL maps each result row by column position. Update and Delete key on ID and
 * raise before and after events. LoadRecipientsAsync fills _RecipientsList with the company's
 * recipients on a worker task, and _SearchedRecipients filters that list by the search text.
 * Property setters raise change notifications so bound views re-read the data, and
 * saveNewRecipient inserts an email not yet in the list and reads it back.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Net.Mail;
using System.Web;
using System.Linq;
using System.Collections.ObjectModel;

using System.Xml.Serialization;
using System.Reflection;

using PersistentLib;
using System.Windows.Interop;

namespace BririLor
{
    /// <summary>
    /// The persisted RepEmail columns come from the base class. This type adds queries, change
    /// events, ordering by description and recipient-picking state.
    /// </summary>
    [Serializable]
    public class RepEmail_Ex : RepEmail
        , IComparable<RepEmail_Ex>
    {
        #region Events

        /// <summary>
        /// Raised around the base Update and Delete. A handler that throws aborts the call before
        /// the base method runs.
        /// </summary>
        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;

        #endregion

        #region RowID Property

        /// <summary>
        /// Identifies the object by its _ID Guid.
        /// </summary>
        public override object RowID
        {
            get
            {
                return _ID;
            }
        }

        #endregion

        #region UpdateParams_ Method

        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {

        }

        #endregion

        #region FindAll Method

        /// <summary>
        /// Columns are listed in the order ReadReader_ALL reads them: ID, Type, Description,
        /// Disabled, CompanyID, StatusRecipientID.
        /// </summary>
        private static string SelectAll = "Select RepEmail.ID, RepEmail.Type, RepEmail.Description, RepEmail.Disabled, RepEmail.CompanyID, RepEmail.StatusRecipientID from RepEmail ";

        public static List<RepEmail_Ex> FindAll(ISqlFactory sf)
        {
            RepEmail_Ex clause = new RepEmail_Ex();
            clause.SqlFactory = sf;
            List<RepEmail_Ex> ret = clause.SelectList<RepEmail_Ex>(SelectAll, new ParamsBuilder(clause.BuildParams_), new ReaderHandler(ReadReader_ALL));
            return ret;
        }

        /// <summary>
        /// Works as the DataRow counterpart of ReadReader_ALL, using the same six positions.
        /// </summary>
        private static void ParseRow_ALL(PersistentObject item, DataRow row)
        {
            // ID
            ((RepEmail_Ex)item)._ID = (Guid?)RepEmail_Ex.GetRowValue(row, 0);
            // Type
            ((RepEmail_Ex)item)._Type = (int?)RepEmail_Ex.GetRowValue(row, 1);
            // Description
            ((RepEmail_Ex)item)._Description = (string)RepEmail_Ex.GetRowValue(row, 2);
            // Disabled
            ((RepEmail_Ex)item)._Disabled = (bool?)RepEmail_Ex.GetRowValue(row, 3);
            // CompanyID
            ((RepEmail_Ex)item)._CompanyID = (Guid?)RepEmail_Ex.GetRowValue(row, 4);
            // StatusRecipientID
            ((RepEmail_Ex)item)._StatusRecipientID = (int?)RepEmail_Ex.GetRowValue(row, 5);
        }

        /// <summary>
        /// Maps by position and casts to the field types, so a value of a different type at a
        /// position makes the cast throw. The SELECT * queries depend on the table's column order
        /// matching this list.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            // ID
            ((RepEmail_Ex)item)._ID = (Guid?)reader.GetField(0);
            // Type
            ((RepEmail_Ex)item)._Type = (int?)reader.GetField(1);
            // Description
            ((RepEmail_Ex)item)._Description = (string)reader.GetField(2);
            // Disabled
            ((RepEmail_Ex)item)._Disabled = (bool?)reader.GetField(3);
            // CompanyID
            ((RepEmail_Ex)item)._CompanyID = (Guid?)reader.GetField(4);
            // StatusRecipientID
            ((RepEmail_Ex)item)._StatusRecipientID = (int?)reader.GetField(5);
        }

        #endregion

        #region Find_ID Method

        private static string SelectBy_ID = "Select RepEmail.ID, RepEmail.Type, RepEmail.Description, RepEmail.Disabled, RepEmail.CompanyID, RepEmail.StatusRecipientID from RepEmail where ID = @ID ";

        public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@ID", _ID);
        }

        public static RepEmail_Ex Find(ISqlFactory sf, Guid id)
        {
            RepEmail_Ex clause = new RepEmail_Ex();
            clause.SqlFactory = sf;
            clause._ID = id;
            RepEmail_Ex ret = clause.SelectSingleRow<RepEmail_Ex>(SelectBy_ID, new ParamsBuilder(clause.BuildParams__ID), new ReaderHandler(ReadReader_ALL));
            return ret;
        }

        #endregion


        #region FindByCompany Method

        /// <summary>
        /// Selects every column, so the result relies on the table's column order for the
        /// positional mapper.
        /// </summary>
        private static string SelectBy_CompanyID = "SELECT * FROM RepEmail WHERE CompanyID=@CompanyID";

        public virtual void UpdateParams__CompanyID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@CompanyID", _CompanyID);
        }

        /// <summary>
        /// Returns all reports for one company. The _CompanyID set on the clause is the value
        /// BuildParams__CompanyID reads.
        /// </summary>
        public static List<RepEmail_Ex> FindByCompany(ISqlFactory sf, Guid companyid)
        {
            RepEmail_Ex clause = new RepEmail_Ex();
            clause.SqlFactory = sf;
            clause._CompanyID = companyid;
            List<RepEmail_Ex> ret = clause.SelectList<RepEmail_Ex>(SelectBy_CompanyID, new ParamsBuilder(clause.BuildParams__CompanyID), new ReaderHandler(ReadReader_ALL));
            return ret;
        }

        #endregion


        #region FindByType Method

        private static string SelectBy_Type = "SELECT * FROM RepEmail WHERE Type=@Type";

        public virtual void UpdateParams__Type(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@Type", _Type);
        }

        /// <summary>
        /// Returns reports of one type, whether disabled or not. BuildParams__Type binds _Type as
        /// Int.
        /// </summary>
        public static List<RepEmail_Ex> FindByType(ISqlFactory sf, int type)
        {
            RepEmail_Ex clause = new RepEmail_Ex();
            clause.SqlFactory = sf;
            clause._Type = type;
            List<RepEmail_Ex> ret = clause.SelectList<RepEmail_Ex>(SelectBy_Type, new ParamsBuilder(clause.BuildParams__Type), new ReaderHandler(ReadReader_ALL));
            return ret;
        }

        #endregion

        #region FindByTypeActive Method

        private static string SelectBy_Type2 = "SELECT * FROM RepEmail WHERE Disabled=0 AND Type=@Type";

        public static List<RepEmail_Ex> FindByTypeActive(ISqlFactory sf, int type)
        {
            RepEmail_Ex clause = new RepEmail_Ex();
            clause.SqlFactory = sf;
            clause._Type = type;
            List<RepEmail_Ex> ret = clause.SelectList<RepEmail_Ex>(SelectBy_Type2, new ParamsBuilder(clause.BuildParams__Type), new ReaderHandler(ReadReader_ALL));
            return ret;
        }

        #endregion

        #region BuildParams Method

        public virtual List<IDbDataParameter> BuildParams_()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            return paramlist;
        }

        #endregion
        #region BuildParams__ID Method

        public virtual List<IDbDataParameter> BuildParams__ID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            // @ID
            IDbDataParameter param__ID = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            SetParameterValue(param__ID, _ID);
            paramlist.Add(param__ID);
            return paramlist;
        }

        #endregion


        #region BuildParams__CompanyID Method

        public virtual List<IDbDataParameter> BuildParams__CompanyID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            // @CompanyID
            IDbDataParameter param__CompanyID = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            SetParameterValue(param__CompanyID, _CompanyID);
            paramlist.Add(param__CompanyID);
            return paramlist;
        }

        #endregion


        #region BuildParams__Type Method

        public virtual List<IDbDataParameter> BuildParams__Type()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            // @Type
            IDbDataParameter param__Type = SqlFactory.CreateParam("@Type", SqlDbType.Int);
            SetParameterValue(param__Type, _Type);
            paramlist.Add(param__Type);
            return paramlist;
        }

        #endregion



        #region Update Method

        /// <summary>
        /// Used as the row filter by Update and Delete, so ID alone identifies the row.
        /// </summary>
        private static string pk = "ID = @ID ";

        /// <summary>
        /// Raises On_Updating, runs the base update filtered by pk, raises On_Updated, and returns
        /// the base result.
        /// </summary>
        public override int Update()
        {
            if (On_Updating != null) On_Updating();
            int ret = Update(null, pk);
            if (On_Updated != null) On_Updated();

            return ret;
        }

        #endregion

        #region Delete Method

        /// <summary>
        /// Raises On_Deleting, runs the base delete on pk, raises On_Deleted, and returns the base
        /// result.
        /// </summary>
        public override int Delete()
        {
            if (On_Deleting != null) On_Deleting();
            int ret = this.Delete(pk);
            if (On_Deleted != null) On_Deleted();

            return ret;
        }

        #endregion

        #region Compare Method

        /// <summary>
        /// Orders by Description using string.CompareTo, which compares according to the current
        /// culture. Sorting a List&lt;RepEmail_Ex&gt; relies on this.
        /// </summary>
        public int CompareTo(RepEmail_Ex that)
        {
            return this._Description.CompareTo(that._Description);
        }

        #endregion
        #region __CompanyTitle Property

        /// <summary>
        /// Holds a company title for display only. XmlIgnore keeps it out of XML serialization.
        /// </summary>
        private string _p_CompamnyTitle;

        [XmlIgnore]
        public string _CompanyTitle
        {
            get
            {
                return _p_CompamnyTitle;
            }

            set
            {
                _p_CompamnyTitle = value;
                SendPropertyChanged("_CompanyTitle");
            }
        }

        #endregion

        #region __ResolvingData Property

        /// <summary>
        /// Starts as true so a bound view shows a loading state until LoadRecipientsAsync finishes
        /// and clears the flag.
        /// </summary>
        private bool _p_ResolvingData = true;

        [XmlIgnore]
        public bool _ResolvingData
        {
            get
            {
                return _p_ResolvingData;
            }

            set
            {
                _p_ResolvingData = value;
                SendPropertyChanged("_ResolvingData");
            }
        }

        #endregion


        /// <summary>
        /// Callers can't await this async void method, so they watch _ResolvingData instead. The
        /// query runs on a thread-pool task, and any exception there, including the one from a null
        /// _CompanyID, produces an empty list.
        /// </summary>
        public async void LoadRecipientsAsync()
        {
            var t = Task<List<RepEmailRecipient_Ex>>.Factory.StartNew(() =>
            {
                try
                {
                    return RepEmailRecipient_Ex.FindByCompany(SqlFactory, _CompanyID.Value);
                }
                catch
                {
                    return new List<RepEmailRecipient_Ex>();
                }
            });

            try
            {
                _ResolvingData = true;
                var result = await t;
                // Sorts by _Email before assigning, so the setter's notification presents the
                // recipients already in order.
                _RecipientsList = result.OrderBy(i => i._Email).ToList();
            }
            finally
            {
                // Clears the flag even when the await or the sort throws, so the view does not
                // stay in its loading state.
                _ResolvingData = false;
            }
        }

        /// <summary>
        /// Holds the search text. The setter also notifies _SearchedRecipients, because that
        /// property is computed from this text.
        /// </summary>
        private string _p_CcRecipientsSearchEmail = "";
        public string _CcRecipientsSearchEmail
        {
            get
            {
                return _p_CcRecipientsSearchEmail;
            }
            set
            {
                _p_CcRecipientsSearchEmail = value;
                this.SendPropertyChanged("_CcRecipientsSearchEmail");
                this.SendPropertyChanged("_SearchedRecipients");
            }
        }
        /// <summary>
        /// Setting the list notifies only _SearchedRecipients, the filtered view built over it.
        /// </summary>
        private List<RepEmailRecipient_Ex> _p_RecipientsList;
        [XmlIgnore()]
        public List<RepEmailRecipient_Ex> _RecipientsList
        {
            get
            {
                return _p_RecipientsList;
            }
            set
            {
                _p_RecipientsList = value;
                this.SendPropertyChanged("_SearchedRecipients");
            }
        }
        /// <summary>
        /// Rebuilt on every read. A blank or whitespace-only search returns a copy of the whole
        /// list. Otherwise the search is trimmed and upper-cased, so " acme " becomes "ACME" and
        /// keeps every recipient whose upper-cased _Email contains ACME. With no list loaded yet,
        /// it returns an empty collection.
        /// </summary>
        public ObservableCollection<RepEmailRecipient_Ex> _SearchedRecipients
        {
            get
            {
                if (_RecipientsList != null)
                {
                    if ((_CcRecipientsSearchEmail ?? "").Trim() == "") return new ObservableCollection<RepEmailRecipient_Ex>(_RecipientsList);
                    else return new ObservableCollection<RepEmailRecipient_Ex>((_RecipientsList.ToList() ?? new List<RepEmailRecipient_Ex>()).FindAll(c => c._Email.ToUpper().Contains((_CcRecipientsSearchEmail ?? "").Trim().ToUpper())));
                }
                else
                {
                    return new ObservableCollection<RepEmailRecipient_Ex>();
                }
            }
        }
        private RepEmailRecipient_Ex _p_SelectedRecipient;
        public RepEmailRecipient_Ex _SelectedRecipient
        {
            get
            {
                return _p_SelectedRecipient;
            }
            // Selecting a recipient starts loading its sensors. Setting null only clears the
            // selection.
            set
            {
                _p_SelectedRecipient = value;
                this.SendPropertyChanged("_SelectedRecipient");

                if (_p_SelectedRecipient != null)
                {
                    _p_SelectedRecipient.LoadRecSensorsAsync();
                }
            }
        }

        private bool _p_SavingNewRecipient = false;
        public bool _SavingNewRecipient
        {
            get
            {
                return _p_SavingNewRecipient;
            }
            set
            {
                _p_SavingNewRecipient = value;
                this.SendPropertyChanged("_SavingNewRecipient");
            }
        }


        /// <summary>
        /// Returns a blank RepEmailRecipient_Ex if the email is already in _RecipientsList, and
        /// returns null if any step throws, including when _RecipientsList is still null.
        /// </summary>
        public RepEmailRecipient_Ex saveNewRecipient(string email)
        {
            try
            {
                // Matches with exact, case-sensitive string equality, so an address that differs
                // only in letter case counts as new.
                var find = _RecipientsList.FirstOrDefault(i => i._Email == email);
                if (find != null) return new RepEmailRecipient_Ex();

                // The new recipient uses the email as both its address and its description and
                // belongs to this report's company. It is not added to _RecipientsList here.
                RepEmailRecipient_Ex newitm = new RepEmailRecipient_Ex();
                newitm._Email = email;
                newitm._Description = email;
                newitm._CompanyID = this._CompanyID;
                newitm.SqlFactory = SqlFactory;
                newitm.Insert();

                // Reads the stored row back by company and email, so the caller gets the
                // database's copy instead of newitm.
                return RepEmailRecipient_Ex.FindByCompanyEmail(this.SqlFactory, this._CompanyID.Value, email);
            }
            catch { }

            return null;
        }
    }
}

/*
 * Extends the Dealer record with an editable copy of its contact fields, a link to a company, and
 * the SQL that loads, updates and deletes dealers. Each _NewDealer* property copies the stored
 * value on first read, so a form can edit the copy without touching the record itself. Two company
 * lists are kept: the companies linked to this dealer, and a pool of companies to add, which drops
 * any linked company whenever it is read; each list has a title filter whose setter also signals
 * the filtered list to refresh. Static finders create a throwaway instance only to carry the
 * factory and key values, run a query, and map each row by column position through ReadReader_ALL.
 */
using PersistentLib;
using System;
using System.Collections.Generic;using System.Collections.Specialized;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using System.Xml.Serialization;
using System.Collections.ObjectModel;


namespace BririLor
{
    [Serializable]
    public class Dealer_Ex : Dealer, IComparable<Dealer_Ex>
    {
        /// <summary>
        /// Orders dealers by _Name with string.CompareTo, which is culture-sensitive; a null _Name
        /// on this instance throws, while a null _Name on that sorts first.
        /// </summary>
        public int CompareTo(Dealer_Ex that) { 
            return this._Name.CompareTo(that._Name);
        }

        /// <summary>
        /// Edit buffer for the name; null means it has not yet been seeded from _Name.
        /// </summary>
        string _p_NewDealerName;
        [XmlIgnore]
        public string _NewDealerName { 
            // Seeds the buffer from _Name on first read, so the form starts with the stored value;
            // if _Name is also null, the buffer stays null and is checked again on every read.
            get { if (_p_NewDealerName == null) _p_NewDealerName = this._Name; return _p_NewDealerName; }
            // Assigning null always raises the change, even when the buffer is already null, and
            // clears it so the next read copies _Name again, which discards the edit; any other
            // value notifies only when it differs.
            set { if (_p_NewDealerName != value||value==null) { _p_NewDealerName = value; SendPropertyChanged("_NewDealerName"); } }
        }

        /// <summary>
        /// Edited email, kept under the same seed-on-read and reset-on-null rules as the name
        /// buffer.
        /// </summary>
        string _p_NewDealerEmail;
        [XmlIgnore]
        public string _NewDealerEmail
        {
            get { if (_p_NewDealerEmail == null) _p_NewDealerEmail = this._Email; return _p_NewDealerEmail; }
            set { if (_p_NewDealerEmail != value||value==null) { _p_NewDealerEmail = value; SendPropertyChanged("_NewDealerEmail"); } }
        }

        string _p_NewDealerPhone;
        [XmlIgnore]
        public string _NewDealerPhone
        {
            get { if (_p_NewDealerPhone == null) _p_NewDealerPhone = this._Phone; return _p_NewDealerPhone; }
            set { if (_p_NewDealerPhone != value||value==null) { _p_NewDealerPhone = value; SendPropertyChanged("_NewDealerPhone"); } }
        }

        /// <summary>
        /// Country buffer, seeded from _Country in the same way.
        /// </summary>
        string _p_NewDealerCountry;
        [XmlIgnore]
        public string _NewDealerCountry
        {
            get { if (_p_NewDealerCountry == null) _p_NewDealerCountry = this._Country; return _p_NewDealerCountry; }
            set { if (_p_NewDealerCountry != value||value==null) { _p_NewDealerCountry = value; SendPropertyChanged("_NewDealerCountry"); } }
        }

        string _p_NewDealerCity;
        [XmlIgnore]
        public string _NewDealerCity
        {
            get { if (_p_NewDealerCity == null) _p_NewDealerCity = this._City; return _p_NewDealerCity; }
            set { if (_p_NewDealerCity != value||value==null) { _p_NewDealerCity = value; SendPropertyChanged("_NewDealerCity"); } }
        }

        string _p_NewDealerAddress;
        [XmlIgnore]
        public string _NewDealerAddress
        {
            get { if (_p_NewDealerAddress == null) _p_NewDealerAddress = this._Address; return _p_NewDealerAddress; }
            set { if (_p_NewDealerAddress != value||value==null) { _p_NewDealerAddress = value; SendPropertyChanged("_NewDealerAddress"); } }
        }

        string _p_NewDealerPostalCode;
        [XmlIgnore]
        public string _NewDealerPostalCode
        {
            get { if (_p_NewDealerPostalCode == null) _p_NewDealerPostalCode = this._PostalCode; return _p_NewDealerPostalCode; }
            set { if (_p_NewDealerPostalCode != value||value==null) { _p_NewDealerPostalCode = value; SendPropertyChanged("_NewDealerPostalCode"); } }
        }

        /// <summary>
        /// VAT buffer, seeded from _Vat; setting null makes the next read take _Vat again.
        /// </summary>
        string _p_NewDealerVat;
        [XmlIgnore]
        public string _NewDealerVat {
            get { if (_p_NewDealerVat == null) _p_NewDealerVat = this._Vat; return _p_NewDealerVat; }
            set {if(_p_NewDealerVat!=value||value==null) {_p_NewDealerVat=value; SendPropertyChanged("_NewDealerVat");}}
        }

        /// <summary>
        /// Edit buffer for the discount; it tests HasValue, so when a record has no discount the
        /// buffer stays empty and re-reads _Discount on each access.
        /// </summary>
        int? _p_NewDiscount = null; 
        [XmlIgnore]
        public int? _NewDiscount
        {
            get { if (!_p_NewDiscount.HasValue) _p_NewDiscount = this._Discount; return _p_NewDiscount; }
            set
            {
                // Setting null always notifies and resets the buffer to follow _Discount; an equal
                // non-null value, for example 10 over 10, raises nothing.
                if (_p_NewDiscount != value || !value.HasValue)
                {
                _p_NewDiscount = value;
                    SendPropertyChanged("_NewDiscount");
                }
            }
        }


        /// <summary>
        /// Flag a view can bind to while a save runs; its setter notifies on every assignment, even
        /// of the same value.
        /// </summary>
        bool _p_SavingDealerDetails;
        [XmlIgnore]
        public bool _SavingDealerDetails {
            get { return _p_SavingDealerDetails; }
            set { _p_SavingDealerDetails = value; SendPropertyChanged("_SavingDealerDetails"); }
        }

        ObservableCollection<Company_Ex> _p_MyCompanies;
        [XmlIgnore]
        public ObservableCollection<Company_Ex> _MyCompanies {
            get { return _p_MyCompanies; }
            set { if (_p_MyCompanies != value||value==null) {
                // Replacing the linked list also signals _SearchedMyCompanies, because that list
                // is derived from it.
                _p_MyCompanies=value; SendPropertyChanged("_MyCompanies"); SendPropertyChanged("_SearchedMyCompanies");
            } }
        }

        /// <summary>
        /// Filter text for linked companies; it starts empty, so the filtered list shows every
        /// company until text is typed.
        /// </summary>
        string _p_DealerCompSearchTitle="";
        public string _DealerCompSearchTitle {
            get { return _p_DealerCompSearchTitle; }
            // Also signals _SearchedMyCompanies, since that list is rebuilt from this text on
            // every read.
            set { if (_p_DealerCompSearchTitle != value || value == null) { _p_DealerCompSearchTitle = value; SendPropertyChanged("_DealerCompSearchTitle"); SendPropertyChanged("_SearchedMyCompanies"); } }
        }

        /// <summary>
        /// Builds a new collection on every read, so adding to or removing from the result never
        /// reaches _MyCompanies.
        /// </summary>
        public ObservableCollection<Company_Ex> _SearchedMyCompanies { 
            get {
                if (_MyCompanies != null)
                {
                    // A blank or whitespace-only filter returns a copy of every linked company.
                    if ((_DealerCompSearchTitle ?? "").Trim() == "") return new ObservableCollection<Company_Ex>(_MyCompanies);
                    // Case-insensitive substring match on _Title using the trimmed, upper-cased
                    // filter: " ab " becomes "AB", which keeps "Cabin" and drops "Cobra".
                    return new ObservableCollection<Company_Ex>(
                    (_MyCompanies.ToList() ?? new List<Company_Ex>())
                    .FindAll(c => c._Title.ToUpper().Contains((_DealerCompSearchTitle??"").Trim().ToUpper()))
                    );
                }
                else {
                    // With no linked list yet, the result is an empty collection rather than null,
                    // so a binding always has a collection.
                    return new ObservableCollection<Company_Ex>();
                }
            }
            
        }

        ObservableCollection<Company_Ex> _p_AllCompanies;
        [XmlIgnore]
        public ObservableCollection<Company_Ex> _AllCompanies {
            get { 
                    // Each read removes from the stored pool any company whose _ID is already
                    // linked, so the change is permanent and raises the pool's own collection
                    // events; only the first match per ID goes on each read. Example: pool A, B, C
                    // with A linked returns B, C, and A stays out even if it is unlinked later,
                    // until the pool is replaced.
                    if (_MyCompanies!=null&&_MyCompanies.Count>0&&_p_AllCompanies!=null){
                        foreach(var myc in _MyCompanies){
                            var rc=_p_AllCompanies.FirstOrDefault(i=>i._ID==myc._ID);
                            if(rc!=null)_p_AllCompanies.Remove(rc);
                        }
                  }
                return _p_AllCompanies;
            }
            set { if (_p_AllCompanies != value||value==null) {
                // Replacing the pool also signals _SearchedCompaniesToAdd, which is derived from
                // it.
                _p_AllCompanies=value; SendPropertyChanged("_AllCompanies"); SendPropertyChanged("_SearchedCompaniesToAdd");
            } }
        }

        string _p_SearchCompToAddTitle="";
        public string _SearchCompToAddTitle {
            get { return _p_SearchCompToAddTitle; }
            // Also signals _SearchedCompaniesToAdd, so the add-list filter runs again.
            set { if (_p_SearchCompToAddTitle != value || value == null) { _p_SearchCompToAddTitle = value; SendPropertyChanged("_SearchCompToAddTitle"); SendPropertyChanged("_SearchedCompaniesToAdd"); } }
        }

        /// <summary>
        /// Uses the same blank-or-substring filter as _SearchedMyCompanies, but on _AllCompanies,
        /// so reading it first prunes linked companies from the pool.
        /// </summary>
        public ObservableCollection<Company_Ex> _SearchedCompaniesToAdd { 
            get {
                if (_AllCompanies != null)
                {
                    if ((_SearchCompToAddTitle ?? "").Trim() == "") return new ObservableCollection<Company_Ex>(_AllCompanies);
                    return new ObservableCollection<Company_Ex>(
                    (_AllCompanies.ToList() ?? new List<Company_Ex>())
                    .FindAll(c => c._Title.ToUpper().Contains((_SearchCompToAddTitle??"").Trim().ToUpper()))
                    );
                }
                else {
                    return new ObservableCollection<Company_Ex>();
                }
            }
            
        }

        protected Guid? _p_companyid;
        /// <summary>
        /// Company the dealer is linked to through dealercompany; neither Dealer select list has
        /// this column, so it is set by FindByCompany, ParseRow or ReadReader.
        /// </summary>
        public virtual Guid? _CompanyID
        {
            get
            {
                return _p_companyid;
            }
            set
            {
                // Sends the changing notice with the incoming value before storing it and the
                // changed notice after; unlike the edit buffers, it notifies even when the value
                // is unchanged.
                SendPropertyChanging("_CompanyID", value);
                _p_companyid = value;
                SendPropertyChanged("_CompanyID");
            }
        }

        public override object RowID
        {
            // Row identity for the base class is the dealer's _ID.
            get { return this._ID; }
        }

        /// <summary>
        /// Parameterless notifications raised before and after Update and Delete.
        /// </summary>
        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;

        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {
        }

        public static List<Dealer_Ex> FindAll(ISqlFactory sf)
        {
            Dealer_Ex obj = new Dealer_Ex();
            obj.SqlFactory = sf;
            
            // SelectAll takes no parameters, so BuildParams_ supplies an empty list, and each row
            // is read by position.
            List <Dealer_Ex> _list=obj.SelectList<Dealer_Ex>(SelectAll, obj.BuildParams_, ReadReader_ALL);
            
            return _list;
        }

        /// <summary>
        /// Maps a DataRow by position: indexes 0 to 9 must follow the column order of SelectAll,
        /// from ID through Vat.
        /// </summary>
        static void ParseRow_ALL(PersistentObject item, DataRow row)
        {
            ((Dealer_Ex)item)._ID = (Guid?)GetRowValue(row, 0);
            ((Dealer_Ex)item)._Name = (string)GetRowValue(row, 1);
            ((Dealer_Ex)item)._Phone = (string)GetRowValue(row, 2);
            ((Dealer_Ex)item)._Email = (string)GetRowValue(row, 3);
            ((Dealer_Ex)item)._Country = (string)GetRowValue(row, 4);
            ((Dealer_Ex)item)._City = (string)GetRowValue(row, 5);
            ((Dealer_Ex)item)._Address = (string)GetRowValue(row, 6);
            ((Dealer_Ex)item)._PostalCode = (string)GetRowValue(row, 7);
            ((Dealer_Ex)item)._Discount = (int?)GetRowValue(row, 8);
            ((Dealer_Ex)item)._Vat = (string)GetRowValue(row, 9);
        }

        /// <summary>
        /// Reader version of ParseRow_ALL with the same position mapping; it leaves _CompanyID
        /// unset.
        /// </summary>
        static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            ((Dealer_Ex)item)._ID = (Guid?)reader.GetField(0);
            ((Dealer_Ex)item)._Name = (string)reader.GetField(1);
            ((Dealer_Ex)item)._Phone = (string)reader.GetField(2);
            ((Dealer_Ex)item)._Email = (string)reader.GetField(3);
            ((Dealer_Ex)item)._Country = (string)reader.GetField(4);
            ((Dealer_Ex)item)._City = (string)reader.GetField(5);
            ((Dealer_Ex)item)._Address = (string)reader.GetField(6);
            ((Dealer_Ex)item)._PostalCode = (string)reader.GetField(7);
            ((Dealer_Ex)item)._Discount = (int?)reader.GetField(8);
            ((Dealer_Ex)item)._Vat = (string)reader.GetField(9);
      }

        public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
        {
            // Copies _ID into the @ID entry of a parameter dictionary.
            SetParameterValue(paramlist, "@ID", this._ID);
        }

        public static Dealer_Ex Find(ISqlFactory sf, Guid id)
        {
            Dealer_Ex obj = new Dealer_Ex();
            obj.SqlFactory = sf;
            // _ID is set on the probe before the query because BuildParams__ID reads it when
            // called.
            obj._ID = new Guid?(id);
            
            Dealer_Ex my_obj=obj.SelectSingleRow<Dealer_Ex>(SelectBy_ID, obj.BuildParams__ID, ReadReader_ALL);
            
            return my_obj;
        }

        public virtual void UpdateParams__CompanyID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@CompanyID", this._CompanyID);
        }

        public static Dealer_Ex FindByCompany(ISqlFactory sf, Guid companyid)
        {
            Dealer_Ex obj = new Dealer_Ex();
            obj.SqlFactory = sf;
            obj._CompanyID = new Guid?(companyid);
            
            // select * with this join returns Dealer's columns before dealercompany's, so
            // ReadReader_ALL's positions 0 to 9 hold only while the Dealer table's column order
            // matches SelectAll.
            Dealer_Ex my_obj=obj.SelectSingleRow<Dealer_Ex>(SelectBy_CompanyID, obj.BuildParams__CompanyID, ReadReader_ALL);
            // ReadReader_ALL does not read CompanyID, so the searched ID is copied onto the
            // result; a null result is returned as is.
            if(my_obj!=null){
                my_obj._CompanyID=new Guid?(companyid);
            }         
            
            return my_obj;
        }

        /// <summary>
        /// The column order here sets the indexes used by ParseRow_ALL and ReadReader_ALL.
        /// </summary>
        static string SelectAll = "Select Dealer.ID, Dealer.Name, Dealer.Phone, Dealer.Email, Dealer.Country, Dealer.City, Dealer.Address, Dealer.PostalCode, Dealer.Discount, Dealer.Vat from Dealer ";

        static string SelectBy_ID = "Select Dealer.ID, Dealer.Name, Dealer.Phone, Dealer.Email, Dealer.Country, Dealer.City, Dealer.Address, Dealer.PostalCode, Dealer.Discount, Dealer.Vat from Dealer where ID = @ID ";

        static string SelectBy_CompanyID = @"select * from dealer 
                    join dealercompany on dealercompany.dealerid=dealer.id
                    where dealercompany.CompanyID=@CompanyID";

        /// <summary>
        /// WHERE clause that Update and Delete pass to the base class, so each affects only the row
        /// with this _ID.
        /// </summary>
        static string pk = "ID = @ID ";

        public override void BuildDataParams()
        {
            base.BuildDataParams();

            // Adds a @CompanyID parameter, bound to the CompanyID source column, to the set the
            // base class builds.
            IDbDataParameter par_CompanyID = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            par_CompanyID.SourceColumn = "CompanyID";
            this.DataParams.Add("@CompanyID", par_CompanyID);
        }

        public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
            base.UpdateDataParameters(paramlist);

            // Sets @CompanyID from _CompanyID after the base values are filled.
            SetParameterValue(paramlist, "@CompanyID", this._CompanyID);
        }

        public override void ParseRow(DataRow row)
        {
            base.ParseRow(row);
            // Reads CompanyID by name, so the row must contain that column.
            _CompanyID = (Guid?)GetRowValue(row, "CompanyID");
        }

        public override void ReadReader(PersistentObject item, ReaderWrapper reader)
        {
            base.ReadReader(item, reader);
            ((Dealer_Ex)item)._CompanyID = (Guid?)reader.GetField("COMPANYID");
        }

        public Dealer_Ex()
        {
        }

        /// <summary>
        /// Empty parameter list for the unfiltered SelectAll.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams_()
        {
            List<IDbDataParameter> list = new List<IDbDataParameter>();
            return list;
        }

        public virtual List<IDbDataParameter> BuildParams__ID()
        {
            List<IDbDataParameter> list = new List<IDbDataParameter>();


            IDbDataParameter par_ID = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            // Takes _ID at call time, so it must be set before the query runs.
            SetParameterValue(par_ID, this._ID);
            list.Add(par_ID);

            return list;
        }

        public virtual List<IDbDataParameter> BuildParams__CompanyID()
        {
            List<IDbDataParameter> list = new List<IDbDataParameter>();


            IDbDataParameter par_CompanyID = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            // Takes _CompanyID at call time, which is why FindByCompany sets it on the probe
            // first.
            SetParameterValue(par_CompanyID, this._CompanyID);
            list.Add(par_CompanyID);

            return list;
        }

        public override int Update()
        {
            if (On_Updating != null)
            {
                On_Updating();
            }

            // Raises On_Updating, updates the row matched by pk, then raises On_Updated and
            // returns the affected row count; if the update throws, On_Updated is not raised.
            int rows = Update(null, pk);

            if (On_Updated != null)
            {
                On_Updated();
            }
            return rows;
        }

        public override int Delete()
        {
            if (On_Deleting != null)
            {
                On_Deleting();
            }

            // Delete follows the same order with On_Deleting and On_Deleted, limited by pk to this
            // _ID.
            int rows = Delete(pk);

            if (On_Deleted != null)
            {
                On_Deleted();
            }
            return rows;
        }

    }
}

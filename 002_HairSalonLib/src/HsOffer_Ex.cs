/*
 * Adds queries, extra computed columns and an editing workflow to the HsOffer record. Static
 * finders create a throwaway instance that carries the SQL factory and the key value. They pass
 * its BuildParams delegate and a reader callback to SelectList or SelectSingleRow, which fill the
 * HsOffer_Ex results. For editing, LoadDataAsync loads the branch product list, the offer's linked
 * products and the _New* edit copies, and may start DownloadImageAsync to fetch the picture from
 * Azure blob storage. The _New* setters keep the *Changed flags in step, and Save copies edits
 * back, writes the row and reconciles HsOfferProduct links against the product snapshot taken at
 * load.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.ComponentModel;
using System.Resources;

using PersistentLib;
using BririLor;
using OfficeOpenXml;
using HairSalonLib;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;
using BririLor.Helpers;

namespace HairSalonLib
{
/// <summary>
/// Sorts by _Name through CompareTo. The editing fields further down are marked NonSerialized and
/// XmlIgnore, so binary and XML serialization both drop them. The three protected fields just below
/// carry no such marking.
/// </summary>
[Serializable]
public class HsOffer_Ex : HsOffer, IComparable<HsOffer_Ex>
{
    /// <summary>
    /// Extra column filled only by FindPointsSumFromProducts: the total Points of the products
    /// linked to this offer through HsOfferProduct.
    /// </summary>
    protected Int32? _p_pointssumfromproducts;
    /// <summary>
    /// Extra column from FindByBranchProductsPoints, read by name in ReadReader; _PointsToShow
    /// falls back to it when _Points is null.
    /// </summary>
    protected Int32? _p_myproductspoints;
    /// <summary>
    /// Branch name, filled by FindByCompanyWithStoreName from the joined Branch table.
    /// </summary>
    protected String _p_storename;

    #region Extended Properties

    /// <summary>
    /// Calls SendPropertyChanging with the incoming value before the store and SendPropertyChanged
    /// after it, the same pattern the other two extra columns use.
    /// </summary>
    public virtual Int32? _PointsSumFromProducts
    {
        get { return _p_pointssumfromproducts; }
        set
        {
            this.SendPropertyChanging("_PointsSumFromProducts", value);
            _p_pointssumfromproducts = value;
            this.SendPropertyChanged("_PointsSumFromProducts");
        }
    }

    public virtual Int32? _MyProductsPoints
    {
        get { return _p_myproductspoints; }
        set
        {
            this.SendPropertyChanging("_MyProductsPoints", value);
            _p_myproductspoints = value;
            this.SendPropertyChanged("_MyProductsPoints");
        }
    }


    public virtual string _StoreName
    {
        get { return _p_storename; }
        set { this.SendPropertyChanging("_StoreName", value); _p_storename = value; this.SendPropertyChanged("_StoreName"); }
    }

    /// <summary>
    /// The row identity handed to the base class is the primary key _ID.
    /// </summary>
    public override Object RowID
    {
        get { return _ID; }
    }

    #endregion Extended Properties

    /// <summary>
    /// Update and Delete raise these around the base write with no arguments, so handlers must read
    /// any state from the object itself.
    /// </summary>
    public event UpdateNotification On_Updating;
    public event UpdateNotification On_Updated;
    public event UpdateNotification On_Deleting;
    public event UpdateNotification On_Deleted;

    #region SqlGen Methods

    #region Virtual Params Method
    /// <summary>
    /// Counterpart to BuildParams_ for the unfiltered query: there is no key to write, so paramlist
    /// is left as it is.
    /// </summary>
    public virtual void UpdateParams_(SqlParamDictionary paramlist)
    {

    }
    #endregion Virtual Params Methods

    #region FindAll
    /// <summary>
    /// This column order is the contract for ParseRow_ALL and ReadReader_ALL, which read by
    /// position 0 to 9. Adding or reordering a column means changing both readers.
    /// </summary>
    static string SelectAll = "Select HsOffer.ID, HsOffer.CompanyID, HsOffer.BranchID, HsOffer.Name, HsOffer.Description, HsOffer.Points, HsOffer.ImagePath, HsOffer.Active, HsOffer.Created, HsOffer.HasProducts from HsOffer ";
    /// <summary>
    /// Find all HsOffer_Ex matching search criteria
    /// this version of the method takes no input parameters
    /// </summary>
    /// <param name="sf">Sql Factory</param>
    /// <returns>List of HsOffer_Ex</returns>
    public static List<HsOffer_Ex> FindAll(ISqlFactory sf)
    {
        // The instance only carries the factory and serves as target of the BuildParams_ delegate,
        // which yields no parameters because SelectAll has no filter.
        HsOffer_Ex item = new HsOffer_Ex();
        ((PersistentObject)item).SqlFactory = sf;

        return item.SelectList<HsOffer_Ex>(SelectAll,
            new ParamsBuilder(item.BuildParams_),
            new ReaderHandler(ReadReader_ALL));
    }

    /// <summary>
    /// DataRow counterpart of ReadReader_ALL, reading the same ten positions. Each cast expects
    /// GetRowValue to yield null or the matching CLR type, otherwise it throws
    /// InvalidCastException.
    /// </summary>
    private static void ParseRow_ALL(PersistentObject item, DataRow row)
    {
        ((HsOffer_Ex)item)._ID = (Guid?)PersistentObject.GetRowValue(row, 0);
        ((HsOffer_Ex)item)._CompanyID = (Guid?)PersistentObject.GetRowValue(row, 1);
        ((HsOffer_Ex)item)._BranchID = (Guid?)PersistentObject.GetRowValue(row, 2);
        ((HsOffer_Ex)item)._Name = (String)PersistentObject.GetRowValue(row, 3);
        ((HsOffer_Ex)item)._Description = (String)PersistentObject.GetRowValue(row, 4);
        ((HsOffer_Ex)item)._Points = (Int32?)PersistentObject.GetRowValue(row, 5);
        ((HsOffer_Ex)item)._ImagePath = (String)PersistentObject.GetRowValue(row, 6);
        ((HsOffer_Ex)item)._Active = (Boolean?)PersistentObject.GetRowValue(row, 7);
        ((HsOffer_Ex)item)._Created = (DateTime?)PersistentObject.GetRowValue(row, 8);
        ((HsOffer_Ex)item)._HasProducts = (Boolean?)PersistentObject.GetRowValue(row, 9);
    }

    /// <summary>
    /// Fills the ten base columns by ordinal. It is correct only for results whose first ten
    /// columns follow the SelectAll order: SelectAll, SelectBy_ID, and the select * finders while
    /// the table's column order matches.
    /// </summary>
    private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
    {
        ((HsOffer_Ex)item)._ID = (Guid?)reader.GetField(0);
        ((HsOffer_Ex)item)._CompanyID = (Guid?)reader.GetField(1);
        ((HsOffer_Ex)item)._BranchID = (Guid?)reader.GetField(2);
        ((HsOffer_Ex)item)._Name = (String)reader.GetField(3);
        ((HsOffer_Ex)item)._Description = (String)reader.GetField(4);
        ((HsOffer_Ex)item)._Points = (Int32?)reader.GetField(5);
        ((HsOffer_Ex)item)._ImagePath = (String)reader.GetField(6);
        ((HsOffer_Ex)item)._Active = (Boolean?)reader.GetField(7);
        ((HsOffer_Ex)item)._Created = (DateTime?)reader.GetField(8);
        ((HsOffer_Ex)item)._HasProducts = (Boolean?)reader.GetField(9);
    }
    #endregion FindAll

    #region Find
    static string SelectBy_ID = "Select HsOffer.ID, HsOffer.CompanyID, HsOffer.BranchID, HsOffer.Name, HsOffer.Description, HsOffer.Points, HsOffer.ImagePath, HsOffer.Active, HsOffer.Created, HsOffer.HasProducts from HsOffer where ID = @ID ";
    /// <summary>
    /// Returns one row with one column. The subquery collects the offer's linked product IDs, and
    /// SUM over no rows gives NULL, so an offer without links yields a null total. Example: links
    /// to products worth 5 and 7 points give 12.
    /// </summary>
    static string SelectBy_ID2 = @"select sum(points) as PointsSumFromProducts from HsProduct where ID in 
                    (select HsProductID from HsOfferProduct where HsOfferID=@ID)";
    /// <summary>
    /// Find a particular HsOffer_Ex using it's primary key
    /// </summary>
    /// <param name="sf">Sql Factory</param>
    /// <param name="id">ID of item to find</param>
    /// <returns>HsOffer_Ex</returns>
    public static HsOffer_Ex Find(ISqlFactory sf, Guid id)
    {
        HsOffer_Ex item = new HsOffer_Ex();
        ((PersistentObject)item).SqlFactory = sf;
        item._ID = id;

        return item.SelectSingleRow<HsOffer_Ex>(SelectBy_ID,
            new ParamsBuilder(item.BuildParams__ID),
            new ReaderHandler(ReadReader_ALL));
    }

    /// <summary>
    /// Runs SelectBy_ID2 rather than the offer query. On the returned object,
    /// ReadReader_INCLUDE_PointsSumFromProducts sets only _PointsSumFromProducts; that callback
    /// reads none of the offer's own columns.
    /// </summary>
    public static HsOffer_Ex FindPointsSumFromProducts(ISqlFactory sf, Guid id)
    {
        HsOffer_Ex item = new HsOffer_Ex();
        ((PersistentObject)item).SqlFactory = sf;
        item._ID = id;

        return item.SelectSingleRow<HsOffer_Ex>(SelectBy_ID2,
            new ParamsBuilder(item.BuildParams__ID),
            new ReaderHandler(ReadReader_INCLUDE_PointsSumFromProducts));
    }

    /// <summary>
    /// Reads column 0 because SelectBy_ID2 returns the sum as its only column.
    /// </summary>
    private static void ParseRow_INCLUDE_PointsSumFromProducts(PersistentObject item, DataRow row)
    {
        ((HsOffer_Ex)item)._PointsSumFromProducts = (Int32?)PersistentObject.GetRowValue(row, 0);
    }

    private static void ReadReader_INCLUDE_PointsSumFromProducts(PersistentObject item, ReaderWrapper reader)
    {
        ((HsOffer_Ex)item)._PointsSumFromProducts = (Int32?)reader.GetField(0);
    }

    public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
    {
        PersistentObject.SetParameterValue(paramlist, "@ID", _ID);
    }
    #endregion Find

    #region FindByBranch
    /// <summary>
    /// A select * read by ReadReader_ALL, so it is correct only while HsOffer's physical column
    /// order matches the SelectAll list.
    /// </summary>
    static string SelectBy_BranchID = "select * from HsOffer where BranchID=@BranchID";
    /// <summary>
    /// The left joins keep offers that have no linked products; their group has only NULL points,
    /// so MyProductsPoints is NULL. Example: an offer linked to products of 3 and 4 points gives 7.
    /// Grouping by ID and Name gives one row per offer.
    /// </summary>
    static string SelectBy_BranchID2 = @"select HsOffer.ID, HsOffer.Name, sum(HsProduct.Points) as MyProductsPoints from HsOffer
                        left join HsOfferProduct on HsOfferProduct.HsOfferID=HsOffer.ID
                        left join HsProduct on HsOfferProduct.HsProductID=HsProduct.ID
                        where HsOffer.BranchID=@BranchID
                        group by HsOffer.ID, HsOffer.Name";
    /// <summary>
    /// Find all HsOffer_Ex matching foreign key criteria
    /// </summary>
    /// <param name="branchid">BranchID filter</param>
    /// <returns>List of HsOffer_Ex</returns>
    public static List<HsOffer_Ex> FindByBranch(ISqlFactory sf, Guid branchid)
    {
        // _BranchID must be set before the call, because the BuildParams__BranchID delegate reads
        // it from this instance when the query runs.
        HsOffer_Ex item = new HsOffer_Ex();
        ((PersistentObject)item).SqlFactory = sf;
        item._BranchID = branchid;

        return item.SelectList<HsOffer_Ex>(SelectBy_BranchID,
            new ParamsBuilder(item.BuildParams__BranchID),
            new ReaderHandler(ReadReader_ALL));
    }

    /// <summary>
    /// Uses the instance ReadReader, which reads the extra columns by name, because this query's
    /// columns do not follow the SelectAll order.
    /// </summary>
    public static List<HsOffer_Ex> FindByBranchProductsPoints(ISqlFactory sf, Guid branchid)
    {
        HsOffer_Ex item = new HsOffer_Ex();
        ((PersistentObject)item).SqlFactory = sf;
        item._BranchID = branchid;

        // This query returns only the ID, the name and the summed product points.
        return item.SelectList<HsOffer_Ex>(SelectBy_BranchID2,
            new ParamsBuilder(item.BuildParams__BranchID),
            new ReaderHandler(item.ReadReader));
    }

    public virtual void UpdateParams__BranchID(SqlParamDictionary paramlist)
    {
        PersistentObject.SetParameterValue(paramlist, "@BranchID", _BranchID);
    }
    #endregion FindByBranch

    #region FindByCompany
    /// <summary>
    /// Same positional precondition as SelectBy_BranchID, since ReadReader_ALL reads this result by
    /// ordinal.
    /// </summary>
    static string SelectBy_CompanyID = "select * from HsOffer where CompanyID=@CompanyID";
    /// <summary>
    /// Inner join, so an offer whose BranchID has no matching Branch row is left out. HsOffer.*
    /// comes first and StoreName is appended; ReadReader picks StoreName up by name.
    /// </summary>
    static string SelectBy_CompanyID2 = "select HsOffer.*, Branch.Name as StoreName from HsOffer join Branch on Branch.ID=HsOffer.BranchID where HsOffer.CompanyID=@CompanyID";
    /// <summary>
    /// Find all HsOffer_Ex matching foreign key criteria
    /// </summary>
    /// <param name="companyid">CompanyID filter</param>
    /// <returns>List of HsOffer_Ex</returns>
    public static List<HsOffer_Ex> FindByCompany(ISqlFactory sf, Guid companyid)
    {
        HsOffer_Ex item = new HsOffer_Ex();
        ((PersistentObject)item).SqlFactory = sf;
        item._CompanyID = companyid;

        return item.SelectList<HsOffer_Ex>(SelectBy_CompanyID,
            new ParamsBuilder(item.BuildParams__CompanyID),
            new ReaderHandler(ReadReader_ALL));
    }

    /// <summary>
    /// Reads through the instance ReadReader so the appended StoreName column is filled alongside
    /// the offer columns.
    /// </summary>
    public static List<HsOffer_Ex> FindByCompanyWithStoreName(ISqlFactory sf, Guid companyid)
    {
        HsOffer_Ex item = new HsOffer_Ex();
        ((PersistentObject)item).SqlFactory = sf;
        item._CompanyID = companyid;

        return item.SelectList<HsOffer_Ex>(SelectBy_CompanyID2,
            new ParamsBuilder(item.BuildParams__CompanyID),
            new ReaderHandler(item.ReadReader));
    }

    public virtual void UpdateParams__CompanyID(SqlParamDictionary paramlist)
    {
        PersistentObject.SetParameterValue(paramlist, "@CompanyID", _CompanyID);
    }
    #endregion FindByCompany

    #region FindByBranchActive
    static string SelectBy_BranchID3 = "select * from HsOffer where BranchID=@BranchID and Active=1";

    public static List<HsOffer_Ex> FindByBranchActive(ISqlFactory sf, Guid branchid)
    {
        HsOffer_Ex item = new HsOffer_Ex();
        ((PersistentObject)item).SqlFactory = sf;
        item._BranchID = branchid;

        return item.SelectList<HsOffer_Ex>(SelectBy_BranchID3,
            new ParamsBuilder(item.BuildParams__BranchID),
            new ReaderHandler(ReadReader_ALL));
    }

    #endregion FindByBranchActive

    #region Build Data Params
    /// <summary>
    /// Assembles the IDataParameter list for the database based on object properties. Type-specific.
    /// </summary>
    public override void BuildDataParams()
    {
        // The base builds parameters for the table columns first, then the three extra ones are
        // added under their own keys. Dictionary.Add throws if a key already exists, so these
        // names must not clash with base keys.
        base.BuildDataParams();

        // Each SourceColumn equals the column alias the queries use for that value.
        IDbDataParameter param__PointsSumFromProducts = ((PersistentObject)this).SqlFactory.CreateParam("@PointsSumFromProducts", SqlDbType.Int);
        param__PointsSumFromProducts.SourceColumn = "PointsSumFromProducts";
        ((Dictionary<String, IDbDataParameter>)((PersistentObject)this).DataParams).Add("@PointsSumFromProducts", param__PointsSumFromProducts);

        IDbDataParameter param__MyProductsPoints = ((PersistentObject)this).SqlFactory.CreateParam("@MyProductsPoints", SqlDbType.Int);
        param__MyProductsPoints.SourceColumn = "MyProductsPoints";
        ((Dictionary<String, IDbDataParameter>)((PersistentObject)this).DataParams).Add("@MyProductsPoints", param__MyProductsPoints);

        IDbDataParameter param__StoreName = ((PersistentObject)this).SqlFactory.CreateParam("@StoreName", SqlDbType.NVarChar);
        param__StoreName.SourceColumn = "StoreName";
        ((Dictionary<String, IDbDataParameter>)((PersistentObject)this).DataParams).Add("@StoreName", param__StoreName);

    }

    /// <summary>
    /// Assign property values to IDataParameter list for the database based on object properties.
    /// </summary>
    public override void UpdateDataParameters(SqlParamDictionary paramlist)
    {
        // The extra values are written after the base ones, so one dictionary carries both the
        // table columns and the three computed ones.
        base.UpdateDataParameters(paramlist);
        PersistentObject.SetParameterValue(paramlist, "@PointsSumFromProducts", _PointsSumFromProducts);
        PersistentObject.SetParameterValue(paramlist, "@MyProductsPoints", _MyProductsPoints);
        PersistentObject.SetParameterValue(paramlist, "@StoreName", _StoreName);
    }
    #endregion Build Data Params

    #region ParseRow

    /// <summary>
    /// Assigns property values from a database DataRow
    /// </summary>
    /// <param name="row">System.Data.DataRow</param>

    public override void ParseRow(DataRow row) // Type-specific
    {
        // Base columns are read first. The extra columns are looked up by name, so this works on
        // any result that names them.
        base.ParseRow(row);
        _PointsSumFromProducts = (Int32?)PersistentObject.GetRowValue(row, "PointsSumFromProducts");
        _MyProductsPoints = (Int32?)PersistentObject.GetRowValue(row, "MyProductsPoints");
        _StoreName = (String)PersistentObject.GetRowValue(row, "StoreName");
    }

    /// <summary>
    /// Assigns property values from IDataReader wrapper
    /// </summary>
    /// <param name="item">HsOffer_Ex</param>
    /// <param name="reader">IDataReader wrapper</param>

    public override void ReadReader(PersistentObject item, ReaderWrapper reader) // Type-specific
    {
        // The reader path uses the same by-name lookup; FindByBranchProductsPoints and
        // FindByCompanyWithStoreName rely on it.
        base.ReadReader(item, reader);
        ((HsOffer_Ex)item)._PointsSumFromProducts = (Int32?)reader.GetField("POINTSSUMFROMPRODUCTS");
        ((HsOffer_Ex)item)._MyProductsPoints = (Int32?)reader.GetField("MYPRODUCTSPOINTS");
        ((HsOffer_Ex)item)._StoreName = (String)reader.GetField("STORENAME");
    }

    /// <summary>
    /// Returns an empty list for queries without a filter, such as SelectAll.
    /// </summary>
    public virtual List<IDbDataParameter> BuildParams_()
    {
        List<IDbDataParameter> paramlist = new List<IDbDataParameter>();

        return paramlist;
    }

    public virtual List<IDbDataParameter> BuildParams__ID()
    {
        List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
        IDbDataParameter param__ID = ((PersistentObject)this).SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
        PersistentObject.SetParameterValue(param__ID, _ID);
        paramlist.Add(param__ID);
        return paramlist;
    }

    public virtual List<IDbDataParameter> BuildParams__BranchID()
    {
        List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
        IDbDataParameter param__BranchID = ((PersistentObject)this).SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
        PersistentObject.SetParameterValue(param__BranchID, _BranchID);
        paramlist.Add(param__BranchID);
        return paramlist;
    }

    public virtual List<IDbDataParameter> BuildParams__CompanyID()
    {
        List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
        IDbDataParameter param__CompanyID = ((PersistentObject)this).SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
        PersistentObject.SetParameterValue(param__CompanyID, _CompanyID);
        paramlist.Add(param__CompanyID);
        return paramlist;
    }
    #endregion ParseRow

    #region Updates
    /// <summary>
    /// Shared where clause for Update and Delete, limiting each write to this object's key.
    /// </summary>
    static string pk = "ID = @ID ";

    // Update the current object, using its primary key as the where clause.
    public override int Update()
    {
        // On_Updating fires before the write. If base.Update throws, On_Updated is not raised and
        // the exception reaches the caller.
        if (On_Updating != null)
        {
            On_Updating();
        }
        // The value from base.Update is passed back unchanged.
        int res = base.Update((string)null, pk);

        if (On_Updated != null)
        {
            On_Updated();
        }
        return res;
    }

    // Delete the current object, using its primary key as the where clause.
    public override int Delete()
    {
        // Same order as Update: the deleting event, then the write, then the deleted event, which
        // is skipped if base.Delete throws.
        if (On_Deleting != null)
        {
            On_Deleting();
        }
        int res = base.Delete(pk);

        if (On_Deleted != null)
        {
            On_Deleted();
        }
        return res;
    }
    #endregion Update

    #endregion SqlGen Methods

    /// <summary>
    /// Orders by _Name with String.CompareTo, which is culture-sensitive. A null _Name on this
    /// instance, or a null argument, throws NullReferenceException, so lists sorted this way need
    /// named offers.
    /// </summary>
    public int CompareTo(HsOffer_Ex that)
    {
        return this._Name.CompareTo(that._Name);
    }

    #region Extended Properties
    [NonSerialized, System.Xml.Serialization.XmlIgnore]
    private bool _p_ActivateDeactivate;
    [System.Xml.Serialization.XmlIgnore]
    public bool _ActivateDeactivate
    {
        get { return this._p_ActivateDeactivate; }
        set
        {
            this._p_ActivateDeactivate = value;
            this.SendPropertyChanged("_ActivateDeactivate");
        }
    }
    [NonSerialized, System.Xml.Serialization.XmlIgnore]
    private bool _p_FilterSel;
    [System.Xml.Serialization.XmlIgnore]
    public bool _FilterSel
    {
        get { return this._p_FilterSel; }
        set
        {
            this._p_FilterSel = value;
            this.SendPropertyChanged("_FilterSel");
        }
    }

    /// <summary>
    /// Set only from outside; no method of this class assigns it.
    /// </summary>
    [NonSerialized, System.Xml.Serialization.XmlIgnore]
    private ObservableCollection<LibraryMedia_Ex> _p_Library;

    [System.Xml.Serialization.XmlIgnore]
    public ObservableCollection<LibraryMedia_Ex> _Library
    {
        get { return this._p_Library; }
        set
        {
            this._p_Library = value;
            this.SendPropertyChanged("_Library");
        }
    }

    /// <summary>
    /// The five *Changed flags are set by the _New* setters below, cleared by LoadDataAsync and
    /// read by HasChanges.
    /// </summary>
    [NonSerialized, System.Xml.Serialization.XmlIgnore]
    private bool _p_NameChanged;
    [System.Xml.Serialization.XmlIgnore]
    public bool _NameChanged
    {
        get { return this._p_NameChanged; }
        set
        {
            this._p_NameChanged = value;
            this.SendPropertyChanged("_NameChanged");
        }
    }
    [NonSerialized, System.Xml.Serialization.XmlIgnore]
    private bool _p_PointsChanged;
    [System.Xml.Serialization.XmlIgnore]
    public bool _PointsChanged
    {
        get { return this._p_PointsChanged; }
        set
        {
            this._p_PointsChanged = value;
            this.SendPropertyChanged("_PointsChanged");
        }
    }
    [NonSerialized, System.Xml.Serialization.XmlIgnore]
    private bool _p_DescriptionChanged;
    [System.Xml.Serialization.XmlIgnore]
    public bool _DescriptionChanged
    {
        get { return this._p_DescriptionChanged; }
        set
        {
            this._p_DescriptionChanged = value;
            this.SendPropertyChanged("_DescriptionChanged");
        }
    }
    [NonSerialized, System.Xml.Serialization.XmlIgnore]
    private bool _p_ProductsChanged;
    [System.Xml.Serialization.XmlIgnore]
    public bool _ProductsChanged
    {
        get { return this._p_ProductsChanged; }
        set
        {
            this._p_ProductsChanged = value;
            this.SendPropertyChanged("_ProductsChanged");
        }
    }
    [NonSerialized, System.Xml.Serialization.XmlIgnore]
    private bool _p_ImageChanged;
    [System.Xml.Serialization.XmlIgnore]
    public bool _ImageChanged
    {
        get { return this._p_ImageChanged; }
        set
        {
            this._p_ImageChanged = value;
            this.SendPropertyChanged("_ImageChanged");
        }
    }

    [NonSerialized, System.Xml.Serialization.XmlIgnore]
    private string _p_NewName;
    [System.Xml.Serialization.XmlIgnore]
    public string _NewName // extended property
    {
        get { return this._p_NewName; }
        set
        {
            this._p_NewName = value;
            this.SendPropertyChanged("_NewName");
            // Compares string values, so typing the original name back clears _NameChanged; null
            // against null counts as unchanged.
            if (_p_NewName != this._Name)
                this._NameChanged = true;
            else
                this._NameChanged = false;
        }
    }
    [NonSerialized, System.Xml.Serialization.XmlIgnore]
    private Int32? _p_NewPoints;
    [System.Xml.Serialization.XmlIgnore]
    public Int32? _NewPoints // extended property
    {
        get { return this._p_NewPoints; }
        set
        {
            this._p_NewPoints = value;
            this.SendPropertyChanged("_NewPoints");
            // Uses lifted comparison on Int32?. With _Points at 10, setting 10 clears the flag and
            // 12 sets it; null against null is unchanged, null against 10 is changed.
            if (_p_NewPoints != this._Points)
                this._PointsChanged = true;
            else
                this._PointsChanged = false;
        }
    }
    [NonSerialized, System.Xml.Serialization.XmlIgnore]
    private string _p_NewDescription;
    [System.Xml.Serialization.XmlIgnore]
    public string _NewDescription // extended property
    {
        get { return this._p_NewDescription; }
        set
        {
            this._p_NewDescription = value;
            this.SendPropertyChanged("_NewDescription");
            // Same value comparison as _NewName, against the stored _Description.
            if (_p_NewDescription != this._Description)
                _DescriptionChanged = true;
            else
                _DescriptionChanged = false;
        }
    }
    /// <summary>
    /// The getter derives the value on every read: stored _Points when present, otherwise the
    /// product total in _MyProductsPoints. A value assigned through the setter is overwritten on
    /// the next read. Example: _Points null and _MyProductsPoints 12 show 12.
    /// </summary>
    Int32? _p_PointsToShow;
    [System.Xml.Serialization.XmlIgnore]
    public Int32? _PointsToShow
    {
        get
        {
            if (_Points.HasValue)
                _p_PointsToShow = _Points;
            else
                _p_PointsToShow = _MyProductsPoints;
            return _p_PointsToShow;
        }
        set { _p_PointsToShow = value; SendPropertyChanged("_PointsToShow"); }
    }

    [NonSerialized, System.Xml.Serialization.XmlIgnore]
    private string _p_NewImagePath;
    [System.Xml.Serialization.XmlIgnore]
    public string _NewImagePath // extended property
    {
        get { return this._p_NewImagePath; }
        set
        {
            this._p_NewImagePath = value;
            this.SendPropertyChanged("_NewImagePath");
            if (_p_NewImagePath != this._ImagePath)
                _ImageChanged = true;
            else
                _ImageChanged = false;
        }
    }

    /// <summary>
    /// Save uses this to choose Insert over Update and to stamp _Created.
    /// </summary>
    [NonSerialized, System.Xml.Serialization.XmlIgnore]
    bool _p_IsNew = false;
    [System.Xml.Serialization.XmlIgnore]
    public bool _IsNew
    {
        get { return this._p_IsNew; }
        set
        {
            this._p_IsNew = value;
            this.SendPropertyChanged("_IsNew");
        }
    }


    /// <summary>
    /// True while LoadDataAsync awaits its background query.
    /// </summary>
    [NonSerialized, System.Xml.Serialization.XmlIgnore]
    bool _p_LoadingData;
    public bool _LoadingData
    {
        get { return this._p_LoadingData; }
        set
        {
            this._p_LoadingData = value;
            this.SendPropertyChanged("_LoadingData");
        }
    }

    /// <summary>
    /// async void, so callers cannot await it; they learn of progress only through _LoadingData and
    /// the change notifications.
    /// </summary>
    public async void LoadDataAsync()
    {
        // The background work queries the branch's products into _AllProducts. For a saved offer
        // with products, it also returns the offer's linked products. Any exception is swallowed
        // and becomes a null result, including a null _BranchID or _HasProducts reaching .Value. A
        // null result later becomes an empty product list.
        var task = Task.Factory.StartNew(() =>
       {
           try
           {
               _AllProducts = HsProduct_Ex.FindByBranch(((PersistentObject)this).SqlFactory, this._BranchID.Value);
               if (this._ID.HasValue)
               {
                   if (this._HasProducts.Value == true)
                       return HsProduct_Ex.FindByOffer(((PersistentObject)this).SqlFactory, this._ID.Value);
                   else
                       return null;
               }
               else
                   return null;
           }
           catch
           { return null; }
       });
        // This is set only after the task is started, so the query may already be running.
        _LoadingData = true;
        try
        {
            var result = await task;

            // The flags are cleared, then the _New* copies are set from the stored values. Each
            // setter compares with the stored value, so the flags end up false either way.
            _NameChanged = false;
            _PointsChanged = false;
            _DescriptionChanged = false;
            _ProductsChanged = false;
            _ImageChanged = false;

            _NewDescription = _Description;
            _NewName = _Name;
            _NewPoints = _Points;
            _NewImagePath = _ImagePath;
            // _HasImage's getter recomputes from _NewImagePath; this assignment matters for
            // raising its change notification.
            if (!string.IsNullOrEmpty(_NewImagePath))
                _HasImage = true;
            else
                _HasImage = false;

            // Sorted by name for display.
            if (result != null) _MyProducts = new ObservableCollection<HsProduct_Ex>(result.OrderBy(i => i._Name).ToList());
            else _MyProducts = new ObservableCollection<HsProduct_Ex>();
            // ToList copies the items into a separate list, so later adds and removes on
            // _MyProducts leave this baseline intact. Save and productsHasChanged compare against
            // it.
            _MyProductsOld = _MyProducts.ToList();
            // The download is started but not awaited, so loading finishes before the image
            // arrives.
            if (!string.IsNullOrEmpty(_ImagePath))
                DownloadImageAsync();
        }
        finally { _LoadingData = false; }
    }

    /// <summary>
    /// The getter derives the result from whether _NewImagePath is non-empty, whatever was last
    /// assigned; the setter exists to raise notification.
    /// </summary>
    [NonSerialized, System.Xml.Serialization.XmlIgnore]
    bool _p_HasImage;
    [System.Xml.Serialization.XmlIgnore]
    public bool _HasImage
    {
        get
        {
            if (!string.IsNullOrEmpty(_NewImagePath))
                _p_HasImage = true;
            else
                _p_HasImage = false;
            return _p_HasImage;
        }
        set
        {
            this._p_HasImage = value;
            this.SendPropertyChanged("_HasImage");
        }
    }

    [NonSerialized, System.Xml.Serialization.XmlIgnore]
    bool _p_ResolvingImage;
    [System.Xml.Serialization.XmlIgnore]
    public bool _ResolvingImage
    {
        get { return this._p_ResolvingImage; }
        set
        {
            this._p_ResolvingImage = value;
            this.SendPropertyChanged("_ResolvingImage");
        }
    }

    /// <summary>
    /// Raw image bytes from DownloadImageAsync; null when GetBlob returned null or an empty array.
    /// </summary>
    [NonSerialized, System.Xml.Serialization.XmlIgnore]
    byte[] _p_ImageBlob;
    [System.Xml.Serialization.XmlIgnore]
    public byte[] _ImageBlob
    {
        get { return this._p_ImageBlob; }
        set
        {
            this._p_ImageBlob = value;
            this.SendPropertyChanged("_ImageBlob");
        }
    }

    /// <summary>
    /// The image path is split at the first '/': the first segment names the container and the rest
    /// is the blob name. Example: 'offers/img/a.png' gives container 'offers' and blob 'img/a.png'.
    /// A path with no '/' makes Substring throw, and the catch below writes the message to the
    /// console.
    /// </summary>
    public async void DownloadImageAsync()
    {
        var task = Task.Factory.StartNew(() =>
        {
            CloudStorageAccount storageAccount = CloudStorageAccount.Parse(MyGlobal.StorageKey);
            CloudBlobClient blobClient = storageAccount.CreateCloudBlobClient();

            CloudBlobContainer container = blobClient.GetContainerReference(_NewImagePath.Split('/')[0]);
            string containerName = _NewImagePath.Split('/')[0];
            AzureStorageHelper helper = new AzureStorageHelper();
            helper.CreateSharedAccessPolicy(blobClient, container, containerName);

            byte[] temp = helper.GetBlob(container, _NewImagePath.Split('/')[0], _NewImagePath.Substring(_NewImagePath.Split('/')[0].Length + 1));
            // An empty byte array is treated the same as null.
            if (temp != null && temp.Length > 0)
                return temp;
            else
                return null;
        });
        _ResolvingImage = true;
        try
        {
            // Exceptions from the background work surface at this await and go to the console;
            // _ImageBlob then keeps its previous value.
            var data = await task;
            _ImageBlob = data;
        }
        catch (Exception e)
        {
            Console.WriteLine(e.Message);
        }

        finally
        {
            // _ResolvingImage is cleared whether the download succeeded or failed.
            _ResolvingImage = false;
        }
    }

    /// <summary>
    /// Compares the two lists by _ID in both directions, ignoring order and duplicates. Example:
    /// old {A,B} and current {B,A} give false; current {A} or {A,B,C} gives true. Both lists must
    /// be non-null, as LoadDataAsync leaves them.
    /// </summary>
    public bool productsHasChanged()
    {
        foreach (var product in _MyProductsOld)
            if (_MyProducts.ToList().Find(i => i._ID == product._ID) == null)
                return true;
        foreach (var product in _MyProducts)
            if (_MyProductsOld.Find(i => i._ID == product._ID) == null)
                return true;
        return false;
    }

    /// <summary>
    /// Baseline snapshot taken at load; its setter raises no change notification.
    /// </summary>
    [NonSerialized, System.Xml.Serialization.XmlIgnore]
    List<HsProduct_Ex> _p_MyProductsOld;
    [System.Xml.Serialization.XmlIgnore]
    public List<HsProduct_Ex> _MyProductsOld
    {
        get { return this._p_MyProductsOld; }
        set
        {
            this._p_MyProductsOld = value;
        }
    }
    /// <summary>
    /// Unlike the flags above, this field and the two below have no NonSerialized attribute, so
    /// binary serialization includes them.
    /// </summary>
    ObservableCollection<HsProduct_Ex> _p_MyProducts;
    [System.Xml.Serialization.XmlIgnore]
    public ObservableCollection<HsProduct_Ex> _MyProducts
    {
        get { return this._p_MyProducts; }
        set
        {
            this._p_MyProducts = value;
            this.SendPropertyChanged("_MyProducts");
        }
    }

    /// <summary>
    /// The setter raises a change for _SearchedProducts rather than _AllProducts, so views bound to
    /// the filtered list refresh.
    /// </summary>
    List<HsProduct_Ex> _p_AllProducts;
    [System.Xml.Serialization.XmlIgnore]
    public List<HsProduct_Ex> _AllProducts
    {
        get { return this._p_AllProducts; }
        set
        {
            this._p_AllProducts = value;
            SendPropertyChanged("_SearchedProducts");
        }
    }

    /// <summary>
    /// Each change also notifies _SearchedProducts, so the filtered list is rebuilt.
    /// </summary>
    string _p_SearchProductText;
    [System.Xml.Serialization.XmlIgnore]
    public string _SearchProductText
    {
        get { return this._p_SearchProductText; }
        set
        {
            this._p_SearchProductText = value;
            this.SendPropertyChanged("_SearchProductText");
            this.SendPropertyChanged("_SearchedProducts");
        }
    }
    /// <summary>
    /// Builds a new collection on every read, using a case-insensitive substring test on the
    /// trimmed text via ToUpper. Products with a null _Name never match. Example: text ' sham '
    /// matches 'Shampoo'. Null or empty text returns all products.
    /// </summary>
    public ObservableCollection<HsProduct_Ex> _SearchedProducts
    {
        get
        {
            if (_AllProducts != null)
            {
                if (string.IsNullOrEmpty(this._SearchProductText))
                    return new ObservableCollection<HsProduct_Ex>(this._AllProducts);
                else
                    return new ObservableCollection<HsProduct_Ex>((_AllProducts.ToList() ?? new List<HsProduct_Ex>()).FindAll(c => c._Name != null && (c._Name.ToUpper().Contains((this._SearchProductText ?? "").Trim().ToUpper()))));
            }
            else
                return new ObservableCollection<HsProduct_Ex>();
        }
    }
    #endregion Extended Properties

    /// <summary>
    /// True when any of the five *Changed flags is set. productsHasChanged computes product changes
    /// separately and does not set _ProductsChanged.
    /// </summary>
    public bool HasChanges()
    {
        if (!_NameChanged && !_PointsChanged && !_DescriptionChanged && !_ProductsChanged && !_ImageChanged)
            return false;
        else
            return true;
    }

    /// <summary>
    /// Copies the edited values onto the stored fields, inserts or updates the offer, then syncs
    /// the product links. Any exception is swallowed and reported only as false, and fields already
    /// copied stay changed on the object even when the database write fails.
    /// </summary>
    public bool Save()
    {
        try
        {
            // The name is copied as-is, including null.
            _Name = _NewName;
            if (!string.IsNullOrEmpty(_NewDescription))
                _Description = _NewDescription;
            else
                _Description = null;

            // Lifted comparison: null, zero or negative points store null, so _PointsToShow falls
            // back to the product total. Example: 0 saves null, 15 saves 15.
            if (_NewPoints > 0)
                _Points = _NewPoints;
            else
                _Points = null;

            if (!string.IsNullOrEmpty(_NewImagePath))
                _ImagePath = _NewImagePath;
            else
                _ImagePath = null;

            // Set before the write, so the offer row records whether any product links exist.
            _HasProducts = _MyProducts != null && _MyProducts.Count > 0;

            if (_IsNew)
            {
                // The creation time uses local DateTime.Now.
                _Created = DateTime.Now;
                Insert();
            }
            else
                Update();

            // Links are written after the offer row, one for each product missing from the
            // baseline, using this._ID as it stands after Insert or Update.
            foreach (var product in _MyProducts)
            {
                if (_MyProductsOld.Find(i => i._ID == product._ID) == null)
                {
                    HsOfferProduct_Ex item = new HsOfferProduct_Ex();
                    item._HsOfferID = this._ID;
                    item._HsProductID = product._ID;
                    ((PersistentObject)item).SqlFactory = ((PersistentObject)this).SqlFactory;
                    item.Insert();
                }
            }
            // A link in the baseline but no longer in _MyProducts is looked up by offer and
            // product ID and deleted if found; a link that is already gone is skipped.
            foreach (var product in _MyProductsOld)
            {
                if (_MyProducts.ToList().Find(i => i._ID == product._ID) == null)
                {
                    HsOfferProduct_Ex item = HsOfferProduct_Ex.Find(((PersistentObject)this).SqlFactory, this._ID.Value, product._ID.Value);
                    if (item != null)
                        item.Delete();
                }
            }

            return true;
        }
        catch
        { return false; }
    }
}
}

/*
 * Extends the product record with an optional offer ID and adds static lookups. Each lookup builds
 * a throwaway instance, gives it the caller's ISqlFactory and the key value, then passes a SQL
 * string, a parameter-builder delegate and ReadReader_ALL to the base SelectList or
 * SelectSingleRow. The parameter builder reads the key back off that instance, so the key field
 * must be set before the select call. Update and Delete wrap the base persistence calls in before
 * and after events, and CompareTo orders products by name.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Reflection;
using System.Data.SqlClient;
using PersistentLib;
namespace HairSalonLib
{
	[Serializable]
	public class HsProduct_Ex : HsProduct, IComparable<HsProduct_Ex> 
	{
		/// <summary>
		/// Backing store for _OfferID. It is not among the seven columns ReadReader_ALL reads, so
		/// only FindByOffer or the by-name ParseRow and ReadReader overrides fill it.
		/// </summary>
		protected Guid? _p_offerid;

		public virtual Guid? _OfferID
		{
			get { return _p_offerid; }
			set
			{
				// The changing notice goes out with the new value while the field still holds the
				// old one; the changed notice follows the assignment.
				SendPropertyChanging("_OfferID", value);
				_p_offerid = value;
				SendPropertyChanged("_OfferID");
			}
		}

		public override Object RowID { get { return _ID; } }

		#region Notifications
		/// <summary>
		/// Raised by the Update and Delete overrides below, each only when a handler is attached;
		/// the after events are skipped if the base call throws.
		/// </summary>
		public event UpdateNotification On_Updating;
		public event UpdateNotification On_Updated;
		public event UpdateNotification On_Deleting;
		public event UpdateNotification On_Deleted;
		#endregion
		public virtual void UpdateParams_(SqlParamDictionary paramlist) {}
		public static List<HsProduct_Ex> FindAll(ISqlFactory sf)
		{
		 // The instance only carries the factory; BuildParams_ adds no parameters, so SelectAll
		 // runs unfiltered.
		 HsProduct_Ex bo = new HsProduct_Ex(); bo.SqlFactory = sf;
		 return bo.SelectList<HsProduct_Ex>(SelectAll, bo.BuildParams_, ReadReader_ALL); 		}
		/// <summary>
		/// Maps a DataRow by ordinal in the order ID, CompanyID, BranchID, Name, Code, Points,
		/// Active, and leaves _OfferID untouched.
		/// </summary>
		private static void ParseRow_ALL(PersistentObject item, DataRow row)
		{
			((HsProduct_Ex)item)._ID = (Guid?)GetRowValue(row, 0);
			((HsProduct_Ex)item)._CompanyID = (Guid?)GetRowValue(row, 1);
			((HsProduct_Ex)item)._BranchID = (Guid?)GetRowValue(row, 2);
			((HsProduct_Ex)item)._Name = (String)GetRowValue(row, 3);
			((HsProduct_Ex)item)._Code = (String)GetRowValue(row, 4);
			((HsProduct_Ex)item)._Points = (int?)GetRowValue(row, 5);
			((HsProduct_Ex)item)._Active = (bool?)GetRowValue(row, 6);
		}

		/// <summary>
		/// The finders pass this as the row reader, so every query they run must return these seven
		/// columns first and in this order; the select * queries rely on the table's own column
		/// order for that.
		/// </summary>
		private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
		{
			((HsProduct_Ex)item)._ID = (Guid?)reader.GetField(0);
			((HsProduct_Ex)item)._CompanyID = (Guid?)reader.GetField(1);
			((HsProduct_Ex)item)._BranchID = (Guid?)reader.GetField(2);
			((HsProduct_Ex)item)._Name = (String)reader.GetField(3);
			((HsProduct_Ex)item)._Code = (String)reader.GetField(4);
			((HsProduct_Ex)item)._Points = (int?)reader.GetField(5);
			((HsProduct_Ex)item)._Active = (bool?)reader.GetField(6);
		}
		public virtual void UpdateParams__ID(SqlParamDictionary paramlist) { SetParameterValue(paramlist, "@ID", _ID); }
		public static HsProduct_Ex Find(ISqlFactory sf, Guid id)
		{
		 HsProduct_Ex bo = new HsProduct_Ex(); bo.SqlFactory = sf;
		 // _ID is set first because BuildParams__ID reads it when the select runs.
		 bo._ID = id; 		 return bo.SelectSingleRow<HsProduct_Ex>(SelectBy_ID, bo.BuildParams__ID, ReadReader_ALL);  		}
		public virtual void UpdateParams__CompanyID(SqlParamDictionary paramlist) { SetParameterValue(paramlist, "@CompanyID", _CompanyID); }
		public static List<HsProduct_Ex> FindByCompany(ISqlFactory sf, Guid companyid)
		{
		 HsProduct_Ex bo = new HsProduct_Ex(); bo.SqlFactory = sf;
		 bo._CompanyID = companyid; 		 return bo.SelectList<HsProduct_Ex>(SelectBy_CompanyID, bo.BuildParams__CompanyID, ReadReader_ALL); 	}
		public virtual void UpdateParams__BranchID(SqlParamDictionary paramlist) { SetParameterValue(paramlist, "@BranchID", _BranchID); }
		public static List<HsProduct_Ex> FindByBranch(ISqlFactory sf, Guid branchid)
		{
		 HsProduct_Ex bo = new HsProduct_Ex(); bo.SqlFactory = sf;
		 bo._BranchID = branchid; 		 return bo.SelectList<HsProduct_Ex>(SelectBy_BranchID, bo.BuildParams__BranchID, ReadReader_ALL); 	}
		public static List<HsProduct_Ex> FindByBranchActive(ISqlFactory sf, Guid branchid)
		{
		 HsProduct_Ex bo = new HsProduct_Ex(); bo.SqlFactory = sf;
		 // SelectBy_BranchID2 adds Active=1 and FindByBranchInActive uses Active=0, so a row whose
		 // Active is null matches neither.
		 bo._BranchID = branchid; 		 return bo.SelectList<HsProduct_Ex>(SelectBy_BranchID2, bo.BuildParams__BranchID, ReadReader_ALL); 	}
		public static List<HsProduct_Ex> FindByBranchInActive(ISqlFactory sf, Guid branchid) 
		{
			HsProduct_Ex bo = new HsProduct_Ex();
			bo.SqlFactory = sf;
			bo._BranchID = branchid;
			return bo.SelectList<HsProduct_Ex>(SelectBy_BranchID3, bo.BuildParams__BranchID, ReadReader_ALL); 
		}
		public virtual void UpdateParams__OfferID(SqlParamDictionary paramlist) { SetParameterValue(paramlist, "@OfferID", _OfferID); }
		public static List<HsProduct_Ex> FindByOffer(ISqlFactory sf, Guid offerid)
		{
		 HsProduct_Ex bo = new HsProduct_Ex(); bo.SqlFactory = sf;
		 bo._OfferID = offerid; 		 List<HsProduct_Ex> list = bo.SelectList<HsProduct_Ex>(SelectBy_OfferID, bo.BuildParams__OfferID, ReadReader_ALL);
			// The join selects only hsproduct columns and ReadReader_ALL reads no offer column, so
			// the requested offer ID is stamped onto each result here, firing the setter's
			// notices.
			foreach(HsProduct_Ex item in list) { item._OfferID = offerid; }
			return list; 	}
		private static string SelectAll = "Select HsProduct.ID, HsProduct.CompanyID, HsProduct.BranchID, HsProduct.Name, HsProduct.Code, HsProduct.Points, HsProduct.Active from HsProduct ";
		private static string SelectBy_ID = "Select HsProduct.ID, HsProduct.CompanyID, HsProduct.BranchID, HsProduct.Name, HsProduct.Code, HsProduct.Points, HsProduct.Active from HsProduct where ID = @ID ";
		private static string SelectBy_CompanyID= "select * from HsProduct where CompanyID=@CompanyID";
		private static string SelectBy_BranchID = "select * from HsProduct where BranchID=@BranchID";
		private static string SelectBy_BranchID2= "select * from HsProduct where BranchID=@BranchID and Active=1";
		private static string SelectBy_BranchID3 = "select * from HsProduct where BranchID=@BranchID and Active=0";
		/// <summary>
		/// A product linked to the offer more than once in hsofferproduct comes back once per link.
		/// </summary>
		private static string SelectBy_OfferID = @"select hsproduct.* from hsproduct
                        join hsofferproduct on hsofferproduct.hsproductid=hsproduct.id
                        where hsofferproduct.hsofferid=@OfferID";
		private static string pk = "ID = @ID ";
		public override void 
BuildDataParams() 
{
// The base parameters are built first, then @OfferID is added with SourceColumn OfferID.
base.BuildDataParams();
IDbDataParameter p;
p = SqlFactory.CreateParam("@OfferID", SqlDbType.UniqueIdentifier);
p.SourceColumn = "OfferID"; DataParams.Add("@OfferID", p);}
		public override void 
UpdateDataParameters(SqlParamDictionary paramlist) 
{
base.UpdateDataParameters(paramlist);
SetParameterValue(paramlist, "@OfferID", _OfferID);}
		public override void
ParseRow(DataRow row)
{
	base.ParseRow(row);
	// Reads OfferID by column name rather than by ordinal, after the base class has filled its own
	// fields.
	_OfferID = (System.Nullable<System.Guid>)GetRowValue(row, "OfferID");
}
		public override void 
ReadReader(PersistentObject item, ReaderWrapper reader) 
{
base.ReadReader(item, reader);
((HsProduct_Ex)item)._OfferID = (System.Nullable<System.Guid>)reader.GetField("OFFERID");}
		#region Parameter Builders
		public virtual List<IDbDataParameter> BuildParams_()
		{
			List<IDbDataParameter> param = new List<IDbDataParameter>();
			return param;
		} 
		public virtual List<IDbDataParameter> BuildParams__ID()
		{
			List<IDbDataParameter> param = new List<IDbDataParameter>();
			// The local variable shadows the _ID property, so this._ID is needed to read the key
			// value.
			IDbDataParameter _ID = SqlFactory.CreateParam("@ID",SqlDbType.UniqueIdentifier); SetParameterValue(_ID, this._ID);
			param.Add(_ID);
			return param;
		} 
		public virtual List<IDbDataParameter> BuildParams__CompanyID()
		{
			List<IDbDataParameter> param = new List<IDbDataParameter>();
			IDbDataParameter _CompanyID = SqlFactory.CreateParam("@CompanyID",SqlDbType.UniqueIdentifier); SetParameterValue(_CompanyID, this._CompanyID);
			param.Add(_CompanyID);
			return param;
		} 
		public virtual List<IDbDataParameter> BuildParams__BranchID()
		{
			List<IDbDataParameter> param = new List<IDbDataParameter>();
			IDbDataParameter _BranchID = SqlFactory.CreateParam("@BranchID",SqlDbType.UniqueIdentifier); SetParameterValue(_BranchID, this._BranchID);
			param.Add(_BranchID);
			return param;
		} 
		public virtual List<IDbDataParameter> BuildParams__OfferID()
		{
			List<IDbDataParameter> param = new List<IDbDataParameter>();
			IDbDataParameter _OfferID = SqlFactory.CreateParam("@OfferID",SqlDbType.UniqueIdentifier); SetParameterValue(_OfferID, this._OfferID);
			param.Add(_OfferID);
			return param;
		} 
#endregion
#region method overrides
        public override int Update()
        {
        	// Updating fires before the row is written against the pk condition and Updated after
        	// it returns; the base call's return value passes through unchanged.
        	if (On_Updating != null) On_Updating();
            int i = Update(null, pk);
			if (On_Updated != null) On_Updated();
			return i;
        }
        
        
        public override int Delete()
        {
        	if (On_Deleting != null) On_Deleting();
            int i = Delete(pk);
			if (On_Deleted != null) On_Deleted();
			return i;
        }
#endregion
		#region IComparable<HsProduct_Ex> Members

		public int CompareTo(HsProduct_Ex that)
		{
			// Uses culture-sensitive string comparison; this item's _Name must be non-null, while
			// a null that._Name sorts this item after it.
			return this._Name.CompareTo(that._Name);
		}

		#endregion

        /// <summary>
        /// XmlIgnore keeps this flag out of XML serialization, and none of the parameter or
        /// row-mapping methods touch it; its setter raises only the changed notice.
        /// </summary>
        private  bool _p_ActivateDeactivate;
        [System.Xml.Serialization.XmlIgnore]
        public bool _ActivateDeactivate
        {
            get { return _p_ActivateDeactivate; }
            set
            {
                _p_ActivateDeactivate = value;
                SendPropertyChanged("_ActivateDeactivate");
            }
        }
    }
}

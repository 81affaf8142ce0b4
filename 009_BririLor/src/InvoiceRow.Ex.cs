/*
 * Adds computed display properties and SQL access for the InvoiceRow table on top of InvoiceRow.
 * Each static finder makes a throwaway instance, gives it the ISqlFactory and sets the key field
 * its parameter builder reads. It then passes a SQL string, that builder and ReadReader_ALL to the
 * inherited SelectList or SelectSingleRow. ReadReader_ALL maps columns by position 0–11, so every
 * query it serves must return columns in that order. Update and Delete raise before/after events
 * around the base calls, filtering rows by the shared pk clause.
 */
#region Using Directives

using PersistentLib;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;
#endregion

namespace BririLor
{
	[Serializable]
	public class InvoiceRow_Ex : InvoiceRow
	{
		#region Public Properties

		/// <summary>
		/// Boxes the nullable _ID, so a row with no ID yields null rather than an empty Guid.
		/// </summary>
		public override object RowID
		{
			get
			{
				return _ID;
			}
		}

		int _p_Days;
		[XmlIgnore]
		public int _Days
		{
			get
			{
				// The span is recomputed only when both dates are set; otherwise the last stored
				// or computed value is returned.
				if (_Start != null && _Finish != null)
				{
					// Counts both ends of the range: Start 1 Jan and Finish 3 Jan give 2 days + 1
					// = 3. The int cast truncates, so Finish at noon on 3 Jan gives 2.5 + 1 = 3.5,
					// which becomes 3.
					_p_Days = (int)((_Finish.Value - _Start.Value).TotalDays + 1);
				}
				return _p_Days;
			}
			set
			{
				_p_Days = value;
				SendPropertyChanged("_Days");
			}
		}

		string _p_PeriodTxt;
		[XmlIgnore]
		public string _PeriodTxt
		{
			get
			{
                // A PeriodType matching none of the three values, or null, leaves the previous
                // text in place, which is null until the setter or an earlier match fills it.
                if (_PeriodType == (byte)BririLor.PeriodType.Day)
                    _p_PeriodTxt = "Day";
                else if (_PeriodType == (byte)BririLor.PeriodType.Month)
                    _p_PeriodTxt = "Month";
                else if (_PeriodType == (byte)BririLor.PeriodType.Year)
                    _p_PeriodTxt = "Year";
                return _p_PeriodTxt;
			}
			set
			{
				_p_PeriodTxt = value;
				SendPropertyChanged("_PeriodTxt");
			}
		}

        string _p_ProductText;
        [XmlIgnore]
        public string _ProductText
        {
            get
            {
                // As with the period text, an unmatched or null product code returns whatever was
                // stored before.
                if (_Product == (byte)BririLor.Product.ProductMe)
                    _p_ProductText = "Product Me";
                else  if (_Product == (byte)BririLor.Product.CustomerCount) 
                    _p_ProductText = "CustomerCount";

                return _p_ProductText;
            }
            set
            {
                _p_ProductText = value;
                SendPropertyChanged("");
            }
        }

        #endregion
        #region Generator

        #region CRUD

        #region SQL Methods

        #region Method FindAll

        /// <summary>
        /// The column order here must match the ordinals used in ParseRow_ALL and ReadReader_ALL.
        /// </summary>
        static String SelectAll = "Select InvoiceRow.ID, InvoiceRow.InvoiceID, InvoiceRow.Start, InvoiceRow.Finish, InvoiceRow.Product, InvoiceRow.PeriodType, InvoiceRow.PeriodValue, InvoiceRow.Stores, InvoiceRow.UnitPrice, InvoiceRow.Price, InvoiceRow.Discount, InvoiceRow.FinalPrice from InvoiceRow ";

        public static List<InvoiceRow_Ex> FindAll(ISqlFactory sf)
		{
			InvoiceRow_Ex p = new InvoiceRow_Ex();
			p.SqlFactory = sf;
			// The query has no parameters, so BuildParams_ supplies an empty list.
			List<InvoiceRow_Ex> o = p.SelectList<InvoiceRow_Ex>(SelectAll, p.BuildParams_, ReadReader_ALL);
			return o;
		}

		/// <summary>
		/// Same mapping as ReadReader_ALL but from a DataRow. Each cast unboxes to an exact
		/// nullable type, so a column of a different type throws InvalidCastException.
		/// </summary>
		private static void ParseRow_ALL(PersistentObject item, DataRow row)
		{
			((InvoiceRow_Ex)item)._ID = (Guid?)PersistentObject.GetRowValue(row, 0);
			((InvoiceRow_Ex)item)._InvoiceID = (Guid?)PersistentObject.GetRowValue(row, 1);
			((InvoiceRow_Ex)item)._Start = (DateTime?)PersistentObject.GetRowValue(row, 2);
			((InvoiceRow_Ex)item)._Finish = (DateTime?)PersistentObject.GetRowValue(row, 3);
			((InvoiceRow_Ex)item)._Product = (byte?)PersistentObject.GetRowValue(row, 4);
			((InvoiceRow_Ex)item)._PeriodType = (byte?)PersistentObject.GetRowValue(row, 5);
			((InvoiceRow_Ex)item)._PeriodValue = (decimal?)PersistentObject.GetRowValue(row, 6);
			((InvoiceRow_Ex)item)._Stores = (int?)PersistentObject.GetRowValue(row, 7);
			((InvoiceRow_Ex)item)._UnitPrice = (decimal?)PersistentObject.GetRowValue(row, 8);
			((InvoiceRow_Ex)item)._Price = (decimal?)PersistentObject.GetRowValue(row, 9);
			((InvoiceRow_Ex)item)._Discount = (int?)PersistentObject.GetRowValue(row, 10);
			((InvoiceRow_Ex)item)._FinalPrice = (decimal?)PersistentObject.GetRowValue(row, 11);
		}
		static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
		{
			((InvoiceRow_Ex)item)._ID = (Guid?)reader.GetField(0);
			((InvoiceRow_Ex)item)._InvoiceID = (Guid?)reader.GetField(1);
			((InvoiceRow_Ex)item)._Start = (DateTime?)reader.GetField(2);
			((InvoiceRow_Ex)item)._Finish = (DateTime?)reader.GetField(3);
			((InvoiceRow_Ex)item)._Product = (byte?)reader.GetField(4);
			((InvoiceRow_Ex)item)._PeriodType = (byte?)reader.GetField(5);
			((InvoiceRow_Ex)item)._PeriodValue = (decimal?)reader.GetField(6);
			((InvoiceRow_Ex)item)._Stores = (int?)reader.GetField(7);
			((InvoiceRow_Ex)item)._UnitPrice = (decimal?)reader.GetField(8);
			((InvoiceRow_Ex)item)._Price = (decimal?)reader.GetField(9);
			((InvoiceRow_Ex)item)._Discount = (int?)reader.GetField(10);
			((InvoiceRow_Ex)item)._FinalPrice = (decimal?)reader.GetField(11);
		}


		public virtual void UpdateParams_(SqlParamDictionary paramlist)
		{
		}



		#endregion

		#region Method FindById

		static String SelectBy_ID = "Select InvoiceRow.ID, InvoiceRow.InvoiceID, InvoiceRow.Start, InvoiceRow.Finish, InvoiceRow.Product, InvoiceRow.PeriodType, InvoiceRow.PeriodValue, InvoiceRow.Stores, InvoiceRow.UnitPrice, InvoiceRow.Price, InvoiceRow.Discount, InvoiceRow.FinalPrice from InvoiceRow where ID = @ID ";

		public static InvoiceRow_Ex Find(ISqlFactory sf, Guid id)
		{
			InvoiceRow_Ex p = new InvoiceRow_Ex();
			p.SqlFactory = sf;
			// Must be set before the select, because BuildParams__ID reads _ID to fill @ID.
			p._ID = id;
			InvoiceRow_Ex o = p.SelectSingleRow<InvoiceRow_Ex>(SelectBy_ID, p.BuildParams__ID, ReadReader_ALL);
			return o;
		}

		public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
		{
			PersistentObject.SetParameterValue(paramlist, "@ID", _ID);
		}
		#endregion

		#region Method FindByInvoice

		/// <summary>
		/// SELECT * is read by ReadReader_ALL by position, so this relies on the table's own column
		/// order matching ordinals 0–11.
		/// </summary>
		static String SelectBy_InvoiceID = "SELECT * FROM InvoiceRow WHERE InvoiceID=@InvoiceID";

		public static List<InvoiceRow_Ex> FindByInvoice(ISqlFactory sf,Guid invoiceid)
		{
			InvoiceRow_Ex p = new InvoiceRow_Ex();
			p.SqlFactory = sf;
			// BuildParams__InvoiceID reads this field, so it is set before SelectList runs.
			p._InvoiceID = invoiceid;
			List<InvoiceRow_Ex> o = p.SelectList<InvoiceRow_Ex>(SelectBy_InvoiceID, p.BuildParams__InvoiceID, ReadReader_ALL);
			return o;
		}

		public virtual void UpdateParams__InvoiceID(SqlParamDictionary paramlist)
		{
			PersistentObject.SetParameterValue(paramlist, "@InvoiceID", _InvoiceID);
		}
		#endregion

		/// <summary>
		/// Shared WHERE clause that Update and Delete pass to the base, so both act on the single
		/// row whose ID equals _ID.
		/// </summary>
		static String pk = "ID = @ID ";
		#endregion

		#region Params Methods
		public virtual List<IDbDataParameter> BuildParams_()
		{
			List<IDbDataParameter> pl = new List<IDbDataParameter>();
			return pl;
		}
		public virtual List<IDbDataParameter> BuildParams__ID()
		{
			List<IDbDataParameter> pl = new List<IDbDataParameter>();
			IDbDataParameter p;
			// Needs SqlFactory to be assigned first, as the finders do, or this call dereferences
			// null.
			p = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			PersistentObject.SetParameterValue(p, _ID);
			pl.Add(p);
			return pl;
		}
		public virtual List<IDbDataParameter> BuildParams__InvoiceID()
		{
			List<IDbDataParameter> pl = new List<IDbDataParameter>();
			IDbDataParameter p;
			p = SqlFactory.CreateParam("@InvoiceID", SqlDbType.UniqueIdentifier);
			PersistentObject.SetParameterValue(p, _InvoiceID);
			pl.Add(p);
			return pl;
		}
		#endregion

		#region Delegate

		public event UpdateNotification On_Updating;
		public event UpdateNotification On_Updated;
		public event UpdateNotification On_Deleting;
		public event UpdateNotification On_Deleted;
		
		public override Int32 Update()
		{
			// Events with no subscribers are null, hence the checks before raising.
			if (On_Updating != null)
			{
				On_Updating();
			}
			// If the base update throws, On_Updated is never raised, so handlers can treat it as
			// confirmation that the update finished.
			Int32 result = base.Update(null, pk);
			if (On_Updated != null)
			{
				On_Updated();
			}
			return result;
		}

		public override Int32 Delete()
		{
			if (On_Deleting != null)
			{
				On_Deleting();
			}
			// Same ordering as Update: On_Deleting runs before the row is removed and On_Deleted
			// only after the base call returns.
			Int32 result = base.Delete(pk);
			if (On_Deleted != null)
			{
				On_Deleted();
			}
			return result;
		}

		#endregion

		#endregion
		#endregion

	}
}

/*
 * Maps PotatoBasket rows, an int ID and a Potato string, to PotatoBasket_Ex objects through the
 * PersistentLib base class. Find and FindAll use the same probe-object pattern as the other table
 * classes. FindMaxPotato fetches the row with the highest ID. Update and Delete wrap the base
 * calls with the ID condition and raise before and after events. The class adds an extra
 * _DecPotato value that no query here reads or writes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using PersistentLib;

namespace BririLor
{
	/// <summary>
	/// BririLor.PotatoBasket_Ex Business Logic Class.
	/// </summary>
	[Serializable]
	public class PotatoBasket_Ex : PotatoBasket
	{
		#region Constructor(s)

		/// <summary>
		/// Class constructor.
		/// </summary>
		public PotatoBasket_Ex() {}

		#endregion Constructor(s)

		#region Fields

		/// <summary>
		/// Column order gives ordinal 0 to ID and 1 to Potato.
		/// </summary>
		private static string SelectAll =
			"Select PotatoBasket.ID, "+
			"PotatoBasket.Potato from " +
			"PotatoBasket ";
		private static string SelectBy_ID =
			"Select PotatoBasket.ID, "+
			"PotatoBasket.Potato from " +
			"PotatoBasket where ID = @ID ";
		/// <summary>
		/// Selects the row whose id equals the table's MAX(id); on an empty table MAX is NULL, IN
		/// matches nothing, and no row comes back.
		/// </summary>
		private static string SelectAll2 = "SELECT * FROM potatobasket WHERE id IN (SELECT MAX(id) FROM potatobasket)";
		/// <summary>
		/// Key condition for the base Update and Delete.
		/// </summary>
		private static string pk = "ID = @ID ";
		/// <summary>
		/// Backing store for _DecPotato; it stays null unless set through the property.
		/// </summary>
		private string _p_DecPotato;

		#endregion Fields

		#region Override Columns

		/// <summary>
		/// Returns the table primary key to make the base Persistent 
		/// class provide the objects including the key(s).
		/// </summary>
		public override Object RowID { get { return _ID; } }

		#endregion Override Columns

		#region Events

		/// <summary>
		/// Raised with no arguments before the base update; a throwing handler stops the update.
		/// </summary>
		public event UpdateNotification On_Updating;

		public event UpdateNotification On_Updated;

		public event UpdateNotification On_Deleting;

		public event UpdateNotification On_Deleted;

		#endregion Events

		#region Selects

		#region Select All

		public virtual void UpdateParams_(
			SqlParamDictionary paramlist)
		{
		}

		/// <summary>
		/// Runs SelectAll with no parameters and returns one object per row.
		/// </summary>
		public static List<PotatoBasket_Ex> FindAll(
			ISqlFactory sf)
		{
			PotatoBasket_Ex obj = new PotatoBasket_Ex();
			obj.SqlFactory = sf;

			List<PotatoBasket_Ex> list = obj.SelectList<PotatoBasket_Ex>(
				SelectAll,
				new ParamsBuilder(obj.BuildParams_),
				new ReaderHandler(PotatoBasket_Ex.ReadReader_ALL));

			return list;
		}

		private static void ParseRow_ALL(
			PersistentObject item,
			DataRow row)
		{
			((PotatoBasket_Ex)item)._ID = (int?)PersistentObject.GetRowValue(row, 0);
			((PotatoBasket_Ex)item)._Potato = (string)PersistentObject.GetRowValue(row, 1);
		}

		/// <summary>
		/// ID is cast to int?, so the column must come back as a boxed int or null.
		/// </summary>
		private static void ReadReader_ALL(
			PersistentObject item,
			ReaderWrapper reader)
		{
			((PotatoBasket_Ex)item)._ID = (int?)reader.GetField(0);
			((PotatoBasket_Ex)item)._Potato = (string)reader.GetField(1);
		}

		#endregion Select All

		#region Select By ID

		public virtual void UpdateParams__ID(
			SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@ID", _ID);
		}

		public static PotatoBasket_Ex Find(ISqlFactory sf, int id)
		{
			PotatoBasket_Ex obj = new PotatoBasket_Ex();
			obj.SqlFactory = sf;
			obj._ID = id;
			PotatoBasket_Ex try_object = obj.SelectSingleRow<PotatoBasket_Ex>(
				SelectBy_ID,
				new ParamsBuilder(obj.BuildParams__ID),
				new ReaderHandler(PotatoBasket_Ex.ReadReader_ALL));

			return try_object;
		}

		#endregion Select By ID

		#region Select MaxPotato

		public virtual void UpdateParams_MaxPotato(
			SqlParamDictionary paramlist)
		{
		}

		/// <summary>
		/// Reuses BuildParams_ because SelectAll2 has no placeholders, and maps the * columns
		/// through ReadReader_ALL by position.
		/// </summary>
		public static PotatoBasket_Ex FindMaxPotato(
			ISqlFactory sf)
		{
			PotatoBasket_Ex obj = new PotatoBasket_Ex();
			obj.SqlFactory = sf;

			PotatoBasket_Ex maxP = obj.SelectSingleRow<PotatoBasket_Ex>(
				SelectAll2,
				new ParamsBuilder(obj.BuildParams_),
				new ReaderHandler(PotatoBasket_Ex.ReadReader_ALL));

			return maxP;
		}

		private static void ParseRow_MaxPotato(
			PersistentObject item,
			DataRow row)
		{
			((PotatoBasket_Ex)item)._ID = (int?)PersistentObject.GetRowValue(row, 0);
			((PotatoBasket_Ex)item)._Potato = (string)PersistentObject.GetRowValue(row, 1);
		}

		/// <summary>
		/// Uses the same ordinals and casts as ReadReader_ALL; FindMaxPotato passes ReadReader_ALL.
		/// </summary>
		private static void ReadReader_MaxPotato(
			PersistentObject item,
			ReaderWrapper reader)
		{
			((PotatoBasket_Ex)item)._ID = (int?)reader.GetField(0);
			((PotatoBasket_Ex)item)._Potato = (string)reader.GetField(1);
		}

		#endregion Select MaxPotato

		#endregion Selects

		#region Parameter Builders

		#region Select All

		public virtual List<IDbDataParameter> BuildParams_() 
		{
			List<IDbDataParameter> paramlist =
				new List<IDbDataParameter>();

			return paramlist;
		}

		#endregion Select All

		#region Select By ID

		public virtual List<IDbDataParameter> BuildParams__ID() 
		{
			List<IDbDataParameter> paramlist =
				new List<IDbDataParameter>();

			// Uses SqlDbType.Int because this table's ID is an int.
			IDbDataParameter prm_ID = this.SqlFactory.CreateParam("@ID",SqlDbType.Int);
			SetParameterValue(prm_ID, _ID);
			paramlist.Add(prm_ID);

			return paramlist;
		}

		#endregion Select By ID

		#endregion Parameter Builders

		#region Operations

		public override int Update()
		{
				
			if (On_Updating != null)
				On_Updating();
			
			// The null first argument is passed as is; pk supplies the ID = @ID condition.
			int ret_val = Update(null, pk);

			if (On_Updated != null)
				On_Updated();

			return ret_val;
			
		}
		/// <summary>
		/// Raises On_Deleting, deletes by pk, raises On_Deleted and returns the base result.
		/// </summary>
		public override int Delete()
		{
			if (On_Deleting != null)
				On_Deleting();
			
			int ret_val = Delete(pk);

			if (On_Deleted != null)
				On_Deleted();

			return ret_val;
		}
		#endregion Operations

		#region Properties

		/// <summary>
		/// XmlIgnore keeps this value out of XML serialization.
		/// </summary>
		[XmlIgnore]
		public string _DecPotato
		{
			get { return _p_DecPotato; }
			set	{ _p_DecPotato = value;	}
		}

		#endregion Properties
	}
}

/*
 * Extends the Spot row with view state and lazy lookups, and loads and writes rows of the Spot
 * table. Each [XmlIgnore] property keeps its value in a private backing field and raises
 * SendPropertyChanged on set, so listeners are notified while XML serialization skips it. Finders
 * build a throwaway instance that holds the ISqlFactory and the search key. They then pass the
 * base class a SQL string, a matching BuildParams delegate and ReadReader_ALL. Save pushes the
 * edited name into _Name and calls Update, which, like Delete, wraps the base call in before and
 * after events.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Xml.Serialization;
using Microsoft.WindowsAzure.Storage.Blob;
namespace BririLor
{
	[Serializable]
	public class Spot_Ex
		: Spot
	{

		[XmlIgnore]
		public Boolean _LoadingDetails
		{
			get { return this._p_LoadingDetails; }
			set { this._p_LoadingDetails = value; this.SendPropertyChanged("_LoadingDetails"); }
		}
		private Boolean _p_LoadingDetails;


		[XmlIgnore]
		public CloudBlockBlob _MyFloorPlanBlob
		{
			get { return this._p_MyFloorPlanBlob; }
			set { this._p_MyFloorPlanBlob = value; this.SendPropertyChanged("_MyFloorPlanBlob"); }
		}
		private CloudBlockBlob _p_MyFloorPlanBlob;


		



		[XmlIgnore]
		public int _MyFloorPlanVersion
		{
			get { return this._p_MyFloorPlanVersion; }
			set { this._p_MyFloorPlanVersion = value; this.SendPropertyChanged("_MyFloorPlanVersion"); }
		}
		private int _p_MyFloorPlanVersion;



		[XmlIgnore]
		public bool _HasFloorPlan
		{
			get { return this._p_HasFloorPlan; }
			set { this._p_HasFloorPlan = value; this.SendPropertyChanged("_HasFloorPlan"); }
		}
		private bool _p_HasFloorPlan;








		[XmlIgnore]
		public bool _UploadingFloorPlan
		{
			get { return this._p_UploadingFloorPlan; }
			set { this._p_UploadingFloorPlan = value; this.SendPropertyChanged("_UploadingFloorPlan"); }
		}
		private bool _p_UploadingFloorPlan;



		[XmlIgnore]
		public bool _ContentWhereSelected
		{
			get { return this._p_ContentWhereSelected; }
			set { this._p_ContentWhereSelected = value; this.SendPropertyChanged("_ContentWhereSelected"); }
		}
		private bool _p_ContentWhereSelected;



		[XmlIgnore]
		public bool _WhereRemoveSelected
		{
			get { return this._p_WhereRemoveSelected; }
			set { this._p_WhereRemoveSelected = value; this.SendPropertyChanged("_WhereRemoveSelected"); }
		}
		private bool _p_WhereRemoveSelected;
		[XmlIgnore]
		public String _NewName 
		{ 
			// Defaults lazily: when the backing field is null, the first read copies _Name into
			// it, so an edit starts from the stored name. Setting it to null makes the next read
			// copy _Name again. The default copy raises no change notification.
			get { 
				// default
				if (this._p_NewName==null) {
					this._p_NewName = _Name;
				}
			return this._p_NewName; }
			set { this._p_NewName = value; this.SendPropertyChanged("_NewName"); }
		}
		string _p_NewName;
		

		[XmlIgnore]
		public int _MyPosCount
		{
			get { return this._p_MyPosCount; }
			set { this._p_MyPosCount = value; this.SendPropertyChanged("_MyPosCount"); }
		}
		private int _p_MyPosCount;
		

		[XmlIgnore]
		public bool _SavingEdit  
		{
			get { return this._p_SavingEdit; }
			set { this._p_SavingEdit = value; this.SendPropertyChanged("_SavingEdit"); }
		}
		private bool _p_SavingEdit = false;

		
		/// <summary>
		/// Copies the edited name into _Name, then writes the row. Any exception from Update is
		/// swallowed and reported as false, and _Name keeps the new value in that case. Example:
		/// with _Name A and _NewName B, if Update throws, Save returns false and _Name is B.
		/// </summary>
		public bool Save()
		{
			try
			{
				this._Name = this._NewName;
				this.Update();
				return true;
			}
			catch
			{
				return false;
			}
		}

		[XmlIgnore]
		public bool _PositionsResolved
		{
			get { return this._p_PositionsResolved; }
			set { this._p_PositionsResolved = value; this.SendPropertyChanged("_PositionsResolved"); }
		}
		private bool _p_PositionsResolved = false;
		

		[XmlIgnore]
		public Category_Ex _MyCategory
		{
			// Loads the category on first read through Category_Ex.Find with this object's
			// SqlFactory, but only when nothing is cached and _CategoryID has a value. The result
			// is cached, so a later change to _CategoryID does not reload it unless the property
			// is set to null. The load itself raises no change notification.
			get {
				if( _p_MyCategory == null
					&& _CategoryID.HasValue ) {
					_p_MyCategory = Category_Ex.Find(this.SqlFactory, _CategoryID.Value);
				}
				return this._p_MyCategory; }
			set { this._p_MyCategory = value; this.SendPropertyChanged("_MyCategory"); }
		}
		private Category_Ex _p_MyCategory;











		/// <summary>
		/// Exposes the ID field as the row key the base class works with.
		/// </summary>
		public override object RowID { get { return _ID; } }

		/// <summary>
		/// Raised around Update and Delete only when a handler is attached.
		/// </summary>
		public event PersistentLib.UpdateNotification On_Updating;
		public event PersistentLib.UpdateNotification On_Updated;
		public event PersistentLib.UpdateNotification On_Deleting;
		public event PersistentLib.UpdateNotification On_Deleted;
		
	// Dynamic methods.
		public virtual void UpdateParams_(
			PersistentLib.SqlParamDictionary paramlist)
		{
		}

// SELECT ALL Static Method
		private static string SelectAll = @"Select Spot.ID, Spot.Name, Spot.CategoryID, Spot.CompanyID from Spot ";
		public static List<Spot_Ex> FindAll(
			PersistentLib.ISqlFactory sf)
		{
			Spot_Ex ex = new Spot_Ex();
			ex.SqlFactory = sf;
			List<Spot_Ex> list = ex.SelectList<Spot_Ex>(
				SelectAll, ex.BuildParams_, ReadReader_ALL);
			return list;
		}

		private static void ParseRow_ALL(PersistentLib.PersistentObject item, System.Data.DataRow row)
		{
			((Spot_Ex)item)._ID = (Guid?)PersistentLib.PersistentObject.GetRowValue(row, 0);
			((Spot_Ex)item)._Name = (string)PersistentLib.PersistentObject.GetRowValue(row, 1);
			((Spot_Ex)item)._CategoryID = (Guid?)PersistentLib.PersistentObject.GetRowValue(row, 2);
			((Spot_Ex)item)._CompanyID = (Guid?)PersistentLib.PersistentObject.GetRowValue(row, 3);
		}

		/// <summary>
		/// Columns are read by position: 0 is ID, 1 Name, 2 CategoryID and 3 CompanyID, the order
		/// listed in SelectAll and SelectBy_ID.
		/// </summary>
		private static void ReadReader_ALL(PersistentLib.PersistentObject item, PersistentLib.ReaderWrapper reader)
		{
			((Spot_Ex)item)._ID = (Guid?)reader.GetField(0);
			((Spot_Ex)item)._Name = (string)reader.GetField(1);
			((Spot_Ex)item)._CategoryID = (Guid?)reader.GetField(2);
			((Spot_Ex)item)._CompanyID = (Guid?)reader.GetField(3);
		}
// SELECT by ID Static Methods (1)
		private static string SelectBy_ID = @"Select Spot.ID, Spot.Name, Spot.CategoryID, Spot.CompanyID from Spot where ID = @ID ";
		private static string pk = @"ID = @ID ";

		public virtual void UpdateParams__ID(
			PersistentLib.SqlParamDictionary paramlist)
		{
			PersistentLib.PersistentObject.SetParameterValue(paramlist, "@ID", _ID);
		}

		public static Spot_Ex Find(
			PersistentLib.ISqlFactory sf, 
			System.Guid id)
		{
			Spot_Ex ex = new Spot_Ex();
			ex.SqlFactory = sf;
			// BuildParams__ID reads _ID when the base class calls it, so the key must be set on
			// the throwaway instance before the select.
			ex._ID = id;
			Spot_Ex item = ex.SelectSingleRow<Spot_Ex>(
				SelectBy_ID, ex.BuildParams__ID, ReadReader_ALL);
			return item;
		}
		// SELECT by CategoryID Static Method
		static string SelectBy_CategoryID = 
		@"Select * from Spot Where CategoryID=@CategoryID";

		public virtual void UpdateParams__CategoryID(
			PersistentLib.SqlParamDictionary paramlist)
		{
			PersistentLib.PersistentObject.SetParameterValue(paramlist, "@CategoryID", _CategoryID);
		}
		
		public static List<Spot_Ex> FindByCategory(
			PersistentLib.ISqlFactory sf, 
			Guid categoryid)
		{
			Spot_Ex ex = new Spot_Ex();
			ex.SqlFactory = sf;
			// The category key is stored on the instance because BuildParams__CategoryID reads
			// _CategoryID to fill @CategoryID.
			ex._CategoryID = categoryid;
			List<Spot_Ex> list = ex.SelectList<Spot_Ex>(
				SelectBy_CategoryID, ex.BuildParams__CategoryID, ReadReader_ALL);
			return list;
		}
		// SELECT by CompanyID Static Method
		static string SelectBy_CompanyID = 
		@"Select * from Spot Where CompanyID=@CompanyID";

		public virtual void UpdateParams__CompanyID(
			PersistentLib.SqlParamDictionary paramlist)
		{
			PersistentLib.PersistentObject.SetParameterValue(paramlist, "@CompanyID", _CompanyID);
		}
		
		public static List<Spot_Ex> FindByCompany(
			PersistentLib.ISqlFactory sf, 
			Guid companyid)
		{
			Spot_Ex ex = new Spot_Ex();
			ex.SqlFactory = sf;
			// Same pattern: BuildParams__CompanyID reads _CompanyID for @CompanyID.
			ex._CompanyID = companyid;
			List<Spot_Ex> list = ex.SelectList<Spot_Ex>(
				SelectBy_CompanyID, ex.BuildParams__CompanyID, ReadReader_ALL);
			return list;
		}

		/// <summary>
		/// Supplies an empty parameter list for FindAll, whose query has no placeholders.
		/// </summary>
		public virtual List<System.Data.IDbDataParameter> BuildParams_()
		{
			List<System.Data.IDbDataParameter> paramlist = new List<System.Data.IDbDataParameter>();
			return paramlist;
		}

		public virtual List<System.Data.IDbDataParameter> BuildParams__ID()
		{
			List<System.Data.IDbDataParameter> paramlist = new List<System.Data.IDbDataParameter>();
			IDbDataParameter param;
			// Each builder creates one UniqueIdentifier parameter through the factory, so
			// SqlFactory must be set first. The parameter name must match the placeholder in the
			// query it serves.
			param = SqlFactory.CreateParam("@ID", System.Data.SqlDbType.UniqueIdentifier);
			PersistentLib.PersistentObject.SetParameterValue(param, _ID);
			paramlist.Add(param);
			return paramlist;
		}
	
		public virtual List<System.Data.IDbDataParameter> BuildParams__CategoryID()
		{
			List<System.Data.IDbDataParameter> paramlist = new List<System.Data.IDbDataParameter>();
			IDbDataParameter param;
			param = SqlFactory.CreateParam("@CategoryID", System.Data.SqlDbType.UniqueIdentifier);
			PersistentLib.PersistentObject.SetParameterValue(param, _CategoryID);
			paramlist.Add(param);
			return paramlist;
		}
	
		public virtual List<System.Data.IDbDataParameter> BuildParams__CompanyID()
		{
			List<System.Data.IDbDataParameter> paramlist = new List<System.Data.IDbDataParameter>();
			IDbDataParameter param;
			param = SqlFactory.CreateParam("@CompanyID", System.Data.SqlDbType.UniqueIdentifier);
			PersistentLib.PersistentObject.SetParameterValue(param, _CompanyID);
			paramlist.Add(param);
			return paramlist;
		}
		public override int Update()
		{
			if (On_Updating != null) On_Updating();
			int count = base.Update(null, pk);
			if (On_Updated != null) On_Updated();
			return count;
		}
		public override int Delete()
		{
			// Same before and after pattern as Update, for deleting the row matched by pk.
			if (On_Deleting != null) On_Deleting();
			int count = base.Delete(pk);
			if (On_Deleted != null) On_Deleted();
			return count;
		}
	}
}

/*
 * Maps CountMeFilter rows (ID, UserID, Name, FilterXml) through the PersistentLib base. Each
 * finder sets up a throwaway instance with a SqlFactory and the filter value. It then passes
 * SelectList or SelectSingleRow a SQL string, a parameter builder bound to that instance, and
 * ReadReader_ALL, which fills results by column position. Update and Delete raise before and after
 * events around the base calls, using pk as the row filter.
 */
namespace BririLor
{
	using System;
    using System.Data;
    using System.Data.SqlClient;

    using System.Collections.Generic;

	using PersistentLib;
	
	[Serializable]
	public class CountMeFilter_Ex : CountMeFilter
	{	
        #region public properties

        /// <summary>
        /// The setter raises a change notification on every assignment, even when the value is
        /// unchanged.
        /// </summary>
        public bool _DeletingCountMeFilter
        {
            get { return this._p_DeletingCountMeFilter; }
            set
            {
                this._p_DeletingCountMeFilter = value;
                this.SendPropertyChanged("_DeletingCountMeFilter");
            }
        }

        /// <summary>
        /// Exposes the ID as the row key, boxed and possibly null.
        /// </summary>
        public override object RowID
        {
            get
            {
                return this._ID;
            }
        }
        #endregion

        #region Update&Delete notifications

        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;
        #endregion

     

        #region UpdateParams_
        /// <summary>
        /// No-op counterpart for queries that take no parameters.
        /// </summary>
        public virtual  void UpdateParams_(PersistentLib.SqlParamDictionary paramlist)
        {}
        #endregion

        #region FindAll
        /// <summary>
        /// Returns every row; BuildParams_ supplies no parameters.
        /// </summary>
        public static List<CountMeFilter_Ex> FindAll(ISqlFactory sf)
		{
            CountMeFilter_Ex cu = new CountMeFilter_Ex();
            cu.SqlFactory = sf;
			List<CountMeFilter_Ex> list = cu.SelectList<CountMeFilter_Ex>(SelectAll,
                new ParamsBuilder(cu.BuildParams_), 
                new ReaderHandler(ReadReader_ALL));
            return list;
		}
        #endregion

        #region ParseRow_ReadReader
        /// <summary>
        /// Reads columns by position 0 to 3, matching the explicit column order of SelectAll and
        /// SelectBy_ID.
        /// </summary>
        private static void ParseRow_ALL(PersistentLib.PersistentObject item, DataRow row)
		{
			((CountMeFilter_Ex)item)._ID = (Nullable<Guid>)PersistentLib.PersistentObject.GetRowValue(row,0);
			((CountMeFilter_Ex)item)._UserID = (Nullable<Guid>)PersistentLib.PersistentObject.GetRowValue(row,1);
			((CountMeFilter_Ex)item)._Name = (string)PersistentLib.PersistentObject.GetRowValue(row,2);
			((CountMeFilter_Ex)item)._FilterXml = (string)PersistentLib.PersistentObject.GetRowValue(row,3);
		}

		/// <summary>
		/// Also reads by position. With the Select * in SelectBy_UserID, this holds only while the
		/// table's columns run ID, UserID, Name, FilterXml.
		/// </summary>
		private static void ReadReader_ALL(PersistentLib.PersistentObject item, ReaderWrapper reader  )
		{
			((CountMeFilter_Ex)item)._ID = (Nullable<Guid>)reader.GetField(0);
			((CountMeFilter_Ex)item)._UserID = (Nullable<Guid>)reader.GetField(1);
			((CountMeFilter_Ex)item)._Name = (string)reader.GetField(2);
			((CountMeFilter_Ex)item)._FilterXml = (string)reader.GetField(3);
		}
        #endregion

        #region UpdateParams__ID
		public virtual  void UpdateParams__ID(PersistentLib.SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist,"@ID",this._ID);
		}

		/// <summary>
		/// Returns whatever SelectSingleRow produced for the ID; both branches below yield that
		/// same value, null included.
		/// </summary>
		public static CountMeFilter_Ex Find(ISqlFactory sf,Guid id)
		{
            CountMeFilter_Ex cu = new CountMeFilter_Ex();
            cu.SqlFactory = sf;
			cu._ID = id;
            CountMeFilter_Ex o = cu.SelectSingleRow<CountMeFilter_Ex>(SelectBy_ID,
                new ParamsBuilder(cu.BuildParams__ID),
                new ReaderHandler(ReadReader_ALL));
			if (o != null)
			{
				return o;
			}
			return null;
		}
        #endregion

        #region UpdateParams__UserID
		public virtual  void UpdateParams__UserID(PersistentLib.SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist,"@UserID",this._UserID);
		}

		/// <summary>
		/// Lists the filters owned by a user; the UserID is copied onto the instance before the
		/// builder reads it.
		/// </summary>
		public static List<CountMeFilter_Ex> FindByUser(ISqlFactory sf,Guid userid)
		{
            CountMeFilter_Ex cu = new CountMeFilter_Ex();
            cu.SqlFactory = sf;
			cu._UserID = userid;
			List<CountMeFilter_Ex> list = cu.SelectList<CountMeFilter_Ex>(SelectBy_UserID,
                new ParamsBuilder(cu.BuildParams__UserID),
                new ReaderHandler(ReadReader_ALL));
			return list;
		}
        #endregion

        #region BuildParams_
		
		public virtual  List<IDbDataParameter> BuildParams_()
		{
		    List<IDbDataParameter> _params = new List<IDbDataParameter>();

			return _params;
		}
        #endregion

        #region BuildParams__ID
		public virtual List<IDbDataParameter> BuildParams__ID()
		{
			List<IDbDataParameter> _params = new List<IDbDataParameter>();

			IDbDataParameter idID = this.SqlFactory.CreateParam("@ID",SqlDbType.UniqueIdentifier);
			PersistentLib.PersistentObject.SetParameterValue(idID,this._ID);
			_params.Add(idID);

			return _params;
		}
        #endregion

        #region BuildParams__UserID
		public virtual List<IDbDataParameter> BuildParams__UserID()
		{
			List<IDbDataParameter> _params = new List<IDbDataParameter>();

			IDbDataParameter idUserID = this.SqlFactory.CreateParam("@UserID",SqlDbType.UniqueIdentifier);
			PersistentLib.PersistentObject.SetParameterValue(idUserID,this._UserID);
			_params.Add(idUserID);

			return _params;
		}
        #endregion

        #region Update&Delete
        /// <summary>
        /// Row must exist in Database
        /// </summary>
        public override int Update()
        {
            // Raises On_Updating, runs the base update filtered by pk, then raises On_Updated. If
            // the base throws, the second event is skipped.
            if (On_Updating != null)
            {
                On_Updating();
            }
            int res = base.Update(null, pk);
            if (On_Updated != null)
            {
                On_Updated();
            }
            return res;
        }

        public override int Delete()
        {
            // Same before and after event pattern, around the base delete.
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
        #endregion




		#region Private fields
		/// <summary>
		/// Backing field for _DeletingCountMeFilter.
		/// </summary>
		private bool _p_DeletingCountMeFilter = false;
        #endregion

        
		
		#region Construtors
        public CountMeFilter_Ex() : base()
        {
        }
        #endregion


		#region Private Variables Section
		#region Selects
		/// <summary>
		/// The explicit column order here is what the positional readers rely on.
		/// </summary>
		private static string SelectAll = "Select CountMeFilter.ID, CountMeFilter.UserID, CountMeFilter.Name, CountMeFilter.FilterXml from CountMeFilter ";
		private static string SelectBy_ID = "Select CountMeFilter.ID, CountMeFilter.UserID, CountMeFilter.Name, CountMeFilter.FilterXml from CountMeFilter where ID = @ID ";
		private static string SelectBy_UserID = "Select * from CountMeFilter Where UserID=@UserID";
		#endregion

		private static string pk ="ID = @ID ";

		#endregion			

	}
}

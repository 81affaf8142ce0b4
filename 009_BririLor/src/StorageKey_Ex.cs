/*
 * Maps rows of the StorageKey table, an ID and two key strings, to StorageKey_Ex objects. FindAll
 * and Find build a blank instance that carries the ISqlFactory, and for Find the _ID. They then
 * give the base select methods a SQL string, a parameter builder bound to that instance and
 * ReadReader_ALL, which fills each result by column position. Update and Delete wrap the base
 * calls with the ID predicate between before and after events.
 */
using PersistentLib;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace BririLor
{
    [System.Serializable]
    public class StorageKey_Ex : StorageKey
    {

        #region "ExtendedStoredProcedures/Event"
        #region RowID
        public override object RowID { get { return this._ID ; } }

        #endregion // RowID


        #region Updating, Updated, Deleting and Deleted events

        public event PersistentLib.UpdateNotification On_Updating;

        public event PersistentLib.UpdateNotification On_Updated;

        public event PersistentLib.UpdateNotification On_Deleting;

        public event PersistentLib.UpdateNotification On_Deleted;

        #endregion
        #region ExtendedSelectStoredProcedures

        /// <summary>
        /// Column order fixes the indexes read below: 0 ID, 1 AzureStorageKey, 2 PmAppsStorageKey.
        /// </summary>
        private static String SelectAll = "Select StorageKey.ID, StorageKey.AzureStorageKey, StorageKey.PmAppsStorageKey from StorageKey ";

        private static String SelectBy_ID = SelectAll + "where ID = @ID ";

        private static String pk = "ID = @ID ";

        #endregion

        #region ExtendedPropertyUpdateMethod

        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {
        }

        #endregion

        #endregion

        public static List<StorageKey_Ex> FindAll (ISqlFactory sf)
        {
            var act_rec = new StorageKey_Ex();
            act_rec.SqlFactory = sf;
            var retval = act_rec.SelectList<StorageKey_Ex>(SelectAll, act_rec.BuildParams_, ReadReader_ALL );
            return retval;
        }

        /// <summary>
        /// Positional mapping from a DataRow that matches ReadReader_ALL; a value of another type
        /// at an index throws InvalidCastException.
        /// </summary>
        private static void ParseRow_ALL (PersistentObject item, DataRow row)
        {
            ((StorageKey_Ex)item)._ID = (Guid?)PersistentObject.GetRowValue(row, 0);
            ((StorageKey_Ex)item)._AzureStorageKey = (String)PersistentObject.GetRowValue(row, 1);
            ((StorageKey_Ex)item)._PmAppsStorageKey = (String)PersistentObject.GetRowValue(row, 2);
        }

        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {

            ((StorageKey_Ex)item)._ID = (Guid?)reader.GetField(0);
            ((StorageKey_Ex)item)._AzureStorageKey = (String)reader.GetField(1);
            ((StorageKey_Ex)item)._PmAppsStorageKey = (String)reader.GetField(2);
        }


        public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
        {
            StorageKey_Ex.SetParameterValue(paramlist, "@ID", this._ID);

        }

		/// <summary>
		/// Sets _ID before the select because BuildParams__ID reads it from this instance.
		/// </summary>
		public static StorageKey_Ex Find (ISqlFactory sf, Guid id)
        {
            var act_rec = new StorageKey_Ex();
            act_rec.SqlFactory = sf;
		// Primary Key's
            act_rec._ID = id;
			
            var item = act_rec.SelectSingleRow<StorageKey_Ex>(SelectBy_ID, act_rec.BuildParams__ID, ReadReader_ALL);
            return item;
        }

        #region Params builder
		/// <summary>
		/// SelectAll has no placeholders, so the list stays empty.
		/// </summary>
		public virtual List<IDbDataParameter> BuildParams_()
        {
            var param_list = new List<IDbDataParameter>();
    

            return param_list;
        }
		public virtual List<IDbDataParameter> BuildParams__ID()
        {
            var param_list = new List<IDbDataParameter>();
    
            var param1 = this.SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            StorageKey_Ex.SetParameterValue(param1, this._ID);
            param_list.Add(param1);

            return param_list;
        }
        #endregion

        #region Updating, Updated, Deleting and Deleted event invokations

        /// <summary>
        /// On_Updated fires only when the base Update returns normally, and its result is passed
        /// back.
        /// </summary>
        public override int Update()
        {
            if (On_Updating != null)
            {
                On_Updating();
            }

            var x = Update(null, StorageKey_Ex.pk);

            if (On_Updated != null)
            {
                On_Updated();
            }

            return x;
        }

        /// <summary>
        /// The Deleting and Deleted events bracket the delete of the row matching _ID.
        /// </summary>
        public override int Delete()
        {
            if (On_Deleting != null) { On_Deleting(); }

            var x = Delete(StorageKey_Ex.pk);

            if (On_Deleted != null) { On_Deleted(); }

            return x;
        }

        #endregion

    
    }
}

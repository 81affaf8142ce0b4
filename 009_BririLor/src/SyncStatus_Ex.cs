/*
 * Reads and writes rows of the SyncStatus table through the PersistentLib base class. Each static
 * finder creates a throwaway instance, gives it the ISqlFactory, and copies the search keys into
 * its fields. It then passes three things to the base SelectList or SelectSingleRow: a SQL string,
 * a parameter-builder delegate bound to that instance, and ReadReader_ALL, which fills each result
 * object. SqlFactory must be assigned before the query runs, because every non-empty builder calls
 * SqlFactory.CreateParam. Update and Delete on a loaded object call the base methods with the pk
 * clause and raise before/after events around them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using PersistentLib;

namespace BririLor
{
    [Serializable]
    public class SyncStatus_Ex : SyncStatus
    {
        /// <summary>
        /// Exposes the primary key as the row identity; a null _ID comes back as a null object.
        /// </summary>
        public override object RowID
        {
            get
            {
                return base._ID;
            }
        }

        #region events
        /// <summary>
        /// All four events start null and are raised only by Update and Delete below, with no
        /// arguments, so handlers must already know which object they belong to.
        /// </summary>
        public event UpdateNotification On_Updating = null;
        public event UpdateNotification On_Updated = null;
        public event UpdateNotification On_Deleting = null;
        public event UpdateNotification On_Deleted = null;
        #endregion

        #region Default param methods
        /// <summary>
        /// Has an empty body, matching SelectAll, which takes no parameters.
        /// </summary>
        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {
        }
        #endregion


        #region methods
        //All the columns
        static string SelectAll = "Select SyncStatus.ID, SyncStatus.PositionID, SyncStatus.Updated, SyncStatus.CountryID, SyncStatus.Version from SyncStatus ";
        //Primary key column for update operation
        static string pk = "ID = @ID ";
        /// <summary>
        /// Returns default object collection by all columns
        /// <return>List<SyncStatus_Ex></return>
        /// </summary>
        public static System.Collections.Generic.List<SyncStatus_Ex> FindAll(ISqlFactory sf)
        {
            // The instance only carries SqlFactory here; no key fields are set, because
            // BuildParams_ returns an empty list.
            SyncStatus_Ex obj = new SyncStatus_Ex();
            obj.SqlFactory = sf;
            System.Collections.Generic.List<SyncStatus_Ex> arr = obj.SelectList<SyncStatus_Ex>(SelectAll, obj.BuildParams_, ReadReader_ALL);
            return arr;
        }
        /// <summary>
        /// Parse a row into a persistent object
        /// </summary>
        private static void ParseRow_ALL(PersistentObject item, DataRow row)
        {
            ((SyncStatus_Ex)item)._ID = (System.Guid?)GetRowValue(row, 0);
            ((SyncStatus_Ex)item)._PositionID = (System.Guid?)GetRowValue(row, 1);
            ((SyncStatus_Ex)item)._Updated = (bool?)GetRowValue(row, 2);
            ((SyncStatus_Ex)item)._CountryID = (System.Guid?)GetRowValue(row, 3);
            ((SyncStatus_Ex)item)._Version = (long?)GetRowValue(row, 4);
        }

        /// <summary>
        /// Read the fields from the data reader
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            ((SyncStatus_Ex)item)._ID = (System.Guid?)reader.GetField(0);
            ((SyncStatus_Ex)item)._PositionID = (System.Guid?)reader.GetField(1);
            ((SyncStatus_Ex)item)._Updated = (bool?)reader.GetField(2);
            ((SyncStatus_Ex)item)._CountryID = (System.Guid?)reader.GetField(3);
            ((SyncStatus_Ex)item)._Version = (long?)reader.GetField(4);
        }

        // ID Get by parameter methods
        public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
        {
            // Fills a SqlParamDictionary by name. The BuildParams__ID method below builds a typed
            // parameter list for the same @ID value.
            PersistentObject.SetParameterValue(paramlist, "@ID", _ID);
        }
        //Select Methods
        static string SelectBy_ID = "Select SyncStatus.ID, SyncStatus.PositionID, SyncStatus.Updated, SyncStatus.CountryID, SyncStatus.Version from SyncStatus where ID = @ID ";
        /// <summary>
        /// Returns the SyncStatus_Ex object by ID
        /// </summary>
        public static SyncStatus_Ex Find(ISqlFactory sf, System.Guid id)
        {
            // Setting _ID before the call is required. For example, Find(sf, g) stores g in _ID,
            // and BuildParams__ID then sends @ID as a UniqueIdentifier holding g.
            SyncStatus_Ex obj = new SyncStatus_Ex();
            obj.SqlFactory = sf;
            obj._ID = id;
            SyncStatus_Ex arr = obj.SelectSingleRow<SyncStatus_Ex>(SelectBy_ID, obj.BuildParams__ID, ReadReader_ALL);
            return arr;
        }

        // PositionID Get by parameter methods
        public virtual void UpdateParams__PositionID(SqlParamDictionary paramlist)
        {
            // Uses the same @PositionID name that appears in SelectBy_PositionID.
            PersistentObject.SetParameterValue(paramlist, "@PositionID", _PositionID);
        }
        //Select Methods
        static string SelectBy_PositionID = "Select * from SyncStatus Where PositionID=@PositionID";
        /// <summary>
        /// Returns the SyncStatus_Ex object by PositionID
        /// </summary>
        public static SyncStatus_Ex FindByPosition(ISqlFactory sf, System.Guid positionid)
        {
            // SelectBy_PositionID uses Select *, while ReadReader_ALL reads fields by position 0
            // to 4. The result is therefore correct only while the table's column order is ID,
            // PositionID, Updated, CountryID, Version.
            SyncStatus_Ex obj = new SyncStatus_Ex();
            obj.SqlFactory = sf;
            obj._PositionID = positionid;
            SyncStatus_Ex arr = obj.SelectSingleRow<SyncStatus_Ex>(SelectBy_PositionID, obj.BuildParams__PositionID, ReadReader_ALL);
            return arr;
        }

        // CountryID & Updated Get by parameter methods
        public virtual void UpdateParams__CountryID_Updated(SqlParamDictionary paramlist)
        {
            // Both values are read from the instance fields, so they must be set before the
            // parameters are built.
            PersistentObject.SetParameterValue(paramlist, "@CountryID", _CountryID);
            PersistentObject.SetParameterValue(paramlist, "@Updated", _Updated);
        }
        //Select Methods
        static string SelectBy_CountryID_Updated = "Select * from SyncStatus Where CountryID=@CountryID and Updated=@Updated";
        /// <summary>
        /// Returns the SyncStatus_Ex object collection by CountryID and Updated
        /// <return>List<SyncStatus_Ex></return>
        /// </summary>
        public static System.Collections.Generic.List<SyncStatus_Ex> FindByCountryStatus(ISqlFactory sf, System.Guid countryid, bool updated)
        {
            // Both keys must be set before SelectList runs. For example, countryid c and updated
            // false produce @CountryID = c and @Updated = false, which match every unflagged row
            // of that country. This query also uses Select *, so it depends on positional column
            // order.
            SyncStatus_Ex obj = new SyncStatus_Ex();
            obj.SqlFactory = sf;
            obj._CountryID = countryid;
            obj._Updated = updated;
            System.Collections.Generic.List<SyncStatus_Ex> arr = obj.SelectList<SyncStatus_Ex>(SelectBy_CountryID_Updated, obj.BuildParams__CountryID_Updated, ReadReader_ALL);
            return arr;
        }

        // CountryID Get by parameter methods
        public virtual void UpdateParams__CountryID(SqlParamDictionary paramlist)
        {
            // Supplies the single parameter of the update statement held in SelectBy_CountryID.
            PersistentObject.SetParameterValue(paramlist, "@CountryID", _CountryID);
        }
        //Update Methods
        static string SelectBy_CountryID = "Update SyncStatus set Updated='0', version=version+1 where CountryID=@CountryID";
        /// <summary>
        /// Resets the Updated flag of all rows of the given CountryID and increments their version
        /// </summary>
        public static SyncStatus_Ex UpdateAllCountryToFalse(ISqlFactory sf, System.Guid countryid)
        {
            // The SQL sets Updated to 0 and adds 1 to version for every row with this CountryID.
            // For example, three rows at version 4 all become version 5. The statement is sent
            // through SelectSingleRow with ReadReader_ALL, so what comes back depends on that base
            // method.
            SyncStatus_Ex obj = new SyncStatus_Ex();
            obj.SqlFactory = sf;
            obj._CountryID = countryid;
            SyncStatus_Ex arr = obj.SelectSingleRow<SyncStatus_Ex>(SelectBy_CountryID, obj.BuildParams__CountryID, ReadReader_ALL);
            return arr;
        }

        /// <summary>
        /// Returns an empty list because SelectAll has no placeholders.
        /// </summary>
        public virtual System.Collections.Generic.List<System.Data.IDbDataParameter> BuildParams_()
        {
            System.Collections.Generic.List<System.Data.IDbDataParameter> paramlist = new System.Collections.Generic.List<System.Data.IDbDataParameter>();
            return paramlist;
        }

        /// <summary>
        /// Prepare the parameters for the select methods
        /// </summary>
        public virtual System.Collections.Generic.List<System.Data.IDbDataParameter> BuildParams__ID()
        {
            System.Collections.Generic.List<System.Data.IDbDataParameter> paramlist = new System.Collections.Generic.List<System.Data.IDbDataParameter>();
            // SqlFactory is dereferenced here, so calling this builder before SqlFactory is
            // assigned fails. The parameter is typed UniqueIdentifier to match the Guid key.
            IDbDataParameter p = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            SetParameterValue(p, _ID);
            paramlist.Add(p);
            return paramlist;
        }

        public virtual System.Collections.Generic.List<System.Data.IDbDataParameter> BuildParams__PositionID()
        {
            System.Collections.Generic.List<System.Data.IDbDataParameter> paramlist = new System.Collections.Generic.List<System.Data.IDbDataParameter>();
            // Typed UniqueIdentifier to match the Guid value in _PositionID.
            IDbDataParameter p = SqlFactory.CreateParam("@PositionID", SqlDbType.UniqueIdentifier);
            SetParameterValue(p, _PositionID);
            paramlist.Add(p);
            return paramlist;
        }

        public virtual System.Collections.Generic.List<System.Data.IDbDataParameter> BuildParams__CountryID_Updated()
        {
            System.Collections.Generic.List<System.Data.IDbDataParameter> paramlist = new System.Collections.Generic.List<System.Data.IDbDataParameter>();
            // The list order follows the order of the placeholders in SelectBy_CountryID_Updated.
            IDbDataParameter p = SqlFactory.CreateParam("@CountryID", SqlDbType.UniqueIdentifier);
            SetParameterValue(p, _CountryID);
            paramlist.Add(p);
            // Reusing p is harmless here, because the first parameter was already added to the
            // list. Updated is sent as a Bit.
            p = SqlFactory.CreateParam("@Updated", SqlDbType.Bit);
            SetParameterValue(p, _Updated);
            paramlist.Add(p);
            return paramlist;
        }

        public virtual System.Collections.Generic.List<System.Data.IDbDataParameter> BuildParams__CountryID()
        {
            System.Collections.Generic.List<System.Data.IDbDataParameter> paramlist = new System.Collections.Generic.List<System.Data.IDbDataParameter>();
            // Only @CountryID is needed, because the update statement sets Updated itself rather
            // than taking it as a parameter.
            IDbDataParameter p = SqlFactory.CreateParam("@CountryID", SqlDbType.UniqueIdentifier);
            SetParameterValue(p, _CountryID);
            paramlist.Add(p);
            return paramlist;
        }

        /// <summary>
        /// On_Updated fires only if the base Update returns normally; if it throws, subscribers see
        /// only On_Updating.
        /// </summary>
        public override int Update()
        {
            if (null != this.On_Updating)
            {
                this.On_Updating();
            }

            // pk limits the statement to the row whose ID equals this object's _ID, so _ID must be
            // loaded first. The string cast selects the base overload that takes a string
            // argument.
            int ret = this.Update((string)null, pk);

            if (null != this.On_Updated)
            {
                this.On_Updated();
            }
            return ret;
        }

        /// <summary>
        /// Follows the same event order as Update: On_Deleting before the base call, and On_Deleted
        /// only after the call returns.
        /// </summary>
        public override int Delete()
        {
            if (null != this.On_Deleting)
            {
                this.On_Deleting();
            }

            // Uses the same pk clause, so only the row matching this object's _ID is targeted, and
            // the count from the base call is passed back unchanged.
            int ret = this.Delete(pk);

            if (null != this.On_Deleted)
            {
                this.On_Deleted();
            }
            return ret;
        }
        #endregion
    }//end of class

}

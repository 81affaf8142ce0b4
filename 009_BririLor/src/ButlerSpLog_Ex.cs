/*
 * Extends the ButlerSpLog entity with two display-only properties and its data access. The static
 * finders create a throwaway instance, give it the SqlFactory and any key fields, and pass three
 * things to the base SelectList or SelectSingleRow: a SQL string, a parameter-builder delegate
 * bound to that instance, and ReadReader_ALL, which fills each result object. Because the builder
 * delegates read the instance fields when they are invoked, the key must be assigned before the
 * select call. Update and Delete wrap the base operations with the primary-key clause and raise a
 * before-event and an after-event around them.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Xml.Serialization;
using PersistentLib;

namespace BririLor
{
	/// <summary>
	/// Entity class generated from DDL script
	/// </summary>	
    [Serializable]
    public class ButlerSpLog_Ex : ButlerSpLog
    {
        #region Own defined property
        /// <summary>
        /// Backing field that the getter below overwrites on every read.
        /// </summary>
        string _p_MyTimestamp;
        [XmlIgnore]
        public string _MyTimestamp
        {
            get
            {
                // Recomputes from _Timestamp on each read, so a value stored through the setter
                // does not survive the next get. Nullable.Value throws InvalidOperationException
                // when _Timestamp is null, and ToString formats the local time with the current
                // culture.
                _p_MyTimestamp = _Timestamp.Value.ToLocalTime().ToString();
                return _p_MyTimestamp;
            }
            set
            {
                // Stores the text and raises the change notification, but _Timestamp itself is
                // left unchanged.
                _p_MyTimestamp = value;
                SendPropertyChanged("_MyTimestamp");
            }
        }

        bool _p_Deleting;
        /// <summary>
        /// XmlIgnore keeps this flag out of XML serialization, like _MyTimestamp.
        /// </summary>
        [XmlIgnore]
        public bool _Deleting
        {
            get { return _p_Deleting; }
            set
            {
                // Only stores the flag and notifies listeners; nothing in this class reads it.
                _p_Deleting = value;
                SendPropertyChanged("_Deleting");
            }
        }
        #endregion

        /// <summary>
        /// Exposes the primary key _ID as the row identity used by the base class.
        /// </summary>
        public override Object RowID { get { return _ID; } }

		#region Event Delegate
		/// <summary>
		/// These four events are raised only by Update and Delete below, and each is checked for
		/// null before it is invoked.
		/// </summary>
		public event UpdateNotification On_Updating;
		public event UpdateNotification On_Updated;
		public event UpdateNotification On_Deleting;
		public event UpdateNotification On_Deleted;
		#endregion

		//=== SelectAll===
        static string SelectAll = "Select ButlerSpLog.ID, ButlerSpLog.CountryID, ButlerSpLog.UserName, ButlerSpLog.Operation, ButlerSpLog.StoreName, ButlerSpLog.Spot, ButlerSpLog.Position, ButlerSpLog.DeviceName, ButlerSpLog.DeviceCode, ButlerSpLog.Timestamp from ButlerSpLog "
        ;

        /// <summary>
        /// Update parameter for select method: SelectAll
        /// </summary>
        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {
        }

        /// <summary>
        /// Search for all items
        ///  
        /// </summary>
        public static List<ButlerSpLog_Ex> FindAll(ISqlFactory sf)
        {
            // The instance only carries the factory; SelectAll has no parameters, so BuildParams_
            // yields an empty list.
            ButlerSpLog_Ex pThis = new ButlerSpLog_Ex();
            pThis.SqlFactory = sf;

            // ReadReader_ALL reads columns by index 0 to 9, which matches the explicit column list
            // in SelectAll.
            List<ButlerSpLog_Ex> result = pThis.SelectList<ButlerSpLog_Ex>(SelectAll,
                new ParamsBuilder(pThis.BuildParams_),
                new ReaderHandler(ReadReader_ALL));

            return result;
        }

        /// <summary>
        /// Parse DataRow into Entity Object
        /// </summary>
        static void ParseRow_ALL(PersistentObject item, DataRow row)
        {
            ((ButlerSpLog_Ex)item)._ID = (Guid?)GetRowValue(row, 0);
            ((ButlerSpLog_Ex)item)._CountryID = (Guid?)GetRowValue(row, 1);
            ((ButlerSpLog_Ex)item)._UserName = (string)GetRowValue(row, 2);
            ((ButlerSpLog_Ex)item)._Operation = (string)GetRowValue(row, 3);
            ((ButlerSpLog_Ex)item)._StoreName = (string)GetRowValue(row, 4);
            ((ButlerSpLog_Ex)item)._Spot = (string)GetRowValue(row, 5);
            ((ButlerSpLog_Ex)item)._Position = (int?)GetRowValue(row, 6);
            ((ButlerSpLog_Ex)item)._DeviceName = (string)GetRowValue(row, 7);
            ((ButlerSpLog_Ex)item)._DeviceCode = (string)GetRowValue(row, 8);
            ((ButlerSpLog_Ex)item)._Timestamp = (DateTime?)GetRowValue(row, 9);
        }

        /// <summary>
        /// Parse ReaderWrapper into Entity Object
        /// </summary>
        static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            ((ButlerSpLog_Ex)item)._ID = (Guid?)reader.GetField(0);
            ((ButlerSpLog_Ex)item)._CountryID = (Guid?)reader.GetField(1);
            ((ButlerSpLog_Ex)item)._UserName = (string)reader.GetField(2);
            ((ButlerSpLog_Ex)item)._Operation = (string)reader.GetField(3);
            ((ButlerSpLog_Ex)item)._StoreName = (string)reader.GetField(4);
            ((ButlerSpLog_Ex)item)._Spot = (string)reader.GetField(5);
            ((ButlerSpLog_Ex)item)._Position = (int?)reader.GetField(6);
            ((ButlerSpLog_Ex)item)._DeviceName = (string)reader.GetField(7);
            ((ButlerSpLog_Ex)item)._DeviceCode = (string)reader.GetField(8);
            ((ButlerSpLog_Ex)item)._Timestamp = (DateTime?)reader.GetField(9);
        }

		//=== SelectBy_ID===
        static string SelectBy_ID = "Select ButlerSpLog.ID, ButlerSpLog.CountryID, ButlerSpLog.UserName, ButlerSpLog.Operation, ButlerSpLog.StoreName, ButlerSpLog.Spot, ButlerSpLog.Position, ButlerSpLog.DeviceName, ButlerSpLog.DeviceCode, ButlerSpLog.Timestamp from ButlerSpLog where ID = @ID "
        ;

        /// <summary>
        /// Update parameter for select method: SelectBy_ID
        /// </summary>
        public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
        {
            // Writes the current _ID into a parameter dictionary under "@ID"; the finders in this
            // class use BuildParams__ID instead.
            SetParameterValue(paramlist, "@ID", _ID);
        }

        /// <summary>
        /// Find with primary key(s)
        /// </summary> 
		/// <param name="id"></param>
        public static ButlerSpLog_Ex Find(ISqlFactory sf, Guid id)
        {
            ButlerSpLog_Ex pThis = new ButlerSpLog_Ex();
            pThis.SqlFactory = sf;
			// Must be set before the select, because BuildParams__ID reads _ID only when the
			// delegate is invoked.
			pThis._ID = id;

            // Uses the single-row select, since ID is the primary key and at most one row can
            // match.
            ButlerSpLog_Ex result = pThis.SelectSingleRow<ButlerSpLog_Ex>(SelectBy_ID,
                new ParamsBuilder(pThis.BuildParams__ID),
                new ReaderHandler(ReadReader_ALL));

            return result;
        }

		//=== SelectBy_CountryID===
        static string SelectBy_CountryID = "select * from ButlerSpLog where CountryID=@CountryID"
        ;

        /// <summary>
        /// Update parameter for select method: SelectBy_CountryID
        /// </summary>
        public virtual void UpdateParams__CountryID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@CountryID", _CountryID);
        }

        /// <summary>
        /// Search with field(s)
        /// </summary>
		/// <param name="countryid"></param>
        public static List<ButlerSpLog_Ex> FindByCountry(ISqlFactory sf, Guid countryid)
        {
            ButlerSpLog_Ex pThis = new ButlerSpLog_Ex();
            pThis.SqlFactory = sf;
			pThis._CountryID = countryid;

            // SelectBy_CountryID uses select *, so the positional reads in ReadReader_ALL depend
            // on the table's column order matching the order listed in SelectAll.
            List<ButlerSpLog_Ex> result = pThis.SelectList<ButlerSpLog_Ex>(SelectBy_CountryID,
                new ParamsBuilder(pThis.BuildParams__CountryID),
                new ReaderHandler(ReadReader_ALL));

            return result;
        }

        /// <summary>
        /// Build parameters from entity object for select method: SelectAll
        /// </summary>
		/// <returns>List of IDbDataParameter</returns>
        public virtual List<IDbDataParameter> BuildParams_()
        {
			List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            return paramlist;
        }

        /// <summary>
        /// Build parameters from entity object for select method: SelectBy_ID
        /// </summary>
		/// <returns>List of IDbDataParameter</returns>
        public virtual List<IDbDataParameter> BuildParams__ID()
        {
			List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            
			// UniqueIdentifier matches the Guid type of the ID column; a null _ID is passed
			// through SetParameterValue as is.
			IDbDataParameter param__ID = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			SetParameterValue(param__ID, _ID);
			paramlist.Add(param__ID);
			
            return paramlist;
        }

        /// <summary>
        /// Build parameters from entity object for select method: SelectBy_CountryID
        /// </summary>
		/// <returns>List of IDbDataParameter</returns>
        public virtual List<IDbDataParameter> BuildParams__CountryID()
        {
			List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            
			IDbDataParameter param__CountryID = SqlFactory.CreateParam("@CountryID", SqlDbType.UniqueIdentifier);
			// The value comes from the instance field set by FindByCountry, not from a method
			// argument.
			SetParameterValue(param__CountryID, _CountryID);
			paramlist.Add(param__CountryID);
			
            return paramlist;
        }

		//=== Primary key ===
		static string pk = "ID = @ID "
		;

        /// <summary>
        /// Update the object
        /// </summary> 
        public override int Update()
        {
            if (On_Updating != null)
            {
                // Runs before the write; if a handler throws, the update and On_Updated are both
                // skipped.
                On_Updating();
            }

            // The base Update receives the pk where-clause "ID = @ID", so only the row whose ID
            // equals this object's _ID is targeted.
            int result = Update(null, pk);

            if (On_Updated != null)
            {
                // Raised only after the base Update returns normally; an exception from the write
                // prevents this notification.
                On_Updated();
            }

            return result;
        }

        /// <summary>
        /// Delete the object
        /// </summary> 
        public override int Delete()
        {
            if (On_Deleting != null)
            {
                // Runs before the delete, so handlers can still read the object's fields while its
                // row exists.
                On_Deleting();
            }

            // Deletes by the same "ID = @ID" clause as Update, so the row is selected by this
            // object's _ID.
            int result = Delete(pk);

            if (On_Deleted != null)
            {
                // Raised only when the base Delete returns without throwing.
                On_Deleted();
            }

            return result;
        }

        /// <summary>
        /// Create a new instance of ButlerSpLog_Ex
        /// </summary>
        public ButlerSpLog_Ex()
        {
        }
    }
}

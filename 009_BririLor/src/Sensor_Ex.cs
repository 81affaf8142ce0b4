/*
 * Maps sensor rows to Sensor_Ex objects and builds the parameterised SQL that loads, updates and
 * deletes them. Each static finder creates a throwaway sample object, sets the fields the query
 * filters on, and passes one SQL string to the base SelectList or SelectSingleRow helpers. It also
 * passes a BuildParams method that turns those fields into typed parameters, and a reader callback
 * that copies each result row onto a new object. The class also adds company, type, recipient and
 * branch-name columns to the base parameter set, and checks whether a sensor is valid and whether
 * it can be deleted. CanDelete must run before CantDeleteReasons, because the reasons come from
 * flags that only CanDelete sets.
 */
using System.Collections.Generic;
using System;
using System.Data;
using PersistentLib;
using System.Data.SqlClient;


namespace BririLor
{
	/// <summary>
	/// Extends Sensor with four extra persisted values and orders instances by _Name. The
	/// [Serializable] attribute means that, under binary serialization, the private flags and the
	/// lazily copied new device ID are saved along with the persisted fields.
	/// </summary>
	[Serializable]
	public class Sensor_Ex : Sensor, IComparable<Sensor_Ex>
	{
		// Fields

		protected Guid? _p_companyid;
		/// <summary>
		/// Set by FindByDeviceIdType from its argument and read by BuildParams__DeviceId_Type and
		/// the data-parameter methods.
		/// </summary>
		protected int? _p_type;
		protected int? _p_repemailrecipientid;
		/// <summary>
		/// Only queries that alias Branch.Name as BranchName fill this; the ReadReader_ALL finders
		/// leave it unset.
		/// </summary>
		protected string _p_branchname;

        //Temporary
        private bool InGroup;
        /// <summary>
        /// Like InGroup, this holds the answer from the last CanDelete call until CanDelete is
        /// called again.
        /// </summary>
        private bool HasData;

        //Default constructor
        public Sensor_Ex()
        {
            // Both flags start as false rather than null, so a newly built sensor passes the
            // HasValue checks in HasErrors.
            _Bidirectional = false;
            _ReverseInOut = false;
        }


        #region Implementation of PersistentObject

        /// <summary>
        /// Every setter raises PropertyChanging with the incoming value before storing it and
        /// PropertyChanged after, even when the value is unchanged.
        /// </summary>
        public virtual Guid? _CompanyID
		{
			get { return _p_companyid; }
			set
			{
				SendPropertyChanging("_CompanyID", value);
				_p_companyid = value;
				SendPropertyChanged("_CompanyID");
			}
		}

		/// <summary>
		/// Set only from outside or by FindByDeviceIdType; the Sensor columns read by
		/// ReadReader_ALL do not include it.
		/// </summary>
		public virtual int? _Type
		{
			get { return _p_type; }
			set
			{
				SendPropertyChanging("_Type", value);
				_p_type = value;
				SendPropertyChanged("_Type");
			}
		}

		/// <summary>
		/// FindByRecipientCompany copies the requested recipient ID onto each result through this
		/// setter, which raises the change notifications.
		/// </summary>
		public virtual int? _RepEmailRecipientID
		{
			get { return _p_repemailrecipientid; }
			set
			{
				SendPropertyChanging("_RepEmailRecipientID", value);
				_p_repemailrecipientid = value;
				SendPropertyChanged("_RepEmailRecipientID");
			}
		}

		/// <summary>
		/// Filled by the instance ReadReader from the BRANCHNAME column.
		/// </summary>
		public virtual string _BranchName
		{
			get { return _p_branchname; }
			set
			{
				SendPropertyChanging("_BranchName", value);
				_p_branchname = value;
				SendPropertyChanged("_BranchName");
			}
		}
		
		/// <summary>
		/// The base persistence layer identifies the row by the Guid primary key _ID.
		/// </summary>
		public override object RowID
		{
			get
			{
				return _ID;
			}
		}

		
		#endregion // Implementation of PersistentObject
		#region Validation 
		/// <summary>
		/// Each failed rule ORs true into the result, so the method returns true when one or more
		/// rules fail. Example: Name "A", new device ID "X", both flags set and _IntervalLength 0
		/// returns true because the interval rule requires a value above zero. Reading _NewDeviceID
		/// here may trigger its one-time copy from _DeviceId.
		/// </summary>
		public bool HasErrors()
        {
            bool hasErrors = false;
            hasErrors |= string.IsNullOrEmpty(_Name);
            hasErrors |= string.IsNullOrEmpty(_NewDeviceID);
            hasErrors |= !_ReverseInOut.HasValue;
            hasErrors |= !_Bidirectional.HasValue;
            hasErrors |= !_IntervalLength.HasValue || _IntervalLength.Value <= 0;
            return hasErrors;
        }

        /// <summary>
        /// Requires _ID to have a value, because .Value throws InvalidOperationException on null.
        /// The method runs two queries and caches their results in InGroup and HasData for
        /// CantDeleteReasons.
        /// </summary>
        public bool CanDelete()
        {
            InGroup = SensorGroupMembership_Ex.FindBySensor(SqlFactory, _ID.Value).Count > 0;
            HasData = SensorData_Ex.FindOne(SqlFactory, _ID.Value).Count > 0;
            return !InGroup && !HasData;
        }

        /// <summary>
        /// Returns up to two reasons, sized to match. If CanDelete was never called, both flags are
        /// false and the list is empty.
        /// </summary>
        public List<string> CantDeleteReasons()
        {
            List<string> reasons = new List<string>(2);
            if (InGroup) reasons.Add("Belongs to one or more groups");
            if (HasData) reasons.Add("Has data records");
            return reasons;
        }
        # endregion
        #region Events

        /// <summary>
        /// Update raises these two events before and after writing the row.
        /// </summary>
        public event PersistentLib.UpdateNotification On_Updating;
        public event PersistentLib.UpdateNotification On_Updated;
        /// <summary>
        /// Delete raises these two events around removing the row.
        /// </summary>
        public event PersistentLib.UpdateNotification On_Deleting;
        public event PersistentLib.UpdateNotification On_Deleted;


		/// <summary>
		/// Adds no parameter values; it is the counterpart of BuildParams_, which is used for the
		/// unfiltered select.
		/// </summary>
		public virtual void UpdateParams_(SqlParamDictionary paramlist)
		{
		}

        /// <summary>
        /// BuildParams_ returns an empty list, so every Sensor row is read. Fields are read by
        /// position in the order that SelectAll lists them.
        /// </summary>
        public static List<Sensor_Ex> FindAll(ISqlFactory sf)
        {
            Sensor_Ex poSample = new Sensor_Ex();
            poSample.SqlFactory = sf;
            List<Sensor_Ex> retlist =
                poSample.SelectList<Sensor_Ex>(
                SelectAll,
                poSample.BuildParams_,
                ReadReader_ALL
            );
            return retlist;
        }

        /// <summary>
        /// Reads a DataRow in the same column order as ReadReader_ALL (indexes 0 to 7), so both
        /// must change together with SelectAll.
        /// </summary>
        private static void ParseRow_ALL(PersistentObject item, DataRow row)
		{
			((Sensor_Ex)item)._ID = (Guid?)GetRowValue(row, 0);
			((Sensor_Ex)item)._BranchID = (Guid?)GetRowValue(row, 1);
			((Sensor_Ex)item)._Name = (string)GetRowValue(row, 2);
			((Sensor_Ex)item)._DeviceId = (string)GetRowValue(row, 3);
			((Sensor_Ex)item)._Bidirectional = (bool?)GetRowValue(row, 4);
			((Sensor_Ex)item)._ReverseInOut = (bool?)GetRowValue(row, 5);
			((Sensor_Ex)item)._IntervalLength = (int?)GetRowValue(row, 6);
			((Sensor_Ex)item)._Notes = (string)GetRowValue(row, 7);
		}

		/// <summary>
		/// Reads by position, not by name. When it is paired with "SELECT *" queries, it expects
		/// the Sensor table's first eight columns in this exact order.
		/// </summary>
		private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
		{
			((Sensor_Ex)item)._ID = (Guid?)reader.GetField(0);
			((Sensor_Ex)item)._BranchID = (Guid?)reader.GetField(1);
			((Sensor_Ex)item)._Name = (string)reader.GetField(2);
			((Sensor_Ex)item)._DeviceId = (string)reader.GetField(3);
			((Sensor_Ex)item)._Bidirectional = (bool?)reader.GetField(4);
			((Sensor_Ex)item)._ReverseInOut = (bool?)reader.GetField(5);
			((Sensor_Ex)item)._IntervalLength = (int?)reader.GetField(6);
			((Sensor_Ex)item)._Notes = (string)reader.GetField(7);
		}

		/// <summary>
		/// The trailing space leaves room for a WHERE clause to be appended; SelectBy_ID repeats
		/// the same column list.
		/// </summary>
		private static string SelectAll = "Select Sensor.ID, Sensor.BranchID, Sensor.Name, Sensor.DeviceId, Sensor.Bidirectional, Sensor.ReverseInOut, Sensor.IntervalLength, Sensor.Notes from Sensor ";

		
		public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
		{
			SetParameterValue (paramlist, "@ID", _ID);
		}

        /// <summary>
        /// Sets _ID on the sample so BuildParams__ID can bind it. The result is whatever
        /// SelectSingleRow returns for that key; the null check in other finders suggests null when
        /// there is no match.
        /// </summary>
        public static Sensor_Ex Find(ISqlFactory sf, Guid id)
        {
			Sensor_Ex poSample = new Sensor_Ex();
            poSample.SqlFactory = sf;
            poSample._ID = id;
            Sensor_Ex item = poSample.SelectSingleRow<Sensor_Ex>(
                SelectBy_ID,
                poSample.BuildParams__ID,
                ReadReader_ALL);
            return item;
        }

        private static string SelectBy_ID = "Select Sensor.ID, Sensor.BranchID, Sensor.Name, Sensor.DeviceId, Sensor.Bidirectional, Sensor.ReverseInOut, Sensor.IntervalLength, Sensor.Notes from Sensor where ID = @ID ";
		
		/// <summary>
		/// Matches the parameter names of BuildParams__RepEmailRecipientID_CompanyID, so both sets
		/// bind to the same SQL.
		/// </summary>
		public virtual void UpdateParams__RepEmailRecipientID_CompanyID(SqlParamDictionary paramlist)
		{
			SetParameterValue (paramlist, "@RepEmailRecipientID", _RepEmailRecipientID);
			SetParameterValue (paramlist, "@CompanyID", _CompanyID);
		}

        /// <summary>
        /// Uses the instance ReadReader, which calls the base reader and then reads the extra
        /// columns by name.
        /// </summary>
        public static List<Sensor_Ex> FindByRecipientCompany(ISqlFactory sf, int repemailrecipientid, Guid companyid)
        {
            Sensor_Ex poSample = new Sensor_Ex();
            poSample.SqlFactory = sf;
            poSample._RepEmailRecipientID = repemailrecipientid;
            poSample._CompanyID = companyid;

            // The reader fills the Sensor columns and the branch name, not the filter values. These
            // are therefore copied back onto each result, so callers see the recipient and company
            // they asked for.
            List<Sensor_Ex> results = poSample.SelectList<Sensor_Ex>(SelectBy_RepEmailRecipientID_CompanyID, poSample.BuildParams__RepEmailRecipientID_CompanyID, poSample.ReadReader);
            foreach (Sensor_Ex item in results)
			{
				item._RepEmailRecipientID = repemailrecipientid;
				item._CompanyID = companyid;
			}
            return results;
        }

        /// <summary>
        /// A sensor is returned once for each RepEmailTarget row that links it to the recipient, so
        /// one sensor can appear more than once.
        /// </summary>
        private static string SelectBy_RepEmailRecipientID_CompanyID = @"SELECT Sensor.*, Branch.Name as BranchName FROM Sensor 
                        JOIN RepEmailSource ON RepEmailSource.Source=Sensor.ID
                        JOIN RepEmailTarget ON RepEmailTarget.RepEmailSourceID=RepEmailSource.ID
                        JOIN Branch ON Branch.ID=Sensor.BranchID
                        WHERE RepEmailTarget.RepEmailRecipientID=@RepEmailRecipientID AND Branch.CompanyID=@CompanyID";
		
		public virtual void UpdateParams__CompanyID(SqlParamDictionary paramlist)
		{
			SetParameterValue (paramlist, "@CompanyID", _CompanyID);
		}

        /// <summary>
        /// Unlike FindByCompany, this query joins Branch to supply BranchName, and it reads columns
        /// by name through ReadReader.
        /// </summary>
        public static List<Sensor_Ex> FindByCompanyWithBranch(ISqlFactory sf, Guid companyid)
        {
            Sensor_Ex poSample = new Sensor_Ex();
            poSample.SqlFactory = sf;
            poSample._CompanyID = companyid;

            // After the results are read, the requested company is stamped on each one, since the
            // loop below overwrites whatever CompanyID was read.
            List<Sensor_Ex> results = poSample.SelectList<Sensor_Ex>(SelectBy_CompanyID, poSample.BuildParams__CompanyID, poSample.ReadReader);
            foreach (Sensor_Ex item in results)
			{
				item._CompanyID = companyid;
			}
            return results;
        }

        /// <summary>
        /// Each sensor matches only through its own branch's CompanyID.
        /// </summary>
        private static string SelectBy_CompanyID = @"SELECT Sensor.*, Branch.Name as BranchName FROM Sensor 
                        JOIN Branch ON Branch.ID=Sensor.BranchID
                        WHERE Branch.CompanyID=@CompanyID";
		
		public virtual void UpdateParams__BranchID(SqlParamDictionary paramlist)
		{
			SetParameterValue (paramlist, "@BranchID", _BranchID);
		}

        /// <summary>
        /// Needs no company or recipient context; _CompanyID stays unset on the results.
        /// </summary>
        public static List<Sensor_Ex> FindByBranch(ISqlFactory sf, Guid branchid)
        {
            Sensor_Ex poSample = new Sensor_Ex();
            poSample.SqlFactory = sf;
            poSample._BranchID = branchid;

            List<Sensor_Ex> retlist = 
                poSample.SelectList<Sensor_Ex>(
                SelectBy_BranchID,
                poSample.BuildParams__BranchID,
                ReadReader_ALL);
            return retlist;
        }

        private static string SelectBy_BranchID = "SELECT * FROM Sensor WHERE BranchID=@BranchID";
		
		/// <summary>
		/// Both names must match the placeholders in SelectBy_DeviceId_CompanyID.
		/// </summary>
		public virtual void UpdateParams__DeviceId_CompanyID(SqlParamDictionary paramlist)
		{
			SetParameterValue (paramlist, "@DeviceId", _DeviceId);
			SetParameterValue (paramlist, "@CompanyID", _CompanyID);
		}

        /// <summary>
        /// The device ID is matched only within branches that belong to the given company, so the
        /// same device ID under another company is not found.
        /// </summary>
        public static Sensor_Ex FindByDeviceId(ISqlFactory sf, string deviceid, Guid companyid)
        {
            Sensor_Ex poSample = new Sensor_Ex();
            poSample.SqlFactory = sf;
            poSample._DeviceId = deviceid;
            poSample._CompanyID = companyid;

            Sensor_Ex item = poSample.SelectSingleRow<Sensor_Ex>(
                SelectBy_DeviceId_CompanyID,
                poSample.BuildParams__DeviceId_CompanyID,
                ReadReader_ALL);
            // The company ID is not among the columns read by position, so it is copied from the
            // argument when a row is found.
            if (item != null) item._CompanyID = companyid;
            return item;
        }

        private static string SelectBy_DeviceId_CompanyID = "SELECT * FROM Sensor WHERE DeviceId=@DeviceId AND BranchID IN (SELECT ID FROM Branch WHERE CompanyID=@CompanyID)";
		
		public virtual void UpdateParams__DeviceId_Type(SqlParamDictionary paramlist)
		{
			SetParameterValue (paramlist, "@DeviceId", _DeviceId);
			SetParameterValue (paramlist, "@Type", _Type);
		}

        /// <summary>
        /// The SQL matches on DeviceId alone. The requested type is written onto the returned item
        /// afterwards.
        /// </summary>
        public static Sensor_Ex FindByDeviceIdType(ISqlFactory sf, string deviceid, int type)
        {
            Sensor_Ex poSample = new Sensor_Ex();
            poSample.SqlFactory = sf;
            poSample._DeviceId = deviceid;
            poSample._Type = type;

            Sensor_Ex item = poSample.SelectSingleRow<Sensor_Ex>(
                SelectBy_DeviceId_Type,
                poSample.BuildParams__DeviceId_Type,
                ReadReader_ALL);
            if (item != null) item._Type = type;
            return item;
        }

        private static string SelectBy_DeviceId_Type = "SELECT * FROM Sensor WHERE DeviceId=@DeviceId";
		
		public virtual void UpdateParams__DeviceId(SqlParamDictionary paramlist)
		{
			SetParameterValue (paramlist, "@DeviceId", _DeviceId);
		}

        /// <summary>
        /// Has no company restriction, so it can return a sensor from any branch with that device
        /// ID.
        /// </summary>
        public static Sensor_Ex FindByDeviceId(ISqlFactory sf, string deviceid)
        {
            Sensor_Ex poSample = new Sensor_Ex();
            poSample.SqlFactory = sf;
            poSample._DeviceId = deviceid;

            Sensor_Ex item = poSample.SelectSingleRow<Sensor_Ex>(
                SelectBy_DeviceId,
                poSample.BuildParams__DeviceId,
                ReadReader_ALL);
            return item;
        }

        private static string SelectBy_DeviceId = "SELECT * FROM Sensor WHERE DeviceId=@DeviceId";

        /// <summary>
        /// Returns the same sensors as FindByCompanyWithBranch but through the subquery, so
        /// _BranchName stays unset.
        /// </summary>
        public static List<Sensor_Ex> FindByCompany(ISqlFactory sf, Guid companyid)
        {
            Sensor_Ex poSample = new Sensor_Ex();
            poSample.SqlFactory = sf;
            poSample._CompanyID = companyid;

            List<Sensor_Ex> results =
                poSample.SelectList<Sensor_Ex>(
                SelectBy_CompanyID2,
                poSample.BuildParams__CompanyID,
                ReadReader_ALL
            );
            foreach (Sensor_Ex item in results)
            {
                item._CompanyID = companyid;
            }

            return results;
        }

        private static string SelectBy_CompanyID2 = "SELECT * FROM Sensor WHERE BranchID IN (SELECT ID FROM Branch WHERE CompanyID=@CompanyID)";

        /// <summary>
        /// Supplies no parameters for SelectAll.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams_()
		{
			List <IDbDataParameter> ret_list = new List<IDbDataParameter>();
			return ret_list;
		}

		public virtual List<IDbDataParameter> BuildParams__ID()
		{
			List <IDbDataParameter> ret_list = new List<IDbDataParameter>();
			// UniqueIdentifier matches the Guid type of _ID.
			IDbDataParameter param__ID = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			SetParameterValue (param__ID, _ID);
			ret_list.Add (param__ID);
			return ret_list;
		}

		public virtual List<IDbDataParameter> BuildParams__RepEmailRecipientID_CompanyID()
		{
			List <IDbDataParameter> ret_list = new List<IDbDataParameter>();
			// @RepEmailRecipientID is typed Int to match the nullable int field; @CompanyID is a
			// Guid.
			IDbDataParameter param__RepEmailRecipientID = SqlFactory.CreateParam("@RepEmailRecipientID", SqlDbType.Int);
			SetParameterValue (param__RepEmailRecipientID, _RepEmailRecipientID);
			ret_list.Add (param__RepEmailRecipientID);
			IDbDataParameter param__CompanyID = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
			SetParameterValue (param__CompanyID, _CompanyID);
			ret_list.Add (param__CompanyID);
			return ret_list;
		}

		public virtual List<IDbDataParameter> BuildParams__CompanyID()
		{
			List <IDbDataParameter> ret_list = new List<IDbDataParameter>();
			IDbDataParameter param__CompanyID = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
			SetParameterValue (param__CompanyID, _CompanyID);
			ret_list.Add (param__CompanyID);
			return ret_list;
		}

		public virtual List<IDbDataParameter> BuildParams__BranchID()
		{
			List <IDbDataParameter> ret_list = new List<IDbDataParameter>();
			IDbDataParameter param__BranchID = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
			SetParameterValue (param__BranchID, _BranchID);
			ret_list.Add (param__BranchID);
			return ret_list;
		}

		public virtual List<IDbDataParameter> BuildParams__DeviceId_CompanyID()
		{
			List <IDbDataParameter> ret_list = new List<IDbDataParameter>();
			// Creates NVarChar parameters without an explicit size; the value comes from
			// _DeviceId.
			IDbDataParameter param__DeviceId = SqlFactory.CreateParam("@DeviceId", SqlDbType.NVarChar);
			SetParameterValue (param__DeviceId, _DeviceId);
			ret_list.Add (param__DeviceId);
			IDbDataParameter param__CompanyID = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
			SetParameterValue (param__CompanyID, _CompanyID);
			ret_list.Add (param__CompanyID);
			return ret_list;
		}

		public virtual List<IDbDataParameter> BuildParams__DeviceId_Type()
		{
			List <IDbDataParameter> ret_list = new List<IDbDataParameter>();
			IDbDataParameter param__DeviceId = SqlFactory.CreateParam("@DeviceId", SqlDbType.NVarChar);
			SetParameterValue (param__DeviceId, _DeviceId);
			ret_list.Add (param__DeviceId);
			IDbDataParameter param__Type = SqlFactory.CreateParam("@Type", SqlDbType.Int);
			SetParameterValue (param__Type, _Type);
			ret_list.Add (param__Type);
			return ret_list;
		}

		public virtual List<IDbDataParameter> BuildParams__DeviceId()
		{
			List <IDbDataParameter> ret_list = new List<IDbDataParameter>();
			IDbDataParameter param__DeviceId = SqlFactory.CreateParam("@DeviceId", SqlDbType.NVarChar);
			SetParameterValue (param__DeviceId, _DeviceId);
			ret_list.Add (param__DeviceId);
			return ret_list;
		}

		/// <summary>
		/// The base parameters must be built first. Each extra parameter is keyed by its name in
		/// DataParams, so adding a name the base class already registered would collide.
		/// SourceColumn links each parameter to the DataRow column that ParseRow reads back.
		/// </summary>
		public override void BuildDataParams()
		{
			base.BuildDataParams();

			IDbDataParameter param__CompanyID = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
			param__CompanyID.SourceColumn = "CompanyID";
			DataParams.Add("@CompanyID", param__CompanyID);


			IDbDataParameter param__Type = SqlFactory.CreateParam("@Type", SqlDbType.Int);
			param__Type.SourceColumn = "Type";
			DataParams.Add("@Type", param__Type);


			IDbDataParameter param__RepEmailRecipientID = SqlFactory.CreateParam("@RepEmailRecipientID", SqlDbType.Int);
			param__RepEmailRecipientID.SourceColumn = "RepEmailRecipientID";
			DataParams.Add("@RepEmailRecipientID", param__RepEmailRecipientID);


			IDbDataParameter param__BranchName = SqlFactory.CreateParam("@BranchName", SqlDbType.NVarChar);
			param__BranchName.SourceColumn = "BranchName";
			DataParams.Add("@BranchName", param__BranchName);

		}

		/// <summary>
		/// Sets values by the same four keys that BuildDataParams registered, so BuildDataParams
		/// must run first or these names will not be in the dictionary.
		/// </summary>
		public override void UpdateDataParameters(SqlParamDictionary paramlist)
		{
			base.UpdateDataParameters(paramlist);
			SetParameterValue (paramlist, "@CompanyID", _CompanyID);
			SetParameterValue (paramlist, "@Type", _Type);
			SetParameterValue (paramlist, "@RepEmailRecipientID", _RepEmailRecipientID);
			SetParameterValue (paramlist, "@BranchName", _BranchName);
		}

		/// <summary>
		/// Reads the extra values by column name, after the base class has read the Sensor columns.
		/// </summary>
		public override void ParseRow(DataRow row)
		{
			base.ParseRow(row);
			_CompanyID = (Guid?)GetRowValue (row, "CompanyID");
			_Type = (int?)GetRowValue (row, "Type");
			_RepEmailRecipientID = (int?)GetRowValue (row, "RepEmailRecipientID");
			_BranchName = (string)GetRowValue (row, "BranchName");
		}

		/// <summary>
		/// Looks up the extra columns by upper-case name, in contrast to the positional
		/// ReadReader_ALL.
		/// </summary>
		public override void ReadReader(PersistentObject item, ReaderWrapper reader)
		{
			base.ReadReader(item, reader);
			((Sensor_Ex)item)._CompanyID = (Guid?)reader.GetField("COMPANYID");
			((Sensor_Ex)item)._Type = (int?)reader.GetField("TYPE");
			((Sensor_Ex)item)._RepEmailRecipientID = (int?)reader.GetField("REPEMAILRECIPIENTID");
			((Sensor_Ex)item)._BranchName = (string)reader.GetField("BRANCHNAME");
		}

		#endregion // Events
		#region CRUD Routines

		/// <summary>
		/// Events fire only when they have handlers. If the base Update throws, On_Updated is not
		/// raised. The WHERE clause pk restricts the update to the row whose ID matches.
		/// </summary>
		public override int Update()
		{
			if(On_Updating != null)
				On_Updating();
			int retval = Update(null, pk);
			if(On_Updated != null)
				On_Updated();
			return retval;
		}

		private static string pk = "ID = @ID ";


		/// <summary>
		/// Uses the same order as Update: notify, delete by primary key, notify, then return the
		/// base count.
		/// </summary>
		public override int Delete()
		{
			if(On_Deleting != null)
				On_Deleting();
			int retval = Delete(pk);
			if(On_Deleted != null)
				On_Deleted();
			return retval;
		}

		#endregion // CRUD Routines
		#region IComparable<Sensor_Ex>

        /// <summary>
        /// Orders by _Name using string.CompareTo, which is culture-sensitive; for example "alpha"
        /// sorts before "Beta".
        /// </summary>
        public int CompareTo(Sensor_Ex that) { return this._Name.CompareTo(that._Name); }

        #endregion // IComparable<Sensor_Ex>

        // Exposed fields and properties



        /// <summary>
        /// True once the new device ID has been initialised from DeviceId
        /// </summary>
        private bool _p_OldDeviceIdResolved = false;
        /// <summary>
        /// Removing the current sensor from the pre-existing Recipient
        /// </summary>
        private bool _p_RemovingFromRecipient;
        /// <summary>
        /// Unlike the persisted properties, this setter raises only PropertyChanged.
        /// </summary>
        [XmlIngore]
        public bool _RemovingFromRecipient
        {
            get { return _p_RemovingFromRecipient; }
            set { _p_RemovingFromRecipient = value; SendPropertyChanged("_RemovingFromRecipient"); }
        }

        /// <summary>
        /// The new device ID; defaults to DeviceId on first read
        /// </summary>
        private string _p_NewDeviceID;

        /// <summary>
        /// The first read with the flag false copies _DeviceId and sets the flag. Later reads
        /// return the stored value, even if _DeviceId changes afterwards.
        /// </summary>
        [XmlIngore]
        public string _NewDeviceID
        {
            get
            {
                if (!_OldDeviceIdResolved) { _p_NewDeviceID = _DeviceId; _OldDeviceIdResolved = true; }
                return _p_NewDeviceID;
            }
            set { _p_NewDeviceID = value; }
        }

        /// <summary>
        /// Setting this back to false makes the next read of _NewDeviceID copy _DeviceId again.
        /// </summary>
        [XmlIngore]
        public bool _OldDeviceIdResolved { get { return _p_OldDeviceIdResolved; } set { _p_OldDeviceIdResolved = value; } }
    }

}

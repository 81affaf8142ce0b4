namespace BririLor
{
    //*********************************************************************************************
    // Persistent ab2
    // Table name: Sensor
    //*********************************************************************************************

    using PersistentLib;
    using System;
    using System.Data;
    using System.Xml.Serialization;

    // This is the base object.  '[Serializable()]' is because we will be transmitting using Json and
    // '[TableAttribute()]' is for the physical table to be written to.

    [Serializable()]
    [TableAttribute("Sensor")]
    public class Sensor  : PersistentTable, ISensor
    {
        /// <summary>
        /// The direction of a sensor count (SensorData.Direction): a one-way sensor counts Unknown.
        /// </summary>
        public enum EntriesDirection : short
        {
            Unknown = 0,
            Enter = 1,
            Exit = 2
        }

        //---------------------------------------------------------------------------------------
        // Local variables, one for each column in the table.

        // ID
        protected Nullable<Guid> _p_id;

        // BranchID
        protected Nullable<Guid> _p_branchid;

        // Name
        protected String _p_name;

        // DeviceId
        protected String _p_deviceid;

        // Bidirectional
        protected Nullable<Boolean> _p_bidirectional;

        // ReverseInOut
        protected Nullable<Boolean> _p_reverseinout;

        // IntervalLength
        protected Nullable<Int32> _p_intervallength;

        // Notes
        protected String _p_notes;


        /// <summary>
        /// Allowable fields.  Holds the          English name used by users to access
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// These names match the properties one for one, so keep both in step when a column is
            /// added.
            /// </summary>
            _ID, _BranchID, _Name, _DeviceId, _Bidirectional, _ReverseInOut, _IntervalLength, _Notes
        }

        //---------------------------------------------------------------------------------------
        // Data elements - one for each column in the database table

        // ID    Key
        /// <summary>
        /// ID:  

        /// Type, uniqueidentifier
        /// </summary>
        [Column("ID", typeof(Nullable<Guid>), false)]
        [Parameter("@ID", SqlDbType.UniqueIdentifier, "ID")]
        public virtual Nullable<Guid> _ID
        {
            get { return ( _p_id); }
            set
            {
                // Every setter raises changing with the incoming value before the field is written
                // and changed after it, so listeners can veto or record the old value.
                SendPropertyChanging("_ID", value);
                _p_id = value;
                SendPropertyChanged("_ID");
            }
        }

          
        // BranchID
        /// <summary>
        /// BranchID:  

        /// Type, uniqueidentifier
        /// </summary>
        [Column("BranchID", typeof(Nullable<Guid>), false)]
        [Parameter("@BranchID", SqlDbType.UniqueIdentifier, "BranchID")]
        public virtual Nullable<Guid> _BranchID
        {
            get { return ( _p_branchid); }
            set
            {
                SendPropertyChanging("_BranchID", value);
                _p_branchid = value;
                SendPropertyChanged("_BranchID");
            }
        }

          
        // Name
        /// <summary>
        /// Name:  

        /// Type, nvarchar(100)
        /// </summary>
        [Column("Name", typeof(String), 100)]
        [Parameter("@Name", SqlDbType.NVarChar, 100, "Name")]
        public virtual String _Name
        {
            get { return ( _p_name); }
            set
            {
                SendPropertyChanging("_Name", value);
                _p_name = value;
                SendPropertyChanged("_Name");
            }
        }

          
        // DeviceId
        /// <summary>
        /// DeviceId:  

        /// Type, nvarchar(20)
        /// </summary>
        [Column("DeviceId", typeof(String), 20)]
        [Parameter("@DeviceId", SqlDbType.NVarChar, 20, "DeviceId")]
        public virtual String _DeviceId
        {
            get { return ( _p_deviceid); }
            set
            {
                SendPropertyChanging("_DeviceId", value);
                _p_deviceid = value;
                SendPropertyChanged("_DeviceId");
            }
        }

          
        // Bidirectional
        /// <summary>
        /// Bidirectional:  

        /// Type, bit
        /// </summary>
        [Column("Bidirectional", typeof(Nullable<Boolean>), false)]
        [Parameter("@Bidirectional", SqlDbType.Bit, "Bidirectional")]
        public virtual Nullable<Boolean> _Bidirectional
        {
            get { return ( _p_bidirectional); }
            set
            {
                SendPropertyChanging("_Bidirectional", value);
                _p_bidirectional = value;
                SendPropertyChanged("_Bidirectional");
            }
        }

          
        // ReverseInOut
        /// <summary>
        /// ReverseInOut:  

        /// Type, bit
        /// </summary>
        [Column("ReverseInOut", typeof(Nullable<Boolean>), false)]
        [Parameter("@ReverseInOut", SqlDbType.Bit, "ReverseInOut")]
        public virtual Nullable<Boolean> _ReverseInOut
        {
            get { return ( _p_reverseinout); }
            set
            {
                SendPropertyChanging("_ReverseInOut", value);
                _p_reverseinout = value;
                SendPropertyChanged("_ReverseInOut");
            }
        }

          
        // IntervalLength
        /// <summary>
        /// IntervalLength:  

        /// Type, int
        /// </summary>
        [Column("IntervalLength", typeof(Nullable<Int32>), false)]
        [Parameter("@IntervalLength", SqlDbType.Int, "IntervalLength")]
        public virtual Nullable<Int32> _IntervalLength
        {
            get { return ( _p_intervallength); }
            set
            {
                SendPropertyChanging("_IntervalLength", value);
                _p_intervallength = value;
                SendPropertyChanged("_IntervalLength");
            }
        }

          
        // Notes
        /// <summary>
        /// Notes:  

        /// Type, nvarchar(200)
        /// </summary>
        [Column("Notes", typeof(String), 200)]
        [Parameter("@Notes", SqlDbType.NVarChar, 200, "Notes")]
        public virtual String _Notes
        {
            get { return ( _p_notes); }
            set
            {
                SendPropertyChanging("_Notes", value);
                _p_notes = value;
                SendPropertyChanged("_Notes");
            }
        }

          
        /// <summary>
        /// Must stay the same as the TableAttribute name and the table named in the insert text.
        /// </summary>
        public override string PhysicalTableName
        {
            get { return "Sensor"; }
        }
        public override string InsertCommandText
        {
            get { return Sensor.DefaultInsertQuery; }
        }
        /// <summary>
        /// The column list and the parameter names must match the keys added in BuildDataParams, or
        /// the insert fails to bind a value.
        /// </summary>
        protected static string DefaultInsertQuery = "Insert into Sensor ( ID, BranchID, Name, DeviceId, Bidirectional, ReverseInOut, IntervalLength, Notes) Values ( @ID, @BranchID, @Name, @DeviceId, @Bidirectional, @ReverseInOut, @IntervalLength, @Notes )";
          
        public override string UpdateCommandSetText
        {
            get { return Sensor.DefaultUpdateSetQuery; }
        }
        /// <summary>
        /// The set list includes the key ID, so an update rewrites the key with the object's own
        /// value; the where clause is added elsewhere.
        /// </summary>
        protected static string DefaultUpdateSetQuery = "ID = @ID, BranchID = @BranchID, Name = @Name, DeviceId = @DeviceId, Bidirectional = @Bidirectional, ReverseInOut = @ReverseInOut, IntervalLength = @IntervalLength, Notes = @Notes";

        /// <summary>
        /// This method will just copy the data elements, not the lists
        /// </summary>
        /// <param name="existingobject"></param>
        protected virtual void InternalCopy(Sensor existingobject)
        {
            // Null leaves the object as it was.
            if (existingobject == null) return;

            // Assigns fields directly, so no property change notifications fire.
            _p_id = existingobject._p_id;
            _p_branchid = existingobject._p_branchid;
            _p_name = existingobject._p_name;
            _p_deviceid = existingobject._p_deviceid;
            _p_bidirectional = existingobject._p_bidirectional;
            _p_reverseinout = existingobject._p_reverseinout;
            _p_intervallength = existingobject._p_intervallength;
            _p_notes = existingobject._p_notes;
        }

        /// <summary>
        /// This method will copy only the data elements, not the lists
        /// </summary>
        /// <param name="existingobject"></param>
        public virtual void Copy(ISensor existingobject)
        {
            // Null input is ignored without error.
            if (existingobject == null) return;

            // Copy all the attributes
            _ID = existingobject._ID;
            // Setters run here, so each column raises its change notifications.
            _BranchID = existingobject._BranchID;
            _Name = existingobject._Name;
            _DeviceId = existingobject._DeviceId;
            _Bidirectional = existingobject._Bidirectional;
            _ReverseInOut = existingobject._ReverseInOut;
            _IntervalLength = existingobject._IntervalLength;
            _Notes = existingobject._Notes;
        }

        /// <summary>
        /// This method will compare only the data elements, not the lists
        /// </summary>
        /// <param name="existingobject"></param>
        /// <returns></returns>
        public virtual bool IsEqual(ISensor existingobject)
        {
            // A null argument is always unequal.
            if (existingobject == null) return false;

            // Test all the attributes
            if (_ID != existingobject._ID) return false;
            if (_BranchID != existingobject._BranchID) return false;
            // Name, DeviceId and Notes compare as ordinal strings; null and empty are different.
            if (_Name != existingobject._Name) return false;
            if (_DeviceId != existingobject._DeviceId) return false;
            if (_Bidirectional != existingobject._Bidirectional) return false;
            if (_ReverseInOut != existingobject._ReverseInOut) return false;
            if (_IntervalLength != existingobject._IntervalLength) return false;
            if (_Notes != existingobject._Notes) return false;

            // Reached only when all eight columns match.
            return true;
        }


        /// <summary>
        /// This version is used by older code.
        /// </summary>
        /// <param name="row"></param>
        public override void ParseRow(DataRow row)
        {
            // The casts assume GetRowValue returns null or a boxed value of exactly the column
            // type; a boxed value of another numeric type throws InvalidCastException.
            this._ID = (Nullable<Guid>)PersistentObject.GetRowValue(row,"ID");
            this._BranchID = (Nullable<Guid>)PersistentObject.GetRowValue(row,"BranchID");
            this._Name = (String)PersistentObject.GetRowValue(row, "Name");
            this._DeviceId = (String)PersistentObject.GetRowValue(row, "DeviceId");
            this._Bidirectional = (Nullable<Boolean>)PersistentObject.GetRowValue(row,"Bidirectional");
            this._ReverseInOut = (Nullable<Boolean>)PersistentObject.GetRowValue(row,"ReverseInOut");
            this._IntervalLength = (Nullable<Int32>)PersistentObject.GetRowValue(row,"IntervalLength");
            this._Notes = (String)PersistentObject.GetRowValue(row, "Notes");

            // Values arrive through the setters, so parsing a row raises change notifications for
            // every column.
            return;
        }

        /// <summary>
        /// This is the new method to read the Reader and load the object.
        /// 
        /// ***  Caution:  make sure to use "reader.Get..." for any encrypted fields.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="reader"></param>
        public override void ReadReader(PersistentObject item, ReaderWrapper reader)
        {
            ((Sensor)item)._ID = (Nullable<Guid>)reader.GetField("ID");
            ((Sensor)item)._BranchID = (Nullable<Guid>)reader.GetField("BRANCHID");
            ((Sensor)item)._Name = (String)reader.GetField("NAME");
            ((Sensor)item)._DeviceId = (String)reader.GetField("DEVICEID");
            ((Sensor)item)._Bidirectional = (Nullable<Boolean>)reader.GetField("BIDIRECTIONAL");
            ((Sensor)item)._ReverseInOut = (Nullable<Boolean>)reader.GetField("REVERSEINOUT");
            ((Sensor)item)._IntervalLength = (Nullable<Int32>)reader.GetField("INTERVALLENGTH");
            ((Sensor)item)._Notes = (String)reader.GetField("NOTES");

            // Column names are looked up in upper case here but mixed case in ParseRow and ToRow,
            // so the reader lookup must match regardless of case.
            return;
        }

        /// <summary>
        /// This version is used by old code
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public override DataRow ToRow(DataRow row)
        {
            // BeforeToRow runs before any column is written and AfterToRow after the last, so
            // hooks see the row before and after the full set.
            BeforeToRow(row);

            PersistentObject.SetRowValue(row, "ID", _ID);
            PersistentObject.SetRowValue(row, "BranchID", _BranchID);
            PersistentObject.SetRowValue(row, "Name", _Name);
            PersistentObject.SetRowValue(row, "DeviceId", _DeviceId);
            PersistentObject.SetRowValue(row, "Bidirectional", _Bidirectional);
            PersistentObject.SetRowValue(row, "ReverseInOut", _ReverseInOut);
            PersistentObject.SetRowValue(row, "IntervalLength", _IntervalLength);
            PersistentObject.SetRowValue(row, "Notes", _Notes);

            AfterToRow(row);
            // The same row that was passed in is returned, filled in.
            return row;
        }

        /// <summary>
        /// This method will build the parameters that will be used to insert or update a SQL table.
        /// </summary>
        public override void BuildDataParams()
        {
            // Replaces any earlier dictionary, so parameters built before are dropped, values
            // included.
            DataParams = new SqlParamDictionary();
            
            IDbDataParameter dataparameter_ID = this.SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier); 
            dataparameter_ID.SourceColumn = "ID";
            DataParams.Add("@ID", dataparameter_ID); 
            IDbDataParameter dataparameter_BranchID = this.SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier); 
            dataparameter_BranchID.SourceColumn = "BranchID";
            DataParams.Add("@BranchID", dataparameter_BranchID); 
            // No size is given here, although the Parameter attribute says 100 characters; length
            // is left to the provider.
            IDbDataParameter dataparameter_Name = this.SqlFactory.CreateParam("@Name", SqlDbType.NVarChar); 
            dataparameter_Name.SourceColumn = "Name";
            DataParams.Add("@Name", dataparameter_Name); 
            IDbDataParameter dataparameter_DeviceId = this.SqlFactory.CreateParam("@DeviceId", SqlDbType.NVarChar); 
            dataparameter_DeviceId.SourceColumn = "DeviceId";
            DataParams.Add("@DeviceId", dataparameter_DeviceId); 
            IDbDataParameter dataparameter_Bidirectional = this.SqlFactory.CreateParam("@Bidirectional", SqlDbType.Bit); 
            dataparameter_Bidirectional.SourceColumn = "Bidirectional";
            DataParams.Add("@Bidirectional", dataparameter_Bidirectional); 
            IDbDataParameter dataparameter_ReverseInOut = this.SqlFactory.CreateParam("@ReverseInOut", SqlDbType.Bit); 
            dataparameter_ReverseInOut.SourceColumn = "ReverseInOut";
            DataParams.Add("@ReverseInOut", dataparameter_ReverseInOut); 
            IDbDataParameter dataparameter_IntervalLength = this.SqlFactory.CreateParam("@IntervalLength", SqlDbType.Int); 
            dataparameter_IntervalLength.SourceColumn = "IntervalLength";
            DataParams.Add("@IntervalLength", dataparameter_IntervalLength); 
            IDbDataParameter dataparameter_Notes = this.SqlFactory.CreateParam("@Notes", SqlDbType.NVarChar); 
            dataparameter_Notes.SourceColumn = "Notes";
            // Eight parameters, one per column in DefaultInsertQuery and DefaultUpdateSetQuery.
            DataParams.Add("@Notes", dataparameter_Notes); 
        }

        /// <summary>
        /// This is a common shortcut to setting the params once they are built.  Pass in an empty param list
        /// and they will be updated to the values the object contains.
        /// </summary>
        /// <param name="paramlist"></param>
        public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
            // The keys must be the same strings added in BuildDataParams, including the leading @.
            PersistentObject.SetParameterValue(paramlist,"@ID",_ID);
            PersistentObject.SetParameterValue(paramlist,"@BranchID",_BranchID);
            PersistentObject.SetParameterValue(paramlist, "@Name", _Name);
            PersistentObject.SetParameterValue(paramlist, "@DeviceId", _DeviceId);
            PersistentObject.SetParameterValue(paramlist,"@Bidirectional",_Bidirectional);
            PersistentObject.SetParameterValue(paramlist,"@ReverseInOut",_ReverseInOut);
            PersistentObject.SetParameterValue(paramlist,"@IntervalLength",_IntervalLength);
            PersistentObject.SetParameterValue(paramlist, "@Notes", _Notes);
            return;
        }

        /// <summary>
        /// This method is used to serialize (Copy) the object.  This method will not copy the lists.
        /// </summary>
        /// <param name="existingobject"> The object to copy</param>
        public virtual void Copy(Sensor existingobject)
        {
            // Records the source state before the values are copied, so the base class keeps its
            // own state.
            InitializeObject(existingobject); // Record the current state
            // The cast selects the interface overload; without it this call would recurse into
            // itself.
            Copy((ISensor)existingobject);
        }

        /// <summary>
        /// This method is used to make a copy of the object.  This method will not copy lists.
        /// </summary>
        /// <returns>Copied object</returns>
        public virtual Sensor Copy()
        {
            var newobject = new Sensor();
            // Goes through Copy(Sensor), so the new object also takes the source's recorded state.
            newobject.Copy(this);
            return newobject;
        }

        /// <summary>
        /// This method will copy this object and return it as whatever is requested.  Warning:  this
        /// method will not copy lists.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public virtual T Copy<T>() where T : Sensor, new()
        {
            // T must have a parameterless constructor; the copy has the runtime type T but only
            // Sensor columns are filled.
            var newobject = new T();
            newobject.Copy(this);
            return newobject;
        }


        /// <summary>
        /// This method will create and XML serializer for this object
        /// </summary>
        /// <returns>Serializer</returns>
        private XmlSerializer GetXmlSerializer()
        {
            // A new serializer is built on each call.
            return new XmlSerializer(typeof(Sensor));
        }


        /// <summary>
        /// This is new upgraded version of the Copy method, intended to be used for in-memory copies of data.
        /// </summary>
        /// <param name="existing"></param>
        public override void CopyDataFrom(PersistentObject existing)
        {
            // Throws InvalidCastException if the argument is not an ISensor, and does nothing if
            // it is null.
            this.Copy((ISensor)existing);
        }

        /// <summary>
        /// This version is also new upgraded version of the Copy method, intended to be used for in-memory copies of data.
        /// </summary>
        /// <returns></returns>
        public override PersistentObject GetCopy()
        {
            var copiedobject = new Sensor();
            // InitializeObject runs here, then again inside Copy(Sensor) with the same source.
            copiedobject.InitializeObject(this);
            copiedobject.Copy(this);
            return copiedobject;
        }

        /// <summary>
        /// This method will check to see if two objects are equal, intended to be used to check in-memory data equality.
        /// </summary>
        /// <param name="copy"></param>
        /// <returns></returns>
        public override bool IsEqual(PersistentObject copy)
        {
            // A non-ISensor argument throws; a null argument returns false.
            return this.IsEqual((ISensor)copy);
        }
    }  // Sensor
}

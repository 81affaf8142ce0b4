namespace BririLor
{
    //*********************************************************************************************
    // Persistent ab2
    // Table name: SensorData
    //*********************************************************************************************

    using PersistentLib;
    using System;
    using System.Data;
    using System.Xml.Serialization;

    // This is the base object.  '[Serializable()]' is because we will be transmitting using Json and
    // '[TableAttribute()]' is for the physical table to be written to.

    [Serializable()]
    [TableAttribute("SensorData")]
    public class SensorData  : PersistentTable, ISensorData
    {
        //---------------------------------------------------------------------------------------
        // Local variables, one for each column in the table.

        // SensorID
        protected Nullable<Guid> _p_sensorid;

        // Timestamp
        protected Nullable<DateTime> _p_timestamp;

        // Direction
        protected Nullable<Int16> _p_direction;

        // Count
        protected Nullable<Int32> _p_count;


        /// <summary>
        /// Allowable fields.  Holds the          English name used by users to access
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// Field names match property names; SensorID and Timestamp together form the key.
            /// </summary>
            _SensorID, _Timestamp, _Direction, _Count
        }

        //---------------------------------------------------------------------------------------
        // Data elements - one for each column in the database table

        // SensorID    Key
        /// <summary>
        /// SensorID:  

        /// Type, uniqueidentifier
        /// </summary>
        [Column("SensorID", typeof(Nullable<Guid>), false)]
        [Parameter("@SensorID", SqlDbType.UniqueIdentifier, "SensorID")]
        public virtual Nullable<Guid> _SensorID
        {
            get { return ( _p_sensorid); }
            set
            {
                // Changing fires with the new value before the write, changed fires after it.
                SendPropertyChanging("_SensorID", value);
                _p_sensorid = value;
                SendPropertyChanged("_SensorID");
            }
        }

          
        // Timestamp    Key
        /// <summary>
        /// Timestamp:  

        /// Type, datetime
        /// </summary>
        [Column("Timestamp", typeof(Nullable<DateTime>), false)]
        [Parameter("@Timestamp", SqlDbType.DateTime, "Timestamp")]
        public virtual Nullable<DateTime> _Timestamp
        {
            get { return ( _p_timestamp); }
            set
            {
                SendPropertyChanging("_Timestamp", value);
                _p_timestamp = value;
                SendPropertyChanged("_Timestamp");
            }
        }

          
        // Direction
        /// <summary>
        /// Direction:  

        /// Type, smallint
        /// </summary>
        [Column("Direction", typeof(Nullable<Int16>), false)]
        [Parameter("@Direction", SqlDbType.SmallInt, "Direction")]
        public virtual Nullable<Int16> _Direction
        {
            get { return ( _p_direction); }
            set
            {
                SendPropertyChanging("_Direction", value);
                _p_direction = value;
                SendPropertyChanged("_Direction");
            }
        }

          
        // Count
        /// <summary>
        /// Count:  

        /// Type, int
        /// </summary>
        [Column("Count", typeof(Nullable<Int32>), false)]
        [Parameter("@Count", SqlDbType.Int, "Count")]
        public virtual Nullable<Int32> _Count
        {
            get { return ( _p_count); }
            set
            {
                SendPropertyChanging("_Count", value);
                _p_count = value;
                SendPropertyChanged("_Count");
            }
        }

          
        /// <summary>
        /// Must match the TableAttribute and the table in both SQL strings.
        /// </summary>
        public override string PhysicalTableName
        {
            get { return "SensorData"; }
        }
        public override string InsertCommandText
        {
            get { return SensorData.DefaultInsertQuery; }
        }
        /// <summary>
        /// Four columns with parameter names that must equal the keys built in BuildDataParams.
        /// </summary>
        protected static string DefaultInsertQuery = "Insert into SensorData ( SensorID, Timestamp, Direction, Count) Values ( @SensorID, @Timestamp, @Direction, @Count )";
          
        public override string UpdateCommandSetText
        {
            get { return SensorData.DefaultUpdateSetQuery; }
        }
        /// <summary>
        /// Both key columns appear in the set list, so an update can move a row to a new sensor or
        /// time.
        /// </summary>
        protected static string DefaultUpdateSetQuery = "SensorID = @SensorID, Timestamp = @Timestamp, Direction = @Direction, Count = @Count";

        /// <summary>
        /// This method will just copy the data elements, not the lists
        /// </summary>
        /// <param name="existingobject"></param>
        protected virtual void InternalCopy(SensorData existingobject)
        {
            // Null input is ignored.
            if (existingobject == null) return;

            // Direct field writes, so no notifications fire.
            _p_sensorid = existingobject._p_sensorid;
            _p_timestamp = existingobject._p_timestamp;
            _p_direction = existingobject._p_direction;
            _p_count = existingobject._p_count;
        }

        /// <summary>
        /// This method will copy only the data elements, not the lists
        /// </summary>
        /// <param name="existingobject"></param>
        public virtual void Copy(ISensorData existingobject)
        {
            // Null input is ignored.
            if (existingobject == null) return;

            // Copy all the attributes
            _SensorID = existingobject._SensorID;
            // Each column goes through its setter and raises change notifications.
            _Timestamp = existingobject._Timestamp;
            _Direction = existingobject._Direction;
            _Count = existingobject._Count;
        }

        /// <summary>
        /// This method will compare only the data elements, not the lists
        /// </summary>
        /// <param name="existingobject"></param>
        /// <returns></returns>
        public virtual bool IsEqual(ISensorData existingobject)
        {
            // Null always compares unequal.
            if (existingobject == null) return false;

            // Test all the attributes
            if (_SensorID != existingobject._SensorID) return false;
            // DateTime inequality compares ticks only, so two times equal in ticks but of
            // different Kind still count as equal.
            if (_Timestamp != existingobject._Timestamp) return false;
            if (_Direction != existingobject._Direction) return false;
            if (_Count != existingobject._Count) return false;

            // Equal only when sensor, timestamp, direction and count all match.
            return true;
        }


        /// <summary>
        /// This version is used by older code.
        /// </summary>
        /// <param name="row"></param>
        public override void ParseRow(DataRow row)
        {
            // Each cast needs the boxed value to be exactly that type or null; a smallint stored
            // as Int32 would throw on Direction.
            this._SensorID = (Nullable<Guid>)PersistentObject.GetRowValue(row,"SensorID");
            this._Timestamp = (Nullable<DateTime>)PersistentObject.GetRowValue(row,"Timestamp");
            this._Direction = (Nullable<Int16>)PersistentObject.GetRowValue(row,"Direction");
            this._Count = (Nullable<Int32>)PersistentObject.GetRowValue(row,"Count");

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
            ((SensorData)item)._SensorID = (Nullable<Guid>)reader.GetField("SENSORID");
            ((SensorData)item)._Timestamp = (Nullable<DateTime>)reader.GetField("TIMESTAMP");
            ((SensorData)item)._Direction = (Nullable<Int16>)reader.GetField("DIRECTION");
            ((SensorData)item)._Count = (Nullable<Int32>)reader.GetField("COUNT");

            // Column names are upper case here and mixed case elsewhere, so lookups must ignore
            // case.
            return;
        }

        /// <summary>
        /// This version is used by old code
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public override DataRow ToRow(DataRow row)
        {
            // The hooks bracket all four column writes.
            BeforeToRow(row);

            PersistentObject.SetRowValue(row, "SensorID", _SensorID);
            PersistentObject.SetRowValue(row, "Timestamp", _Timestamp);
            PersistentObject.SetRowValue(row, "Direction", _Direction);
            PersistentObject.SetRowValue(row, "Count", _Count);

            AfterToRow(row);
            // The caller's row is filled in and returned.
            return row;
        }

        /// <summary>
        /// This method will build the parameters that will be used to insert or update a SQL table.
        /// </summary>
        public override void BuildDataParams()
        {
            // Any earlier parameters and their values are discarded.
            DataParams = new SqlParamDictionary();
            
            IDbDataParameter dataparameter_SensorID = this.SqlFactory.CreateParam("@SensorID", SqlDbType.UniqueIdentifier); 
            dataparameter_SensorID.SourceColumn = "SensorID";
            DataParams.Add("@SensorID", dataparameter_SensorID); 
            IDbDataParameter dataparameter_Timestamp = this.SqlFactory.CreateParam("@Timestamp", SqlDbType.DateTime); 
            dataparameter_Timestamp.SourceColumn = "Timestamp";
            DataParams.Add("@Timestamp", dataparameter_Timestamp); 
            IDbDataParameter dataparameter_Direction = this.SqlFactory.CreateParam("@Direction", SqlDbType.SmallInt); 
            dataparameter_Direction.SourceColumn = "Direction";
            DataParams.Add("@Direction", dataparameter_Direction); 
            IDbDataParameter dataparameter_Count = this.SqlFactory.CreateParam("@Count", SqlDbType.Int); 
            dataparameter_Count.SourceColumn = "Count";
            // Four parameters, one for each column in the SQL texts.
            DataParams.Add("@Count", dataparameter_Count); 
        }

        /// <summary>
        /// This is a common shortcut to setting the params once they are built.  Pass in an empty param list
        /// and they will be updated to the values the object contains.
        /// </summary>
        /// <param name="paramlist"></param>
        public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
            // Keys must match those added in BuildDataParams, including the @.
            PersistentObject.SetParameterValue(paramlist,"@SensorID",_SensorID);
            PersistentObject.SetParameterValue(paramlist,"@Timestamp",_Timestamp);
            PersistentObject.SetParameterValue(paramlist,"@Direction",_Direction);
            PersistentObject.SetParameterValue(paramlist,"@Count",_Count);
            return;
        }

        /// <summary>
        /// This method is used to serialize (Copy) the object.  This method will not copy the lists.
        /// </summary>
        /// <param name="existingobject"> The object to copy</param>
        public virtual void Copy(SensorData existingobject)
        {
            // Records the source state before copying its values.
            InitializeObject(existingobject); // Record the current state
            // The interface cast picks the other overload and avoids calling itself.
            Copy((ISensorData)existingobject);
        }

        /// <summary>
        /// This method is used to make a copy of the object.  This method will not copy lists.
        /// </summary>
        /// <returns>Copied object</returns>
        public virtual SensorData Copy()
        {
            var newobject = new SensorData();
            // Copies through Copy(SensorData), so state is recorded as well.
            newobject.Copy(this);
            return newobject;
        }

        /// <summary>
        /// This method will copy this object and return it as whatever is requested.  Warning:  this
        /// method will not copy lists.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public virtual T Copy<T>() where T : SensorData, new()
        {
            // Only SensorData columns are copied into the new T.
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
            // A new serializer is created on every call.
            return new XmlSerializer(typeof(SensorData));
        }


        /// <summary>
        /// This is new upgraded version of the Copy method, intended to be used for in-memory copies of data.
        /// </summary>
        /// <param name="existing"></param>
        public override void CopyDataFrom(PersistentObject existing)
        {
            // A non-ISensorData argument throws; null leaves this object unchanged.
            this.Copy((ISensorData)existing);
        }

        /// <summary>
        /// This version is also new upgraded version of the Copy method, intended to be used for in-memory copies of data.
        /// </summary>
        /// <returns></returns>
        public override PersistentObject GetCopy()
        {
            var copiedobject = new SensorData();
            // InitializeObject runs here and again inside Copy(SensorData) with the same source.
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
            // A wrong type throws; null returns false.
            return this.IsEqual((ISensorData)copy);
        }
    }  // SensorData
}

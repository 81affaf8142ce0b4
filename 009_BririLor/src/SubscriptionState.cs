/*
 * Maps the SubscriptionState table's eight columns (three Guid keys, an int subscription key,
 * start and finish times, and a price string) onto an object that can be loaded, saved and
 * compared. SubscriptionState reads values from a DataRow in ParseRow and writes them back in
 * ToRow. It supplies INSERT text and an UPDATE assignment list whose @-names match the parameters
 * that BuildDataParams registers and UpdateDataParameters fills from the current properties. Copy
 * and IsEqual go through the ISubscriptionState interface, so either class here can be copied into
 * or compared with the other. SubscriptionState_Base holds the same fields and copy/compare logic
 * on BaseTable, without column attributes or SQL members.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;
using PersistentLib;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace BririLor
{
    #region Persistent Base
    /// <summary>
    /// Serializable covers the protected _p_ backing fields. TableAttribute and PhysicalTableName
    /// each spell the table name separately, so renaming the table means changing both.
    /// </summary>
    [Serializable()]
    [TableAttribute( "SubscriptionState" )]
    public class SubscriptionState : PersistentTable, ISubscriptionState
    {

        #region Construction
        /// <summary>
        /// Leaves all eight fields null. Copy() and GetCopy() build their results through this
        /// constructor.
        /// </summary>
        public SubscriptionState()
        {
        }
        #endregion
        #region Public Fields
        // Default Queries
        protected static string DefaultInsertQuery = "Insert into SubscriptionState ( ID, CompanyID, SubscriptionID, BranchID, DeviceID, Start, Finish, Price) Values ( @ID, @CompanyID, @SubscriptionID, @BranchID, @DeviceID, @Start, @Finish, @Price )";
        /// <summary>
        /// This is only the SET assignment list, with no table name or WHERE clause, and it also
        /// assigns ID. Both strings are static and not readonly, so reassigning one changes it for
        /// every instance. Each @-name in them must match a key added in BuildDataParams, and the
        /// insert's column list and value list must stay in the same order.
        /// </summary>
        protected static string DefaultUpdateSetQuery = "ID = @ID, CompanyID = @CompanyID, SubscriptionID = @SubscriptionID, BranchID = @BranchID, DeviceID = @DeviceID, Start = @Start, Finish = @Finish, Price = @Price";
        #endregion    
        #region FieldCollection
            /// <summary>
            /// The backing fields are nullable, so a column that was never set stays null rather
            /// than becoming Guid.Empty or zero. Writing these fields directly, as InternalCopy
            /// does, skips the change notifications that the property setters raise.
            /// </summary>
            protected System.Nullable<Guid> _p_id;

            protected System.Nullable<Guid> _p_companyid;

            protected System.Nullable<int> _p_subscriptionid;

            protected System.Nullable<Guid> _p_branchid;

            protected System.Nullable<Guid> _p_deviceid;

            protected System.Nullable<DateTime> _p_start;

            protected System.Nullable<DateTime> _p_finish;

            /// <summary>
            /// Price is kept as a string. The attributes below give it a length of 10, but nothing
            /// in this class enforces that length on assignment.
            /// </summary>
            protected string _p_price;

            // The _ID property, corresponds to column: ID
            [ColumnAttribute( "ID", typeof(System.Nullable<Guid>), false )]
            [ParameterAttribute("@ID", SqlDbType.UniqueIdentifier, "ID")]
            public virtual System.Nullable<Guid> _ID
            {
                get { return _p_id; }
                set
                {
                    // SendPropertyChanging receives the incoming value while the getter still
                    // returns the old one. The new value is stored next, then SendPropertyChanged
                    // fires. There is no equality check, so assigning the current value still
                    // raises both calls.
                    SendPropertyChanging("_ID", value);
                    _p_id = value;
                    SendPropertyChanged("_ID");
                }
            }

            // The _CompanyID property, corresponds to column: CompanyID
            [ColumnAttribute( "CompanyID", typeof(System.Nullable<Guid>), false )]
            [ParameterAttribute("@CompanyID", SqlDbType.UniqueIdentifier, "CompanyID")]
            public virtual System.Nullable<Guid> _CompanyID
            {
                get { return _p_companyid; }
                set
                {
                    SendPropertyChanging("_CompanyID", value);
                    _p_companyid = value;
                    SendPropertyChanged("_CompanyID");
                }
            }

            // The _SubscriptionID property, corresponds to column: SubscriptionID
            [ColumnAttribute( "SubscriptionID", typeof(System.Nullable<int>), false )]
            [ParameterAttribute("@SubscriptionID", SqlDbType.Int, "SubscriptionID")]
            public virtual System.Nullable<int> _SubscriptionID
            {
                get { return _p_subscriptionid; }
                set
                {
                    // Maps to SqlDbType.Int. ParseRow unboxes this column to int?, so the row must
                    // hold a boxed Int32 or null: a boxed long or short throws
                    // InvalidCastException.
                    SendPropertyChanging("_SubscriptionID", value);
                    _p_subscriptionid = value;
                    SendPropertyChanged("_SubscriptionID");
                }
            }

            // The _BranchID property, corresponds to column: BranchID
            [ColumnAttribute( "BranchID", typeof(System.Nullable<Guid>), false )]
            [ParameterAttribute("@BranchID", SqlDbType.UniqueIdentifier, "BranchID")]
            public virtual System.Nullable<Guid> _BranchID
            {
                get { return _p_branchid; }
                set
                {
                    SendPropertyChanging("_BranchID", value);
                    _p_branchid = value;
                    SendPropertyChanged("_BranchID");
                }
            }

            // The _DeviceID property, corresponds to column: DeviceID
            [ColumnAttribute( "DeviceID", typeof(System.Nullable<Guid>), false )]
            [ParameterAttribute("@DeviceID", SqlDbType.UniqueIdentifier, "DeviceID")]
            public virtual System.Nullable<Guid> _DeviceID
            {
                get { return _p_deviceid; }
                set
                {
                    SendPropertyChanging("_DeviceID", value);
                    _p_deviceid = value;
                    SendPropertyChanged("_DeviceID");
                }
            }

            // The _Start property, corresponds to column: Start
            [ColumnAttribute( "Start", typeof(System.Nullable<DateTime>), false )]
            [ParameterAttribute("@Start", SqlDbType.DateTime, "Start")]
            public virtual System.Nullable<DateTime> _Start
            {
                get { return _p_start; }
                set
                {
                    // Start and Finish use SqlDbType.DateTime, which rounds to about 3 ms and
                    // cannot store years before 1753. A value saved and read back can therefore
                    // differ from the one assigned here.
                    SendPropertyChanging("_Start", value);
                    _p_start = value;
                    SendPropertyChanged("_Start");
                }
            }

            // The _Finish property, corresponds to column: Finish
            [ColumnAttribute( "Finish", typeof(System.Nullable<DateTime>), false )]
            [ParameterAttribute("@Finish", SqlDbType.DateTime, "Finish")]
            public virtual System.Nullable<DateTime> _Finish
            {
                get { return _p_finish; }
                set
                {
                    SendPropertyChanging("_Finish", value);
                    _p_finish = value;
                    SendPropertyChanged("_Finish");
                }
            }

            // The _Price property, corresponds to column: Price
            [ColumnAttribute( "Price", typeof(string), 10 )]
            [ParameterAttribute("@Price", SqlDbType.NVarChar, 10, "Price")]
            public virtual string _Price
            {
                get { return _p_price; }
                set
                {
                    // Only the stored reference changes; the string is not trimmed or checked
                    // against the length of 10.
                    SendPropertyChanging("_Price", value);
                    _p_price = value;
                    SendPropertyChanged("_Price");
                }
            }
        #endregion
        #region Overrides
        #region Physical Table Name
        public override string PhysicalTableName
        {
            // Returns the same name given in TableAttribute above.
            get { return "SubscriptionState"; }
        }

        #endregion

        #region Commands

        public override string InsertCommandText
        {
            // Returns the shared static text, so every instance sees a reassignment of
            // DefaultInsertQuery.
            get { return DefaultInsertQuery; }
        }

        public override string UpdateCommandSetText
        {
            get { return DefaultUpdateSetQuery; }
        }
        #endregion

        #region Copy & Serialization
        // Copy into this object all fields from the passed in
        // object

        protected virtual void InternalCopy( SubscriptionState existingobject)
        {
            // A null source leaves this object untouched. Assignment goes straight to the backing
            // fields, so no change notifications fire. The parameter is the concrete type because
            // the protected fields of another instance are only reachable through it.
            if (null == existingobject) return;
            _p_id = existingobject._p_id;

            _p_companyid = existingobject._p_companyid;

            _p_subscriptionid = existingobject._p_subscriptionid;

            _p_branchid = existingobject._p_branchid;

            _p_deviceid = existingobject._p_deviceid;

            _p_start = existingobject._p_start;

            _p_finish = existingobject._p_finish;

            _p_price = existingobject._p_price;
        }
        // Copy from an existing object
        public virtual void Copy( ISubscriptionState existingobject )
        {
            // Goes through the setters, so each of the eight assignments raises a changing/changed
            // pair. Because it takes the interface, the source may be a SubscriptionState_Base as
            // well. A null source changes nothing.
            if (null == existingobject) return;
            _ID = existingobject._ID;

            _CompanyID = existingobject._CompanyID;

            _SubscriptionID = existingobject._SubscriptionID;

            _BranchID = existingobject._BranchID;

            _DeviceID = existingobject._DeviceID;

            _Start = existingobject._Start;

            _Finish = existingobject._Finish;

            _Price = existingobject._Price;
        }

        // Check to see if the fields on this object equal those on the passed in
        // object
        public virtual bool IsEqual( ISubscriptionState existingobject )
        {
            // Check for null first
            if (null == existingobject) return false;

            
            // On nullable values != is lifted: two nulls compare equal, and null against a value
            // compares unequal. For example, a null _ID against Guid.Empty returns false here.
            if (_ID != existingobject._ID) return false;
            
            if (_CompanyID != existingobject._CompanyID) return false;
            
            if (_SubscriptionID != existingobject._SubscriptionID) return false;
            
            if (_BranchID != existingobject._BranchID) return false;
            
            if (_DeviceID != existingobject._DeviceID) return false;
            
            // DateTime equality compares ticks only and ignores Kind, so 10:00 marked Utc equals
            // 10:00 marked Local.
            if (_Start != existingobject._Start) return false;
            
            if (_Finish != existingobject._Finish) return false;
            
            // String != compares ordinally and is case-sensitive: "10" and "10.0" differ, and null
            // differs from "".
            if (_Price != existingobject._Price) return false;
            
            return true;
        }
        #endregion

        #region Parse Row
        // Parse a DataRow from a SELECT * FROM SubscriptionState SQL
        public override void ParseRow( DataRow row )
        {
            // Each cast unboxes the object returned for the column. It succeeds for a boxed Guid
            // or null and throws InvalidCastException for any other type. The column names used
            // here match the ones ToRow writes, so a row can round-trip.
            _ID = (System.Nullable<Guid>)PersistentObject.GetRowValue(row, "ID");
            _CompanyID = (System.Nullable<Guid>)PersistentObject.GetRowValue(row, "CompanyID");
            _SubscriptionID = (System.Nullable<int>)PersistentObject.GetRowValue(row, "SubscriptionID");
            _BranchID = (System.Nullable<Guid>)PersistentObject.GetRowValue(row, "BranchID");
            _DeviceID = (System.Nullable<Guid>)PersistentObject.GetRowValue(row, "DeviceID");
            _Start = (System.Nullable<DateTime>)PersistentObject.GetRowValue(row, "Start");
            _Finish = (System.Nullable<DateTime>)PersistentObject.GetRowValue(row, "Finish");
            // The string cast throws InvalidCastException for a non-string value and passes null
            // through.
            _Price = (string)PersistentObject.GetRowValue(row, "Price");
        }
        #endregion

        #region Read Reader

        // Populate from a IDataReader object
        public override void ReadReader( PersistentObject item, ReaderWrapper reader)
        {
            ((SubscriptionState)item)._ID
                = (System.Nullable<Guid>)(reader.GetField("ID"));
            ((SubscriptionState)item)._CompanyID
                = (System.Nullable<Guid>)(reader.GetField("COMPANYID"));
            ((SubscriptionState)item)._SubscriptionID
                = (System.Nullable<int>)(reader.GetField("SUBSCRIPTIONID"));
            ((SubscriptionState)item)._BranchID
                = (System.Nullable<Guid>)(reader.GetField("BRANCHID"));
            ((SubscriptionState)item)._DeviceID
                = (System.Nullable<Guid>)(reader.GetField("DEVICEID"));
            ((SubscriptionState)item)._Start
                = (System.Nullable<DateTime>)(reader.GetField("START"));
            ((SubscriptionState)item)._Finish
                = (System.Nullable<DateTime>)(reader.GetField("FINISH"));
            ((SubscriptionState)item)._Price
                = (string)(reader.GetField("PRICE"));
        }
        #endregion

        #region To Row

        // Copy from this object back to a DataRow
        public override DataRow ToRow(DataRow row)
        {
            // BeforeToRow and AfterToRow bracket the eight writes. The method returns the same row
            // it was given, so callers can chain on it.
            BeforeToRow(row);
            PersistentObject.SetRowValue(row, "ID", _ID);
            PersistentObject.SetRowValue(row, "CompanyID", _CompanyID);
            PersistentObject.SetRowValue(row, "SubscriptionID", _SubscriptionID);
            PersistentObject.SetRowValue(row, "BranchID", _BranchID);
            PersistentObject.SetRowValue(row, "DeviceID", _DeviceID);
            PersistentObject.SetRowValue(row, "Start", _Start);
            PersistentObject.SetRowValue(row, "Finish", _Finish);
            PersistentObject.SetRowValue(row, "Price", _Price);
            AfterToRow(row);
            return row;
        }
        #endregion

        #region Build Data Parameters
        // Build the Dataparameter list
        public override void BuildDataParams()
        {
            // Each call replaces DataParams with a new dictionary, discarding any parameters built
            // earlier. Every key equals the parameter's own name.
            DataParams = new SqlParamDictionary();
            IDbDataParameter param;
            param = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            // SourceColumn ties each ADO.NET parameter to the column of the same name, which
            // DataRow-driven commands use to pull values.
            param.SourceColumn = "ID";
            DataParams.Add("@ID", param);

            param = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            param.SourceColumn = "CompanyID";
            DataParams.Add("@CompanyID", param);

            param = SqlFactory.CreateParam("@SubscriptionID", SqlDbType.Int);
            param.SourceColumn = "SubscriptionID";
            DataParams.Add("@SubscriptionID", param);

            param = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier);
            param.SourceColumn = "BranchID";
            DataParams.Add("@BranchID", param);

            param = SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
            param.SourceColumn = "DeviceID";
            DataParams.Add("@DeviceID", param);

            param = SqlFactory.CreateParam("@Start", SqlDbType.DateTime);
            param.SourceColumn = "Start";
            DataParams.Add("@Start", param);

            param = SqlFactory.CreateParam("@Finish", SqlDbType.DateTime);
            param.SourceColumn = "Finish";
            DataParams.Add("@Finish", param);

            param = SqlFactory.CreateParam("@Price", SqlDbType.NVarChar);
            param.SourceColumn = "Price";
            DataParams.Add("@Price", param);
        }
        #endregion

        #region Update Data Parameters
        // Update the DataParameters with current object values
        public override void UpdateDataParameters( SqlParamDictionary paramlist)
        {
            // Fills the given dictionary by the same @-keys that BuildDataParams registers, using
            // the current property values, including nulls.
            PersistentObject.SetParameterValue(paramlist, "@ID", _ID );
            PersistentObject.SetParameterValue(paramlist, "@CompanyID", _CompanyID );
            PersistentObject.SetParameterValue(paramlist, "@SubscriptionID", _SubscriptionID );
            PersistentObject.SetParameterValue(paramlist, "@BranchID", _BranchID );
            PersistentObject.SetParameterValue(paramlist, "@DeviceID", _DeviceID );
            PersistentObject.SetParameterValue(paramlist, "@Start", _Start );
            PersistentObject.SetParameterValue(paramlist, "@Finish", _Finish );
            PersistentObject.SetParameterValue(paramlist, "@Price", _Price );
        }
        #endregion

        #region Copy & Serialization
        // Copy from an existing object
        public virtual void Copy( SubscriptionState existingobject )
        {
            // InitializeObject runs first, then the field copy. The cast to ISubscriptionState
            // selects the interface overload. Without it, the call would bind to this same method
            // and recurse forever.
            InitializeObject(existingobject);
            Copy(existingobject as ISubscriptionState);
        }

        // Make a copy of this object and return it
        public virtual SubscriptionState Copy()
        {
            // Since this is statically typed as SubscriptionState, Copy(this) binds to
            // Copy(SubscriptionState) and runs InitializeObject too. The result is always exactly
            // a SubscriptionState, even when called on a subclass; use Copy<T> to get a subclass
            // instance.
            SubscriptionState copyobject = new SubscriptionState();
            copyobject.Copy(this);
            return copyobject;
        }

        /// <summary>
        /// Copy
        /// </summary>
        /// <typeparam name="T">SubscriptionState</typeparam>
        /// <returns>new T</returns>
        public virtual T Copy<T>() where T : SubscriptionState, new()
        {
            // T is built through its parameterless constructor, as the new() constraint requires.
            // Copy(this) then binds to the virtual Copy(SubscriptionState), so a subclass override
            // of that method decides which extra fields come along.
            T copyobject = (T)new T();
            copyobject.Copy(this);
            return copyobject;
        }

        XmlSerializer GetXmlSerializer()
        {
            // Builds a new serializer bound to the SubscriptionState type on each call; nothing is
            // cached.
            return new XmlSerializer(typeof(SubscriptionState));
        }

        // Non generic versions
        public override void CopyDataFrom(PersistentObject existing)
        {
            // If existing does not implement ISubscriptionState, "as" yields null and Copy
            // returns, leaving this object unchanged with no exception.
            Copy( existing as ISubscriptionState );
        }

        public override PersistentObject GetCopy()
        {
            // InitializeObject runs here on the new object before Copy(this), which binds to
            // Copy(SubscriptionState) and calls InitializeObject again before copying fields.
            SubscriptionState copyobject = new SubscriptionState();
            copyobject.InitializeObject(this);
            copyobject.Copy( this );
            return copyobject;
        }

        public override bool IsEqual(PersistentObject copy)
        {
            // Any object that does not implement ISubscriptionState becomes null, and the typed
            // IsEqual then returns false.
            return IsEqual( copy as ISubscriptionState );
        }
        #endregion
        #endregion

        #region Enums
        /// <summary>
        /// The members take the values 0 to 7 in declaration order, matching the property order.
        /// Inserting a member mid-list renumbers every later one.
        /// </summary>
        public enum Fields
        {
                _ID,
                _CompanyID,
                _SubscriptionID,
                _BranchID,
                _DeviceID,
                _Start,
                _Finish,
                _Price
        }

        #endregion
    }
    #endregion

    #region Base
    /// <summary>
    /// Base class for SubscriptionState Persistent Object.
    /// </summary>
    public class SubscriptionState_Base : BaseTable, ISubscriptionState
    {
        #region FieldCollection
            /// <summary>
            /// These are the same eight backing fields as in SubscriptionState, but the class has
            /// no column or parameter attributes and no SQL members. SendPropertyChanging and
            /// SendPropertyChanged come through BaseTable.
            /// </summary>
            protected System.Nullable<Guid> _p_id;

            protected System.Nullable<Guid> _p_companyid;

            protected System.Nullable<int> _p_subscriptionid;

            protected System.Nullable<Guid> _p_branchid;

            protected System.Nullable<Guid> _p_deviceid;

            protected System.Nullable<DateTime> _p_start;

            protected System.Nullable<DateTime> _p_finish;

            protected string _p_price;

            // The _ID property,
            // corresponds to column: ID

            public virtual System.Nullable<Guid> _ID
            {
                get
                {
                    return _p_id;
                }
                set
                {
                    // This setter behaves like the one in SubscriptionState: the changing call
                    // sees the old stored value, and both calls fire even when the value is
                    // unchanged.
                    SendPropertyChanging("_ID", value);
                    _p_id = value;
                    SendPropertyChanged("_ID");
                }
            }

            // The _CompanyID property,
            // corresponds to column: CompanyID

            public virtual System.Nullable<Guid> _CompanyID
            {
                get
                {
                    return _p_companyid;
                }
                set
                {
                    SendPropertyChanging("_CompanyID", value);
                    _p_companyid = value;
                    SendPropertyChanged("_CompanyID");
                }
            }

            // The _SubscriptionID property,
            // corresponds to column: SubscriptionID

            public virtual System.Nullable<int> _SubscriptionID
            {
                get
                {
                    return _p_subscriptionid;
                }
                set
                {
                    SendPropertyChanging("_SubscriptionID", value);
                    _p_subscriptionid = value;
                    SendPropertyChanged("_SubscriptionID");
                }
            }

            // The _BranchID property,
            // corresponds to column: BranchID

            public virtual System.Nullable<Guid> _BranchID
            {
                get
                {
                    return _p_branchid;
                }
                set
                {
                    SendPropertyChanging("_BranchID", value);
                    _p_branchid = value;
                    SendPropertyChanged("_BranchID");
                }
            }

            // The _DeviceID property,
            // corresponds to column: DeviceID

            public virtual System.Nullable<Guid> _DeviceID
            {
                get
                {
                    return _p_deviceid;
                }
                set
                {
                    SendPropertyChanging("_DeviceID", value);
                    _p_deviceid = value;
                    SendPropertyChanged("_DeviceID");
                }
            }

            // The _Start property,
            // corresponds to column: Start

            public virtual System.Nullable<DateTime> _Start
            {
                get
                {
                    return _p_start;
                }
                set
                {
                    SendPropertyChanging("_Start", value);
                    _p_start = value;
                    SendPropertyChanged("_Start");
                }
            }

            // The _Finish property,
            // corresponds to column: Finish

            public virtual System.Nullable<DateTime> _Finish
            {
                get
                {
                    return _p_finish;
                }
                set
                {
                    SendPropertyChanging("_Finish", value);
                    _p_finish = value;
                    SendPropertyChanged("_Finish");
                }
            }

            // The _Price property,
            // corresponds to column: Price

            public virtual string _Price
            {
                get
                {
                    return _p_price;
                }
                set
                {
                    // The setter does not check the length of the price string.
                    SendPropertyChanging("_Price", value);
                    _p_price = value;
                    SendPropertyChanged("_Price");
                }
            }
        #endregion

        #region Copy and IsEqual

        // Copy into this object all fields from the passed in
        // object

        protected virtual void InternalCopy( SubscriptionState_Base existingobject)
        {
            // A null source returns immediately. The direct field writes raise no notifications,
            // unlike Copy below.
            if (null == existingobject) return;
            
                _p_id = existingobject._p_id;
                _p_companyid = existingobject._p_companyid;
                _p_subscriptionid = existingobject._p_subscriptionid;
                _p_branchid = existingobject._p_branchid;
                _p_deviceid = existingobject._p_deviceid;
                _p_start = existingobject._p_start;
                _p_finish = existingobject._p_finish;
                _p_price = existingobject._p_price;
        }
        // Copy from an existing object
        public virtual void Copy( ISubscriptionState existingobject )
        {
            // Accepts any ISubscriptionState, so a SubscriptionState row object can be copied into
            // this class through the setters, firing eight notification pairs.
            if (null == existingobject) return;
            _ID = existingobject._ID;
            _CompanyID = existingobject._CompanyID;
            _SubscriptionID = existingobject._SubscriptionID;
            _BranchID = existingobject._BranchID;
            _DeviceID = existingobject._DeviceID;
            _Start = existingobject._Start;
            _Finish = existingobject._Finish;
            _Price = existingobject._Price;
        }

        // Check to see if the fields on this object equal those on the passed in
        // object
        public virtual bool IsEqual( ISubscriptionState existingobject )
        {
            // Check for null first
            if (null == existingobject) return false;

            
            // Uses the same lifted nullable and ordinal string comparisons as
            // SubscriptionState.IsEqual. An instance of either class with identical values
            // compares equal.
            if ((_ID != existingobject._ID))            
                return false;
            
            if ((_CompanyID != existingobject._CompanyID))            
                return false;
            
            if ((_SubscriptionID != existingobject._SubscriptionID))            
                return false;
            
            if ((_BranchID != existingobject._BranchID))            
                return false;
            
            if ((_DeviceID != existingobject._DeviceID))            
                return false;
            
            if ((_Start != existingobject._Start))            
                return false;
            
            if ((_Finish != existingobject._Finish))            
                return false;
            
            if ((_Price != existingobject._Price))            
                return false;
            
            return true;
        }

        #endregion

        #region Enums
        /// <summary>
        /// This is a separate nested type from SubscriptionState.Fields. The two enums are not
        /// interchangeable without a cast, even though their members match.
        /// </summary>
        public enum Fields
        {
                _ID,
                _CompanyID,
                _SubscriptionID,
                _BranchID,
                _DeviceID,
                _Start,
                _Finish,
                _Price
        }

        #endregion
    }
    #endregion
}

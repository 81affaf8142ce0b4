/*
 * Maps the two-column SubscriptionType table (a Guid ID and a Type string of up to 50 characters)
 * onto an object in the same way as SubscriptionState. ParseRow and ToRow move values between a
 * DataRow and the properties. The insert text and the SET list use @ID and @Type, which
 * BuildDataParams registers and UpdateDataParameters fills. Copy and IsEqual work through
 * ISubscriptionType, so SubscriptionType and SubscriptionType_Base interoperate.
 * SubscriptionType_Base repeats the fields and the copy/compare logic on BaseTable without SQL
 * members.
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
    /// Both the attribute and PhysicalTableName name the table "SubscriptionType", and both must
    /// change together.
    /// </summary>
    [Serializable()]
    [TableAttribute( "SubscriptionType" )]
    public class SubscriptionType : PersistentTable, ISubscriptionType
    {

        #region Construction
        public SubscriptionType()
        {
        }
        #endregion
        #region Public Fields
        // Default Queries
        protected static string DefaultInsertQuery = "Insert into SubscriptionType ( ID, Type) Values ( @ID, @Type )";
        /// <summary>
        /// The update text is only the SET list and includes ID. Its @-names and the insert's must
        /// match the keys in BuildDataParams.
        /// </summary>
        protected static string DefaultUpdateSetQuery = "ID = @ID, Type = @Type";
        #endregion    
        #region FieldCollection
            /// <summary>
            /// Nullable, so an unset ID stays null, which is distinct from Guid.Empty.
            /// </summary>
            protected System.Nullable<Guid> _p_id;

            protected string _p_type;

            // The _ID property, corresponds to column: ID
            [ColumnAttribute( "ID", typeof(System.Nullable<Guid>), false )]
            [ParameterAttribute("@ID", SqlDbType.UniqueIdentifier, "ID")]
            public virtual System.Nullable<Guid> _ID
            {
                get { return _p_id; }
                set
                {
                    SendPropertyChanging("_ID", value);
                    _p_id = value;
                    SendPropertyChanged("_ID");
                }
            }

            // The _Type property, corresponds to column: Type
            [ColumnAttribute( "Type", typeof(string), 50 )]
            [ParameterAttribute("@Type", SqlDbType.NVarChar, 50, "Type")]
            public virtual string _Type
            {
                get { return _p_type; }
                set
                {
                    // SendPropertyChanging sees the old stored value and the new one, and fires
                    // even for an unchanged value. The 50-character limit in the attributes is not
                    // checked here.
                    SendPropertyChanging("_Type", value);
                    _p_type = value;
                    SendPropertyChanged("_Type");
                }
            }
        #endregion
        #region Overrides
        #region Physical Table Name
        public override string PhysicalTableName
        {
            get { return "SubscriptionType"; }
        }

        #endregion

        #region Commands

        public override string InsertCommandText
        {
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

        protected virtual void InternalCopy( SubscriptionType existingobject)
        {
            // A null source is ignored. Direct field writes bypass the change notifications.
            if (null == existingobject) return;
            _p_id = existingobject._p_id;

            _p_type = existingobject._p_type;
        }
        // Copy from an existing object
        public virtual void Copy( ISubscriptionType existingobject )
        {
            // Assigns through the setters, so two notification pairs fire. The source may be
            // either class that implements ISubscriptionType.
            if (null == existingobject) return;
            _ID = existingobject._ID;

            _Type = existingobject._Type;
        }

        // Check to see if the fields on this object equal those on the passed in
        // object
        public virtual bool IsEqual( ISubscriptionType existingobject )
        {
            // Check for null first
            if (null == existingobject) return false;

            
            // Lifted comparison: two null IDs are equal, and null against Guid.Empty is not.
            if (_ID != existingobject._ID) return false;
            
            // Ordinal and case-sensitive, so "Basic" and "basic" count as different; null and ""
            // also differ.
            if (_Type != existingobject._Type) return false;
            
            return true;
        }
        #endregion

        #region Parse Row
        // Parse a DataRow from a SELECT * FROM SubscriptionType SQL
        public override void ParseRow( DataRow row )
        {
            // Each cast throws InvalidCastException if the column holds anything other than the
            // expected type or null.
            _ID = (System.Nullable<Guid>)PersistentObject.GetRowValue(row, "ID");
            _Type = (string)PersistentObject.GetRowValue(row, "Type");
        }
        #endregion

        #region Read Reader

        // Populate from a IDataReader object
        public override void ReadReader( PersistentObject item, ReaderWrapper reader)
        {
            ((SubscriptionType)item)._ID
                = (System.Nullable<Guid>)(reader.GetField("ID"));
            ((SubscriptionType)item)._Type
                = (string)(reader.GetField("TYPE"));
        }
        #endregion

        #region To Row

        // Copy from this object back to a DataRow
        public override DataRow ToRow(DataRow row)
        {
            // The hooks bracket the two writes, and the same row object is returned.
            BeforeToRow(row);
            PersistentObject.SetRowValue(row, "ID", _ID);
            PersistentObject.SetRowValue(row, "Type", _Type);
            AfterToRow(row);
            return row;
        }
        #endregion

        #region Build Data Parameters
        // Build the Dataparameter list
        public override void BuildDataParams()
        {
            // Replaces DataParams on every call. The keys and SourceColumn values mirror the
            // @-names and columns in the query text.
            DataParams = new SqlParamDictionary();
            IDbDataParameter param;
            param = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            param.SourceColumn = "ID";
            DataParams.Add("@ID", param);

            param = SqlFactory.CreateParam("@Type", SqlDbType.NVarChar);
            param.SourceColumn = "Type";
            DataParams.Add("@Type", param);
        }
        #endregion

        #region Update Data Parameters
        // Update the DataParameters with current object values
        public override void UpdateDataParameters( SqlParamDictionary paramlist)
        {
            // Fills the same two keys that BuildDataParams adds, using the current values.
            PersistentObject.SetParameterValue(paramlist, "@ID", _ID );
            PersistentObject.SetParameterValue(paramlist, "@Type", _Type );
        }
        #endregion

        #region Copy & Serialization
        // Copy from an existing object
        public virtual void Copy( SubscriptionType existingobject )
        {
            // The cast selects the interface overload; without it, this call would bind to itself
            // and never return.
            InitializeObject(existingobject);
            Copy(existingobject as ISubscriptionType);
        }

        // Make a copy of this object and return it
        public virtual SubscriptionType Copy()
        {
            // Copy(this) binds to Copy(SubscriptionType), so InitializeObject also runs. The
            // result is never a subclass instance.
            SubscriptionType copyobject = new SubscriptionType();
            copyobject.Copy(this);
            return copyobject;
        }

        /// <summary>
        /// Copy
        /// </summary>
        /// <typeparam name="T">SubscriptionType</typeparam>
        /// <returns>new T</returns>
        public virtual T Copy<T>() where T : SubscriptionType, new()
        {
            // Creates T through new() and copies the two base fields through the virtual Copy
            // overload.
            T copyobject = (T)new T();
            copyobject.Copy(this);
            return copyobject;
        }

        XmlSerializer GetXmlSerializer()
        {
            // A new serializer bound to SubscriptionType is created on each call.
            return new XmlSerializer(typeof(SubscriptionType));
        }

        // Non generic versions
        public override void CopyDataFrom(PersistentObject existing)
        {
            // A non-ISubscriptionType argument becomes null, and this object is left unchanged.
            Copy( existing as ISubscriptionType );
        }

        public override PersistentObject GetCopy()
        {
            // InitializeObject runs here and again inside Copy(SubscriptionType) before the fields
            // are copied.
            SubscriptionType copyobject = new SubscriptionType();
            copyobject.InitializeObject(this);
            copyobject.Copy( this );
            return copyobject;
        }

        public override bool IsEqual(PersistentObject copy)
        {
            // Returns false for a null argument or for any object that does not implement
            // ISubscriptionType.
            return IsEqual( copy as ISubscriptionType );
        }
        #endregion
        #endregion

        #region Enums
        /// <summary>
        /// The values are 0 for _ID and 1 for _Type, in declaration order.
        /// </summary>
        public enum Fields
        {
                _ID,
                _Type
        }

        #endregion
    }
    #endregion

    #region Base
    /// <summary>
    /// Base class for SubscriptionType Persistent Object.
    /// </summary>
    public class SubscriptionType_Base : BaseTable, ISubscriptionType
    {
        #region FieldCollection
            /// <summary>
            /// These fields mirror SubscriptionType, without attributes or SQL members.
            /// </summary>
            protected System.Nullable<Guid> _p_id;

            protected string _p_type;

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
                    SendPropertyChanging("_ID", value);
                    _p_id = value;
                    SendPropertyChanged("_ID");
                }
            }

            // The _Type property,
            // corresponds to column: Type

            public virtual string _Type
            {
                get
                {
                    return _p_type;
                }
                set
                {
                    SendPropertyChanging("_Type", value);
                    _p_type = value;
                    SendPropertyChanged("_Type");
                }
            }
        #endregion

        #region Copy and IsEqual

        // Copy into this object all fields from the passed in
        // object

        protected virtual void InternalCopy( SubscriptionType_Base existingobject)
        {
            if (null == existingobject) return;
            
                // Copies both fields directly with no notifications; a null source is ignored.
                _p_id = existingobject._p_id;
                _p_type = existingobject._p_type;
        }
        // Copy from an existing object
        public virtual void Copy( ISubscriptionType existingobject )
        {
            // Copies through the setters, so this accepts a SubscriptionType as well.
            if (null == existingobject) return;
            _ID = existingobject._ID;
            _Type = existingobject._Type;
        }

        // Check to see if the fields on this object equal those on the passed in
        // object
        public virtual bool IsEqual( ISubscriptionType existingobject )
        {
            // Check for null first
            if (null == existingobject) return false;

            
            // Uses the same lifted Guid? and ordinal string comparisons as
            // SubscriptionType.IsEqual.
            if ((_ID != existingobject._ID))            
                return false;
            
            if ((_Type != existingobject._Type))            
                return false;
            
            return true;
        }

        #endregion

        #region Enums
        /// <summary>
        /// A distinct nested enum, separate from SubscriptionType.Fields.
        /// </summary>
        public enum Fields
        {
                _ID,
                _Type
        }

        #endregion
    }
    #endregion
}

/*
 * Maps a company record to a table named Company through PersistentTable. Each of the nine values
 * has a property whose attributes give its column name, type and length plus the matching SQL
 * parameter, and whose setter raises changing and changed notifications. Rows come in through
 * ParseRow from a DataRow or ReadReader from a ReaderWrapper. Values go out through ToRow, or
 * through BuildDataParams, which creates the named parameters, and UpdateDataParameters, which
 * writes current values into a parameter list by those names to serve the fixed insert text and
 * update set clause. The copy and equality overloads all lead into Copy(ICompany) and
 * IsEqual(ICompany), which cover the same nine values.
 */
namespace BririLor
{
    using System.Data;
    using System;
    using System.Xml.Serialization;
    using PersistentLib;

    /// <summary>
    /// The table attribute names the same table that PhysicalTableName returns; Serializable lets
    /// the runtime serializers process instances.
    /// </summary>
    [TableAttribute("Company")]
    [Serializable]
    public class Company : PersistentTable, ICompany
    {
        /// <summary>
        /// Member names repeat the property names in order, giving implicit values from 0 for _ID
        /// through 8 for _Color.
        /// </summary>
        public enum Fields
        {
            _ID,
            _Title,
            _CountryID,
            _Vat,
            _City,
            _Address,
            _State,
            _PostalCode,
            _Color
        }

        #region Data_Members
        protected Guid? _p_id;
        protected string _p_title;
        protected Guid? _p_countryid;
        protected string _p_vat;
        protected string _p_city;
        protected string _p_address;
        protected string _p_state;
        protected string _p_postalcode;
        protected string _p_color;
        #endregion

        #region Public_Properties

        /// <summary>
        /// The two Guid columns, ID and CountryID, pass false as the third column argument, while
        /// every string column passes a length in that place.
        /// </summary>
        [ColumnAttribute("ID", typeof(Guid?), false)]
        [ParameterAttribute("@ID", SqlDbType.UniqueIdentifier, "ID")]
        public virtual Guid? _ID
        {
            get { return _p_id; }
            set
            {
                SendPropertyChanging("_ID", value);
                this._p_id = value;
                SendPropertyChanged("_ID");
            }
        }

        [ColumnAttribute("Title", typeof(string), 100)]
        [ParameterAttribute("@Title", SqlDbType.NVarChar, 100, "Title")]
        public virtual string _Title
        {
            get { return _p_title; }
            set
            {
                SendPropertyChanging("_Title", value);
                this._p_title = value;
                SendPropertyChanged("_Title");
            }
        }

        [ColumnAttribute("CountryID", typeof(Guid?), false)]
        [ParameterAttribute("@CountryID", SqlDbType.UniqueIdentifier, "CountryID")]
        public virtual Guid? _CountryID
        {
            get { return _p_countryid; }
            set
            {
                SendPropertyChanging("_CountryID", value);
                this._p_countryid = value;
                SendPropertyChanged("_CountryID");
            }
        }

        [ColumnAttribute("Vat", typeof(string), 100)]
        [ParameterAttribute("@Vat", SqlDbType.NVarChar, 100, "Vat")]
        public virtual string _Vat
        {
            get { return _p_vat; }
            set
            {
                SendPropertyChanging("_Vat", value);
                this._p_vat = value;
                SendPropertyChanged("_Vat");
            }
        }

        [ColumnAttribute("City", typeof(string), 100)]
        [ParameterAttribute("@City", SqlDbType.NVarChar, 100, "City")]
        public virtual string _City
        {
            get { return _p_city; }
            set
            {
                SendPropertyChanging("_City", value);
                this._p_city = value;
                SendPropertyChanged("_City");
            }
        }

        /// <summary>
        /// Address is the only column declared with a length of 300 rather than 100, in both its
        /// column and its parameter attribute.
        /// </summary>
        [ColumnAttribute("Address", typeof(string), 300)]
        [ParameterAttribute("@Address", SqlDbType.NVarChar, 300, "Address")]
        public virtual string _Address
        {
            get { return _p_address; }
            set
            {
                SendPropertyChanging("_Address", value);
                this._p_address = value;
                SendPropertyChanged("_Address");
            }
        }

        [ColumnAttribute("State", typeof(string), 100)]
        [ParameterAttribute("@State", SqlDbType.NVarChar, 100, "State")]
        public virtual string _State
        {
            get { return _p_state; }
            set
            {
                SendPropertyChanging("_State", value);
                this._p_state = value;
                SendPropertyChanged("_State");
            }
        }

        [ColumnAttribute("PostalCode", typeof(string), 100)]
        [ParameterAttribute("@PostalCode", SqlDbType.NVarChar, 100, "PostalCode")]
        public virtual string _PostalCode
        {
            get { return _p_postalcode; }
            set
            {
                SendPropertyChanging("_PostalCode", value);
                this._p_postalcode = value;
                SendPropertyChanged("_PostalCode");
            }
        }

        [ColumnAttribute("Color", typeof(string), 100)]
        [ParameterAttribute("@Color", SqlDbType.NVarChar, 100, "Color")]
        public virtual string _Color
        {
            get { return _p_color; }
            set
            {
                SendPropertyChanging("_Color", value);
                this._p_color = value;
                SendPropertyChanged("_Color");
            }
        }

        #endregion

        #region Generation_Properties
        /// <summary>
        /// the table name as defined in the database
        /// </summary>
        public override string PhysicalTableName { get { return "Company"; } }

        /// <summary>
        /// The query used to insert this object.
        /// </summary>
        public override string InsertCommandText { get { return DefaultInsertQuery; } }


        /// <summary>
        /// The set clause used to update this object.
        /// </summary>
        public override string UpdateCommandSetText { get { return DefaultUpdateSetQuery; } }

        /// <summary>
        /// The default insert query.
        /// </summary>
        protected static string DefaultInsertQuery = "Insert into Company ( ID, Title, CountryID, Vat, City, Address, State, PostalCode, Color) Values ( @ID, @Title, @CountryID, @Vat, @City, @Address, @State, @PostalCode, @Color )";
        /// <summary>
        /// The default update set clause.
        /// </summary>
        protected static string DefaultUpdateSetQuery = "ID = @ID, Title = @Title, CountryID = @CountryID, Vat = @Vat, City = @City, Address = @Address, State = @State, PostalCode = @PostalCode, Color = @Color";
        #endregion

        #region Public_Methods
        /// <summary>
        /// Copies the nine backing fields straight from another Company without going through the
        /// setters, so no change notifications fire; a null source leaves this instance as it was.
        /// </summary>
        protected virtual void InternalCopy(Company existingobject)
        {
            // The object casts make this a reference check that bypasses any == operator overload.
            if ((object) existingobject == (object) null)
                return;
            this._p_id = existingobject._p_id;
            this._p_title = existingobject._p_title;
            this._p_countryid = existingobject._p_countryid;
            this._p_vat = existingobject._p_vat;
            this._p_city = existingobject._p_city;
            this._p_address = existingobject._p_address;
            this._p_state = existingobject._p_state;
            this._p_postalcode = existingobject._p_postalcode;
            this._p_color = existingobject._p_color;
        }


        /// <summary>
        /// Assigns through the setters, so each of the nine values raises a changing and changed
        /// notification, and the ID is copied too, giving the target the source's identity. Only
        /// the interface is needed, so the source may be any ICompany; a null source returns
        /// without changes. This copies data only and does not call InitializeObject, unlike
        /// Copy(Company).
        /// </summary>
        public virtual void Copy(ICompany existingobject)
        {
            if (existingobject == null)
                return;
                _ID = existingobject._ID;
                _Title = existingobject._Title;
                _CountryID = existingobject._CountryID;
                _Vat = existingobject._Vat;
                _City = existingobject._City;
                _Address = existingobject._Address;
                _State = existingobject._State;
                _PostalCode = existingobject._PostalCode;
                _Color = existingobject._Color;

        }

        /// <summary>
        /// Returns true only when all nine values match. The nullable Guids use lifted comparison,
        /// where two nulls are equal and a null against a value differs. The strings compare by
        /// content with case counted, so "ab" and "AB" differ. A null argument returns false.
        /// </summary>
        public virtual bool IsEqual(ICompany existingobject)
        {
            if (existingobject == null)
                return false;

            {
                if(_ID != existingobject._ID) return false;
            }
            if (_Title != existingobject._Title) return false;
            if (_CountryID != existingobject._CountryID) return false;
            if (_Vat != existingobject._Vat) return false;
            if (_City != existingobject._City) return false;
            if (_Address != existingobject._Address) return false;
            if (_State != existingobject._State) return false;
            if (_PostalCode != existingobject._PostalCode) return false;
            if (_Color != existingobject._Color) return false;

            return true;
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Parses a DataRow to the object's properties. This method is called during a selection.
        /// </summary>
        /// <param name="row">The System.Data.DataRow containing the object's values</param>
        public override void ParseRow(DataRow row)
        {
            // Each value is fetched by its column name, cast to the property's type and assigned
            // through the setter, so parsing a row raises a change notification for every
            // property.
            _ID = (Guid?)PersistentObject.GetRowValue(row, "ID");
            _Title = (string)PersistentObject.GetRowValue(row, "Title");
            _CountryID = (Guid?)PersistentObject.GetRowValue(row, "CountryID");
            _Vat = (string)PersistentObject.GetRowValue(row, "Vat");
            _City = (string)PersistentObject.GetRowValue(row, "City");
            _Address = (string)PersistentObject.GetRowValue(row, "Address");
            _State = (string)PersistentObject.GetRowValue(row, "State");
            _PostalCode = (string)PersistentObject.GetRowValue(row, "PostalCode");
            _Color = (string)PersistentObject.GetRowValue(row, "Color");
        }

        /// <summary>
        /// Reads the object properties from a ReaderWrapper and assigns them to the parameter item.
        /// </summary>
        /// <param name="item">The object that receives the values</param>
        /// <param name="reader">The reader holding the current record</param>
        public override void ReadReader(PersistentObject item, ReaderWrapper reader)
        {
            ((Company)item)._ID = (Guid?)reader.GetField("ID");
            ((Company)item)._Title = (string)reader.GetField("TITLE");
            ((Company)item)._CountryID = (Guid?)reader.GetField("COUNTRYID");
            ((Company)item)._Vat = (string)reader.GetField("VAT");
            ((Company)item)._City = (string)reader.GetField("CITY");
            ((Company)item)._Address = (string)reader.GetField("ADDRESS");
            ((Company)item)._State = (string)reader.GetField("STATE");
            ((Company)item)._PostalCode = (string)reader.GetField("POSTALCODE");
            ((Company)item)._Color = (string)reader.GetField("COLOR");
        }


        /// <summary>
        /// Parses the object's properties into a DataRow. This method is called during an update/insert to the database
        /// </summary>
        /// <param name="row">The System.Data.DataRow containing the object's values</param>
        public override DataRow ToRow(DataRow row)
        {
            // BeforeToRow runs before any column is written and AfterToRow after all nine, so
            // whatever those methods do happens on either side of the value writes; the same row
            // instance passed in is returned.
            BeforeToRow(row);
            // These column names use the same casing as the ColumnAttribute names, whereas
            // ReadReader asks the reader for upper-case names.
            PersistentObject.SetRowValue(row, "ID", _ID);
            PersistentObject.SetRowValue(row, "Title", _Title);
            PersistentObject.SetRowValue(row, "CountryID", _CountryID);
            PersistentObject.SetRowValue(row, "Vat", _Vat);
            PersistentObject.SetRowValue(row, "City", _City);
            PersistentObject.SetRowValue(row, "Address", _Address);
            PersistentObject.SetRowValue(row, "State", _State);
            PersistentObject.SetRowValue(row, "PostalCode", _PostalCode);
            PersistentObject.SetRowValue(row, "Color", _Color);
            AfterToRow(row);
            return row;
        }


        /// <summary>
        /// Builds the parameters that will be used in the insert and update transactions.
        /// </summary>
        public override void BuildDataParams()
        {
            // A new dictionary replaces any earlier DataParams, so calling this twice leaves only
            // the second set of nine parameters.
            DataParams = new SqlParamDictionary();

            // One variable is reused for every parameter, so each block must add its parameter to
            // the dictionary before the next CreateParam call reassigns it.
            IDbDataParameter param;
            param = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            // SourceColumn names the DataRow column a data adapter reads for this parameter, which
            // is the same column ToRow fills.
            param.SourceColumn = "ID";
            DataParams.Add("@ID", param);

            param = SqlFactory.CreateParam("@Title", SqlDbType.NVarChar);
            param.SourceColumn = "Title";
            DataParams.Add("@Title", param);

            param = SqlFactory.CreateParam("@CountryID", SqlDbType.UniqueIdentifier);
            param.SourceColumn = "CountryID";
            DataParams.Add("@CountryID", param);

            param = SqlFactory.CreateParam("@Vat", SqlDbType.NVarChar);
            param.SourceColumn = "Vat";
            DataParams.Add("@Vat", param);

            param = SqlFactory.CreateParam("@City", SqlDbType.NVarChar);
            param.SourceColumn = "City";
            DataParams.Add("@City", param);

            param = SqlFactory.CreateParam("@Address", SqlDbType.NVarChar);
            param.SourceColumn = "Address";
            DataParams.Add("@Address", param);

            param = SqlFactory.CreateParam("@State", SqlDbType.NVarChar);
            param.SourceColumn = "State";
            DataParams.Add("@State", param);

            param = SqlFactory.CreateParam("@PostalCode", SqlDbType.NVarChar);
            param.SourceColumn = "PostalCode";
            DataParams.Add("@PostalCode", param);

            param = SqlFactory.CreateParam("@Color", SqlDbType.NVarChar);
            param.SourceColumn = "Color";
            DataParams.Add("@Color", param);

        }


        /// <summary>
        /// Updates the parameter's values with the object's properties. This method is invoked just before an update/insert procedure.
        /// </summary>
        /// <param name="paramlist">The default list of parameters</param>
        public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
            // Values are set by parameter name, so these keys must match the names BuildDataParams
            // registers and the placeholders in the insert and update text; a null Guid or string
            // is handed to SetParameterValue as it is.
            SetParameterValue(paramlist, "@ID", _ID);
            SetParameterValue(paramlist, "@Title", _Title);
            SetParameterValue(paramlist, "@CountryID", _CountryID);
            SetParameterValue(paramlist, "@Vat", _Vat);
            SetParameterValue(paramlist, "@City", _City);
            SetParameterValue(paramlist, "@Address", _Address);
            SetParameterValue(paramlist, "@State", _State);
            SetParameterValue(paramlist, "@PostalCode", _PostalCode);
            SetParameterValue(paramlist, "@Color", _Color);
        }

        /// <summary>
        /// Sets the current object's properties
        /// </summary>
        /// <param name="existingobject">The existing Company object</param>
        public virtual void Copy(Company existingobject)
        {
            // InitializeObject runs against the source before any property values are copied.
            InitializeObject(existingobject);
            // The cast selects the interface overload; without it the call would resolve back to
            // this method and recurse without end.
            Copy((ICompany)existingobject);
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A copy of this object</returns>
        public virtual Company Copy()
        {
            // copy.Copy(this) resolves to Copy(Company) because this is statically a Company, so
            // the new object gets InitializeObject from this instance as well as its nine values.
            Company copy = new Company();
            copy.Copy(this);
            return copy;
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A copy of this object</returns>
        public virtual T Copy<T>() where T : Company, new()
        {
            // The new() constraint supplies the parameterless constructor; Copy(this) then runs
            // the Company overload on the derived instance, so only the nine Company values are
            // filled, and other members of T keep their defaults unless T overrides Copy(Company).
            T copy = new T();
            copy.Copy(this);
            return copy;
        }

        private XmlSerializer GetXmlSerializer()
        {
            // A new serializer for the Company type is built on every call instead of being
            // cached.
            return new System.Xml.Serialization.XmlSerializer(typeof(Company));
        }

        /// <summary>
        /// Sets the current object's properties
        /// </summary>
        /// <param name="existing">The existing PersistentObject object</param>
        public override void CopyDataFrom(PersistentObject existing)
        {
            // The cast throws InvalidCastException when the argument is not an ICompany, while a
            // null argument becomes a null interface reference that Copy ignores; InitializeObject
            // is not run on this path.
            Copy((ICompany)existing);
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A copy of this object</returns>
        public override PersistentObject GetCopy()
        {
            // copy.InitializeObject(this) runs here and then again inside copy.Copy(this), which
            // resolves to Copy(Company), before the nine values are set through the setters.
            Company copy = new Company();
            copy.InitializeObject(this);
            copy.Copy(this);
            return copy;
        }

        /// <summary>
        /// Determines whether the specfied PersistentObject exists and is equal to the current object
        /// </summary>
        /// <param name="copy">The object to compare</param>
        /// <returns>True if the specified object is equal. False otherwise</returns>
        public override bool IsEqual(PersistentObject copy)
        {
            // A null argument casts to null and IsEqual(ICompany) returns false; an object that
            // does not implement ICompany makes the cast throw instead of returning false.
            return IsEqual((ICompany)copy);
        }
        #endregion
    }
}

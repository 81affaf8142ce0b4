/*
 * Maps one row of the ButtonIcon table onto an object with five values (an ID, a country ID and
 * three strings) for the PersistentLib base classes. Every public setter wraps the store in
 * SendPropertyChanging and SendPropertyChanged, while InternalCopy writes the protected backing
 * fields directly. Rows arrive through ParseRow or ReadReader and leave through ToRow or the
 * insert and update texts. The parameter names in those texts must agree with the keys built in
 * BuildDataParams and filled in UpdateDataParameters. The Copy, GetCopy and IsEqual members clone
 * and compare the five values, passing the field work on to the interface overloads.
 */
using PersistentLib;
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Xml.Serialization;

namespace BririLor
{
    [global::System.Serializable, Table("ButtonIcon")]
    public class ButtonIcon : PersistentTable, IButtonIcon
    {
        public enum Fields
        {
            _ID, _CountryID, _Name, _Path, _Hash
        };

        protected Nullable<Guid> _p_id;
        /// <summary>
        /// Each setter reports the change before storing and again after it, so listeners called
        /// from SendPropertyChanging still see the prior value in _p_id.
        /// </summary>
        [Column("ID", typeof(Nullable<Guid>), false), Parameter("@ID", SqlDbType.UniqueIdentifier, "ID")]
        public virtual Nullable<Guid> _ID
        {
            get { return _p_id; }
            set
            {
                base.SendPropertyChanging("_ID", value);
                _p_id = value;
                base.SendPropertyChanged("_ID");
            }
        }
        protected Nullable<Guid> _p_countryid;
        [Column("CountryID", typeof(Nullable<Guid>), false), Parameter("@CountryID", SqlDbType.UniqueIdentifier, "CountryID")]
        public virtual Nullable<Guid> _CountryID
        {
            get { return _p_countryid; }
            set
            {
                base.SendPropertyChanging("_CountryID", value);
                _p_countryid = value;
                base.SendPropertyChanged("_CountryID");
            }
        }
        protected string _p_name;
        [Column("Name", typeof(string), 50), Parameter("@Name", SqlDbType.NVarChar, 50, "Name")]
        public virtual string _Name
        {
            get { return _p_name; }
            set
            {
                base.SendPropertyChanging("_Name", (object)value);
                _p_name = value;
                base.SendPropertyChanged("_Name");
            }
        }
        protected string _p_path;
        /// <summary>
        /// 2147483647 is int.MaxValue, given as the length for Path and Hash in both the Column and
        /// Parameter attributes, unlike the fixed 50 given to Name.
        /// </summary>
        [Column("Path", typeof(string), 2147483647), Parameter("@Path", SqlDbType.NVarChar, 2147483647, "Path")]
        public virtual string _Path
        {
            get { return _p_path; }
            set
            {
                base.SendPropertyChanging("_Path", (object)value);
                _p_path = value;
                base.SendPropertyChanged("_Path");
            }
        }
        protected string _p_hash;
        [Column("Hash", typeof(string), 2147483647), Parameter("@Hash", SqlDbType.NVarChar, 2147483647, "Hash")]
        public virtual string _Hash
        {
            get { return _p_hash; }
            set
            {
                base.SendPropertyChanging("_Hash", (object)value);
                _p_hash = value;
                base.SendPropertyChanged("_Hash");
            }
        }
        // def TableName property
        public override string PhysicalTableName
        {
            get
            {
                // Matches the name in the Table attribute and the table named in
                // DefaultInsertQuery.
                return "ButtonIcon";
            }
        }
        /// <summary>
        /// The column list and the Values list line up one to one, and each placeholder must match
        /// a key built in BuildDataParams, so a parameter renamed in one place must be renamed in
        /// the other.
        /// </summary>
        protected static string DefaultInsertQuery = "Insert into ButtonIcon ( ID, CountryID, Name, Path, Hash)" +
            " Values ( @ID, @CountryID, @Name, @Path, @Hash )";
        // def InsertCommandText 
        public override string InsertCommandText
        {
            get
            {
                return DefaultInsertQuery;
            }
        }
        /// <summary>
        /// Holds only the SET clause, with no table or WHERE part; every column, ID included, is
        /// assigned from its parameter, so an update also writes the current _ID value.
        /// </summary>
        protected static string DefaultUpdateSetQuery = @"ID = @ID, CountryID = @CountryID, Name = @Name, Path = @Path, Hash = @Hash";
        // def UpdateCommandSetText
        public override string UpdateCommandSetText
        {
            get
            {
                return DefaultUpdateSetQuery;
            }
        }

        /// <summary>
        /// Copies the backing fields directly, so unlike Copy it raises no change notifications; a
        /// null source leaves this object unchanged.
        /// </summary>
        protected virtual void InternalCopy(ButtonIcon existingobject)
        {
            if (existingobject == null)
                return;
            _p_id = existingobject._p_id;
            _p_countryid = existingobject._p_countryid;
            _p_name = existingobject._p_name;
            _p_path = existingobject._p_path;
            _p_hash = existingobject._p_hash;
        }

        /// <summary>
        /// Goes through the property setters, so each of the five assignments raises its own
        /// changing and changed notifications, even when the value is unchanged; a null source is
        /// ignored.
        /// </summary>
        public virtual void Copy(IButtonIcon existingobject)
        {
            if (existingobject == null)
                return;
            _ID = existingobject._ID;
            _CountryID = existingobject._CountryID;
            _Name = existingobject._Name;
            _Path = existingobject._Path;
            _Hash = existingobject._Hash;
        }
        /// <summary>
        /// Stops at the first differing field. Guid? values compare by value, with null equal only
        /// to null, and string != compares text, so two distinct string instances holding the same
        /// text count as equal; a null argument gives false.
        /// </summary>
        public virtual bool IsEqual(IButtonIcon existingobject)
        {
            if (existingobject == null)
                return false;
            if (_ID != existingobject._ID)
                return false;
            if (_CountryID != existingobject._CountryID)
                return false;
            if (_Name != existingobject._Name)
                return false;
            if (_Path != existingobject._Path)
                return false;
            if (_Hash != existingobject._Hash)
                return false;
            return true;
        }

        /// <summary>
        /// Reads the five columns by name through GetRowValue and assigns them through the setters,
        /// so loading a row fires notifications for every field.
        /// </summary>
        public override void ParseRow(DataRow row)
        {
            _ID = (Nullable<Guid>)GetRowValue(row, "ID");
            _CountryID = (Nullable<Guid>)GetRowValue(row, "CountryID");
            _Name = (string)GetRowValue(row, "Name");
            _Path = (string)GetRowValue(row, "Path");
            _Hash = (string)GetRowValue(row, "Hash");
        }

        /// <summary>
        /// The item argument, not this, receives the values, and it must be a ButtonIcon or the
        /// cast throws; apart from ID, the reader field names are given in upper case here.
        /// </summary>
        public override void ReadReader(PersistentObject item, ReaderWrapper reader)
        {
            ((ButtonIcon)item)._ID = (Nullable<Guid>)reader.GetField("ID");
            ((ButtonIcon)item)._CountryID = (Nullable<Guid>)reader.GetField("COUNTRYID");
            ((ButtonIcon)item)._Name = (string)reader.GetField("NAME");
            ((ButtonIcon)item)._Path = (string)reader.GetField("PATH");
            ((ButtonIcon)item)._Hash = (string)reader.GetField("HASH");
        }

        /// <summary>
        /// BeforeToRow and AfterToRow bracket the five writes; the row passed in is filled and then
        /// returned.
        /// </summary>
        public override DataRow ToRow(DataRow row)
        {
            BeforeToRow(row);
            ButtonIcon.SetRowValue(row, "ID", _ID);
            ButtonIcon.SetRowValue(row, "CountryID", _CountryID);
            ButtonIcon.SetRowValue(row, "Name", _Name);
            ButtonIcon.SetRowValue(row, "Path", _Path);
            ButtonIcon.SetRowValue(row, "Hash", _Hash);
            AfterToRow(row);
            return row;
        }

        // create sql param list: for faster access (store only those columns that are in update list)
        public override void BuildDataParams()
        {
            // Replaces any earlier DataParams with a new dictionary of five parameters keyed by
            // name, each tied to its column through SourceColumn; no sizes are set here, unlike in
            // the Parameter attributes.
            DataParams = new SqlParamDictionary();
            IDbDataParameter paramID = this.SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            paramID.SourceColumn = "ID";
            DataParams.Add("@ID", paramID);
            IDbDataParameter paramCountryID = this.SqlFactory.CreateParam("@CountryID", SqlDbType.UniqueIdentifier);
            paramCountryID.SourceColumn = "CountryID";
            DataParams.Add("@CountryID", paramCountryID);
            IDbDataParameter paramName = this.SqlFactory.CreateParam("@Name", SqlDbType.NVarChar);
            paramName.SourceColumn = "Name";
            DataParams.Add("@Name", paramName);
            IDbDataParameter paramPath = this.SqlFactory.CreateParam("@Path", SqlDbType.NVarChar);
            paramPath.SourceColumn = "Path";
            DataParams.Add("@Path", paramPath);
            IDbDataParameter paramHash = this.SqlFactory.CreateParam("@Hash", SqlDbType.NVarChar);
            paramHash.SourceColumn = "Hash";
            DataParams.Add("@Hash", paramHash);
        }

        // fill param list
        public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
            // Writes the current property values into the supplied dictionary under the same keys
            // BuildDataParams uses; for example, _Name goes into the @Name entry.
            SetParameterValue(paramlist, "@ID", _ID);
            SetParameterValue(paramlist, "@CountryID", _CountryID);
            SetParameterValue(paramlist, "@Name", _Name);
            SetParameterValue(paramlist, "@Path", _Path);
            SetParameterValue(paramlist, "@Hash", _Hash);
        }

        /// <summary>
        /// Runs InitializeObject with the source first, then copies the five values.
        /// </summary>
        public virtual void Copy(ButtonIcon existingobject)
        {
            this.InitializeObject(existingobject);
            // The cast selects the IButtonIcon overload; without it, overload resolution would
            // pick this same method and recurse without end.
            Copy((IButtonIcon)existingobject);
        }

        /// <summary>
        /// Fills the new instance through Copy(ButtonIcon), so the result gets InitializeObject as
        /// well as the five values.
        /// </summary>
        public virtual ButtonIcon Copy()
        {
            ButtonIcon result = new ButtonIcon();
            result.Copy(this);
            return result;
        }

        /// <summary>
        /// Works like Copy() but creates the requested subtype; this is typed ButtonIcon, so
        /// result.Copy(this) binds to Copy(ButtonIcon), and any override of it in T runs.
        /// </summary>
        public virtual T Copy<T>() where T : ButtonIcon, new()
        {
            T result = new T();
            result.Copy(this);
            return result;
        }

        /// <summary>
        /// Builds a new XmlSerializer for ButtonIcon on each call; nothing is cached.
        /// </summary>
        private XmlSerializer GetXmlSerializer()
        {
            return new XmlSerializer(typeof(ButtonIcon));
        }

        /// <summary>
        /// Copies only the five values through the setters, without InitializeObject; an argument
        /// that is not an IButtonIcon makes the cast throw.
        /// </summary>
        public override void CopyDataFrom(PersistentObject existing)
        {
            Copy((IButtonIcon)existing);
        }

        public override PersistentObject GetCopy()
        {
            ButtonIcon copy = new ButtonIcon();
            // copy.Copy(this) binds to the ButtonIcon overload, so InitializeObject(this) runs
            // here and again inside that call before the values are set.
            copy.InitializeObject(this);
            copy.Copy(this);
            return copy;
        }

        /// <summary>
        /// A null argument casts to null and yields false; a non-null object that is not an
        /// IButtonIcon makes the cast throw.
        /// </summary>
        public override bool IsEqual(PersistentObject copy)
        {
            return IsEqual((IButtonIcon)copy);
        }


    }
}

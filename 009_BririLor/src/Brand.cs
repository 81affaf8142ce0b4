/*
 * Maps the Brand table's two columns, ID and Name, to an object in the same way as Answer. It has
 * properties that raise change events over protected fields, row and reader loading, and row
 * output. A parameter dictionary filled from the current values backs the stored insert and update
 * texts. Copies go either through the setters or straight to the fields, and equality compares
 * both values. Brand_Base holds the same two values on a BaseTable, with copy and compare support
 * but no SQL.
 */
using System;
using System.Data;
using System.Xml.Serialization;

using PersistentLib;

namespace BririLor
{
    [System.Serializable]
    [Table("Brand")]
    public class Brand : PersistentTable, IBrand
    {
        protected static String DefaultInsertQuery = "Insert into Brand ( ID, Name) Values ( @ID, @Name )";
        /// <summary>
        /// Holds only the SET list of an update; the row to change is chosen by a separate where
        /// clause.
        /// </summary>
        protected static String DefaultUpdateSetQuery = "ID = @ID, Name = @Name";
        
        [Column("ID", typeof(System.Guid?), false)]
        [Parameter("@ID", SqlDbType.UniqueIdentifier, "ID")]
        public virtual System.Guid? _ID
        {
            get { return _p_id; }
            set { SendPropertyChanging("_ID", value); _p_id = value; SendPropertyChanged("_ID"); }
        }
        
        protected System.Guid? _p_id;
        
        [Column("Name", typeof(string), 100)]
        [Parameter("@Name", SqlDbType.NVarChar, 100, "Name")]
        public virtual string _Name
        {
            get { return _p_name; }
            // As with every setter here, the changing event sees the old value still stored, and
            // the changed event fires after the write.
            set { SendPropertyChanging("_Name", value); _p_name = value; SendPropertyChanged("_Name"); }
        }
        
        protected string _p_name;
        
        #region Properties
        public override string PhysicalTableName
        {
            get
            {
                return "Brand";
            }
        }

        public override string InsertCommandText
        {
            get
            {
                return DefaultInsertQuery;
            }
        }

        public override string UpdateCommandSetText 
        {
            get
            {
                return DefaultUpdateSetQuery;
            }
        }
        #endregion

        /// <summary>
        /// Copies both fields directly without change events; a null source is ignored.
        /// </summary>
        protected virtual void InternalCopy(Brand existingobject)
        {
            if (existingobject == null)
                return;
            _p_id = existingobject._p_id;
            _p_name = existingobject._p_name;
            return;
        }
        
        /// <summary>
        /// Copies through the setters, so both assignments raise changing and changed events; a
        /// null source is ignored.
        /// </summary>
        public virtual void Copy(IBrand existingobject)
        {
            if (existingobject == null)
                return;
            _ID = existingobject._ID;
            _Name = existingobject._Name;
        }
        
        /// <summary>
        /// Names that differ only in letter case count as different, because string != compares
        /// ordinally; two null names are equal. A null argument gives false.
        /// </summary>
        public virtual bool IsEqual(IBrand existingobject)
        {
            if (existingobject == null)
                return false; 
            if (this._ID != existingobject._ID)
                return false;
            if (this._Name != existingobject._Name)
                return false;
            return true;
        }
        
        /// <summary>
        /// Ordinals 0 and 1 give the reader positions of ID and Name.
        /// </summary>
        public enum Fields : int
        {
            _ID,
            _Name
        }
        
        #region Serialization
        #region Generic PersistentTable implementation
        /// <summary>
        /// Reads both columns by name through the setters, so loading raises change events.
        /// </summary>
        public override void ParseRow( System.Data.DataRow row)
        {
            _ID = (System.Guid?)PersistentObject.GetRowValue(row, "ID");
            _Name = (string)PersistentObject.GetRowValue(row, "Name");
        }
        
        #region Non-Generic PersistentTable Inaccessible Methods
        /// <summary>
        /// Fills the passed item, which must be a Brand or a subclass, or the cast throws.
        /// </summary>
        public override void ReadReader(PersistentObject item, ReaderWrapper reader)
        {
            ((Brand)item)._ID = (System.Guid?)reader.GetField("ID");
            ((Brand)item)._Name = (string)reader.GetField("NAME");
        }
        #endregion
        
        #endregion

        #region Methods
        /// <summary>
        /// Writes both values between the BeforeToRow and AfterToRow hooks and returns the row it
        /// was given.
        /// </summary>
        public override DataRow ToRow(System.Data.DataRow row)
        {
            BeforeToRow(row);
            PersistentObject.SetRowValue(row, "ID", _ID);
            PersistentObject.SetRowValue(row, "Name", _Name);
            AfterToRow(row);
            return row;
        }
        #endregion
        #endregion

        #region Data Parameters
        /// <summary>
        /// Replaces DataParams with a new two-entry dictionary on each call; SqlFactory must
        /// already be set, and each SourceColumn names the row column that ToRow writes.
        /// </summary>
        public override void BuildDataParams()
        {
            this.DataParams = new SqlParamDictionary();
            IDbDataParameter par;
            par = this.SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            par.SourceColumn = "ID";
            DataParams.Add("@ID", par);
            par = this.SqlFactory.CreateParam("@Name", SqlDbType.NVarChar);
            par.SourceColumn = "Name";
            DataParams.Add("@Name", par);
            return;
        }

        /// <summary>
        /// Puts the current ID and Name into an existing dictionary under the same keys
        /// BuildDataParams uses.
        /// </summary>
        public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
            PersistentObject.SetParameterValue(paramlist, "@ID", _ID);
            PersistentObject.SetParameterValue(paramlist, "@Name", _Name);
            return;
        }
        #endregion

        #region Copy Methods
        /// <summary>
        /// Runs InitializeObject with the source, then copies both values through the setters.
        /// </summary>
        public virtual void Copy(Brand existingobject)
        {
            InitializeObject(existingobject);
            Copy((IBrand)existingobject);
        }
        
        /// <summary>
        /// result.Copy(this) binds to Copy(Brand), so the copy also goes through InitializeObject.
        /// </summary>
        public virtual Brand Copy()
        {
            Brand result = new Brand();
            result.Copy(this);
            return result;
        }
        
        /// <summary>
        /// Returns the copy typed as a subclass; only the Brand values are filled.
        /// </summary>
        public virtual T Copy<T>() where T : Brand, new()
        {
            T result = new T();
            result.Copy(this);
            return result;
        }
        #endregion
        
        #region Persistence Methods
        #region Serialization
        private System.Xml.Serialization.XmlSerializer GetXmlSerializer()
        {
            return new System.Xml.Serialization.XmlSerializer(typeof(Brand));
        }
        #endregion

        #endregion
        
        #region IPersistent Members
        /// <summary>
        /// The cast throws InvalidCastException for an object that is not an IBrand; null leaves
        /// this object unchanged.
        /// </summary>
        public override void CopyDataFrom(PersistentObject existing)
        {
            Copy((IBrand)existing);
        }

        /// <summary>
        /// InitializeObject runs here and again inside Copy(Brand); the result is a plain Brand
        /// even when this object is a subclass.
        /// </summary>
        public override PersistentObject GetCopy()
        {
            Brand copy = new Brand();
            copy.InitializeObject(this);
            copy.Copy(this);
            return copy;
        }

        /// <summary>
        /// A null argument gives false; an object that is not an IBrand makes the cast throw.
        /// </summary>
        public override bool IsEqual(PersistentObject copy)
        {
            return IsEqual((IBrand)copy);
        }
        #endregion
    }

    /// <summary>
    /// Read-Only Flat table method support
    /// </summary>
    public class Brand_Base : BaseTable, IBrand
    {
        public virtual System.Guid? _ID
        {
            get { return _p_id; }
            set { SendPropertyChanging("_ID", value); _p_id = value; SendPropertyChanged("_ID"); }
        }
        protected System.Guid? _p_id;
        
        public virtual string _Name
        {
            get { return _p_name; }
            set { SendPropertyChanging("_Name", value); _p_name = value; SendPropertyChanged("_Name"); }
        }
        protected string _p_name;
        
        /// <summary>
        /// Copies the two fields directly with no change events and accepts only a Brand_Base.
        /// </summary>
        protected virtual void InternalCopy(Brand_Base existingobject)
        {
            if (existingobject == null)
                return;
            _p_id = existingobject._p_id;
            _p_name = existingobject._p_name;
            return;
        }
        
        public virtual void Copy(IBrand existingobject)
        {
            if (existingobject == null)
                return;
            _ID = existingobject._ID;
            _Name = existingobject._Name;
        }
        
        /// <summary>
        /// Follows the same rules as Brand.IsEqual, so a Brand_Base can be compared with a Brand.
        /// </summary>
        public virtual bool IsEqual(IBrand existingobject)
        {
            if (existingobject == null)
                return false; 
            if (this._ID != existingobject._ID)
                return false; 
            if (this._Name != existingobject._Name)
                return false; 
            return true; 
        }
        
        public enum Fields : int
        {
            _ID,
            _Name
        }
    }
}

/*
 * Extends Category with three things: an editable name buffer, a lazily loaded list of the
 * category's spots, and static finders that load categories by ID, by company, or all at once.
 * Each finder builds a throwaway instance that carries the ISqlFactory and the key value. That
 * instance's BuildParams_ methods turn the values into SQL parameters, and ReadReader_ALL maps
 * each result row by column position. Update and Delete match on the primary-key clause and raise
 * before and after events around the base call. Changing _ID marks the spots cache unresolved, so
 * the next _Spots read queries spots for the new ID.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Xml.Serialization;
using PersistentLib;
using Newtonsoft.Json;

namespace BririLor
{
    [Serializable]
    public class Category_Ex : Category
    {
        /// <summary>
        /// Null means no edit is pending, and the getter then seeds it from _Name. Once seeded it
        /// is not refreshed, so a later change to _Name does not reach _NewName unless this field
        /// is set back to null.
        /// </summary>
        private string _p_NewName = null;

        [XmlIgnore]
        public string _NewName
        {
            get
            {
                if (_p_NewName == null)
                {
                    _p_NewName = _Name;
                }
                return _p_NewName;
            }
            set
            {
                _p_NewName = value;
                SendPropertyChanged("_NewName");
            }
        }

        /// <summary>
        /// Copies the buffered name into _Name, then writes the row through Update, which matches
        /// on the ID clause. Any exception is swallowed and reported as false, and in that case
        /// _Name already holds the new value even though the write failed.
        /// </summary>
        public bool Save()
        {
            try
            {
                _Name = _NewName;
                Update();
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Only stored and announced through SendPropertyChanged; Save neither sets nor reads it.
        /// </summary>
        private bool _p_SavingEdit = false;
        [XmlIgnore]
        public bool _SavingEdit
        {
            get { return _p_SavingEdit; }
            set
            {
                _p_SavingEdit = value;
                SendPropertyChanged("_SavingEdit");
            }
        }

        /// <summary>
        /// Cached spots for this category. _SpotsResolved starts true, so a new object returns the
        /// null cache until _ID is assigned a different value, which marks it unresolved.
        /// </summary>
        protected System.ComponentModel.BindingList<Spot_Ex> _p_Spots = null;
        private bool _SpotsResolved = true;
        [XmlIgnore]
        [JsonIgnore]
        public virtual System.ComponentModel.BindingList<Spot_Ex> _Spots
        {
            get
            {
                // Without an ID there is no key to query by, so the result is null whatever the
                // cache holds.
                if (!this._ID.HasValue) return null;

                // Loads once per ID, and only when a factory is attached. With no factory the
                // cached value (null after an ID change) is returned and the flag stays false, so
                // a later read with SqlFactory set will still query.
                if (!_SpotsResolved && SqlFactory != null)
                {
                    _p_Spots = new System.ComponentModel.BindingList<Spot_Ex>(Spot_Ex.FindByCategory(SqlFactory, _ID.Value));
                    _SpotsResolved = true;
                    SendPropertyResolved("_Spots");
                }
                return _p_Spots;
            }
            set
            {
                // The same reference is ignored and raises no events. Null marks the list
                // unresolved so the next get reloads it, while a non-null list is marked resolved
                // and returned as is without querying.
                if (value != _p_Spots)
                {
                    SendPropertyChanging("_Spots");
                    if (value == null)
                    {
                        _SpotsResolved = false;
                    }
                    else
                    {
                        _SpotsResolved = true;
                    }
                    _p_Spots = value;
                    SendPropertyChanged("_Spots");
                }
            }
        }
        /// <summary>
        /// Links a child spot to its parent by copying the category's ID into the spot's CategoryID
        /// foreign key.
        /// </summary>
        public virtual void _Spots_Relation( PersistentTable parent, PersistentTable child)
        {
			((Spot_Ex)child)._CategoryID = ((Category_Ex)parent)._ID;
        }
        [ColumnAttribute("ID", typeof(System.Nullable<Guid>), false)]
        [ParameterAttribute("@ID", SqlDbType.UniqueIdentifier, "ID")]
        public override System.Nullable<Guid> _ID
        {
            get { return base._ID; }
            set
            {
                // Only a real change invalidates the cache; assigning the same ID keeps any loaded
                // spots.
                if (base._ID != value)
                {
                    _SpotsResolved = false;
                    base._ID = value;
                    // If the cache is already null, this assignment changes nothing in the _Spots
                    // setter. The explicit SendPropertyChanged below therefore makes sure
                    // listeners hear of the _Spots change in every case.
                    _Spots = null;
                    SendPropertyChanged("_Spots");
                }
            }
        }
        public override object RowID { get { return _ID; } }
        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;
        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {
        }
        /// <summary>
        /// The column order must match the positional reads in ReadReader_ALL: 0 ID, 1 Name, 2
        /// CompanyID.
        /// </summary>
        private static string SelectAll = "Select Category.ID, Category.Name, Category.CompanyID from Category ";
        public static List<Category_Ex> FindAll(ISqlFactory sf)
        {
            Category_Ex toppickcategory = new Category_Ex();
            toppickcategory.SqlFactory = sf;
            // BuildParams_ returns an empty list because this query takes no parameters; the
            // instance only supplies the factory.
            var toppicks = toppickcategory.SelectList<Category_Ex>(SelectAll, toppickcategory.BuildParams_, ReadReader_ALL);
            return toppicks;
        }
        /// <summary>
        /// Same positional mapping as ReadReader_ALL, but for a DataRow source instead of a reader.
        /// </summary>
        private static void ParseRow_ALL(PersistentObject item, DataRow row)
        {
            Category_Ex obj = (Category_Ex)item;
            obj._ID = (System.Nullable<Guid>)GetRowValue(row, 0);
            obj._Name = (string)GetRowValue(row, 1);
            obj._CompanyID = (System.Nullable<Guid>)GetRowValue(row, 2);
        }
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            Category_Ex obj = (Category_Ex)item;
            // Reads by index, so a query returning columns in any order other than ID, Name,
            // CompanyID would mix up the values or fail the casts.
            obj._ID = (System.Nullable<Guid>)reader.GetField(0);
            obj._Name = (string)reader.GetField(1);
            obj._CompanyID = (System.Nullable<Guid>)reader.GetField(2);
        }
        private static string SelectBy_ID = "Select Category.ID, Category.Name, Category.CompanyID from Category where ID = @ID ";
        public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@ID", _ID);
        }
        public static Category_Ex Find(ISqlFactory sf, System.Guid id)
        {
            Category_Ex category_ex = new Category_Ex();
            category_ex.SqlFactory = sf;
            // Goes through the overriding _ID setter, which also marks spots unresolved;
            // BuildParams__ID then reads this value into @ID.
            category_ex._ID = id;
            Category_Ex obj = (Category_Ex)category_ex.SelectSingleRow<Category_Ex>(SelectBy_ID, category_ex.BuildParams__ID, ReadReader_ALL);
            return obj;
        }
        /// <summary>
        /// Selects every column, so ReadReader_ALL's positional reads rely on the table itself
        /// ordering ID, Name, CompanyID first.
        /// </summary>
        private static string SelectBy_CompanyID = "Select * from Category Where CompanyID=@CompanyID";
        public virtual void UpdateParams__CompanyID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@CompanyID", _CompanyID);
        }
        public static List<Category_Ex> FindByCompany(ISqlFactory sf, System.Guid companyid)
        {
            Category_Ex category_ex = new Category_Ex();
            category_ex.SqlFactory = sf;
            category_ex._CompanyID = companyid;
            List<Category_Ex> category_exes = (List<Category_Ex>)category_ex.SelectList<Category_Ex>(SelectBy_CompanyID, category_ex.BuildParams__CompanyID, ReadReader_ALL);
            return category_exes;
        }
        /// <summary>
        /// Primary-key WHERE clause passed to the base Update and Delete.
        /// </summary>
        private static string pk = "ID = @ID ";
        public virtual System.Collections.Generic.List<System.Data.IDbDataParameter> BuildParams_()
        {
            System.Collections.Generic.List<System.Data.IDbDataParameter> paramlist = new System.Collections.Generic.List<System.Data.IDbDataParameter>();
            return paramlist;
        }
        public virtual System.Collections.Generic.List<System.Data.IDbDataParameter> BuildParams__ID()
        {
            System.Collections.Generic.List<System.Data.IDbDataParameter> paramlist = new System.Collections.Generic.List<System.Data.IDbDataParameter>();
            // Typed UniqueIdentifier to match the Guid key; SetParameterValue then supplies the
            // possibly null _ID.
            IDbDataParameter ID_param = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            SetParameterValue(ID_param,  _ID);
            paramlist.Add(ID_param);
            return paramlist;
        }
        public virtual System.Collections.Generic.List<System.Data.IDbDataParameter> BuildParams__CompanyID()
        {
            System.Collections.Generic.List<System.Data.IDbDataParameter> paramlist = new System.Collections.Generic.List<System.Data.IDbDataParameter>();
            IDbDataParameter CompanyID_param = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            SetParameterValue(CompanyID_param,  _CompanyID);
            paramlist.Add(CompanyID_param);
            return paramlist;
        }
        /// <summary>
        /// Update() over-ridden to call notification methods.
        /// </summary>
        public override int Update()
        {
            // If the base Update throws, On_Updating has already fired but On_Updated never does;
            // Delete follows the same pattern.
            if (On_Updating != null) { On_Updating(); }
            var returnvalue = Update(null, pk);
            if (On_Updated != null) { On_Updated(); }
            return returnvalue;
        }

        public override int Delete()
        {
            if (On_Deleting != null) { On_Deleting(); }
            var returnvalue = Delete(pk);
            if (On_Deleted != null) { On_Deleted(); }
            return returnvalue;
        }
    }
}

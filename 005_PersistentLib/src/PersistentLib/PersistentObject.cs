/*
 * Base class for objects that map to database rows. It holds the ISqlFactory that runs queries, a
 * parameter set built on first use, and the hooks and abstract members that derived classes fill
 * in to read, write, copy and compare rows. Readers are opened through SqlFactory and wrapped in a
 * ReaderWrapper tied to this object. MoveNext<T> then moves that reader one row at a time, making
 * a fresh T that takes this object's factory and is filled by a ReaderHandler between the
 * BeforeReadRow and AfterReadRow hooks. The cache helpers look up instances already held in the
 * factory's LastCacheContext, and the static helpers translate between null and DBNull for rows
 * and parameters.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Xml.Serialization;

namespace PersistentLib
{
    [Serializable()]
    public abstract class PersistentObject : BaseTable, ISqlFactoryContainer
    {
        #region Constructors
        protected PersistentObject()
            : base()
        { }

        /// <summary>
        /// Chains to the parameterless constructor first, so base setup has run before the factory
        /// is assigned.
        /// </summary>
        protected PersistentObject(ISqlFactory sqlFactory)
            : this()
        { SqlFactory = sqlFactory; }

        /// <summary>
        /// MoveNext&lt;T&gt; calls this on the new item just before the handler reads the current
        /// row. Change notifications are still off at this point, and the base does nothing.
        /// </summary>
        public virtual void BeforeReadRow(ReaderWrapper row)
        {
        }

        public virtual void AfterReadRow(ReaderWrapper row)
        {
        }

        /// <summary>
        /// The DataSet branch of PersistentTable.SelectList calls this before the row handler runs,
        /// and AfterParseRow right after it.
        /// </summary>
        public virtual void BeforeParseRow(DataRow row)
        {

        }

        public virtual void AfterParseRow(DataRow row)
        {

        }

        public virtual void BeforeToRow(DataRow row)
        {

        }

        public virtual void AfterToRow(DataRow row)
        {

        }

        public virtual object GetUIElement(Type cinfo)
        {
            return null;
        }
        #endregion

        #region Public Methods

        [XmlIgnore()]
        [Browsable(false)]
        public virtual ISqlFactory SqlFactory
        {
            get { return p_multiconpers; }
            set { p_multiconpers = value; }
        }

        /// <summary>
        /// Copies the parent's factory, so child objects created during a read use the same factory
        /// as the object that started it. A null parent throws NullReferenceException.
        /// </summary>
        public virtual void InitializeObject(PersistentObject parent)
        {
            SqlFactory = parent.SqlFactory;
        }

        /// <summary>
        /// Puts the factory back after deserialization. The SqlFactory property is marked
        /// XmlIgnore, so XML serialization does not carry it.
        /// </summary>
        public virtual void AfterDeserialize(ISqlFactory sf)
        {
            SqlFactory = sf;
        }

        /// <summary>
        /// Always false in the base class.
        /// </summary>
        public virtual bool IsModified()
        {
            return false;
        }

        [Browsable(false)]
        [XmlIgnore()]
        public virtual SqlParamDictionary DataParams
        {
            get
            {
                // Built on first read. BuildDataParams has to assign DataParams through the
                // setter, or this getter returns null. The backing field is marked NonSerialized,
                // so after binary deserialization it is null and is rebuilt here on first use.
                if (p_dataparams == null)
                    BuildDataParams();

                return p_dataparams;
            }
            set
            {
                p_dataparams = value;
            }
        }

        public virtual void UpdateDataParameters()
        {
            UpdateDataParameters(DataParams);
        }

        public virtual ReaderWrapper GetReader(string query, UpdateParamsHandler paramshandler)
        {
            // The handler writes into the shared DataParams before the query runs. Every call
            // reuses the same dictionary, so values left over from an earlier call stay unless the
            // handler overwrites them.
            paramshandler(DataParams);

            IDataReader reader = SqlFactory.ExecuteReader(query, DataParams.Params);

            return new ReaderWrapper(this, reader);
        }

        public virtual ReaderWrapper GetReader(string query, ParamsBuilder paramsbuilder)
        {
            // The builder supplies the parameter list itself, and DataParams is neither read nor
            // changed.
            IDataReader reader = SqlFactory.ExecuteReader(query, paramsbuilder());

            return new ReaderWrapper(this, reader);
        }

        public virtual ReaderWrapper GetReader(string query, SingleParamBuilder parambuilder)
        {
            IDataReader reader = SqlFactory.ExecuteReader(query, parambuilder());

            return new ReaderWrapper(this, reader);
        }

        public virtual T ReadReader<T>(ReaderWrapper reader)
            where T : PersistentObject, new()
        {
            // Makes one T that uses this factory and fills it from the current row through the
            // abstract ReadReader. It never calls Read, so the caller must already have moved the
            // reader onto a row.
            T item = new T();

            item.InitializeObject(this);

            ReadReader(item, reader);

            return item;
        }

        public virtual T MoveNext<T>(ReaderWrapper wrapper, ReaderHandler handler)
            where T : PersistentObject, new()
        {
            // Returns null once the reader has no more rows. Callers loop until they get null.
            if (!wrapper.Reader.Read())
                return null;

            T item = new T();
            // Notifications are switched off while the row is copied in, so setting each property
            // raises no change events. After AfterReadRow they are switched back on and one
            // SendPropertyChanged(null) is raised for the whole item.
            item.IsSendPropertyChangedEnabled = false;
            item.IsSendPropertyChangingEnabled = false;

            item.InitializeObject(this);

            item.BeforeReadRow(wrapper);

            handler(item, wrapper);

            item.AfterReadRow(wrapper);


            item.IsSendPropertyChangedEnabled = true;
            item.IsSendPropertyChangingEnabled = true;
            item.SendPropertyChanged(null);

            return item;
        }


        public virtual T MoveNext<T>(ReaderWrapper wrapper)
           where T : PersistentObject, new()
        {
            // The handler is bound to this object's ReadReader. The parent's override therefore
            // reads each row into the new item.
            return MoveNext<T>(wrapper, new ReaderHandler(ReadReader));
        }


        public static void DefaultParseRowHandler(PersistentObject item, DataRow row)
        {
            item.ParseRow(row);
        }
        #endregion

        #region Protected Methods

        protected virtual TValue FindInCacheContext<TKey, TValue>(TKey key)
            where TValue: class
        {
            // The lookup runs only when a factory exists, it has a cache context, and that context
            // supports this object's runtime type rather than TValue. Otherwise the method returns
            // default(TValue), which is null under the class constraint.
            if (SqlFactory != null && SqlFactory.LastCacheContext != null && SqlFactory.LastCacheContext.IsSupported(GetType()))
                return SqlFactory.LastCacheContext.Find<TKey, TValue>(key);
            else
                return default(TValue);
        }

        protected virtual PersistentTable FindInCacheContext(object key, Type lookuptype)
        {
            if (SqlFactory != null && SqlFactory.LastCacheContext != null && SqlFactory.LastCacheContext.IsSupported(GetType()))
                return SqlFactory.LastCacheContext.Find(key, lookuptype);
            else
                return null;
        }

        [field: NonSerialized()]
        SqlParamDictionary p_dataparams;


        ISqlFactory p_multiconpers;

        public static object GetRowValue(DataRow row, string ColumnName)
        {
            // Missing columns and DBNull values both come back as null, so callers can read
            // optional columns without checking the schema.
            if (!row.Table.Columns.Contains(ColumnName)
                || row[ColumnName] == DBNull.Value)
                return null;
            else
                return row[ColumnName];
        }


        public static object GetRowValue(DataRow row, int index)
        {
            // There is no schema check in this overload. An index outside the row's columns throws
            // from DataRow.
            if (row[index] == DBNull.Value)
                return null;
            else
                return row[index];
        }


        public static void SetRowValue(DataRow row, string ColumnName, object value)
        {
            // A missing column makes the write a silent no-op. Null is stored as DBNull.Value
            // because a DataRow column does not take null.
            if (row.Table.Columns.Contains(ColumnName))
            {
                if (value == null)
                    row[ColumnName] = DBNull.Value;
                else
                    row[ColumnName] = value;
            }
        }

        public static void SetParameterValue(SqlParamDictionary paramlist, string paramname, object value)
        {
            // Null becomes DBNull.Value because a parameter whose Value is null does not send SQL
            // NULL; DBNull.Value does.
            if (value != null)
                paramlist[paramname].Value = value;
            else
                paramlist[paramname].Value = DBNull.Value;
        }

        public static void SetParameterValue(IDbDataParameter parameter, object value)
        {
            if (value != null)
                parameter.Value = value;
            else
                parameter.Value = DBNull.Value;

        }

        #endregion

        #region Protected Virtual Methods
        protected virtual void SendPropertyResolved(string propertyName)
        { }
        #endregion

        /// <summary>
        /// MoveNext&lt;T&gt;(wrapper) binds this as the default ReaderHandler. It is called on the
        /// parent object, with the new item as the target to fill.
        /// </summary>
        public abstract void ReadReader(PersistentObject item, ReaderWrapper reader);

        public abstract DataRow ToRow(DataRow row);

        /// <summary>
        /// DefaultParseRowHandler calls this on the DataSet read path. The DataSet SelectList also
        /// calls it to refresh an item already in the cache.
        /// </summary>
        public abstract void ParseRow(DataRow row);

        /// <summary>
        /// Must create the parameter set and assign it through DataParams. The DataParams getter
        /// calls it the first time the set is needed.
        /// </summary>
        public abstract void BuildDataParams();

        /// <summary>
        /// Copies current property values into the given parameters. It runs before each insert,
        /// update, delete and parameterised select.
        /// </summary>
        public abstract void UpdateDataParameters(SqlParamDictionary paramlist);

        /// <summary>
        /// The reader-based select paths call this to refresh an instance already in the cache with
        /// freshly read values.
        /// </summary>
        public abstract void CopyDataFrom(PersistentObject existing);

        public abstract PersistentObject GetCopy();

        public abstract bool IsEqual(PersistentObject copy);

        /// <summary>
        /// Null in the base class. A null RowID turns off every cache lookup and cache insert in
        /// the select methods.
        /// </summary>
        public virtual object RowID
        {
            get
            {
                return null;
            }
        }
    }
}

/*
 * Base class for objects mapped to a single physical table. SQL text comes from a CommandBuilder
 * bound to this object and created on first use. Before running an insert, update, delete or
 * select through the factory, the code first refreshes DataParams from the object's properties.
 * Several operations first check SqlFactory.IsLocal(). When it is false they serialize this
 * object, ask the factory to invoke the same named method remotely and deserialize the result,
 * without touching the database here. Reads go either through a data reader, using MoveNext<T>
 * with a ReaderHandler, or through a DataSet parsed row by row, depending on the factory's
 * SelectMethod. Rows with a RowID are merged into the factory's cache context so that one instance
 * stands for each cached key.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Xml.Serialization;

namespace PersistentLib
{
    [Serializable()]
    public abstract class PersistentTable : PersistentObject
    {
        protected PersistentTable()
            : base()
        { }

        protected PersistentTable(ISqlFactory sqlFactory)
            : base(sqlFactory)
        { }

        public virtual void InitializeTable(PersistentTable parent)
        {
            InitializeObject(parent);
        }

        //
        // Non-serialized
        //
        [NonSerialized()]
        CommandBuilder p_commandbuilder;

        [XmlIgnore()]
        public virtual string PhysicalTableName { get { return null; } }

        protected virtual int DeleteLocal(string query)
        {
            // Refreshes parameters so the query binds current key values, then returns the
            // affected-row count that ExecuteNonQuery reports.
            UpdateDataParameters();

            return SqlFactory.ExecuteNonQuery(query, DataParams.Params);
        }

        [XmlIgnore()]
        [Browsable(false)]
        public virtual CommandBuilder CommandBuilder
        {
            get
            {
                // Created once per instance and kept. The field is not serialized, so a
                // deserialized object builds a new builder on first use.
                if (p_commandbuilder == null)
                    p_commandbuilder = new CommandBuilder(this);

                return p_commandbuilder;
            }
        }

        [XmlIgnore()]
        public virtual string SelectCommandText
        {
            get
            {
                // The text is rebuilt on every read of these command-text properties; nothing
                // caches it.
                return CommandBuilder.BuildSelect();
            }
        }

        [XmlIgnore()]
        public virtual string InsertCommandText
        {
            get
            {
                return CommandBuilder.BuildInsert();
            }
        }

        [XmlIgnore()]
        public virtual string UpdateCommandText
        {
            get
            {
                return CommandBuilder.BuildUpdate();
            }
        }

        [XmlIgnore()]
        public virtual string UpdateCommandSetText
        {
            get
            {
                // Builds only the SET part, for this object's runtime type.
                StringBuilder sb1 = CommandBuilder.BuildUpdateQueryPart(GetType(), null);

                return sb1.ToString();
            }
        }

        [XmlIgnore()]
        public virtual string UpdateCommandWhereText
        {
            get
            {
                string text = CommandBuilder.BuildUpdateDeleteWhereClause(null).ToString();

                // An empty where clause is rejected with an exception. So when
                // GetUpdateCommandText falls back to this text, it cannot produce an update that
                // would touch every row.
                if (string.IsNullOrEmpty(text))
                {
                    throw new NotImplementedException("Undefined Where Clause");
                }

                return text;
            }
        }

        public virtual string GetUpdateCommandText(string setstatement, string wherestatement)
        {
            // Example: with PhysicalTableName "Orders", set "Qty = @Qty" and where "ID = @ID", the
            // result is "Update Orders Set Qty = @Qty  where ID = @ID". The double space comes
            // from the two separate appends.
            StringBuilder sb1 = new StringBuilder();

            sb1.Append("Update ");
            sb1.Append(PhysicalTableName);

            sb1.Append(" Set ");

            // Only null falls back to the generated text. An empty string is appended as it is,
            // leaving nothing after "Set".
            sb1.Append(setstatement ?? UpdateCommandSetText);

            sb1.Append(" ");

            sb1.Append(" where ");

            // The same null fallback applies here, and that fallback throws when no where clause
            // can be generated.
            sb1.Append(wherestatement ?? UpdateCommandWhereText);

            return sb1.ToString();
        }

        [XmlIgnore()]
        public virtual string DeleteCommantText
        {
            get
            {
                return CommandBuilder.BuildDelete();
            }
        }

        public virtual string GetDeleteCommandText(string wherestatement)
        {
            // The caller's where text goes unchanged to the builder, together with the table name.
            return CommandBuilder.BuildDelete(PhysicalTableName, wherestatement);
        }

        public virtual int Delete()
        {
            // This overload has no IsLocal check and runs against the database directly through
            // DeleteLocal.
            string query = DeleteCommantText;

            return DeleteLocal(query);
        }

        public virtual int Delete(string wherestatement)
        {
            // When the factory is not local, the object is serialized and the factory is asked to
            // run Delete(string) remotely, given the string type name and the where text. The
            // returned text is deserialized into the row count.
            if (!SqlFactory.IsLocal())
            {
                var dInstance = SqlFactory.Serialize(this);

                dInstance = (string)SqlFactory.ExecuteLocal(GetType().AssemblyQualifiedName,
                    dInstance,
                    "Delete",
                    new string[] { typeof(string).AssemblyQualifiedName },
                    new object[] { wherestatement });

                return SqlFactory.Deserialize<int>(dInstance, 0, true);
            }

            string query = GetDeleteCommandText(wherestatement);

            return DeleteLocal(query);
        }

        protected virtual int DeleteNoParams(string query)
        {
            // Runs the text with a null parameter list, so any values must be written literally in
            // the query.
            return SqlFactory.ExecuteNonQuery(query, null);
        }

        //
        // Inserts
        //
        public virtual int Insert(string query)
        {
            // Parameters are refreshed so that the insert writes the current property values.
            UpdateDataParameters();

            return SqlFactory.ExecuteNonQuery(query, DataParams.Params);
        }

        protected virtual void Insert(string query, ref long identity)
        {
            UpdateDataParameters(DataParams);

            // SCOPE_IDENTITY() is the SQL Server function for the identity generated in the
            // current scope. Appending it to the same batch reads the new key back in one round
            // trip.
            query += "; Select SCOPE_IDENTITY() as NewID";
            //
            // Retrieve the scalar
            //
            object result = SqlFactory.ExecuteScalar(query, DataParams.Params);

            // No identity, meaning null or DBNull, gives -1. Otherwise the value is parsed from
            // its text, since SCOPE_IDENTITY() returns a decimal. For example, 42 becomes "42" and
            // then 42L.
            if (result == null || result == DBNull.Value)
                identity = -1;
            else
                identity = Int64.Parse(result.ToString());
        }


        protected virtual void Insert(string query, ref int identity)
        {
            // The incoming value is only copied here, and the long overload overwrites it.
            // Narrowing back to int wraps identities above int.MaxValue unless checked arithmetic
            // is enabled. A result of -1 stays -1.
            long l = identity;

            Insert(query, ref l);

            identity = (int)l;
        }

        public virtual int Insert()
        {
            // The remote call sends only the method name, with null type and argument arrays,
            // since Insert() takes no parameters.
            if (!SqlFactory.IsLocal())
            {
                var dInstance = SqlFactory.Serialize(this);

                dInstance = (string)SqlFactory.ExecuteLocal(GetType().AssemblyQualifiedName,
                    dInstance,
                    "Insert",
                    null,
                    null);

                return SqlFactory.Deserialize<int>(dInstance, 0, true);
            }

            string query = InsertCommandText;

            return Insert(query);
        }

        public virtual PersistentTable InsertNoRead()
        {
            // On the remote path, the returned text is deserialized as this runtime type, its data
            // is copied into this instance, and the deserialized copy is returned. On the local
            // path the insert runs and this instance itself is returned, with nothing read back.
            if (!SqlFactory.IsLocal())
            {
                var sinstance = SqlFactory.Serialize(this);

                string s1 = (string)SqlFactory.ExecuteLocal(GetType().AssemblyQualifiedName,
                    sinstance,
                    "InsertNoRead", null, null);

                PersistentTable item = SqlFactory.Deserialize(s1, GetType(), true) as PersistentTable;

                CopyDataFrom(item);

                return item;
            }

            string query = InsertCommandText;

            Insert(query);

            return this;
        }

        public virtual void Insert(ref int identity)
        {
            // The identity overloads have no remote branch. They always insert here and read the
            // new identity.
            string query = InsertCommandText;

            Insert(query, ref identity);
        }

        public virtual void Insert(ref long identity)
        {
            string query = InsertCommandText;

            Insert(query, ref identity);
        }

        public virtual int InsertNoParams(string query)
        {
            return SqlFactory.ExecuteNonQuery(query, null);
        }

        protected virtual DataSet ExecuteDataSet(string query, IEnumerable<IDbDataParameter> paramlist)
        {
            // Without a factory there is nothing to run against, so this returns null.
            if (SqlFactory == null) return null;

            return SqlFactory.ExecuteDataSet(query, paramlist);
        }

        protected virtual DataSet SelectNoParams(string query)
        {
            // Uses DataParams as they currently stand, without refreshing them from the object's
            // properties.
            return ExecuteDataSet(query, DataParams.Params);
        }

        public virtual DataSet Select(string query)
        {
            // Refreshes parameters first, so placeholders in the query bind current property
            // values.
            UpdateDataParameters(DataParams);

            return ExecuteDataSet(query, DataParams.Params);
        }

        public virtual DataSet Select()
        {
            string query = SelectCommandText;

            return Select(query);
        }

        protected virtual List<T> ReadReaderData<T>(ReaderWrapper w, ReaderHandler handler)
            where T : PersistentTable, new()
        {
            List<T> list = new List<T>();

            for (; ; )
            {
                // Drains the reader by calling MoveNext<T> until it returns null.
                T item = MoveNext<T>(w, handler);

                if (item == null)
                    break;

                // Cache merge. When the cache supports this type and the item has a RowID, an
                // already cached instance is refreshed through CopyDataFrom and goes into the list
                // in place of the new item. If nothing is cached under that key, the new item is
                // added to the cache. Items without a RowID are listed as read.
                if (SqlFactory.LastCacheContext != null && SqlFactory.LastCacheContext.IsSupported(GetType()))
                {
                    if (item.RowID != null)
                    {
                        T existingitem = FindInCacheContext<object, T>(item.RowID);

                        if (existingitem == null)
                        { existingitem = SqlFactory.LastCacheContext.Add<object, T>(item.RowID, item); }
                        else
                        { existingitem.CopyDataFrom(item); }

                        list.Add(existingitem);
                    }
                    else
                    {
                        list.Add(item);
                    }
                }
                else
                {
                    list.Add(item);
                }
            }

            return list;
        }

        public virtual List<T> SelectListSingleParam<T>(string query, SingleParamBuilder paramsbuilder, ReaderHandler handler)
           where T : PersistentTable, new()
        {
            if (!SqlFactory.IsLocal())
            {
                // When the factory is not local, the request names the method SelectList with T as
                // the generic argument and only the query string as an argument. The returned text
                // is deserialized into the list.
                string dlist = SqlFactory.ExecuteRequest(
                   SqlFactory.GetRemoteRequest(GetType().AssemblyQualifiedName, this, null, "SelectList"
                   , new string[] { typeof(T).AssemblyQualifiedName }, 
                   new string[] { typeof(string).AssemblyQualifiedName},
                   new object[] { query }), GetType()) as string;

                List<T> elist = SqlFactory.Deserialize<List<T>>(dlist, new List<T>(), true);

                return elist;
            }
            //
            // Get the list of items
            //
            List<T> list = new List<T>();

            // The using block disposes the wrapper once all rows are read, so the returned items
            // cannot rely on the reader staying open.
            using (ReaderWrapper r = GetReader(query, paramsbuilder))
            {
                list = ReadReaderData<T>(r, handler);
            }

            return list;
        }

        public virtual List<T> SelectList<T>(string query, ParamsBuilder paramsbuilder, ReaderHandler handler)
              where T : PersistentTable, new()
        {
            if (!SqlFactory.IsLocal())
            {
                string dlist = SqlFactory.ExecuteRequest(
                   SqlFactory.GetRemoteRequest(GetType().AssemblyQualifiedName, this, null, "SelectList"
                   , new string[] { typeof(T).AssemblyQualifiedName }
                   , new string[] { typeof(string).AssemblyQualifiedName}
                   , new object[] { query }), GetType()) as string;

                List<T> elist = SqlFactory.Deserialize<List<T>>(dlist, new List<T>(), true);

                return elist;
            }
            //
            // Get the list of items
            //
            List<T> list = new List<T>();

            using (ReaderWrapper r = GetReader(query, paramsbuilder))
            {
                list = ReadReaderData<T>(r, handler);
            }

            return list;
        }

        public virtual List<T> SelectList<T>(string query, UpdateParamsHandler paramshandler, ReaderHandler handler)
           where T : PersistentTable, new()
        {
            if (!SqlFactory.IsLocal())
            {
                string dlist = SqlFactory.ExecuteRequest(
                   SqlFactory.GetRemoteRequest(GetType().AssemblyQualifiedName, this, null, "SelectList"
                   , new string[] { typeof(T).AssemblyQualifiedName }
                   , new string[] { typeof(string).AssemblyQualifiedName }
                   , new object[] { query }), GetType()) as string;

                List<T> elist = SqlFactory.Deserialize<List<T>>(dlist, new List<T>(), true);

                return elist;
            }
            //
            // Get the list of items
            //
            List<T> list = new List<T>();

            using (ReaderWrapper r = GetReader(query, paramshandler))
            {
                list = ReadReaderData<T>(r, handler);
            }

            return list;
        }

        public virtual List<T> SelectList<T>(string query, ReaderHandler handler)
          where T : PersistentTable, new()
        {
            // Uses the object's own UpdateDataParameters as the parameter handler, so the query
            // binds values taken from this object.
            return SelectList<T>(query, new UpdateParamsHandler(UpdateDataParameters), handler);
        }

        public virtual List<T> SelectList<T>(string query, DataRowHandler handler)
            where T : PersistentTable, new()
        {
            if (!SqlFactory.IsLocal())
            {
                string dlist = SqlFactory.ExecuteRequest(
                   SqlFactory.GetRemoteRequest(GetType().AssemblyQualifiedName, this, null, "SelectList"
                   , new string[] { typeof(T).AssemblyQualifiedName }
                   , new string[] { typeof(string).AssemblyQualifiedName }
                   , new object[] { query }), GetType()) as string;

                List<T> elist = SqlFactory.Deserialize<List<T>>(dlist, new List<T>(), true);

                return elist;
            }
            //
            // Get the list of items
            //
            List<T> list = new List<T>();

            // Select refreshes parameters and returns a DataSet. Only the first table in it is
            // read.
            DataSet ds1 = Select(query);

            if (ds1 != null && ds1.Tables != null && ds1.Tables.Count > 0)
            {
                foreach (DataRow row in ds1.Tables[0].Rows)
                {
                    // Each row gets a new item that uses this factory. The item is parsed between
                    // its BeforeParseRow and AfterParseRow hooks.
                    T item1 = new T();

                    item1.InitializeTable(this);

                    item1.BeforeParseRow(row);

                    handler(item1, row);

                    item1.AfterParseRow(row);

                    // Unlike the reader path, a cached instance here is refreshed by calling
                    // ParseRow on the raw row. Its parse hooks do not run, and the freshly parsed
                    // item1 is dropped.
                    if (SqlFactory.LastCacheContext != null && SqlFactory.LastCacheContext.IsSupported(GetType()))
                    {
                        if (item1.RowID != null)
                        {
                            T existingitem = FindInCacheContext<object, T>(item1.RowID);

                            if (existingitem == null)
                            { existingitem = SqlFactory.LastCacheContext.Add<object, T>(item1.RowID, item1); }
                            else
                            { existingitem.ParseRow(row); }

                            list.Add(existingitem);
                        }
                        else
                        {
                            list.Add(item1);
                        }
                    }
                    else
                    {
                        list.Add(item1);
                    }
                }
            }

            return list;
        }

        public virtual List<T> SelectList<T>(string query)
            where T : PersistentTable, new()
        {
            // The factory's SelectMethod picks the route: a DataSet parsed with ParseRow, or a
            // reader filled by this object's ReadReader.
            if (SqlFactory.SelectMethod == selectMethod.dataset)
                return SelectList<T>(query, PersistentObject.DefaultParseRowHandler);
            else
                return SelectList<T>(query, new ReaderHandler(ReadReader));
        }

        public virtual T SelectSingleRow<T>(string query, DataRowHandler handler)
            where T : PersistentTable, new()
        {
            // The cache is checked with this object's RowID before any query, and a hit returns
            // the cached item without reading the database. Local factories use the typed lookup,
            // and remote ones look up by the type of T.
            if (RowID != null)
            {
                if (SqlFactory.IsLocal())
                {
                    T item1 = FindInCacheContext<object, T>(RowID);

                    if (item1 != null) return item1;
                }
                else
                {
                    T item2 = FindInCacheContext(RowID, typeof(T)) as T;

                    if (item2 != null) return item2;
                }

            }

            // Reads the whole result and returns its first item. A null or empty list gives null.
            List<T> items = SelectList<T>(query, handler);

            if (items == null || items.Count == 0)
                return null;
            else
                return items[0];
        }

        public virtual T SelectSingleRow<T>(string query, ParamsBuilder paramshandler, ReaderHandler handler)
           where T : PersistentTable, new()
        {
            // Same cache-first lookup as the DataRowHandler overload, then a reader query whose
            // parameters come from the builder.
            if (RowID != null)
            {
                if (SqlFactory.IsLocal())
                {
                    T item1 = FindInCacheContext<object, T>(RowID);

                    if (item1 != null) return item1;
                }
                else
                {
                    T item2 = FindInCacheContext(RowID, typeof(T)) as T;

                    if (item2 != null) return item2;
                }

            }

            List<T> items = SelectList<T>(query, paramshandler, handler);

            if (items == null || items.Count == 0)
                return null;
            else
                return items[0];
        }

        public virtual T SelectSingleRow<T>(string query, UpdateParamsHandler paramshandler, ReaderHandler handler)
           where T : PersistentTable, new()
        {
            // Same cache-first lookup, then a reader query whose parameters are filled into
            // DataParams by the handler.
            if (RowID != null)
            {
                if (SqlFactory.IsLocal())
                {
                    T item1 = FindInCacheContext<object, T>(RowID);

                    if (item1 != null) return item1;
                }
                else
                {
                    T item2 = FindInCacheContext(RowID, typeof(T)) as T;

                    if (item2 != null) return item2;
                }

            }

            List<T> items = SelectList<T>(query, paramshandler, handler);

            if (items == null || items.Count == 0)
                return null;
            else
                return items[0];
        }

        public virtual T SelectSingleRow<T>(string query, ReaderHandler handler)
            where T : PersistentTable, new()
        {
            // Same cache-first lookup, then a reader query that binds this object's own parameter
            // values.
            if (RowID != null)
            {
                if (SqlFactory.IsLocal())
                {
                    T item1 = FindInCacheContext<object, T>(RowID);

                    if (item1 != null) return item1;
                }
                else
                {
                    T item2 = FindInCacheContext(RowID, typeof(T)) as T;

                    if (item2 != null) return item2;
                }
            }

            List<T> items = SelectList<T>(query, handler);

            if (items == null || items.Count == 0)
                return null;
            else
                return items[0];
        }

        public virtual T SelectSingleRow<T>(string query)
            where T : PersistentTable, new()
        {
            // The factory's SelectMethod picks between the DataSet overload with ParseRow and the
            // reader overload with ReadReader.
            if (SqlFactory.SelectMethod == selectMethod.dataset)
                return SelectSingleRow<T>(query, PersistentObject.DefaultParseRowHandler);
            else
                return SelectSingleRow<T>(query, new ReaderHandler(ReadReader));
        }

        protected virtual int UpdateLocal(string query)
        {
            // Refreshes parameters, runs the statement and returns the affected-row count.
            UpdateDataParameters();

            return SqlFactory.ExecuteNonQuery(query, DataParams.Params);
        }

        public virtual int Update()
        {
            // This overload has no IsLocal check and always runs against the database directly.
            string query = UpdateCommandText;

            return UpdateLocal(query);
        }


        public virtual int Update(string setstatement, string wherestatement)
        {
            // When the factory is not local, both strings are sent with their type names to a
            // remote Update call. The returned text is deserialized into the affected-row count.
            if (!SqlFactory.IsLocal())
            {
                var dInstance = SqlFactory.Serialize(this);

                dInstance = (string)SqlFactory.ExecuteLocal(GetType().AssemblyQualifiedName,
                    dInstance,
                    "Update",
                    new string[] { typeof(string).AssemblyQualifiedName, typeof(string).AssemblyQualifiedName },
                    new object[] { setstatement, wherestatement });

                return SqlFactory.Deserialize<int>(dInstance, 0, true);
            }

            string query = GetUpdateCommandText(setstatement, wherestatement);

            return UpdateLocal(query);
        }

        public virtual int UpdateNoParams(string query)
        {
            // Runs the text with a null parameter list, so any values must be written literally in
            // the query.
            return SqlFactory.ExecuteNonQuery(query, null);
        }
    }
}

/*
 * Base class for objects whose data comes from a stored procedure named by SPName. GetReader fills
 * DataParams from the object, runs the procedure through the factory and wraps the resulting
 * reader. SelectList<T> walks that reader row by row with MoveNext<T>. When the factory is not
 * local, it instead serializes this object, has the factory run SelectList remotely and
 * deserializes the returned list. Rows with a RowID are merged into the factory's cache context,
 * so each cached key maps to one shared instance.
 */
using System.Collections.Generic;
using PersistentLib;
using System.Data;
using System.Xml.Serialization;

namespace PersistentLib
{
    public abstract class PersistentSP : PersistentObject
    {
        protected PersistentSP()
            : base()
        { }

        protected PersistentSP(ISqlFactory sqlFactory)
            : base(sqlFactory)
        { }

        public virtual void InitializeSP(PersistentSP parent)
        {
            InitializeObject(parent);
        }

        [XmlIgnore()]
        public virtual string SPName { get { return null; } }

        public virtual ReaderWrapper GetReader()
        {
            // Parameters are refreshed from current property values before the command is built,
            // so the procedure sees the object's present state.
            UpdateDataParameters(DataParams);

            using (IDbCommand command = SqlFactory.GetCommand(SPName, DataParams.Params))
            {
                // Without the StoredProcedure command type, the name would be sent as plain SQL
                // text.
                command.CommandType = CommandType.StoredProcedure;

                IDataReader r1 = SqlFactory.ExecuteReader(command, DataParams.Params);

                return new ReaderWrapper(this, r1);
            }
        }

        public virtual List<T> SelectList<T>(ReaderHandler handler)
                where T : PersistentSP, new()
        {
           
            if (!SqlFactory.IsLocal())
            {
                // The remote call sends this type's name, the serialized object, the method name
                // "SelectList", and T as the one generic argument, with empty argument arrays. The
                // string that comes back is deserialized into the list.
                string dlist = SqlFactory.ExecuteGenericLocal(GetType().AssemblyQualifiedName
                    , SqlFactory.Serialize(this), "SelectList"
                    , new string[] { typeof(T).AssemblyQualifiedName }
                    , new string[] { }
                    , new object[] { }) as string;

                List<T> elist = SqlFactory.Deserialize<List<T>>(dlist, null, true);

                return elist;
            }
            //
            // Get the list of items
            //
            List<T> list = new List<T>();

            using (ReaderWrapper wrapper = GetReader())
            {
                for (; ; )
                {
                    T item = MoveNext<T>(wrapper, handler);

                    if (item == null)
                        break;

                    // Cache merge. When the cache supports this type and the item has a RowID, an
                    // already cached instance gets the new values through CopyDataFrom and goes
                    // into the list in place of the new item. If nothing is cached under that key,
                    // the new item is added to the cache. For example, if RowID 5 is already
                    // cached, the row just read is copied into the cached object and that cached
                    // object is returned.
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
            }

            return list;
        }

        public virtual List<T> SelectList<T>()
               where T : PersistentSP, new()
        {
            // In dataset select mode this type has no DataRow path, so it returns null instead of
            // a list.
            if (SqlFactory.SelectMethod == selectMethod.dataset)
                return null;

            return SelectList<T>(new ReaderHandler(ReadReader));
        }

        public virtual T SelectSingleRow<T>(ReaderHandler handler)
           where T : PersistentSP, new()
        {
            // The cache is checked first, using this object's RowID as the key. Local factories
            // use the typed lookup, and remote ones use the untyped lookup by T.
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

            // Reads every row even though only the first is returned. An empty result gives null.
            List<T> items = SelectList<T>(handler);

            if (items == null || items.Count == 0)
                return null;
            else
                return items[0];
        }

        public virtual T SelectSingleRow<T>()
           where T : PersistentSP, new()
        {
            if (SqlFactory.SelectMethod == selectMethod.dataset)
                return null;

            return SelectSingleRow<T>(new ReaderHandler(ReadReader));
        }

    }
}

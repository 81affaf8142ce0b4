/*
 * Keeps a chain of caches in which each context stores entries in its own DictionaryCollection
 * and, on a lookup miss, asks its Parent, so a child sees its ancestors' entries but adds only
 * locally. SqlFactory and SupportedTypes also resolve upward through Parent. Context walks down
 * the Inner links and adds a new child below the deepest one. Dispose unlinks a context from its
 * parent and from the factory's first and last context references.
 */
using System;
using System.Collections.ObjectModel;
namespace PersistentLib
{
    public class CacheContext : IDisposable
    {
        private CacheContext parent;
        private CacheContext inner;
        private ISqlFactory sqlfactory;
        Collection<Type> p_SupportedTypes;
        /// <summary>
        /// Only the root stores a factory; both get and set forward up the Parent chain, so setting
        /// it on a child changes the root's value.
        /// </summary>
        public ISqlFactory SqlFactory
        {
            get
            {
                if (Parent != null)
                    return Parent.SqlFactory;
                else
                    return sqlfactory;
            }
            set
            {
                if (Parent != null)
                {
                    Parent.SqlFactory = value;
                }
                else
                {
                    sqlfactory = value;
                }
            }
        }
        public CacheContext Parent
        {
            get
            {
                return parent;
            }
            set
            {
                parent = value;
            }
        }
        public CacheContext Inner
        {
            get
            {
                return inner;
            }
            set
            {
                inner = value;
            }
        }

        /// <summary>
        /// A null local list falls back to the parent's, so an empty collection set here stops
        /// inheritance and supports nothing.
        /// </summary>
        public Collection<Type> SupportedTypes
        {
            get
            {
                if (p_SupportedTypes == null)
                {
                    if (Parent != null)
                        return Parent.SupportedTypes;
                }
                return p_SupportedTypes;
            }
            set
            {
                p_SupportedTypes = value;
            }
        }

        /// <summary>
        /// A null list, even after inheriting from the parent, accepts every type. E.g. root list
        /// {A} and child unset: child.IsSupported(B) returns false.
        /// </summary>
        public virtual bool IsSupported(Type type)
        {
            if (SupportedTypes == null)
                return true;
            else
                return SupportedTypes.Contains(type);
        }

        DictionaryCollection _data;
        protected DictionaryCollection Data
        {
            get { return _data; }
            set { _data = value; }
        }
        public CacheContext(ISqlFactory sf)
        {
            SqlFactory = sf;
            Data = new DictionaryCollection(this);
        }
        /// <summary>
        /// Sets no factory of its own; SqlFactory reaches the root through this parent.
        /// </summary>
        public CacheContext(CacheContext parent)
        {
            Parent = parent;
            Data = new DictionaryCollection(this);
        }
        bool applytolistdata = false;
        public bool ApplyToListData
        {
            get
            {
                return applytolistdata;
            }
            set
            {
                applytolistdata = value;
            }
        }
        /// <summary>
        /// Each call adds a level. From a root with no Inner, the first call creates A (root.Inner
        /// = A) and returns it; the second reaches A, finds no Inner, and creates and returns B
        /// under A.
        /// </summary>
        public virtual CacheContext Context
        {
            get
            {
                if (Inner != null)
                {
                    return Inner.Context;
                }
                else
                {
                    Inner= new CacheContext(this);
                    return Inner;
                }
            }
        }
        /// <summary>
        /// Local data wins over ancestors, so an entry added in a child hides one under the same
        /// key in its parent.
        /// </summary>
        public virtual TValue Find<TKey, TValue>(TKey key) where TValue : class
        {
            TValue o = Data.Find<TKey, TValue>(key);
            if (o != null)
                return o;
            else if (Parent != null)
                return Parent.Find<TKey, TValue>(key);
            else
                return null;
        }
        public virtual bool FindKey<TKey, TValue>(TKey key) where TValue : class
        {
            bool o = Data.FindKey<TKey, TValue>(key);
            if (o)
                return o;
            else if (Parent != null)
                return Parent.FindKey<TKey, TValue>(key);
            else
                return false;
        }
        /// <summary>
        /// Stores only in this context; ancestors never see the entry, and it is lost to lookups
        /// from the parent.
        /// </summary>
        public virtual TValue Add<TKey, TValue>(TKey key, TValue value) where TValue : class
        {
            Data.Add(key, value);
            return value;
        }
        public virtual PersistentTable Find(object key, Type lookupType)
        {
            PersistentTable o = Data.Find(key, lookupType);
            if (o != null)
                return o;
            else if (Parent != null)
                return Parent.Find(key, lookupType);
            else
                return null;
        }
        public virtual bool FindKey(object key, Type lookuptype)
        {
            bool o = Data.FindKey(key, lookuptype);
            if (o)
                return o;
            else if (Parent != null)
                return Parent.FindKey(key, lookuptype);
            else
                return false;
        }
        public virtual object Add(object key, PersistentTable value)
        {
            Data.Add(key, value);
            return value;
        }
        protected virtual void Dispose(bool disposing)
        {
            // Locks on this instance; with disposing false it returns at once, so the finalizer
            // changes nothing.
            lock (this)
            {
                if (!disposing)
                    return;
                try
                {
                    // This needs a SqlFactory reachable at the root; without one, these calls
                    // throw. The finalizer skips this unlinking.
                    SqlFactory.LastCacheContext = Parent;
                    if (Parent == null)
                    {
                        SqlFactory.FirstCacheContext = null;
                    }
                    else if (Parent.Inner == this)
                    {
                        Parent.Inner = null;
                    }
                }
                catch (Exception)
                {
                    throw;
                    
                }
            }
        }
        
        // Use C# destructor syntax for finalization code. 
        ~CacheContext()
        {
            // Simply call Dispose(false). 
            Dispose(false);
        } 
        /// <summary>
        /// Suppressing finalization after unlinking keeps the finalizer from running Dispose(false)
        /// later.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}

/*
 * Caches PersistentTable records and other values in per-type dictionaries owned by a
 * CacheContext, which decides which types may be stored. Two separate registries are kept: the
 * non-generic Add, FindKey and Find use one, and the generic overloads use the other, so an entry
 * stored through one family is not visible to the other. Add creates a type's dictionary on first
 * use, while FindKey and Find only read and report absence as false or null.
 */
using System;
using System.Collections.Generic;

namespace PersistentLib {
    public class DataDictionary<TKey, TValue> : Dictionary<TKey, TValue> {

        DictionaryCollection collection;
        public DictionaryCollection Collection {
            get { return collection; }
            set { collection = value; }
        }

        public DataDictionary( DictionaryCollection owner ) {
            this.Collection = owner;
        }
    }

    public class DataDictionary : Dictionary<object, PersistentTable> {

        DictionaryCollection collection;
        public DictionaryCollection Collection {
            get { return collection; }
            set { collection = value; }
        }

        public DataDictionary( DictionaryCollection owner ) {
            this.Collection = owner;
        }
    }

    public class DictionaryCollection {

        CacheContext context;
        public CacheContext Context {
            get { return context; }
            set { context = value; }
        }

        /// <summary>
        /// Registry for PersistentTable records, keyed by each record's exact runtime type as taken
        /// from value.GetType() in Add.
        /// </summary>
        Dictionary<Type, DataDictionary> DictionariesG = new Dictionary<Type, DataDictionary>();
        /// <summary>
        /// Registry for the generic overloads, keyed by typeof(TValue); each entry is a
        /// DataDictionary&lt;TKey, TValue&gt; held as object and recovered with an as cast.
        /// </summary>
        Dictionary<Type, object> Dictionaries = new Dictionary<Type, object>();

        public DictionaryCollection( CacheContext owner ) {
            this.Context = owner;
        }

        protected virtual DataDictionary GetDictionary( Type dictionaryfortype ) {

            if ( !DictionariesG.ContainsKey( dictionaryfortype ) ) {
                DictionariesG.Add( dictionaryfortype, new DataDictionary( this ) );
            }
            return DictionariesG[dictionaryfortype];
        }

        /// <summary>
        /// Context must be set and value must be non-null, because both are dereferenced before
        /// anything is stored.
        /// </summary>
        public virtual void Add( object key, PersistentTable value ) {
            // Records whose exact runtime type is not in SupportedTypes are silently dropped; a
            // subclass of a supported type is not matched. No SupportedTypes list takes every type.
            if ( this.context.IsSupported( value.GetType() ) ) {
                DataDictionary dictionary =
                    GetDictionary( value.GetType() );
                // A key already present keeps its first value; a later Add with the same key is
                // ignored rather than replacing it or throwing.
                if ( dictionary != null && !dictionary.ContainsKey( key ) )
                    dictionary.Add( key, value );
            }
        }

        /// <summary>
        /// The type passed must be the record's exact runtime type: a record of a subclass is filed
        /// under the subclass and is not found under its base type.
        /// </summary>
        public virtual bool FindKey( object key, Type indictionaryoftype ) {
            if ( !DictionariesG.ContainsKey( indictionaryoftype ) )
                return false;

            DataDictionary dictionary = DictionariesG[indictionaryoftype];
            return dictionary.ContainsKey( key );
        }

        public virtual PersistentTable Find( object key, Type lookfortype ) {
            if ( !DictionariesG.ContainsKey( lookfortype ) )
                return null;

            DataDictionary dictionary = DictionariesG[lookfortype];
            if (!dictionary.ContainsKey( key ))
                return null;

            return dictionary[key];
        }

        protected virtual DataDictionary<TKey, TValue> GetDictionary<TKey, TValue>() {

            // The dictionary for a TValue is created with the TKey of its first caller; a later
            // call with another TKey for the same TValue gets null from the cast.
            if ( !Dictionaries.ContainsKey( typeof( TValue ) ) ) {
                Dictionaries.Add( typeof( TValue ), new DataDictionary<TKey, TValue>( this ) );
            }
            return Dictionaries[typeof(TValue)] as DataDictionary<TKey, TValue>;
        }

        public virtual void Add<TKey, TValue>( TKey key, TValue value ) {
            // Support is checked on the runtime type, but the value is filed under typeof(TValue),
            // so lookups must name the same TValue used when adding.
            if ( this.context.IsSupported( value.GetType() ) ) {
                DataDictionary<TKey, TValue> dictionary = GetDictionary<TKey, TValue>();
                if ( !dictionary.ContainsKey( key ) )
                    dictionary.Add( key, value );
            }
        }

        public virtual bool FindKey<TKey, TValue>( TKey key ) where TValue : class {
            if ( !Dictionaries.ContainsKey( typeof( TValue ) ) )
                return false;

            DataDictionary<TKey, TValue> dictionary =
                Dictionaries[typeof( TValue )] as DataDictionary<TKey, TValue>;
            return dictionary.ContainsKey( key );
        }

        public virtual TValue Find<TKey, TValue>( TKey key ) where TValue : class {
            if ( !Dictionaries.ContainsKey( typeof( TValue ) ) )
                return null;

            DataDictionary<TKey, TValue> dictionary =
                    Dictionaries[ typeof( TValue ) ] as DataDictionary<TKey, TValue>;
            if ( !dictionary.ContainsKey( key ) )
                return null;

            return dictionary[ key ];
        }
    }
}

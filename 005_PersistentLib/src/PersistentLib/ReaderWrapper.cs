/*
 * Wraps an IDataReader for a PersistentObject owner so column values can be read by name instead
 * of by position. The constructor maps each column's name, upper-cased with the invariant culture,
 * to its ordinal. Ordinal and GetField(string) use that map, and both GetField overloads return
 * null for DBNull. Disposing closes and disposes the wrapped reader.
 */
using System;
using System.Data;

using System.Collections.Generic;
using System.Globalization;

namespace PersistentLib
{
    // Αυτό το class το χρησιμοποιείς για να περνάς οριζόμενο reader
    // και να ξέρεις από τα Fields ποτο Ordinal τους.

    public class ReaderWrapper:IDisposable
    {
        private IDataReader p_reader;
        private PersistentObject p_Owner;

        public PersistentObject Owner
        {
            get { return p_Owner; }
            set { p_Owner = value; }
        }

        private Dictionary<string, int> p_FieldList;
        
        public Dictionary<string, int> FieldList
        {
            get { return p_FieldList; }
            set { p_FieldList = value; }
        }
   
        public ReaderWrapper(PersistentObject Table, IDataReader Reader)
        {
            p_reader = Reader;
            Owner = Table;
            FieldList = new Dictionary<string, int>();
            for (int i = 0; i < p_reader.FieldCount; i++)
            {
                // Dictionary.Add throws ArgumentException if two columns share a name after
                // upper-casing, for example "Id" and "ID".
                FieldList.Add(p_reader.GetName(i).ToUpper(CultureInfo.InvariantCulture), i);
            }

        }

        public IDataReader Reader
        {
            // Setting a new reader does not rebuild FieldList, so names still map to the column
            // positions of the reader given to the constructor.
            set
            {
                p_reader = value;
            }
            get
            {
                return p_reader;
            }
        }

        /// <summary>
        /// Returns -1 for a name not in FieldList. The lookup ignores case, so "name" finds a
        /// column that the reader reports as "Name".
        /// </summary>
        public int Ordinal(string name)
        {
            if (FieldList.ContainsKey(name.ToUpper(CultureInfo.InvariantCulture)))
                return FieldList[name.ToUpper(CultureInfo.InvariantCulture)];
            else
                return -1;
        }

        public object GetField(string name)
        {
            int position = Ordinal(name);
            // An unknown name gives -1 and therefore null, the same result as a DBNull value, so
            // callers cannot tell the two apart.
            if (position >= 0 && Reader[position] != DBNull.Value)
            {
                return Reader[position];
            }
            return null;
        }

        public object GetField(int position)
        {
            if (Reader[position] != DBNull.Value)
            {
                return Reader[position];
            }   
            
            return null;
        }

        #region IDisposable Members

        protected virtual void Dispose(bool disposing)
        {
            lock (this)
            {
                try
                {
                    if (Reader != null)
                    {
                        Reader.Close();
                        Reader.Dispose();
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~ReaderWrapper()
        {
            Dispose(false);
        }

        #endregion
    }
}

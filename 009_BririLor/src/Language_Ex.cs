/*
 * Maps rows of the Language table, holding an ID and a Name, onto Language_Ex objects. It offers a
 * parameterless FindAll, a primary-key Find, and Update and Delete calls bracketed by before and
 * after events. The finders create a throwaway instance, give it the factory, set any key, and
 * pass a SQL string, a parameter-builder delegate and ReadReader_ALL to the inherited select
 * helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PersistentLib;
using System.Xml.Serialization;
using System.Data;

namespace BririLor
{
    /// <summary>
    /// Object representing a row in Language.
    /// </summary>
    [Serializable]
    public class Language_Ex : Language
    {
        public Language_Ex() { }

        /// <summary>
        /// WHERE fragment shared by Update and Delete to target the row with this object's _ID.
        /// </summary>
        private static string pk = "ID = @ID ";

        public override object RowID {
            get { return _ID; }
        }

        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;

		#region Param builder methods
		
        /// <summary>
        /// Column order here must match the ordinals read in ReadReader_ALL.
        /// </summary>
        private static string SelectAll = "Select Language.ID, Language.Name from Language ";
        
        public static List<Language_Ex> FindAll(ISqlFactory sf) {
            Language_Ex obj = new Language_Ex();
            obj.SqlFactory = sf;
            List<Language_Ex> list = obj.SelectList<Language_Ex>(SelectAll, obj.BuildParams_, ReadReader_ALL);
            return list;
        }

        private static void ParseRow_ALL(PersistentObject item, DataRow row) {
Language_Ex obj = (Language_Ex)item;
            obj._ID = (Guid?)PersistentObject.GetRowValue(row, 0);
            obj._Name = (string)PersistentObject.GetRowValue(row, 1);
        }

        /// <summary>
        /// Reads ordinal 0 as the Guid? ID and ordinal 1 as the string Name.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader) {
            Language_Ex obj = (Language_Ex)item;
            obj._ID = (Guid?)reader.GetField(0);
            obj._Name = (string)reader.GetField(1); 
        }

        public virtual void UpdateParams_(SqlParamDictionary paramlist) {
          }

        /// <summary>
        /// Returns an empty list, because FindAll binds no parameters.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams_() {
            List<IDbDataParameter> list = new List<IDbDataParameter>();
            return list;
        }
        #endregion



        /// <summary>
		/// Find by primary key(s). 
        /// ID, Primary Key.
		/// </summary>
        
        #region Param builder methods
        private static string SelectBy_ID = "Select Language.ID, Language.Name from Language where ID = @ID ";

        public virtual void UpdateParams__ID (SqlParamDictionary paramlist) {
            PersistentObject.SetParameterValue(paramlist, "@ID", _ID);
        }

        /// <summary>
        /// Reads _ID when invoked, so Find has to set it before selecting.
        /// </summary>
        public virtual List<IDbDataParameter> BuildParams__ID() {
            List<IDbDataParameter> list = new List<IDbDataParameter>();
            IDbDataParameter param = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
            PersistentObject.SetParameterValue(param, _ID);
            list.Add(param);
            return list;
        }
        #endregion
        /// <summary>
        /// Fetches at most one language by primary key through SelectSingleRow.
        /// </summary>
        public static Language_Ex Find(ISqlFactory sf, Guid id) {
            Language_Ex obj = new Language_Ex();
            obj.SqlFactory = sf;
            obj._ID =  new Guid? (id);
            Language_Ex item = obj.SelectSingleRow<Language_Ex>(SelectBy_ID, obj.BuildParams__ID, ReadReader_ALL);
            return item;
        }

        /// <summary>
        /// Raises On_Updating, runs the base update limited by pk, raises On_Updated, and returns
        /// the base count; an exception skips the second event.
        /// </summary>
        public override int Update() {
            if (On_Updating != null) {
                On_Updating();
            }
            int result = Update((string)null, pk);
            if (On_Updated != null) {
                On_Updated();
            }
            return result;
        }

        /// <summary>
        /// Raises On_Deleting, deletes by pk, raises On_Deleted, and returns the base count.
        /// </summary>
        public override int Delete() {
            if (On_Deleting != null) {
                On_Deleting();
            }
            int result = Delete(pk);
            if (On_Deleted != null) {
                On_Deleted();
            }
            return result;
        }
    }
}

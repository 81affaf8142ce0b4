/*
 * Reads and writes rows of the ApplicationVersionTest table, on top of the ApplicationVersionTest
 * base class. Each static finder creates a throwaway instance and gives it the ISqlFactory and any
 * key value. It then hands a query string, one of the BuildParams methods and the ReadReader_ALL
 * mapper to the inherited SelectList or SelectSingleRow. The mappers fill fields by column
 * position, so they depend on the column order written in SelectAll. Update and Delete wrap the
 * inherited calls with before and after events and use pk as the row condition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;


using PersistentLib;

namespace BririLor 
{
   [Serializable]
   public class ApplicationVersionTest_Ex : ApplicationVersionTest
   {						

                     /// <summary>
                     /// Returns the Guid? key as an object; when _ID has no value, boxing the empty
                     /// nullable gives null.
                     /// </summary>
                     public override object RowID
           {
               get { return _ID; }
           }
                  

        /// <summary>
        /// Each event fires only when it has a handler; if the inherited call throws, the matching
        /// "after" event is not raised.
        /// </summary>
        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;

        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {
        }


        /// <summary>
        /// The order of these columns fixes positions 0 to 7 in ParseRow_ALL and ReadReader_ALL, so
        /// adding or moving a column means changing both mappers. SelectBy_ID is built from this
        /// string, so it must stay declared above it, because static initializers run in text
        /// order.
        /// </summary>
        private static String SelectAll = 
               "Select " +                               
                         "ApplicationVersionTest.ID, "               +                                           
                         "ApplicationVersionTest.Application, "               +                                                                                                        
                         "ApplicationVersionTest.AppDescription, "               +                                                           
                         "ApplicationVersionTest.Code, "               +                                                           
                         "ApplicationVersionTest.Version, "               +                                                           
                         "ApplicationVersionTest.Path, "               +                                                           
                         "ApplicationVersionTest.Timestamp, "               +                                                           
                         "ApplicationVersionTest.Comment "               +                                                                        
               "from ApplicationVersionTest ";


        /// <summary>
        /// SelectAll has no placeholders, so BuildParams_ supplies an empty list and every row is
        /// returned.
        /// </summary>
        public static List<ApplicationVersionTest_Ex> FindAll(ISqlFactory sf)
        {
             ApplicationVersionTest_Ex trgdto = new ApplicationVersionTest_Ex();
             trgdto.SqlFactory = sf;

             List<ApplicationVersionTest_Ex> list = trgdto.SelectList<ApplicationVersionTest_Ex>(SelectAll, trgdto.BuildParams_, ReadReader_ALL);

             return list;
        }

        /// <summary>
        /// Maps a DataRow by position, from 0 = ID to 7 = Comment. An "as" cast gives null instead
        /// of throwing when the value is DBNull or a different boxed type; for example, a 64-bit
        /// integer in column 1 leaves _Application null.
        /// </summary>
        private static void ParseRow_ALL(PersistentObject item, DataRow row)
        {           
            ((ApplicationVersionTest_Ex)item)._ID = GetRowValue(row, 0) as Guid?;
            ((ApplicationVersionTest_Ex)item)._Application = GetRowValue(row, 1) as Int32?;
            ((ApplicationVersionTest_Ex)item)._AppDescription = GetRowValue(row, 2) as String;
            ((ApplicationVersionTest_Ex)item)._Code = GetRowValue(row, 3) as Int32?;
            ((ApplicationVersionTest_Ex)item)._Version = GetRowValue(row, 4) as String;
            ((ApplicationVersionTest_Ex)item)._Path = GetRowValue(row, 5) as String;
            ((ApplicationVersionTest_Ex)item)._Timestamp = GetRowValue(row, 6) as DateTime?;
            ((ApplicationVersionTest_Ex)item)._Comment = GetRowValue(row, 7) as String;        
        }

        /// <summary>
        /// Same positional mapping, read from a ReaderWrapper; every finder here passes this
        /// mapper, so each query must yield these eight columns in this order.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {            
            ((ApplicationVersionTest_Ex)item)._ID = reader.GetField(0) as Guid?;
            ((ApplicationVersionTest_Ex)item)._Application = reader.GetField(1) as Int32?;
            ((ApplicationVersionTest_Ex)item)._AppDescription = reader.GetField(2) as String;
            ((ApplicationVersionTest_Ex)item)._Code = reader.GetField(3) as Int32?;
            ((ApplicationVersionTest_Ex)item)._Version = reader.GetField(4) as String;
            ((ApplicationVersionTest_Ex)item)._Path = reader.GetField(5) as String;
            ((ApplicationVersionTest_Ex)item)._Timestamp = reader.GetField(6) as DateTime?;
            ((ApplicationVersionTest_Ex)item)._Comment = reader.GetField(7) as String;
        }

        
        
        public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@ID", _ID);

           }


        private static String SelectBy_ID = SelectAll +
           " where ID = @ID ";


	    public static ApplicationVersionTest_Ex Find(ISqlFactory sf, Guid id)
	    {
            ApplicationVersionTest_Ex trgdto = new ApplicationVersionTest_Ex();
            trgdto.SqlFactory = sf;
            trgdto._ID = id;
            
            ApplicationVersionTest_Ex dto = trgdto.SelectSingleRow<ApplicationVersionTest_Ex>
                 (SelectBy_ID, trgdto.BuildParams__ID, ReadReader_ALL);

	        return dto;
	    }


                                     public virtual void UpdateParams__Application(SqlParamDictionary paramlist)
            {
                SetParameterValue(paramlist, "@Application", _Application);

               }


            /// <summary>
            /// This query selects "*", so the table's own column order must match positions 0 to 7
            /// for ReadReader_ALL to place values in the right fields.
            /// </summary>
            private static String SelectBy_Application = "SELECT * from ApplicationVersionTest where Application=@Application";


            public static List<ApplicationVersionTest_Ex> FindByApplication(ISqlFactory sf, int application)
            {
                ApplicationVersionTest_Ex trgdto = new ApplicationVersionTest_Ex();
                trgdto.SqlFactory = sf;
                trgdto._Application = application;
            
                List<ApplicationVersionTest_Ex> resultlist = trgdto.SelectList<ApplicationVersionTest_Ex>
                     (SelectBy_Application, trgdto.BuildParams__Application, ReadReader_ALL);

                return resultlist;
            }


            	 /// <summary>
            	 /// Returns the row with the largest Code for the application: with Codes 3, 7 and
            	 /// 5 the Code 7 row is returned. Among rows that tie on Code, which one comes back
            	 /// is not fixed. It is read by position, like SelectBy_Application.
            	 /// </summary>
            	 private static String SelectBy_Application2 = "select top 1 * from ApplicationVersionTest where Application=@Application order by Code desc";

	    public static ApplicationVersionTest_Ex FindMaxAppVersion(ISqlFactory sf, int application)
            {
                ApplicationVersionTest_Ex trgdto = new ApplicationVersionTest_Ex();
                trgdto.SqlFactory = sf;
                trgdto._Application = application;
            
                ApplicationVersionTest_Ex dto = trgdto.SelectSingleRow<ApplicationVersionTest_Ex>
                     (SelectBy_Application2, trgdto.BuildParams__Application, ReadReader_ALL);

                return dto;
            }


        /// <summary>
        /// Row condition passed to the inherited Update and Delete.
        /// </summary>
        private static string pk = "ID = @ID ";

        
        public virtual List<IDbDataParameter> BuildParams_()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();

            return paramlist;
        }

        public virtual List<IDbDataParameter> BuildParams__ID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter _ID_param = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier); 
            SetParameterValue(_ID_param, _ID);
            paramlist.Add(_ID_param);

            
            return paramlist;
        }

               public virtual List<IDbDataParameter> BuildParams__Application()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter _Application_param = SqlFactory.CreateParam("@Application", SqlDbType.Int); 
            SetParameterValue(_Application_param, _Application);
            paramlist.Add(_Application_param);

            
            return paramlist;
        }

       
        
        /// <summary>
        /// Raises On_Updating, runs the inherited update limited by pk, raises On_Updated, then
        /// returns the base call's row count.
        /// </summary>
        public override int Update()
        {
            if (On_Updating != null)
            {
                On_Updating();
            }
            int rows = Update(null, pk);
            if (On_Updated != null)
            {
                On_Updated();
            }
            return rows;
        }

        /// <summary>
        /// Mirrors Update: On_Deleting, the inherited delete limited by pk, On_Deleted, then the
        /// count.
        /// </summary>
        public override int Delete()
        {
            if (On_Deleting != null)
            {
                On_Deleting();
            }
            int rows = Delete(pk);
            if (On_Deleted != null)
            {
                On_Deleted();
            }
            return rows;
        }
      
    }
}

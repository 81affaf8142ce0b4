/*
 * Adds to the DateTimeTestTable record a row identity, lookup helpers, and Update and Delete
 * methods that raise events. FindAll and Find each create a blank item holding the ISqlFactory and
 * pass a SQL string, a parameter builder and ReadReader_ALL to the base selection methods.
 * ReadReader_ALL then copies the eight columns by position into the item's nullable fields. Rows
 * are identified by the integer id, which both RowID and the pk clause use.
 */
using System;
using System.Web;
using System.Data;
using System.Collections.Generic;
using System.Net.Mail;
using PersistentLib;

namespace BririLor
{
	 [Serializable]
     public class DateTimeTestTable_Ex : DateTimeTestTable
	 {
  /// <summary>
  /// Exposes _id as the row's identity, boxed as object; it is null when the id was never set or
  /// was read as null.
  /// </summary>
  public override object RowID { get { return _id; } }
  public event UpdateNotification On_Updating;
  public event UpdateNotification On_Updated;
  public event UpdateNotification On_Deleting;
  public event UpdateNotification On_Deleted;

        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {

        }

  /// <summary>
  /// The column order here matches positions 0 to 7, which ReadReader_ALL reads in turn.
  /// </summary>
  private static string SelectAll = "Select DateTimeTestTable.id, DateTimeTestTable.date, DateTimeTestTable.time, DateTimeTestTable.storeId, DateTimeTestTable.groupId, DateTimeTestTable.adult, DateTimeTestTable.in_count, DateTimeTestTable.out_count from DateTimeTestTable ";
  public static List<DateTimeTestTable_Ex> FindAll(ISqlFactory sf)
  {
    DateTimeTestTable_Ex item = new DateTimeTestTable_Ex();
    item.SqlFactory = sf;
    List<DateTimeTestTable_Ex> theList =  item.SelectList<DateTimeTestTable_Ex>(SelectAll, item.BuildParams_, ReadReader_ALL);
    return theList;
  }

  // parses all columns
  private static void ParseRow_ALL(PersistentObject item, DataRow row)
  {
    ((DateTimeTestTable_Ex)item)._id = (Nullable<Int32>)GetRowValue(row, 0);
    ((DateTimeTestTable_Ex)item)._date = (Nullable<DateTime>)GetRowValue(row, 1);
    ((DateTimeTestTable_Ex)item)._time = (Nullable<TimeSpan>)GetRowValue(row, 2);
    ((DateTimeTestTable_Ex)item)._storeId = (Nullable<Guid>)GetRowValue(row, 3);
    ((DateTimeTestTable_Ex)item)._groupId = (Nullable<Guid>)GetRowValue(row, 4);
    ((DateTimeTestTable_Ex)item)._adult = (Nullable<Boolean>)GetRowValue(row, 5);
    ((DateTimeTestTable_Ex)item)._in_count = (Nullable<Int32>)GetRowValue(row, 6);
    ((DateTimeTestTable_Ex)item)._out_count = (Nullable<Int32>)GetRowValue(row, 7);
  }

  // reads all columns
  private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
  {
    ((DateTimeTestTable_Ex)item)._id = (Nullable<Int32>)reader.GetField(0);
    ((DateTimeTestTable_Ex)item)._date = (Nullable<DateTime>)reader.GetField(1);
    ((DateTimeTestTable_Ex)item)._time = (Nullable<TimeSpan>)reader.GetField(2);
    ((DateTimeTestTable_Ex)item)._storeId = (Nullable<Guid>)reader.GetField(3);
    ((DateTimeTestTable_Ex)item)._groupId = (Nullable<Guid>)reader.GetField(4);
    ((DateTimeTestTable_Ex)item)._adult = (Nullable<Boolean>)reader.GetField(5);
    ((DateTimeTestTable_Ex)item)._in_count = (Nullable<Int32>)reader.GetField(6);
    ((DateTimeTestTable_Ex)item)._out_count = (Nullable<Int32>)reader.GetField(7);
  }
    public virtual void UpdateParams__id(SqlParamDictionary paramlist)
    {
    SetParameterValue(paramlist, "@id", _id);
    }

 private static string SelectBy_id = "Select DateTimeTestTable.id, DateTimeTestTable.date, DateTimeTestTable.time, DateTimeTestTable.storeId, DateTimeTestTable.groupId, DateTimeTestTable.adult, DateTimeTestTable.in_count, DateTimeTestTable.out_count from DateTimeTestTable where id = @id ";
  /// <summary>
  /// Loads one row by id. The value goes on a blank item so BuildParams__id can bind it as an Int
  /// parameter.
  /// </summary>
  public static DateTimeTestTable_Ex Find(ISqlFactory sf, Int32 id)
  {
    DateTimeTestTable_Ex item = new DateTimeTestTable_Ex();
    item.SqlFactory = sf;
    item._id = id;
    DateTimeTestTable_Ex obj =  item.SelectSingleRow<DateTimeTestTable_Ex>(SelectBy_id, item.BuildParams__id, ReadReader_ALL);
    return obj;
  }

  /// <summary>
  /// Where clause that Update and Delete pass to the base to target the row with this item's _id.
  /// </summary>
  private static string pk = "id = @id ";

        /// <summary>
        /// Raises On_Updating, calls the base Update with the pk clause, raises On_Updated, then
        /// returns the base result.
        /// </summary>
        public override Int32 Update()
        {
        if (this.On_Updating != null)
	    {
            this.On_Updating();
	    }
         Int32 retVal = Update(null, pk);
        if (this.On_Updated != null)
	    {
            this.On_Updated();
	    }
        return retVal;
        }
        
        /// <summary>
        /// Mirrors Update: it raises On_Deleting, runs the base Delete on pk, then raises
        /// On_Deleted.
        /// </summary>
        public override Int32 Delete()
        {
        if (this.On_Deleting != null)
	    {
            this.On_Deleting();
	    }
        Int32 retVal = Delete(pk);
        if (this.On_Deleted != null)
	    {
            this.On_Deleted();
	    }
        return retVal;
        }
        
        public virtual List<IDbDataParameter> BuildParams_()
        {
        List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
        return paramlist;
        }
        
        public virtual List<IDbDataParameter> BuildParams__id()
        {
        List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
        IDbDataParameter param_id = SqlFactory.CreateParam("@id", SqlDbType.Int); SetParameterValue(param_id, _id); paramlist.Add(param_id);
        return paramlist;
        }
	}
}

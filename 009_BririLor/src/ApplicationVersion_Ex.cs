/*
 * Reads ApplicationVersion rows and persists changes to them, and builds a "code / version"
 * display text. Each static finder creates a new instance that only carries the ISqlFactory and
 * the key value. It then passes a SQL text, a parameter builder bound to that instance, and
 * ReadReader_ALL to the base SelectList or SelectSingleRow helper. ReadReader_ALL fills fields by
 * column position, so every query's column order must match it. Update and Delete raise before and
 * after events around the base persistence calls, which match the row through the ID = @ID key
 * clause.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Xml.Serialization;
using PersistentLib;

namespace BririLor
{
    [Serializable]
    public partial class ApplicationVersion_Ex : ApplicationVersion
    {
		/// <summary>
		/// Cache for _CodeVersionText; null means the text has not been built yet.
		/// </summary>
		string _p_CodeVersionText;
		[XmlIgnore]
		public string _CodeVersionText
		{
			get
			{
				// The text is built on the first read and kept. For example, Code 12 and Version
				// "1.4" give "12 / 1.4", and a null Code gives " / 1.4" because ToString on an
				// empty int? returns an empty string. Later changes to _Code or _Version do not
				// refresh the text. Setting this property to null makes the next read rebuild it.
				if (_p_CodeVersionText == null)
					_p_CodeVersionText = _Code.ToString() + " / " + _Version;
				return _p_CodeVersionText;
			}

			set
			{
				_p_CodeVersionText = value;
				SendPropertyChanged("_CodeVersionText");
			}
		}
		/// <summary>
		/// Gives the base class the boxed _ID value as this row's identity.
		/// </summary>
		public override object RowID
		{
			get { return _ID; }
		}

		/// <summary>
		/// The Updating and Deleting events are raised before the database call and the Updated and
		/// Deleted events after it, each only when a handler is attached.
		/// </summary>
		public event UpdateNotification On_Updating;
		public event UpdateNotification On_Updated;
		public event UpdateNotification On_Deleting;
		public event UpdateNotification On_Deleted;

		public virtual void UpdateParams_(SqlParamDictionary paramlist)
		{
		}

		public static List<ApplicationVersion_Ex> FindAll(ISqlFactory sf)
		{
			ApplicationVersion_Ex obj = new ApplicationVersion_Ex();
			// The factory must be set before selecting, because the parameter builders call
			// SqlFactory.CreateParam.
			obj.SqlFactory = sf;

			List<ApplicationVersion_Ex> list = obj.SelectList<ApplicationVersion_Ex>(SelectAll, obj.BuildParams_, ReadReader_ALL);
			return list;
		}

		/// <summary>
		/// Uses the same column positions as ReadReader_ALL, but reads them from a DataRow instead
		/// of a reader.
		/// </summary>
		private static void ParseRow_ALL(PersistentObject item, DataRow row)
		{
			((ApplicationVersion_Ex)item)._ID = (Guid?)GetRowValue(row, 0);
			((ApplicationVersion_Ex)item)._Application = (int?)GetRowValue(row, 1);
			((ApplicationVersion_Ex)item)._AppDescription = (string)GetRowValue(row, 2);
			((ApplicationVersion_Ex)item)._Code = (int?)GetRowValue(row, 3);
			((ApplicationVersion_Ex)item)._Version = (string)GetRowValue(row, 4);
			((ApplicationVersion_Ex)item)._Path = (string)GetRowValue(row, 5);
			((ApplicationVersion_Ex)item)._Timestamp = (DateTime?)GetRowValue(row, 6);
			((ApplicationVersion_Ex)item)._Comment = (string)GetRowValue(row, 7);
		}

		/// <summary>
		/// Each field is cast by position, so a query whose column at a given index has another
		/// type fails at that cast.
		/// </summary>
		private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
		{
			((ApplicationVersion_Ex)item)._ID = (Guid?)reader.GetField(0);
			((ApplicationVersion_Ex)item)._Application = (int?)reader.GetField(1);
			((ApplicationVersion_Ex)item)._AppDescription = (string)reader.GetField(2);
			((ApplicationVersion_Ex)item)._Code = (int?)reader.GetField(3);
			((ApplicationVersion_Ex)item)._Version = (string)reader.GetField(4);
			((ApplicationVersion_Ex)item)._Path = (string)reader.GetField(5);
			((ApplicationVersion_Ex)item)._Timestamp = (DateTime?)reader.GetField(6);
			((ApplicationVersion_Ex)item)._Comment = (string)reader.GetField(7);
		}

		public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
		{
			// The parameter name must match the @ID placeholder used in SelectBy_ID and in the pk
			// clause.
			SetParameterValue(paramlist, "@ID", _ID);
		}

		public static ApplicationVersion_Ex Find(ISqlFactory sf, Guid id)
		{
			ApplicationVersion_Ex obj = new ApplicationVersion_Ex();
			obj.SqlFactory = sf;
			// _ID has to be set before the select, because BuildParams__ID reads it from this
			// instance.
			obj._ID = id;
			ApplicationVersion_Ex item = obj.SelectSingleRow<ApplicationVersion_Ex>(SelectBy_ID, obj.BuildParams__ID, ReadReader_ALL);

			return item;
		}

		public virtual void UpdateParams__Application(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@Application", _Application);
		}

		public static List<ApplicationVersion_Ex> FindByApplication(ISqlFactory sf, int application)
		{
			ApplicationVersion_Ex obj = new ApplicationVersion_Ex();
			obj.SqlFactory = sf;
			obj._Application = application;
			// SelectBy_Application uses SELECT *, so the positional mapping holds only while the
			// table's column order is ID, Application, AppDescription, Code, Version, Path,
			// Timestamp, Comment. WITH(NOLOCK) reads without shared locks.
			List<ApplicationVersion_Ex> list = obj.SelectList<ApplicationVersion_Ex>(SelectBy_Application, obj.BuildParams__Application, ReadReader_ALL);

			return list;
		}

		public static ApplicationVersion_Ex FindMaxAppVersion(ISqlFactory sf, int application)
		{
			ApplicationVersion_Ex obj = new ApplicationVersion_Ex();
			obj.SqlFactory = sf;
			obj._Application = application;
			// The query orders by Code descending and takes the top row. If an application has
			// rows with Code 3, 7 and 5, the row with Code 7 is returned.
			ApplicationVersion_Ex item = obj.SelectSingleRow<ApplicationVersion_Ex>(SelectBy_Application2, obj.BuildParams__Application, ReadReader_ALL);

			return item;
		}

		public virtual List<IDbDataParameter> BuildParams_()
		{
			// Returns an empty list because SelectAll has no parameters.
			List<IDbDataParameter> sqlparams = new List<IDbDataParameter>();
			return sqlparams;
		}

		public virtual List<IDbDataParameter> BuildParams__ID()
		{
			List<IDbDataParameter> sqlparams = new List<IDbDataParameter>();

			IDbDataParameter param;

			param = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
			SetParameterValue(param, _ID);
			sqlparams.Add(param);

			return sqlparams;
		}

		public virtual List<IDbDataParameter> BuildParams__Application()
		{
			List<IDbDataParameter> sqlparams = new List<IDbDataParameter>();

			IDbDataParameter param;

			param = SqlFactory.CreateParam("@Application", SqlDbType.Int);
			SetParameterValue(param, _Application);
			sqlparams.Add(param);

			return sqlparams;
		}
		public override int Update()
		{
			if (On_Updating != null)
				On_Updating();
			// Updates through the base class, using the pk clause as the WHERE condition. If it
			// throws, On_Updated is not raised.
			int ret = base.Update(null, pk);
			if (On_Updated != null)
				On_Updated();
			return ret;
		}

		public override int Delete()
		{
			if (On_Deleting != null)
				On_Deleting();
			// Deletes with the same ID = @ID clause, so _ID must hold the row's key.
			int ret = Delete(pk);
			if (On_Deleted != null)
				On_Deleted();
			return ret;
		}

		private static string SelectAll = "Select ApplicationVersion.ID, ApplicationVersion.Application, ApplicationVersion.AppDescription, ApplicationVersion.Code, ApplicationVersion.Version, ApplicationVersion.Path, ApplicationVersion.Timestamp, ApplicationVersion.Comment from ApplicationVersion ";
		private static string SelectBy_ID = "Select ApplicationVersion.ID, ApplicationVersion.Application, ApplicationVersion.AppDescription, ApplicationVersion.Code, ApplicationVersion.Version, ApplicationVersion.Path, ApplicationVersion.Timestamp, ApplicationVersion.Comment from ApplicationVersion where ID = @ID ";
		private static string SelectBy_Application = "SELECT * from ApplicationVersion WITH(NOLOCK) where Application=@Application";
		private static string SelectBy_Application2 = "select top 1 * from ApplicationVersion where Application=@Application order by Code desc";
		private static string pk = "ID = @ID ";
    }
}

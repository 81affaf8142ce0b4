/*
 * Maps rows of ContentQuestionnaire, which pair a content ID with a questionnaire ID and a number
 * No, onto ContentQuestionnaire_Ex objects. Static finders build a template instance holding the
 * ISqlFactory and one key. They pass SQL text, the matching BuildParams delegate and
 * ReadReader_ALL to the inherited select helpers. Each BuildParams method binds one
 * uniqueidentifier parameter read from the template's field. Besides lookups by ID and ContentID
 * there is an existence probe and a bulk delete by QuestionnaireID, and Update and Delete wrap the
 * base calls with before and after events keyed by ID = @ID.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Hosting;
using System.Data;
using PersistentLib;
using Newtonsoft.Json;

namespace BririLor
{
	[Serializable]
	public partial class ContentQuestionnaire_Ex : ContentQuestionnaire
	{
		//extend here
		public override object RowID { get { return _ID; } }

		#region Extendable Events

			public event UpdateNotification On_Updating;

			public event UpdateNotification On_Updated;

			public event UpdateNotification On_Deleting;

			public event UpdateNotification On_Deleted;

		#endregion

		#region User Defined Params and Functions

			public virtual void UpdateParams_( SqlParamDictionary paramlist )
			{
			}
		#endregion

		#region Select All Method

			private static string SelectAll = "Select "
				+ "ContentQuestionnaire.ID, "
				+ "ContentQuestionnaire.ContentID, "
				+ "ContentQuestionnaire.QuestionnaireID, "
				+ "ContentQuestionnaire.No "
				+ "from ContentQuestionnaire ";

			public static List< ContentQuestionnaire_Ex > FindAll( ISqlFactory sf )
			{
				ContentQuestionnaire_Ex template = new ContentQuestionnaire_Ex();
				template.SqlFactory = sf;
				List< ContentQuestionnaire_Ex > list = template.SelectList< ContentQuestionnaire_Ex >( SelectAll, new ParamsBuilder( template.BuildParams_ ), new ReaderHandler( ReadReader_ALL ) );
				return list;
			}

			private static void ParseRow_ALL( PersistentObject item, DataRow row )
			{
				( (ContentQuestionnaire_Ex)item )._ID = (Guid?)GetRowValue( row, 0 );
				( (ContentQuestionnaire_Ex)item )._ContentID = (Guid?)GetRowValue( row, 1 );
				( (ContentQuestionnaire_Ex)item )._QuestionnaireID = (Guid?)GetRowValue( row, 2 );
				( (ContentQuestionnaire_Ex)item )._No = (Int32?)GetRowValue( row, 3 );
			}

			/// <summary>
			/// Reads by position: 0 is ID, 1 is ContentID, 2 is QuestionnaireID, 3 is No. No is
			/// cast to Int32?, so that column has to come back as an int or null.
			/// </summary>
			private static void ReadReader_ALL( PersistentObject item, ReaderWrapper reader )
			{
				( (ContentQuestionnaire_Ex)item )._ID = (Guid?)reader.GetField( 0 );
				( (ContentQuestionnaire_Ex)item )._ContentID = (Guid?)reader.GetField( 1 );
				( (ContentQuestionnaire_Ex)item )._QuestionnaireID = (Guid?)reader.GetField( 2 );
				( (ContentQuestionnaire_Ex)item )._No = (Int32?)reader.GetField( 3 );
			}

		#endregion

		#region Select By ID Method

			public virtual void UpdateParams__ID( SqlParamDictionary paramlist )
			{
				SetParameterValue( paramlist, "@ID", _ID );
			}

			private static string SelectBy_ID = SelectAll + "where ID = @ID ";

			public static ContentQuestionnaire_Ex Find( ISqlFactory sf, Guid id )
			{
				ContentQuestionnaire_Ex template = new ContentQuestionnaire_Ex();
				template.SqlFactory = sf;
				// _ID must be set before the select, because BuildParams__ID reads it from this
				// template to bind @ID.
				template._ID = id;
				
				ContentQuestionnaire_Ex item = template.SelectSingleRow< ContentQuestionnaire_Ex >( SelectBy_ID, new ParamsBuilder( template.BuildParams__ID ), new ReaderHandler( ReadReader_ALL ) );
				return item;
			}

		#endregion

		#region Select By ContentID Method

			public virtual void UpdateParams__ContentID( SqlParamDictionary paramlist )
			{
				SetParameterValue( paramlist, "@ContentID", _ContentID );
			}

			/// <summary>
			/// Select * relies on the table's column order matching the positions ReadReader_ALL
			/// expects: ID, ContentID, QuestionnaireID, No.
			/// </summary>
			private static string SelectBy_ContentID = "Select * from ContentQuestionnaire Where ContentID=@ContentID";

			/// <summary>
			/// Uses SelectList rather than SelectSingleRow, so all rows with the given ContentID
			/// are returned, not just one.
			/// </summary>
			public static List<ContentQuestionnaire_Ex> FindByContent(ISqlFactory sf, Guid contentid)
			{
				ContentQuestionnaire_Ex template = new ContentQuestionnaire_Ex();
				template.SqlFactory = sf;
				template._ContentID = contentid;

				List<ContentQuestionnaire_Ex> list = template.SelectList< ContentQuestionnaire_Ex >(SelectBy_ContentID, new ParamsBuilder(template.BuildParams__ContentID), new ReaderHandler(ReadReader_ALL));
				return list;
			}

		#endregion

		#region Select By QuestionnaireID Method

			public virtual void UpdateParams__QuestionnaireID(SqlParamDictionary paramlist)
			{
				SetParameterValue(paramlist, "@QuestionnaireID", _QuestionnaireID);
			}

			/// <summary>
			/// top 1 caps the result at one row, so the list from ExistByQuestionnarie holds at
			/// most one entry, which is enough to tell whether any row references the
			/// questionnaire.
			/// </summary>
			private static string SelectBy_QuestionnaireID = "Select top 1 * from ContentQuestionnaire where QuestionnaireID=@QuestionnaireID";

			public static List<ContentQuestionnaire_Ex> ExistByQuestionnarie(ISqlFactory sf, Guid questionnaireid)
			{
				ContentQuestionnaire_Ex template = new ContentQuestionnaire_Ex();
				template.SqlFactory = sf;
				template._QuestionnaireID = questionnaireid;

				List<ContentQuestionnaire_Ex> list = template.SelectList< ContentQuestionnaire_Ex >(SelectBy_QuestionnaireID, new ParamsBuilder(template.BuildParams__QuestionnaireID), new ReaderHandler(ReadReader_ALL));
				return list;
			}
		#endregion

		#region Delete By QuestionnaireID Method

			// force cascade delete from db
			// (because there is no relation on it)

			private static string SelectBy_QuestionnaireID2 = "delete ContentQuestionnaire where QuestionnaireID=@QuestionnaireID";

			public static ContentQuestionnaire_Ex DeleteByQuestionnarie(ISqlFactory sf, Guid questionnaireid)
			{
				ContentQuestionnaire_Ex template = new ContentQuestionnaire_Ex();
				template.SqlFactory = sf;
				template._QuestionnaireID = questionnaireid;

				ContentQuestionnaire_Ex item = template.SelectSingleRow<ContentQuestionnaire_Ex>(SelectBy_QuestionnaireID2, new ParamsBuilder(template.BuildParams__QuestionnaireID), new ReaderHandler(ReadReader_ALL));
				return item;
			}
		#endregion
		#region Not used methods

			private static string pk = "ID = @ID ";

		#endregion

		#region BuildParams Methods

			/// <summary>
			/// Empty because SelectAll has no placeholders.
			/// </summary>
			public virtual List< System.Data.IDbDataParameter > BuildParams_()
			{
				List< System.Data.IDbDataParameter > ret = new List< System.Data.IDbDataParameter >();
				return ret;
			}

			public virtual List< System.Data.IDbDataParameter > BuildParams__ID()
			{
				List< System.Data.IDbDataParameter > ret = new List< System.Data.IDbDataParameter >();
				System.Data.IDbDataParameter param;

				param = SqlFactory.CreateParam( "@ID" , System.Data.SqlDbType.UniqueIdentifier );
				SetParameterValue( param, _ID );
				ret.Add( param );

				return ret;
			}

			public virtual List< System.Data.IDbDataParameter > BuildParams__ContentID()
			{
				List< System.Data.IDbDataParameter > ret = new List< System.Data.IDbDataParameter >();
				System.Data.IDbDataParameter param;

				param = SqlFactory.CreateParam( "@ContentID" , System.Data.SqlDbType.UniqueIdentifier );
				SetParameterValue( param, _ContentID );
				ret.Add( param );

				return ret;
			}

			public virtual List<System.Data.IDbDataParameter> BuildParams__QuestionnaireID()
			{
				List<System.Data.IDbDataParameter> ret = new List<System.Data.IDbDataParameter>();
				System.Data.IDbDataParameter param;

				param = SqlFactory.CreateParam("@QuestionnaireID", System.Data.SqlDbType.UniqueIdentifier);
				SetParameterValue(param, _QuestionnaireID);
				ret.Add(param);

				return ret;
			}

		#endregion

		#region Update and Delete

			/// <summary>
			/// Raises On_Updating, updates the row matched by pk, then raises On_Updated. Each
			/// event fires only with subscribers, and the after-event is skipped when the base call
			/// throws.
			/// </summary>
			public override int Update()
			{
				if ( On_Updating != null )
					On_Updating();

				int id = base.Update( null, pk );

				if ( On_Updated != null )
					On_Updated();
					
				return id;
			}

			public override int Delete()
			{
				if ( On_Deleting != null )
					On_Deleting();

				int id = base.Delete( pk );

				if ( On_Deleted != null )
					On_Deleted();
					
				return id;
			}
		#endregion
	} // end of class
}

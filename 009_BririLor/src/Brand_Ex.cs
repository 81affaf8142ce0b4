/*
 * Maps rows of the Brand table (ID, Name) onto Brand_Ex objects and adds update and delete hooks.
 * Each static finder creates a throwaway template instance that carries the ISqlFactory and any
 * key value. It hands its SQL text, a parameter-builder delegate and ReadReader_ALL to the
 * inherited select helpers and gets back filled instances. Update and Delete wrap the base calls
 * with before and after events, and pass the shared ID = @ID condition as the row key.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data;
using PersistentLib;

namespace BririLor
{
	[Serializable]
	public partial class Brand_Ex : Brand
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
				+ "Brand.ID, "
				+ "Brand.Name "
				+ "from Brand ";

			public static List< Brand_Ex > FindAll( ISqlFactory sf )
			{
				Brand_Ex template = new Brand_Ex();
				template.SqlFactory = sf;
				// BuildParams_ adds no parameters because SelectAll has no placeholders, and rows
				// come back in the column order ID, Name.
				List< Brand_Ex > list = template.SelectList< Brand_Ex >( SelectAll, new ParamsBuilder( template.BuildParams_ ), new ReaderHandler( ReadReader_ALL ) );
				return list;
			}

			private static void ParseRow_ALL( PersistentObject item, DataRow row )
			{
				( (Brand_Ex)item )._ID = (Guid?)GetRowValue( row, 0 );
				( (Brand_Ex)item )._Name = (String)GetRowValue( row, 1 );
			}

			/// <summary>
			/// Reads fields by position, 0 as ID and 1 as Name, so the column order in SelectAll
			/// must stay as written.
			/// </summary>
			private static void ReadReader_ALL( PersistentObject item, ReaderWrapper reader )
			{
				( (Brand_Ex)item )._ID = (Guid?)reader.GetField( 0 );
				( (Brand_Ex)item )._Name = (String)reader.GetField( 1 );
			}

		#endregion

		#region Select By ID Method

			public virtual void UpdateParams__ID( SqlParamDictionary paramlist )
			{
				SetParameterValue( paramlist, "@ID", _ID );
			}

			private static string SelectBy_ID = SelectAll + "where ID = @ID ";

			public static Brand_Ex Find( ISqlFactory sf, Guid id )
			{
				Brand_Ex template = new Brand_Ex();
				template.SqlFactory = sf;
				// The key has to be on the template before the select, because BuildParams__ID
				// reads _ID from this same object to bind @ID.
				template._ID = id;
				
				Brand_Ex item = template.SelectSingleRow< Brand_Ex >( SelectBy_ID, new ParamsBuilder( template.BuildParams__ID ), new ReaderHandler( ReadReader_ALL ) );
				return item;
			}

		#endregion

		#region Not used methods

			private static string pk = "ID = @ID ";

		#endregion

		#region BuildParams Methods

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

		#endregion

		#region Update and Delete

			public override int Update()
			{
				// Each event is raised only when it has subscribers. If base.Update throws,
				// On_Updated is not raised; the base call's int result is passed straight back.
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

/*
 * Maps rows of ContentFirstPage (ID, ContentID, PageID) onto ContentFirstPage_Ex objects, and lets
 * each one lazily reach its Page_Ex through _MyPage. Static finders create a template instance
 * holding the ISqlFactory and the search key. They then pass the SQL, a parameter-builder delegate
 * and ReadReader_ALL to the inherited select helpers. The _PageID override and the _MyPageResolved
 * flag keep the cached page in step with the key. Update and Delete bracket the base calls with
 * before and after events.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Hosting;
using System.Data;
using System.Xml.Serialization;
using PersistentLib;
using Newtonsoft.Json;

namespace BririLor
{
	[Serializable]
	public partial class ContentFirstPage_Ex : ContentFirstPage
	{
		//extend here

		#region Parent

			protected Page_Ex _p_MyPage;
			/// <summary>
			/// Lazily loads the parent page. When _PageID is set but the page is unresolved and a
			/// SqlFactory is present, it calls Page_Ex.Find once, caches the result and marks it
			/// resolved. With no SqlFactory the flag stays false, so a later read with a factory
			/// attached still loads. A null _PageID yields null whatever is cached.
			/// </summary>
			[XmlIgnore]
			[JsonIgnore]
			public virtual Page_Ex _MyPage
			{
				get
				{
					if ( _PageID == null )
						return null;
					if ( !_MyPageResolved )
						if ( SqlFactory != null )
						{
							_p_MyPage = Page_Ex.Find( SqlFactory, _PageID.Value );
							_MyPageResolved = true;
							SendPropertyResolved( "_MyPage" );
						}
					return _p_MyPage;
				}
				set
				{
					if ( value != _p_MyPage )
					{
						SendPropertyChanging( "_MyPage" );
						// Assigning a page marks it resolved, so the getter will not query.
						// Assigning null marks it unresolved, so the next read reloads from
						// _PageID. This setter does not change _PageID itself.
						if ( value == null )
							_MyPageResolved = false;
						else
							_MyPageResolved = true;
						_p_MyPage = value;
						SendPropertyChanged( "_MyPage" );
					}
				}
			}

			// Indicate _MyPage is already resolved or not
			private bool _MyPageResolved = true;

		#endregion

		#region Properies override

			/// <summary>
			/// PageID [UniqueIdentifier]
			/// </summary>
			[Column( "PageID", typeof( Guid? ), false )]
			[Parameter( "@PageID", SqlDbType.UniqueIdentifier, "PageID" )]
			public override Guid? _PageID
			{
				get { return base._PageID; }
				set
				{
					if ( _PageID != value )
					{
						// Changing the key invalidates the cached page: the flag is cleared first,
						// then _MyPage = null drops the old object, so the next read queries with
						// the new PageID. When the cache is already null the setter does nothing,
						// and only the explicit change notice below is sent.
						_MyPageResolved = false;
						base._PageID = value;
						_MyPage = null; // reset if any changes
						SendPropertyChanged( "_MyPage" );
					}
				}
			}

		#endregion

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
				+ "ContentFirstPage.ID, "
				+ "ContentFirstPage.ContentID, "
				+ "ContentFirstPage.PageID "
				+ "from ContentFirstPage ";

			public static List< ContentFirstPage_Ex > FindAll( ISqlFactory sf )
			{
				ContentFirstPage_Ex template = new ContentFirstPage_Ex();
				template.SqlFactory = sf;
				List< ContentFirstPage_Ex > list = template.SelectList< ContentFirstPage_Ex >( SelectAll, new ParamsBuilder( template.BuildParams_ ), new ReaderHandler( ReadReader_ALL ) );
				return list;
			}

			private static void ParseRow_ALL( PersistentObject item, DataRow row )
			{
				( (ContentFirstPage_Ex)item )._ID = (Guid?)GetRowValue( row, 0 );
				( (ContentFirstPage_Ex)item )._ContentID = (Guid?)GetRowValue( row, 1 );
				( (ContentFirstPage_Ex)item )._PageID = (Guid?)GetRowValue( row, 2 );
			}

			/// <summary>
			/// Reads by position: 0 is ID, 1 is ContentID, 2 is PageID. Assigning _PageID goes
			/// through the override above, so every loaded row starts with its page unresolved.
			/// </summary>
			private static void ReadReader_ALL( PersistentObject item, ReaderWrapper reader )
			{
				( (ContentFirstPage_Ex)item )._ID = (Guid?)reader.GetField( 0 );
				( (ContentFirstPage_Ex)item )._ContentID = (Guid?)reader.GetField( 1 );
				( (ContentFirstPage_Ex)item )._PageID = (Guid?)reader.GetField( 2 );
			}

		#endregion

		#region Select By ID Method

			public virtual void UpdateParams__ID( SqlParamDictionary paramlist )
			{
				SetParameterValue( paramlist, "@ID", _ID );
			}

			private static string SelectBy_ID = SelectAll + "where ID = @ID ";

			public static ContentFirstPage_Ex Find( ISqlFactory sf, Guid id )
			{
				ContentFirstPage_Ex template = new ContentFirstPage_Ex();
				template.SqlFactory = sf;
				template._ID = id;

				ContentFirstPage_Ex item = template.SelectSingleRow<ContentFirstPage_Ex>(SelectBy_ID, new ParamsBuilder(template.BuildParams__ID), new ReaderHandler(ReadReader_ALL));
				return item;
			}

		#endregion

		#region Select By ContentID

			public virtual void UpdateParams__ContentID(SqlParamDictionary paramlist)
			{
				SetParameterValue(paramlist, "@ContentID", _ContentID);
			}

			/// <summary>
			/// ReadReader_ALL reads this Select * by ordinal, so the table's columns must come back
			/// in the order ID, ContentID, PageID.
			/// </summary>
			private static string SelectBy_ContentID = "Select * from ContentFirstPage Where ContentID=@ContentID";

			public static ContentFirstPage_Ex FindByContent(ISqlFactory sf, Guid contentid)
			{
				ContentFirstPage_Ex template = new ContentFirstPage_Ex();
				template.SqlFactory = sf;
				template._ContentID = contentid;

				var item = template.SelectSingleRow<ContentFirstPage_Ex>(SelectBy_ContentID, new ParamsBuilder(template.BuildParams__ContentID), new ReaderHandler(ReadReader_ALL));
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

			public virtual List< System.Data.IDbDataParameter > BuildParams__ContentID()
			{
				List< System.Data.IDbDataParameter > ret = new List< System.Data.IDbDataParameter >();
				System.Data.IDbDataParameter param;

				param = SqlFactory.CreateParam("@ContentID", System.Data.SqlDbType.UniqueIdentifier);
				SetParameterValue(param, _ContentID);
				ret.Add(param);

				return ret;
			}

		#endregion

		#region Update and Delete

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

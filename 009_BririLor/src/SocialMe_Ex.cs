/*
 * Loads and saves rows of the SocialMe table, which holds social and web links tied to a country
 * id, on top of the SocialMe base class and PersistentLib helpers. Finders create a temporary
 * instance with the caller's ISqlFactory and store the search key on it. They then pass SQL, that
 * instance's parameter builder and ReadReader_ALL to SelectList or SelectSingleRow. Update and
 * Delete raise events around base calls keyed on ID. The _My* properties give each link an
 * editable copy that is taken from the stored column on first read and is kept apart from it
 * afterwards.
 */
using System;
using PersistentLib;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Xml.Serialization;

namespace BririLor
{
    // This source file is a custom class definition. It is split from the base class definition- so as to enable regeneration of the base, when required, 
    // without affecting the inherited class definition or other customizations.  

    [Serializable]
    public class SocialMe_Ex : SocialMe
    {
        /// <summary>
        /// Boxed Guid key, null until set or loaded.
        /// </summary>
        public override object RowID { get { return _ID; } }
        
        /// <summary>
        /// Raised without arguments before and after the base Update or Delete; an exception thrown
        /// by a before-handler skips the database call.
        /// </summary>
        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;

	    public virtual void UpdateParams_(SqlParamDictionary paramlist)
		{

		}


        /// <summary>
        /// SelectAll has no placeholders, so the builder adds no parameters.
        /// </summary>
        public static List<SocialMe_Ex> FindAll(ISqlFactory sf)
		{
			SocialMe_Ex t = new SocialMe_Ex();
            t.SqlFactory = sf;

			List<SocialMe_Ex> list = t.SelectList<SocialMe_Ex>(SelectAll, t.BuildParams_, ReadReader_ALL);
            return list;
        }
		
		/// <summary>
		/// Copies DataRow columns 0 to 7 into the fields by position, following the column list of
		/// SelectAll.
		/// </summary>
		static void ParseRow_ALL(PersistentObject item, DataRow row)
        {
            ((SocialMe_Ex)item)._ID = (System.Nullable<System.Guid>)GetRowValue(row, 0);
            ((SocialMe_Ex)item)._CountryID = (System.Nullable<System.Guid>)GetRowValue(row, 1);
            ((SocialMe_Ex)item)._Facebook = (string)GetRowValue(row, 2);
            ((SocialMe_Ex)item)._Youtube = (string)GetRowValue(row, 3);
            ((SocialMe_Ex)item)._Twitter = (string)GetRowValue(row, 4);
            ((SocialMe_Ex)item)._GooglePlus = (string)GetRowValue(row, 5);
            ((SocialMe_Ex)item)._WebPage = (string)GetRowValue(row, 6);
            ((SocialMe_Ex)item)._Eshop = (string)GetRowValue(row, 7);

        }
		/// <summary>
		/// Reads by ordinal, so each query used with it must yield ID, CountryID, Facebook,
		/// Youtube, Twitter, GooglePlus, WebPage and Eshop in that order; SelectBy_CountryID uses
		/// Select * and so relies on the table's column order.
		/// </summary>
		static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            ((SocialMe_Ex)item)._ID = (System.Nullable<System.Guid>)reader.GetField(0);
            ((SocialMe_Ex)item)._CountryID = (System.Nullable<System.Guid>)reader.GetField(1);
            ((SocialMe_Ex)item)._Facebook = (string)reader.GetField(2);
            ((SocialMe_Ex)item)._Youtube = (string)reader.GetField(3);
            ((SocialMe_Ex)item)._Twitter = (string)reader.GetField(4);
            ((SocialMe_Ex)item)._GooglePlus = (string)reader.GetField(5);
            ((SocialMe_Ex)item)._WebPage = (string)reader.GetField(6);
            ((SocialMe_Ex)item)._Eshop = (string)reader.GetField(7);
        }

        public virtual void UpdateParams__ID(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@ID", _ID);
				}
		
		public static SocialMe_Ex Find(ISqlFactory sf, Guid id)
		{
			SocialMe_Ex t = new SocialMe_Ex();
            t.SqlFactory = sf;

            t._ID = id;


	    	SocialMe_Ex r = t.SelectSingleRow<SocialMe_Ex>(SelectBy_ID, t.BuildParams__ID, ReadReader_ALL);
		    return r;
		}

		
        public virtual void UpdateParams__CountryID(SqlParamDictionary paramlist)
		{
			SetParameterValue(paramlist, "@CountryID", _CountryID);
				}
		
		/// <summary>
		/// Looks up by CountryID but returns one object through SelectSingleRow, not a list.
		/// </summary>
		public static SocialMe_Ex FindByCountry(ISqlFactory sf, Guid countryid)
		{
			SocialMe_Ex t = new SocialMe_Ex();
            t.SqlFactory = sf;

            t._CountryID = countryid;


	    	SocialMe_Ex r = t.SelectSingleRow<SocialMe_Ex>(SelectBy_CountryID, t.BuildParams__CountryID, ReadReader_ALL);
		    return r;
		}
		

        #region Parameter builders

		public virtual List<System.Data.IDbDataParameter> BuildParams_()
		{
			var paramlist = new List<System.Data.IDbDataParameter>();
			
			return paramlist;
		}
				
		public virtual List<System.Data.IDbDataParameter> BuildParams__ID()
		{
			var paramlist = new List<System.Data.IDbDataParameter>();
			
			var param_ID = SqlFactory.CreateParam("@ID", System.Data.SqlDbType.UniqueIdentifier);
			SetParameterValue(param_ID, _ID);
			paramlist.Add(param_ID);
			
			return paramlist;
		}
					
		public virtual List<System.Data.IDbDataParameter> BuildParams__CountryID()
		{
			var paramlist = new List<System.Data.IDbDataParameter>();
			
			var param_CountryID = SqlFactory.CreateParam("@CountryID", System.Data.SqlDbType.UniqueIdentifier);
			SetParameterValue(param_CountryID, _CountryID);
			paramlist.Add(param_CountryID);
			
			return paramlist;
		}
					
        #endregion
		#region Update/Delete/Insert

		/// <summary>
		/// Events fire before and after the base update; pk restricts it to the row with this ID.
		/// </summary>
		override public int Update()
		{
			if (On_Updating!=null)
				On_Updating();

            int res = Update(null, pk);

			if (On_Updated!=null)
				On_Updated();

			return res;
		}

        /// <summary>
        /// Same before and after event order as Update, deleting only the row matched by pk.
        /// </summary>
        override public int Delete()
		{
			if (On_Deleting!=null)
				On_Deleting();

            int res = Delete(pk);

			if (On_Deleted!=null)
				On_Deleted();

			return res;
		}

		#endregion

/// <summary>
/// Copy of _Facebook taken on the first read of _MyFacebook; the Resolved flag tells a copied null
/// apart from a copy not yet taken.
/// </summary>
string _p_MyFacebook;
[XmlIgnore]
bool _p_MyFacebookResolved = false;
[XmlIgnore]
public string _MyFacebook
{
	// After the first get, later changes to _Facebook are not seen. For example, with _Facebook
	// "a", reading gives "a"; after _Facebook becomes "b", _MyFacebook still gives "a".
	get { if(!_p_MyFacebookResolved) { _p_MyFacebook =  _Facebook; _p_MyFacebookResolved=true;} return _p_MyFacebook; }
	// Setting marks the copy as taken and raises a change notice, but leaves _Facebook as it was.
	set { _p_MyFacebook = value; _p_MyFacebookResolved=true; SendPropertyChanged("_MyFacebook"); }
}
/// <summary>
/// The GooglePlus, Twitter, Youtube, Eshop and WebPage properties below follow the same
/// copy-on-first-read rules as _MyFacebook.
/// </summary>
string _p_MyGooglePlus;
[XmlIgnore]
bool _p_MyGooglePlusResolved = false;
[XmlIgnore]
public string _MyGooglePlus
{
	get { if(!_p_MyGooglePlusResolved) { _p_MyGooglePlus =  _GooglePlus; _p_MyGooglePlusResolved=true;} return _p_MyGooglePlus; }
	set { _p_MyGooglePlus = value; _p_MyGooglePlusResolved=true; SendPropertyChanged("_MyGooglePlus"); }
}
string _p_MyTwitter;
[XmlIgnore]
bool _p_MyTwitterResolved = false;
[XmlIgnore]
public string _MyTwitter
{
	get { if(!_p_MyTwitterResolved) { _p_MyTwitter =  _Twitter; _p_MyTwitterResolved=true;} return _p_MyTwitter; }
	set { _p_MyTwitter = value; _p_MyTwitterResolved=true; SendPropertyChanged("_MyTwitter"); }
}
string _p_MyYoutube;
[XmlIgnore]
bool _p_MyYoutubeResolved = false;
[XmlIgnore]
public string _MyYoutube
{
	get { if(!_p_MyYoutubeResolved) { _p_MyYoutube =  _Youtube; _p_MyYoutubeResolved=true;} return _p_MyYoutube; }
	set { _p_MyYoutube = value; _p_MyYoutubeResolved=true; SendPropertyChanged("_MyYoutube"); }
}
string _p_MyEshop;
[XmlIgnore]
bool _p_MyEshopResolved = false;
[XmlIgnore]
public string _MyEshop
{
	get { if(!_p_MyEshopResolved) { _p_MyEshop =  _Eshop; _p_MyEshopResolved=true;} return _p_MyEshop; }
	set { _p_MyEshop = value; _p_MyEshopResolved=true; SendPropertyChanged("_MyEshop"); }
}
string _p_MyWebPage;
[XmlIgnore]
bool _p_MyWebPageResolved = false;
[XmlIgnore]
public string _MyWebPage
{
	get { if(!_p_MyWebPageResolved) { _p_MyWebPage =  _WebPage; _p_MyWebPageResolved=true;} return _p_MyWebPage; }
	set { _p_MyWebPage = value; _p_MyWebPageResolved=true; SendPropertyChanged("_MyWebPage"); }
}

		
		private static string SelectAll =
		    @"Select SocialMe.ID, SocialMe.CountryID, SocialMe.Facebook, SocialMe.Youtube, SocialMe.Twitter, SocialMe.GooglePlus, SocialMe.WebPage, SocialMe.Eshop from SocialMe ";
		private static string SelectBy_ID =
		    @"Select SocialMe.ID, SocialMe.CountryID, SocialMe.Facebook, SocialMe.Youtube, SocialMe.Twitter, SocialMe.GooglePlus, SocialMe.WebPage, SocialMe.Eshop from SocialMe where ID = @ID ";
		private static string SelectBy_CountryID =
		    @"Select * from SocialMe Where CountryID=@CountryID";
		

		private static string pk = "ID = @ID ";
	}
}

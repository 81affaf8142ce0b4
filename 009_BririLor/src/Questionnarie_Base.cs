/*
 * Holds the same eight questionnaire values as Questionnarie, behind identical notifying
 * properties, but it derives from BaseTable and has no table mapping, SQL text or row and
 * parameter code. Copy and IsEqual take IQuestionnarie, and both this type and Questionnarie
 * implement it, so values can be copied or compared between the two in either direction.
 */
using System;
using System.Data.SqlClient;
using System.Xml.Serialization;
using System.Web.Script.Serialization;

using PersistentLib;


namespace BririLor
{
    public class Questionnarie_Base : BaseTable, IQuestionnarie
    {
        #region Database Field Declaration
        
        /// <summary>
        /// These backing fields, and the properties below, carry no Column or Parameter attributes,
        /// so nothing here ties them to a table.
        /// </summary>
        protected System.Nullable<System.Guid> _p_id;

        protected System.Nullable<System.Guid> _p_companyid;

        protected System.Nullable<System.Guid> _p_countryid;

        protected string _p_name;

        protected System.Nullable<bool> _p_hasfreetext;

        protected System.Nullable<bool> _p_issmiley;

        protected System.Nullable<bool> _p_israte;

        protected System.Nullable<bool> _p_isthumb;

        #endregion
        
        #region Properties
        
        public virtual System.Nullable<System.Guid> _ID
        {
            get
            {
                return _p_id;
            }
            set
            {
                // SendPropertyChanging gets the new value before the store, and
                // SendPropertyChanged follows it. This happens on every assignment, with no check
                // for an unchanged value.
                SendPropertyChanging("_ID", value);
                _p_id = value;
                SendPropertyChanged("_ID");
            }
        }
        
        public virtual System.Nullable<System.Guid> _CompanyID
        {
            get
            {
                return _p_companyid;
            }
            set
            {
                SendPropertyChanging("_CompanyID", value);
                _p_companyid = value;
                SendPropertyChanged("_CompanyID");
            }
        }
        
        public virtual System.Nullable<System.Guid> _CountryID
        {
            get
            {
                return _p_countryid;
            }
            set
            {
                SendPropertyChanging("_CountryID", value);
                _p_countryid = value;
                SendPropertyChanged("_CountryID");
            }
        }
        
        public virtual string _Name
        {
            get
            {
                return _p_name;
            }
            set
            {
                SendPropertyChanging("_Name", value);
                _p_name = value;
                SendPropertyChanged("_Name");
            }
        }
        
        public virtual System.Nullable<bool> _HasFreeText
        {
            get
            {
                return _p_hasfreetext;
            }
            set
            {
                SendPropertyChanging("_HasFreeText", value);
                _p_hasfreetext = value;
                SendPropertyChanged("_HasFreeText");
            }
        }
        
        public virtual System.Nullable<bool> _IsSmiley
        {
            get
            {
                return _p_issmiley;
            }
            set
            {
                SendPropertyChanging("_IsSmiley", value);
                _p_issmiley = value;
                SendPropertyChanged("_IsSmiley");
            }
        }
        
        public virtual System.Nullable<bool> _IsRate
        {
            get
            {
                return _p_israte;
            }
            set
            {
                SendPropertyChanging("_IsRate", value);
                _p_israte = value;
                SendPropertyChanged("_IsRate");
            }
        }
        
        public virtual System.Nullable<bool> _IsThumb
        {
            get
            {
                return _p_isthumb;
            }
            set
            {
                SendPropertyChanging("_IsThumb", value);
                _p_isthumb = value;
                SendPropertyChanged("_IsThumb");
            }
        }
        #endregion

		#region Interface Code
		
		/// <summary>
		/// Copies fields directly, skipping the setters and their notifications. The null test is a
		/// plain reference comparison because of the (object) cast, and a null source is ignored.
		/// </summary>
		protected virtual void InternalCopy( Questionnarie_Base existingobject )
		{
		    if( (object)existingobject == null )
		        {
		            return;
		         }


		    _p_id = existingobject._p_id;
		    _p_companyid = existingobject._p_companyid;
		    _p_countryid = existingobject._p_countryid;
		    _p_name = existingobject._p_name;
		    _p_hasfreetext = existingobject._p_hasfreetext;
		    _p_issmiley = existingobject._p_issmiley;
		    _p_israte = existingobject._p_israte;
		    _p_isthumb = existingobject._p_isthumb;


		}

		/// <summary>
		/// Copies through the setters, raising one changing and changed pair per field in
		/// declaration order. This class has no InitializeObject step, and a null source changes
		/// nothing.
		/// </summary>
		public virtual void Copy(IQuestionnarie existingobject)
		{
		   if( existingobject == null )
		       {
		           return;
		        }


		    _ID = existingobject._ID;
		    _CompanyID = existingobject._CompanyID;
		    _CountryID = existingobject._CountryID;
		    _Name = existingobject._Name;
		    _HasFreeText = existingobject._HasFreeText;
		    _IsSmiley = existingobject._IsSmiley;
		    _IsRate = existingobject._IsRate;
		    _IsThumb = existingobject._IsThumb;


		}

		/// <summary>
		/// Returns false at the first field that differs. Two nulls match, a null never matches a
		/// value, and Name is compared by content, case-sensitively. A null argument returns false.
		/// </summary>
		public virtual bool IsEqual(IQuestionnarie existingobject)
		{
		   if( existingobject == null )
		        {
		           return false;
		        }


		   if( this._ID != existingobject._ID ) return false;
		   if( this._CompanyID != existingobject._CompanyID ) return false;
		   if( this._CountryID != existingobject._CountryID ) return false;
		   if( this._Name != existingobject._Name ) return false;
		   if( this._HasFreeText != existingobject._HasFreeText ) return false;
		   if( this._IsSmiley != existingobject._IsSmiley ) return false;
		   if( this._IsRate != existingobject._IsRate ) return false;
		   if( this._IsThumb != existingobject._IsThumb ) return false;
		   return true;


		}

        #endregion


        /// <summary>
        /// Implicit values 0 to 7 follow property order.
        /// </summary>
        public enum Fields
        {
            
            _ID,
            _CompanyID,
            _CountryID,
            _Name,
            _HasFreeText,
            _IsSmiley,
            _IsRate,
            _IsThumb,
        }
    }
}

/*
 * Holds the two Role values, ID and Name, behind notifying properties on a BaseTable base, with no
 * table mapping, SQL or row code. Copy and IsEqual take IRole, so values can pass between this
 * type and Role in either direction.
 */
using System;
using System.Data.SqlClient;
using System.Xml.Serialization;
using System.Web.Script.Serialization;

using PersistentLib;


namespace BririLor
{
    public class Role_Base : BaseTable, IRole
    {
        #region Database Field Declaration
        
        protected System.Nullable<System.Guid> _p_id;

        protected string _p_name;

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
                SendPropertyChanging("_ID", value);
                _p_id = value;
                SendPropertyChanged("_ID");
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
        #endregion

		#region Interface Code
		
		/// <summary>
		/// Copies both fields directly without notifications, and ignores a null source.
		/// </summary>
		protected virtual void InternalCopy( Role_Base existingobject )
		{
		    if( (object)existingobject == null )
		        {
		            return;
		         }


		    _p_id = existingobject._p_id;
		    _p_name = existingobject._p_name;


		}

		public virtual void Copy(IRole existingobject)
		{
		   if( existingobject == null )
		       {
		           return;
		        }


		    _ID = existingobject._ID;
		    _Name = existingobject._Name;


		}

		/// <summary>
		/// Two nulls match, and Name is compared by content, case-sensitively. A null argument
		/// returns false.
		/// </summary>
		public virtual bool IsEqual(IRole existingobject)
		{
		   if( existingobject == null )
		        {
		           return false;
		        }


		   if( this._ID != existingobject._ID ) return false;
		   if( this._Name != existingobject._Name ) return false;
		   return true;


		}

        #endregion


        public enum Fields
        {
            
            _ID,
            _Name,
        }
    }
}

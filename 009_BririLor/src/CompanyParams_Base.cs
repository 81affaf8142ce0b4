/*
 * Holds the same four company parameter values as CompanyParams, but on a BaseTable base with no
 * table attributes, SQL texts or row mapping. Setters call SendPropertyChanging before storing and
 * SendPropertyChanged after. Copy goes through those setters, InternalCopy writes the fields
 * directly without those calls, and IsEqual compares the four values in order.
 */
using System;
using System.Xml.Serialization;
using System.Web;

namespace BririLor
{
	public class CompanyParams_Base : PersistentLib.BaseTable, ICompanyParams
	{

		#region Initialization
		protected string _p_name;
		protected string _p_value;
		protected System.Nullable<Guid> _p_companyid;
		protected System.Nullable<byte> _p_type;
		public virtual string _Name
		{
			set 
			{ 
				SendPropertyChanging("_Name", value); 
				_p_name = value;
				SendPropertyChanged("_Name");
			}
			get { return _p_name; }
		}	

		
		public virtual string _Value
		{
			set 
			{ 
				SendPropertyChanging("_Value", value); 
				_p_value = value;
				SendPropertyChanged("_Value");
			}
			get { return _p_value; }
		}	

		
		public virtual System.Nullable<Guid> _CompanyID
		{
			set 
			{ 
				SendPropertyChanging("_CompanyID", value); 
				_p_companyid = value;
				SendPropertyChanged("_CompanyID");
			}
			get { return _p_companyid; }
		}	

		
		public virtual System.Nullable<byte> _Type
		{
			set 
			{ 
				SendPropertyChanging("_Type", value); 
				_p_type = value;
				SendPropertyChanged("_Type");
			}
			get { return _p_type; }
		}	
		#endregion

		/// <summary>
		/// Taking the concrete type lets it read the source's protected fields. A null source
		/// leaves this object untouched.
		/// </summary>
		protected virtual void InternalCopy(CompanyParams_Base existingobject)
		{
			if (existingobject == null)
            {
                return;
            }

			_p_name = existingobject._p_name;
			_p_value = existingobject._p_value;
			_p_companyid = existingobject._p_companyid;
			_p_type = existingobject._p_type;
		}


        public virtual void Copy(ICompanyParams existingobject)
        {
            if (existingobject == null)
            {
                return;
            }
            
            this._Name = existingobject._Name;            
            this._Value = existingobject._Value;            
            this._CompanyID = existingobject._CompanyID;            
            this._Type = existingobject._Type;
        }

        
        /// <summary>
        /// A null argument returns false. Nullable Guid and byte values use lifted comparison, so
        /// two nulls are equal, and strings compare by exact, case-sensitive text.
        /// </summary>
        public virtual bool IsEqual(ICompanyParams existingobject)
        {
            if (existingobject == null)
                return false;
            
            if (this._Name != existingobject._Name) return false;            
            if (this._Value != existingobject._Value) return false;            
            if (this._CompanyID != existingobject._CompanyID) return false;            
            if(this._Type != existingobject._Type) return false;				                
                
            return true;
        } 

        #region Column Definitions
        
        /// <summary>
        /// Positions 0 to 3 follow the property order, the same numbering as CompanyParams.Fields.
        /// </summary>
        public enum Fields
        {
			_Name = 0,
			_Value = 1,
			_CompanyID = 2,
			_Type = 3

        }
        #endregion  	
	}
}

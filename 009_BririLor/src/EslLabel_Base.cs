/*
 * Holds one ESL label record in seven fields: branch, label, product, product code, gateway, JSON
 * details and company. Every property setter calls SendPropertyChanging with the incoming value
 * before storing it and SendPropertyChanged after. InternalCopy writes the backing fields directly
 * and skips those calls. Copy and IsEqual read through the IEslLabel properties, so they accept
 * any implementation of that interface.
 */
using System;
using System.Data.SqlClient;

namespace BririLor
{
	/// <summary>
	/// Unlike EslTemplate, this type declares no table or column attributes and overrides no row,
	/// reader or parameter members, so it carries values and equality only.
	/// </summary>
	public class EslLabel_Base : PersistentLib.BaseTable, IEslLabel
	{
		protected Guid? _p_branchid;
	
		protected string _p_lableid;
	
		protected string _p_productid;
	
		protected string _p_productcode;
	
		protected Guid? _p_eslgatewayid;
	
		protected string _p_jsondetails;
	
		protected Guid? _p_companyid;

		public virtual Guid? _BranchID
		{
			get
			{
				return _p_branchid;
			}

			set
			{
				// Every setter follows this order. The changing call runs while the field still
				// holds the old value and receives the new one, and the changed call runs after
				// the store. Swapping the lines would change what each call can read back from the
				// property.
				SendPropertyChanging("_BranchID", value);
				_p_branchid = value;
				SendPropertyChanged("_BranchID");
			}
		}

		public virtual string _LableID
		{
			get
			{
				return _p_lableid;
			}

			set
			{
				SendPropertyChanging("_LableID", value);
				_p_lableid = value;
				SendPropertyChanged("_LableID");
			}
		}

		public virtual string _ProductID
		{
			get
			{
				return _p_productid;
			}

			set
			{
				SendPropertyChanging("_ProductID", value);
				_p_productid = value;
				SendPropertyChanged("_ProductID");
			}
		}

		public virtual string _ProductCode
		{
			get
			{
				return _p_productcode;
			}

			set
			{
				SendPropertyChanging("_ProductCode", value);
				_p_productcode = value;
				SendPropertyChanged("_ProductCode");
			}
		}

		public virtual Guid? _EslGatewayID
		{
			get
			{
				return _p_eslgatewayid;
			}

			set
			{
				SendPropertyChanging("_EslGatewayID", value);
				_p_eslgatewayid = value;
				SendPropertyChanged("_EslGatewayID");
			}
		}

		public virtual string _JsonDetails
		{
			get
			{
				return _p_jsondetails;
			}

			set
			{
				SendPropertyChanging("_JsonDetails", value);
				_p_jsondetails = value;
				SendPropertyChanged("_JsonDetails");
			}
		}

		public virtual Guid? _CompanyID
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



		/// <summary>
		/// Copies the raw fields without any change calls. A null source leaves this object as it
		/// was.
		/// </summary>
		protected virtual void InternalCopy(EslLabel_Base existingobject)
		{
			if (existingobject == null)
				return;

			_p_branchid = existingobject._p_branchid;			
			_p_lableid = existingobject._p_lableid;			
			_p_productid = existingobject._p_productid;			
			_p_productcode = existingobject._p_productcode;			
			_p_eslgatewayid = existingobject._p_eslgatewayid;			
			_p_jsondetails = existingobject._p_jsondetails;			
			_p_companyid = existingobject._p_companyid;					
		}

		public virtual void Copy(IEslLabel existingobject)
		{
			if (existingobject == null)
				return;
		
			// Each assignment goes through its setter, so one Copy makes seven changing/changed
			// call pairs, even for values that are already equal.
			_BranchID = existingobject._BranchID;		
			_LableID = existingobject._LableID;		
			_ProductID = existingobject._ProductID;		
			_ProductCode = existingobject._ProductCode;		
			_EslGatewayID = existingobject._EslGatewayID;		
			_JsonDetails = existingobject._JsonDetails;		
			_CompanyID = existingobject._CompanyID;				
		}

		public virtual bool IsEqual(IEslLabel existingobject)
		{
		    if (existingobject == null)
		        return false;

		
		    // Lifted != on Guid? treats two nulls as equal and null against any value as
		    // different. String != compares contents, so two distinct string instances with the
		    // same characters match. The first mismatch returns false without checking the
		    // remaining fields.
		    if (_BranchID != existingobject._BranchID)
		        return false;

		    if (_LableID != existingobject._LableID)
		        return false;

		    if (_ProductID != existingobject._ProductID)
		        return false;

		    if (_ProductCode != existingobject._ProductCode)
		        return false;

		    if (_EslGatewayID != existingobject._EslGatewayID)
		        return false;

		    if (_JsonDetails != existingobject._JsonDetails)
		        return false;

		    if (_CompanyID != existingobject._CompanyID)
		        return false;

			return true;
		}

		/// <summary>
		/// Members follow property declaration order, so _BranchID is 0 and _CompanyID is 6.
		/// </summary>
		public enum Fields
		{
			_BranchID,
			_LableID,
			_ProductID,
			_ProductCode,
			_EslGatewayID,
			_JsonDetails,
			_CompanyID,
		}

		public EslLabel_Base()
		{
		}


	}

}

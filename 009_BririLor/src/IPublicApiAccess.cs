/*
 * Contract for a _PublicApiAccess row: a nullable company Guid plus a public key and a private
 * key, both declared as strings, with Copy and IsEqual.
 */
using System;

namespace BririLor
{
	public interface IPublicApiAccess
	{
		/// <summary>
		/// 
        /// SQLField:_PublicApiAccess.CompanyID
		/// </summary>
		Guid? _CompanyID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PublicApiAccess.PublicKey
		/// </summary>
		string _PublicKey{get;set;}
		/// <summary>
		/// 
        /// SQLField:_PublicApiAccess.PrivateKey
		/// </summary>
		string _PrivateKey{get;set;}
    void Copy(IPublicApiAccess existingobject);
		bool IsEqual(IPublicApiAccess existingobject);
	}
}

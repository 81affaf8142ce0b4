/*
 * Declares a dealer record with a Guid key, contact and address text, a discount and a VAT string,
 * with Copy and IsEqual each taking a second IDealer.
 */
using System;
using System.Linq.Expressions;
using System.Web;
using System.Xml.Serialization;
using System.Net.Http;

namespace BririLor
{
    public partial interface IDealer
    {
        System.Nullable<Guid> _ID { get; set; }
        string _Name { get; set; }
        string _Phone { get; set; }
        string _Email { get; set; }
        string _Country { get; set; }
        string _City { get; set; }
        string _Address { get; set; }
        string _PostalCode { get; set; }
        /// <summary>
        /// Because this is int?, null stays distinct from a discount of 0.
        /// </summary>
        System.Nullable<int> _Discount { get; set; }
        string _Vat { get; set; }

        void Copy(IDealer existingobject);

        bool IsEqual(IDealer existingobject);
    }
}

/*
 * Declares a pair of Guid keys linking a company and a dealer, with Copy and IsEqual each taking a
 * second IDealerCompany.
 */
using System;
using System.Linq.Expressions;
using System.Web;
using System.Xml.Serialization;
using System.Net.Http;

namespace BririLor
{
    public partial interface IDealerCompany
    {
        System.Nullable<Guid> _CompanyID { get; set; }
        System.Nullable<Guid> _DealerID { get; set; }

        void Copy(IDealerCompany existingobject);

        bool IsEqual(IDealerCompany existingobject);
    }
}

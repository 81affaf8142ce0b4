/*
 * Declares a user record contract: nullable ID, mobile number, company and branch identifiers,
 * registration time and a terms-accepted flag.
 */
using System;
using System.Data.Linq;

namespace HairSalonLib
{
    public interface IHsUser
    {
      Guid? _ID { get; set; }
      string _Mobile { get; set; }
      Guid? _CompanyID { get; set; }
      Guid? _BranchID { get; set; }
      DateTime? _RegTimestamp { get; set; }
      bool? _TermsAccepted { get; set; }

      void Copy(IHsUser existingobject);
      bool IsEqual(IHsUser existingobject);
    }
}

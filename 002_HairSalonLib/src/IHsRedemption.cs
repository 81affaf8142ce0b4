/*
 * Declares a redemption record contract linking user, branch and reward identifiers with a
 * timestamp and a points value, plus copy and comparison.
 */
using System;
using System.Data.Linq;

namespace HairSalonLib
{
    public interface IHsRedemption
    {
      Guid? _ID { get; set; }
      Guid? _CompanyID { get; set; }
      Guid? _HsUserID { get; set; }
      Guid? _BranchID { get; set; }
      Guid? _HsRewardID { get; set; }
      DateTime? _Timestamp { get; set; }
      int? _Points { get; set; }

      void Copy(IHsRedemption existingobject);
      bool IsEqual(IHsRedemption existingobject);
    }
}

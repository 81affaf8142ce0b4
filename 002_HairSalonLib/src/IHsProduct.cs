/*
 * Declares a product record contract with nullable company and branch identifiers, a name, a code,
 * a points value and an active flag, plus copy and comparison.
 */
using System;
using System.Data.Linq;

namespace HairSalonLib
{
    public interface IHsProduct
    {
      Guid? _ID { get; set; }
      Guid? _CompanyID { get; set; }
      Guid? _BranchID { get; set; }
      string _Name { get; set; }
      string _Code { get; set; }
      int? _Points { get; set; }
      bool? _Active { get; set; }

      void Copy(IHsProduct existingobject);
      bool IsEqual(IHsProduct existingobject);
    }
}

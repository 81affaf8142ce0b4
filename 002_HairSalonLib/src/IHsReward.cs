/*
 * Declares a reward record contract whose properties match the offer contract's except that it has
 * no products flag; copy and comparison take another reward.
 */
using System;
using System.Data.Linq;

namespace HairSalonLib
{
    public interface IHsReward
    {
      Guid? _ID { get; set; }
      Guid? _CompanyID { get; set; }
      Guid? _BranchID { get; set; }
      string _Name { get; set; }
      string _Description { get; set; }
      int? _Points { get; set; }
      string _ImagePath { get; set; }
      bool? _Active { get; set; }
      DateTime? _Created { get; set; }

      void Copy(IHsReward existingobject);
      bool IsEqual(IHsReward existingobject);
    }
}

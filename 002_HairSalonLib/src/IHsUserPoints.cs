/*
 * Declares a points entry contract for a user and an offer, holding the offer's name and products
 * flag beside its identifier, plus awarded and redeemed point counts.
 */
using System;
using System.Data.Linq;

namespace HairSalonLib
{
    public interface IHsUserPoints
    {
      Guid? _ID { get; set; }
      Guid? _CompanyID { get; set; }
      Guid? _HsUserID { get; set; }
      Guid? _BranchID { get; set; }
      Guid? _HsOfferID { get; set; }
      string _HsOfferName { get; set; }
      DateTime? _Timestamp { get; set; }
      /// <summary>
      /// Both times are nullable and the interface sets no order between _Timestamp and
      /// _ValidUntil.
      /// </summary>
      DateTime? _ValidUntil { get; set; }
      int? _Points { get; set; }
      int? _RedeemedPoints { get; set; }
      bool? _HsOfferHasProducts { get; set; }

      void Copy(IHsUserPoints existingobject);
      bool IsEqual(IHsUserPoints existingobject);
    }
}

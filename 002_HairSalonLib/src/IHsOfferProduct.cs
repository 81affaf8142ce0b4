/*
 * Declares a pairing of an offer identifier with a product identifier, with copy and comparison.
 */
using System;
using System.Data.Linq;

namespace HairSalonLib
{
    public interface IHsOfferProduct
    {
      Guid? _HsOfferID { get; set; }
      Guid? _HsProductID { get; set; }

      void Copy(IHsOfferProduct existingobject);
      bool IsEqual(IHsOfferProduct existingobject);
    }
}

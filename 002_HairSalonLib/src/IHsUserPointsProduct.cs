/*
 * Declares a link from a points entry to a product, carrying the product name beside its
 * identifier.
 */
using System;
using System.Data.Linq;

namespace HairSalonLib
{
    public interface IHsUserPointsProduct
    {
      Guid? _HsUserPointsID { get; set; }
      Guid? _HsProductID { get; set; }
      string _HsProductName { get; set; }

      void Copy(IHsUserPointsProduct existingobject);
      bool IsEqual(IHsUserPointsProduct existingobject);
    }
}

/*
 * Declares an offer record contract: nullable identifiers, name, description, image path, a points
 * value, active and products flags and a creation time, plus copy and comparison against another
 * offer.
 */
using System;
using System.Data.Linq;

namespace HairSalonLib
{
    public interface IHsOffer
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
      bool? _HasProducts { get; set; }

      void Copy(IHsOffer existingobject);
      bool IsEqual(IHsOffer existingobject);
    }
}

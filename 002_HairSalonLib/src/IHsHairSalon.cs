/*
 * Declares a salon record contract with nullable identifiers, a name, and copy and comparison
 * against another salon.
 */
using System;
using System.Data.Linq;

namespace HairSalonLib
{
    public interface IHsHairSalon
    {
      Guid? _ID { get; set; }
      Guid? _CompanyID { get; set; }
      string _Name { get; set; }
      Guid? _AppID { get; set; }
      Guid? _TemplateID { get; set; }

      void Copy(IHsHairSalon existingobject);
      bool IsEqual(IHsHairSalon existingobject);
    }
}

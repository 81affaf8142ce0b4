/*
 * Describes a pick-up record: nullable identifiers, a name, two nullable Boolean options, and
 * methods to copy values from another IPickUp and to compare with one.
 */
using System;

namespace PickUpLib
{
    public interface IPickUp
    {
        Nullable<Guid> _ID        { get; set; }
        Nullable<Guid> _SecID     { get; set; }
        Nullable<Guid> _CompanyID { get; set; }

        String _Name { get; set; }

        Nullable<Guid> _AppID      { get; set; }
        Nullable<Guid> _TemplateID { get; set; }
        Nullable<Guid> _CurrencyID { get; set; }

        Nullable<Boolean> _SplitWindow   { get; set; }
        Nullable<Boolean> _VideoOnlyMode { get; set; }

        void Copy(IPickUp existingobject);
        Boolean IsEqual(IPickUp existingobject);
    }
}

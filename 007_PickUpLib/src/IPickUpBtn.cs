/*
 * Declares the IPickUpBtn contract: a string _ButtonID, two nullable DateTime values, and three
 * nullable Guid values, plus Copy and IsEqual methods that each take another IPickUpBtn.
 */
using System;

namespace PickUpLib
{
    public interface IPickUpBtn
    {
        String _ButtonID
        {
            get;
            set;
        }

        /// <summary>
        /// Declared nullable, so an implementation can leave either timestamp unset.
        /// </summary>
        DateTime? _Timestamp
        {
            get;
            set;
        }

        DateTime? _UsedTimestamp
        {
            get;
            set;
        }

        Guid? _CompanyID
        {
            get;
            set;
        }

        Guid? _BranchID
        {
            get;
            set;
        }

        Guid? _DeviceID
        {
            get;
            set;
        }
        /// <summary>
        /// Both methods take the interface type, so they can work across different implementing
        /// classes.
        /// </summary>
        void Copy(IPickUpBtn existingobject);
        bool IsEqual(IPickUpBtn existingobject);
    }
}

/*
 * Contract for an entry record with nullable keys (_ID, _MenuAppID, _ParentID), an order number, a
 * name, an item flag and a type string, plus copy and equality methods.
 */
using System;

namespace MenuLib
{
    public interface IMenuAppItem
    {
        Guid? _ID   { get; set; }
        Int32? _OrderNo   { get; set; }
        Guid? _MenuAppID   { get; set; }
        Guid? _ParentID   { get; set; }
        String _Name   { get; set; }
        Boolean? _IsItem   { get; set; }
        String _Type { get; set; }

        void Copy(IMenuAppItem existingobject);
        bool IsEqual(IMenuAppItem existingobject);
    }
}

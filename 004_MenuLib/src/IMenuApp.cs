/*
 * Contract for a menu app record with nullable identifiers, name, template, currency and idle
 * time, plus methods to copy from and compare with another instance.
 */
using System;

namespace MenuLib
{
    public interface IMenuApp
    {
        Guid? _ID   { get; set; }
        Guid? _CompanyID   { get; set; }
        Guid? _AppID   { get; set; }
        String _Name   { get; set; }
        Guid? _TemplateID   { get; set; }
        Guid? _CurrencyID   { get; set; }
        Int32? _IdleTime   { get; set; }
        void Copy(IMenuApp existingobject);
        bool IsEqual(IMenuApp existingobject);
    }
}

/*
 * Contract pairing _MenuAppID with _LanguageID, with nullable default and enabled flags plus copy
 * and equality methods.
 */
using System;

namespace MenuLib
{
    public interface IMenuAppLang
    {
        Guid? _MenuAppID   { get; set; }
        Guid? _LanguageID   { get; set; }
        Boolean? _IsDefault   { get; set; }
        Boolean? _IsEnabled   { get; set; }
        void Copy(IMenuAppLang existingobject);
        bool IsEqual(IMenuAppLang existingobject);
    }
}

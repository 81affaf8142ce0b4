using System;

namespace PersistentLib
{
    /// <summary>
    /// The text shown for an enum constant (read by EnumFieldWrapper).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumDescriptionAttribute : Attribute
    {
        public EnumDescriptionAttribute(string description)
        {
            Description = description;
        }

        public string Description { get; set; }
    }
}

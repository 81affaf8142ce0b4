using System;

namespace BriveTec
{
    /// <summary>
    /// Names the resource string (Properties/Resources) that holds the display text of an enum member.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class DisplayStringAttribute : Attribute
    {
        public string ResourceKey { get; set; }
    }
}

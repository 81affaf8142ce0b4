/*
 * Declares an empty marker attribute with only a parameterless constructor.
 */
using System;

namespace BririLor
{
    internal class XmlIngoreAttribute : Attribute
    {
        public XmlIngoreAttribute()
        {
        }
    }
}

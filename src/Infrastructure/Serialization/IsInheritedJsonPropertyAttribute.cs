/*
 * Attribute that marks a property, field or parameter with a single IsInherited flag. The
 * parameterless constructor leaves the flag false, and only one instance may be applied per
 * target.
 */
using System;

namespace BridaFen.Infrastructure.Serialization
{

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = false)]
    public class IsInheritedJsonPropertyAttribute : Attribute
    {
        public IsInheritedJsonPropertyAttribute()
        { }

        public IsInheritedJsonPropertyAttribute(bool isInherited)
        {
            IsInherited = isInherited;
        }

        public bool IsInherited { get; set; }
    }
}

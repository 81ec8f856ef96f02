using System;

namespace Jalbeno.Framework.Annotations
{
    /// <summary>
    /// Marks a type as part of the public API, used by callers outside this library.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public sealed class PublicAPIAttribute : Attribute
    {
    }

    /// <summary>
    /// The marked element may be null.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class CanBeNullAttribute : Attribute
    {
    }

    /// <summary>
    /// The marked element is used implicitly, e.g. by reflection or serialization.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class UsedImplicitlyAttribute : Attribute
    {
    }
}

using System;
using Jalbeno.Framework.Annotations;

namespace Jalbeno.Framework.Authentication
{
    /// <summary>
    /// Specifies that the method or controller can be implicitly called without the
    /// credentials for Webservice-Authentication being transmitted.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    [PublicAPI]
    public sealed class AllowAnonymousAttribute : Attribute
    {
    }
}

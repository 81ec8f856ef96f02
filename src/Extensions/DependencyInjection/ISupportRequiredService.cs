using System;

namespace Jalbeno.Framework.Extensions.DependencyInjection
{
    /// <summary>
    /// A service provider that decides itself how a missing required service fails.
    /// </summary>
    public interface ISupportRequiredService
    {
        object GetRequiredService(Type serviceType);
    }
}

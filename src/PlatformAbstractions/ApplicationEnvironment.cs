using System;
using System.IO;

namespace Jalbeno.Framework.PlatformAbstractions
{
    /// <summary>
    /// Exposes information about the current application environment.
    /// </summary>
    public static class ApplicationEnvironment
    {
        /// <summary>
        /// Prefers the APP_CONTEXT_BASE_DIRECTORY value from the app domain data and falls back to
        /// BaseDirectory only when that entry is absent; GetFullPath normalises either result.
        /// </summary>
        private static string GetApplicationBasePath()
        {
            return Path.GetFullPath((string)AppDomain.CurrentDomain.GetData("APP_CONTEXT_BASE_DIRECTORY")
                ?? AppDomain.CurrentDomain.BaseDirectory);
        }

        /// <summary>
        /// Gets the base directory of the application.
        /// </summary>
        public static string ApplicationBasePath { get; } = GetApplicationBasePath();
    }
}

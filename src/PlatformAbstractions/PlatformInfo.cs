using System;

namespace Jalbeno.Framework.PlatformAbstractions
{
    /// <summary>
    /// Represents a set of data about a .NET Framework installation.
    /// </summary>
    internal class NetFrameworkInfo : INetFrameworkInfo
    {
        /// <summary>
        /// Gets or sets the installed Net Framework version.
        /// </summary>
        public Version InstalledVersion { get; set; }

        /// <summary>
        /// Gets or sets the full installation information.
        /// </summary>
        public string FullInstallInfo { get; set; }
    }

    /// <summary>
    /// Represents a set of data about an operating system.
    /// </summary>
    internal class OperatingSystemInfo : IOperatingSystemInfo
    {
        /// <summary>
        /// Gets or sets the platform the operating system runs on.
        /// </summary>
        public Platform Platform { get; set; }

        /// <summary>
        /// Gets or sets the operating systems version.
        /// </summary>
        public Version Version { get; set; }

        /// <summary>
        /// Gets or sets the ID which should identify the release of the operating system.
        /// </summary>
        public string ReleaseId { get; set; }

        /// <summary>
        /// Gets or sets the servie pack version number.
        /// </summary>
        public Version ServicePackVersion { get; set; }

        /// <summary>
        /// Gets or sets the operating systems name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the operating systems architecture.
        /// </summary>
        public string Architecture { get; set; }
    }
}

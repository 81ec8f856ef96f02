using System;

namespace Jalbeno.Framework.PlatformAbstractions
{
    /// <summary>
    /// The platform an operating system runs on.
    /// </summary>
    public enum Platform
    {
        Unknown,
        Windows,
        Linux,
        MacOS
    }

    /// <summary>
    /// A set of data about a .NET Framework installation.
    /// </summary>
    public interface INetFrameworkInfo
    {
        Version InstalledVersion { get; }

        string FullInstallInfo { get; }
    }

    /// <summary>
    /// A set of data about an operating system.
    /// </summary>
    public interface IOperatingSystemInfo
    {
        Platform Platform { get; }

        Version Version { get; }

        string ReleaseId { get; }

        Version ServicePackVersion { get; }

        string Name { get; }

        string Architecture { get; }
    }
}

/*
 * Lists the six Windows registry root hives, numbered 0 to 5 in declaration order.
 */
using Microsoft.Win32;

namespace Jalbeno.Framework.Tools
{
    public enum RegistryRootKeys
    {
        HKEY_CLASSES_ROOT,
        HKEY_CURRENT_CONFIG,
        HKEY_CURRENT_USER,
        HKEY_LOCAL_MACHINE,
        HKEY_PERFORMANCE_DATA,
        HKEY_USERS,
    }
}

using System;
using System.IO;

namespace Jalbeno.Framework.Tools
{
    public static class ts_FileTools
    {
        /// <summary>
        /// True when a file can be created in the directory; tried with a temporary file that is
        /// deleted again, so it works wherever the ACLs are not readable (e.g. under Mono).
        /// </summary>
        public static bool WriteAccessGranted(DirectoryInfo directory)
        {
            try
            {
                string testFile = Path.Combine(directory.FullName, Path.GetRandomFileName());
                using (new FileStream(testFile, FileMode.CreateNew, FileAccess.Write, FileShare.None, 1, FileOptions.DeleteOnClose))
                {
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}

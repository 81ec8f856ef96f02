using System;
using System.IO;

namespace Jalbeno.Framework.Tools
{
    public static class ts_FileTools
    {
        /// <summary>
        /// True when a file can be created in the directory. Tried by creating a file that is
        /// deleted on close, rather than by reading ACLs, which Mono does not support.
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

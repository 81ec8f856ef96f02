/*
 * Strips the extension from a FileInfo's full path or bare name by cutting off as many trailing
 * characters as Extension holds; with no extension, the text comes back unchanged.
 */
using System;
using System.IO;

namespace Jalbeno.Framework.Extensions
{
    public static class FileInfoExtensions
    {
        public static string FullNameWithoutExtension(this FileInfo fileinfo)
        {
            string fullname = fileinfo.FullName;
            string extension = fileinfo.Extension;

            // Only the last extension goes: for report.tar.gz, Extension is ".gz", which leaves
            // report.tar.
            if(String.IsNullOrEmpty(extension))
                return fullname;
            else
                return fullname.Substring(0, fullname.Length - extension.Length);
        }

        public static string NameWithoutExtension(this FileInfo fileinfo)
        {
            string extension = fileinfo.Extension;
            string name = fileinfo.Name;

            if(String.IsNullOrEmpty(extension))
                return name;
            else
                return name.Substring(0, name.Length - extension.Length);
        }
    }
}

/*
 * Mirrors part of System.IO.Directory. When Uri.TryCreate reads a name as an absolute URI,
 * File.LongPath rewrites it into \\?\ long-path form before the call. Names that fail to parse, or
 * that parse as relative, go to System.IO unchanged. The GetFiles overloads always pass through
 * without rewriting.
 */
using System;
using System.IO;
namespace Garbebex.Utilities
{
    public static class Directory
    {
        public static bool Exists(string directoryName)
        {
            Uri uri;
            if (Uri.TryCreate(directoryName, UriKind.RelativeOrAbsolute, out uri))
            {
                if (uri.IsAbsoluteUri)
                {
                    // An absolute URI that is not a file URI is checked by its AbsoluteUri text
                    // instead of a long path.
                    if (uri.IsFile)
                        return System.IO.Directory.Exists(File.LongPath(uri));
                    else
                        return System.IO.Directory.Exists(uri.AbsoluteUri);
                }
            }
            return System.IO.Directory.Exists(directoryName);
        }

        public static void Delete(string directoryName)
        {
            Uri uri;
            if (Uri.TryCreate(directoryName, UriKind.RelativeOrAbsolute, out uri))
            {
                if (uri.IsAbsoluteUri)
                {
                    // Unlike Exists, this prefixes any absolute URI without checking IsFile. For
                    // example, C:\data becomes \\?\C:\data. System.IO.Directory.Delete(string) is
                    // non-recursive, so a directory that is not empty throws.
                    System.IO.Directory.Delete(File.LongPath(uri));
                    return;
                }
            }
            System.IO.Directory.Delete(directoryName);
        }
        
        public static System.IO.DirectoryInfo CreateDirectory(string directoryName)
        {
            Uri uri;
            if (Uri.TryCreate(directoryName, UriKind.RelativeOrAbsolute, out uri))
            {
                // This also prefixes any absolute URI, with no IsFile check.
                if (uri.IsAbsoluteUri)
                    return System.IO.Directory.CreateDirectory(File.LongPath(uri));
            }
            return System.IO.Directory.CreateDirectory(directoryName);
        }


        public static string[] GetFiles(string directoryName)
        {
            return System.IO.Directory.GetFiles(directoryName);
        }

        public static string[] GetFiles(string directoryName, string searchPattern)
        {
            return System.IO.Directory.GetFiles(directoryName, searchPattern);
        }
        public static string[] GetFiles(string directoryName, string searchPattern, System.IO.SearchOption searchOption)
        {
            return System.IO.Directory.GetFiles(directoryName, searchPattern, searchOption);
        }
    }
}

/*
 * Every method parses its path with Uri.TryCreate first. Exists, Create, OpenRead and ReadAllBytes
 * take the long-path form only for absolute file URIs. Delete prefixes any absolute URI. Move
 * prefixes only when both of its paths are absolute.
 */
using System;
using System.IO;
namespace Garbebex.Utilities
{
    /// <summary>
    /// Wraps System.IO.File so that absolute file paths get the \\?\ long-path prefix (\\?\UNC\ for a
    /// network share); relative or unparsable names go through unchanged.
    /// </summary>
    public static class File
    {
        /// <summary>The long-path form of an absolute path: \\?\C:\..., or \\?\UNC\server\share\... for a share.</summary>
        internal static string LongPath(Uri uri)
        {
            // Example of a local path: C:\x\y.txt becomes \\?\C:\x\y.txt. Example of a share:
            // LocalPath \\server\share\a.txt loses its leading two backslashes through
            // Substring(2), giving \\?\UNC\server\share\a.txt.
            return uri.IsUnc ? GlobalConstantsRoot.LongPathPrefix + @"UNC\" + uri.LocalPath.Substring(2) : GlobalConstantsRoot.LongPathPrefix + uri.LocalPath;
        }

        public static bool Exists(string fileName)
        {
            Uri uri;
            if (Uri.TryCreate(fileName, UriKind.RelativeOrAbsolute, out uri))
            {
                if (uri.IsAbsoluteUri)
                    if (uri.IsFile)
                        return System.IO.File.Exists(LongPath(uri));
            }
            return System.IO.File.Exists(fileName);
        }

        public static void Delete(string fileName)
        {
            Uri uri;
            if (Uri.TryCreate(fileName,UriKind.RelativeOrAbsolute,out uri))
            {
                if (uri.IsAbsoluteUri)
                {
                    System.IO.File.Delete(LongPath(uri));
                    return;
                }
            }
            System.IO.File.Delete(fileName);
        }

        public static System.IO.FileStream Create(string fileName)
        {
            Uri uri;
            if (Uri.TryCreate(fileName, UriKind.RelativeOrAbsolute, out uri))
            {
                if (uri.IsAbsoluteUri)
                    if (uri.IsFile)
                        return System.IO.File.Create(LongPath(uri));
            }
            return System.IO.File.Create(fileName);
        }

        public static System.IO.FileStream OpenRead(string fileName)
        {
            Uri uri;
            if (Uri.TryCreate(fileName, UriKind.RelativeOrAbsolute, out uri))
            {
                if (uri.IsAbsoluteUri)
                    if (uri.IsFile)
                        return System.IO.File.OpenRead(LongPath(uri));
            }
            return System.IO.File.OpenRead(fileName);
        }


        public static void Move(string sourceFilename, string destFilename)
        {
            Uri uri;
            Uri uriDest;
            // If either name fails to parse, the method returns without moving anything and
            // without throwing. Because && short-circuits, the destination is parsed only when the
            // source parsed.
            if (Uri.TryCreate(sourceFilename, UriKind.RelativeOrAbsolute, out uri)
                && Uri.TryCreate(destFilename, UriKind.RelativeOrAbsolute, out uriDest))
            {
                // When exactly one path is absolute, both paths are passed through unprefixed.
                if (uri.IsAbsoluteUri && uriDest.IsAbsoluteUri)
                    System.IO.File.Move(LongPath(uri), LongPath(uriDest));
                else
                    System.IO.File.Move(sourceFilename, destFilename);
            }
        }

        public static byte[] ReadAllBytes(string fileName)
        {
            Uri uri;
            if (Uri.TryCreate(fileName, UriKind.RelativeOrAbsolute, out uri))
            {
                if (uri.IsAbsoluteUri)
                    if (uri.IsFile)
                        return System.IO.File.ReadAllBytes(LongPath(uri));
            }
            return System.IO.File.ReadAllBytes(fileName);
        }
    }
}

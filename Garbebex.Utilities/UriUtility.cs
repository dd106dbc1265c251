/*
 * Resolves a reference against an absolute base URI and returns the resulting text.
 */
using System;

namespace Garbebex.Utilities
{
    public static class UriUtility
    {
        public static string CombineUriToString(string baseUri, string relativeOrAbsoluteUri)
        {
            return new Uri(new Uri(baseUri), relativeOrAbsoluteUri).ToString();
        }

    }
}

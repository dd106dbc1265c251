/*
 * Holds the \\?\ prefix that File.LongPath prepends to absolute paths.
 */
namespace Garbebex.Utilities
{
    public static class GlobalConstantsRoot
    {
        public const string LongPathPrefix = @"\\?\";
    }
}

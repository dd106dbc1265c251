/*
 * Lowercases text and title-cases it under en-US rules, then removes whitespace and the characters
 * @&'()[]#.
 */
using System;
using System.Text.RegularExpressions;
using System.Globalization;

namespace Garbebex.Utilities
{
    public static class StringUtility
    {
        public static string ConvertToCamelCase(string s)
        {
            TextInfo myTI = new CultureInfo("en-US", false).TextInfo;
            string myString = myTI.ToTitleCase(s.ToLower());
            // For example, "my (new) item" becomes "MyNewItem".
            return Regex.Replace(myString, @"(\s+|@|&|'|\(|\)|\[|\]|#)", "");
        }
    }
}       

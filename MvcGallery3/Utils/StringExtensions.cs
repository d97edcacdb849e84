/*
 * Small string helpers: joining an array with commas, wrapping a string in a Uri, and parsing an
 * int with a fallback.
 */
using System;

namespace MvcGallery3.Utils
{
    public static class StringExtensions
    {
        public static string AsCommaSeparated(this string[] theStringArray)
        {
            var sb = new System.Text.StringBuilder();
            foreach (string s in theStringArray)
            {
                sb.AppendFormat(" {0},", s);
            }
            var theString = sb.ToString();
            // {"a","b"} builds " a, b," and trims to "a, b"; an empty array gives "".
            return theString.TrimStart(' ').TrimEnd(',');
        }

        public static Uri AsUri(this string theString)
        {
            return new Uri(theString);
        }
        
        /// <summary>
        /// Null, empty, non-numeric or out-of-range text returns defaultValue.
        /// </summary>
        public static int ToInt(this string theString, int defaultValue = Int32.MinValue)
        {
            int value = defaultValue;
            var result = Int32.TryParse(theString, out value);
            return result ? value : defaultValue;
        }
    }
}

// Replacement for the maker's shared library Obremex.CommonLib (not to be had): regular
// expression shortcuts. A text that does not match gives "" (or an empty collection).
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Obremex.CommonLib.Util
{
    public static class RegexHelper
    {
        public static MatchCollection Match(string input, string pattern, RegexOptions options)
        {
            return Regex.Matches(input ?? "", pattern, options);
        }

        public static string MatchOnce(string input, string pattern, RegexOptions options)
        {
            Match match = Regex.Match(input ?? "", pattern, options);
            return match.Success ? match.Value : "";
        }

        public static bool HasMatch(string input, string pattern, RegexOptions options)
        {
            return Regex.IsMatch(input ?? "", pattern, options);
        }

        /// <summary>
        /// ^ and $ match at each line; . stops at a line end.
        /// </summary>
        public static string MatchOnceMultiLine(string input, string pattern)
        {
            return MatchOnce(input, pattern, RegexOptions.IgnoreCase | RegexOptions.Multiline);
        }

        /// <summary>
        /// . matches line ends too.
        /// </summary>
        public static string MatchOnceSingleLine(string input, string pattern)
        {
            return MatchOnce(input, pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }

        public static MatchCollection MatchMultiLine(string input, string pattern)
        {
            return Match(input, pattern, RegexOptions.IgnoreCase | RegexOptions.Multiline);
        }

        public static IEnumerable<string> MatchStringSingleLine(string input, string pattern)
        {
            List<string> values = new List<string>();
            foreach (Match match in Match(input, pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                values.Add(match.Value);
            }
            return values;
        }
    }
}

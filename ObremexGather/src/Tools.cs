/*
 * Maps a pattern's ResultSelect and MatchMode settings to RegexOptions. It wraps RegexHelper calls
 * with those options for single matches, all matches and yes-or-no matching.
 */
using System.Text.RegularExpressions;
using Obremex.Gather.Model;
using Obremex.CommonLib.Util;
using Obremex.CommonLib.App;
using System;

namespace Obremex.Gather
{
    public static class Tools
    {
        /// <summary>
        /// Matching always ignores case. Last adds RightToLeft so a single match comes from the
        /// end, SingleLine and MultiLine add their own option, and other values add nothing. For
        /// example, ("Last", "MultiLine") gives IgnoreCase | RightToLeft | Multiline.
        /// </summary>
        public static RegexOptions getOption(String ResultSelect, String MatchMode)
        {
            RegexOptions option = RegexOptions.IgnoreCase;
            switch (ResultSelect)
            {
                case "Last":
                    option |= RegexOptions.RightToLeft;
                    break;
                case "First":
                default:
                    break;
            }
            switch (MatchMode)
            {
                case "SingleLine":
                    option |= RegexOptions.Singleline;
                    break;
                case "MultiLine":
                    option |= RegexOptions.Multiline;
                    break;
                default:
                    break;
            }
            return option;
        }

        /// <summary>
        /// This is the extension form. A class that has its own instance Match(string) method gets
        /// that method first in ordinary rp.Match(content) calls.
        /// </summary>
        public static MatchCollection Match(this RegexPattern regPattern, string content)
        {
            return RegexHelper.Match(content, regPattern.Pattern, getOption(regPattern.ResultSelect, regPattern.MatchMode));
        }

        public static string MatchOnce(this RegexPattern regPattern, string content)
        {
            return RegexHelper.MatchOnce(content, regPattern.Pattern, getOption(regPattern.ResultSelect, regPattern.MatchMode));
        }
        /// <summary>
        /// 判断是否匹配
        /// </summary>
        /// <param name="regPattern">正则表达式</param>
        /// <param name="content">内容</param>
        /// <returns>是否匹配</returns>
        public static bool IsMatch(this RegexPattern regPattern, string content)
        {
            return RegexHelper.HasMatch(content, regPattern.Pattern, getOption(regPattern.ResultSelect, regPattern.MatchMode));
        }

    }
}

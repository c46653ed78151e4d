using Obremex.Gather.Model;

namespace Obremex.Gather.BLL
{
    public static class RegexPattern
    {
        /// <summary>
        /// Finds the pattern with this Number in the rule whose Number is ruleId, among the rules of
        /// ProductEntity.Instance; null when there is none.
        /// </summary>
        public static Obremex.Gather.Model.RegexPattern get_pattern_by_number(string ruleId, string number)
        {
            foreach (Rule rule in ProductEntity.Instance.Rules)
            {
                if (rule.Number != ruleId) continue;
                foreach (var pattern in rule.cacheListRegexPatternDataGroup)
                {
                    if (pattern.Number == number) return pattern;
                }
                foreach (var pattern in rule.cacheListRegexPatternDetachValue)
                {
                    if (pattern.Number == number) return pattern;
                }
            }
            return null;
        }
    }
}

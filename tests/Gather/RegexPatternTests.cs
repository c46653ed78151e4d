/*
 * Checks RegexPattern against one small fixed page. The first two tests cover how ResultSelect
 * trims a multi-match result, and when Match and MatchOnce fall back to DefaultValue or an empty
 * string. The third test covers how getRangeContent picks the text to search from its RangeType.
 * For that test, a temporary Rule is put in the shared ProductEntity.Instance.Rules so that a
 * pattern can be found by its RuleId and Number.
 */
using Obremex.Gather;
using Obremex.Gather.Model;
using Xunit;

namespace Obremex.Tests.Gather
{
    public class RegexPatternTests
    {
        const string Html = "<title>Album</title>\n<img src=\"1.jpg\">\n<img src=\"2.jpg\">";

        /// <summary>
        /// The lookbehind matches each src attribute value, so on Html it finds 1.jpg and then
        /// 2.jpg; only the ResultSelect mode varies between calls.
        /// </summary>
        static RegexPattern images(string resultSelect)
        {
            return new RegexPattern() { Pattern = "(?<=src=\")[^\"]+", ResultSelect = resultSelect, MatchMode = "MultiLine" };
        }

        [Fact]
        public void Match_honours_result_select()
        {
            Assert.Equal(new[] { "1.jpg", "2.jpg" }, images("All").Match(Html));
            Assert.Equal(new[] { "1.jpg" }, images("First").Match(Html));
            Assert.Equal(new[] { "2.jpg" }, images("Last").Match(Html));
            // Null input gives an empty result, not the default value.
            Assert.Empty(images("All").Match(null));
            // An empty pattern yields DefaultValue as the single item.
            Assert.Equal(new[] { "none" }, new RegexPattern() { Pattern = "", DefaultValue = "none" }.Match(Html));
        }

        [Fact]
        public void MatchOnce_uses_default_value_without_pattern()
        {
            Assert.Equal("1.jpg", images("First").MatchOnce(Html));
            Assert.Equal("2.jpg", images("Last").MatchOnce(Html));
            Assert.Equal("none", new RegexPattern() { DefaultValue = "none" }.MatchOnce(Html));
            // When a pattern is set but finds nothing, MatchOnce returns an empty string rather
            // than any default.
            Assert.Equal("", images("First").MatchOnce("no pictures"));
        }

        [Fact]
        public void getRangeContent_picks_the_page_or_another_patterns_match()
        {
            // Registering the rule lets a RangeType of "title" resolve to the title pattern
            // through RuleId.
            Rule rule = new Rule() { Number = "range-rule" };
            RegexPattern title = new RegexPattern() { RuleId = "range-rule", Number = "title", RangeType = "StartContent", Pattern = "(?<=<title>).*?(?=</title>)", ResultSelect = "First" };
            rule.cacheListRegexPatternDetachValue.Add(title);
            ProductEntity.Instance.Rules.Add(rule);

            // A RangeType naming another pattern's Number returns that pattern's match on the page
            // ("Album"), and an unknown name gives an empty string.
            Assert.Equal("Album", new RegexPattern() { RuleId = "range-rule", RangeType = "title" }.getRangeContent("http://u", Html, "page"));
            Assert.Equal("", new RegexPattern() { RuleId = "range-rule", RangeType = "unknown" }.getRangeContent("http://u", Html, "page"));
            // StartAndLoopContent searches the third argument when it is non-empty and falls back
            // to the page HTML when it is empty.
            Assert.Equal(Html, new RegexPattern() { RangeType = "StartAndLoopContent" }.getRangeContent("http://u", Html, ""));
            Assert.Equal("page", new RegexPattern() { RangeType = "StartAndLoopContent" }.getRangeContent("http://u", Html, "page"));
            Assert.Equal("", new RegexPattern() { RangeType = "LoopContent" }.getRangeContent("http://u", Html, null));
            Assert.Equal("http://u", new RegexPattern() { RangeType = "StartUrl" }.getRangeContent("http://u", Html, "page"));
            // Removed from the shared singleton so later tests do not find it.
            ProductEntity.Instance.Rules.Remove(rule);
        }
    }
}

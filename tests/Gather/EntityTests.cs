/*
 * Checks how Gather's entities pull values out of text with a rule's regex patterns, scripts,
 * replace lists and defaults, and how they serialize to JSON. Two helpers build RegexPattern
 * objects with fixed match settings and a Rule whose data group pattern and value patterns go
 * straight into its cache lists. Other cases cover URL scheme prefixes, SetIndex parsing, the
 * failed-URL file in the save folder and the JSON shapes of DTEntity, TransferEntity and their
 * flows.
 */
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json.Linq;
using Obremex.Gather;
using Xunit;
using FileEntity = Obremex.Gather.FileEntity;
using RegexPattern = Obremex.Gather.Model.RegexPattern;
using Rule = Obremex.Gather.Model.Rule;

namespace Obremex.Tests.Gather
{
    public class EntityTests
    {
        static RegexPattern pattern(string number, string regex, string resultSelect = "First")
        {
            // Each pattern matches single-line from the start of the content and takes the First
            // match unless resultSelect says otherwise.
            return new RegexPattern() { Number = number, Pattern = regex, ResultSelect = resultSelect, MatchMode = "SingleLine", RangeType = "StartContent" };
        }

        static Rule rule(string dataGroup, params RegexPattern[] values)
        {
            Rule r = new Rule();
            // The data group pattern decides how the text is split into entries; its number is
            // "group".
            r.cacheListRegexPatternDataGroup.Add(pattern("group", dataGroup));
            r.cacheListRegexPatternDetachValue.AddRange(values);
            return r;
        }

        [Fact]
        public void FileEntity_detach_values_runs_script_replace_default_and_download_key()
        {
            RegexPattern url = pattern("FileUrl", "(?<=src=\")[^\"]+");
            url.JSCode = "function run(v) { return v.toUpperCase(); }";
            url.IsNeedDownload = 1;
            RegexPattern name = pattern("FileName", "(?<=alt=\")[^\"]+");
            name.Replace = "old\r\n\r\nzz\r\n";
            name.DefaultValue = "noname";
            RegexPattern title = pattern("FileTitle", "(?<=<p>)[^<]+", "All");
            title.Replace = "t T";
            title.JSCode = "function run(v) { return v + '!'; }";
            title.IsNeedDownload = 1;
            string html = "<img src=\"http://a/b.jpg\" alt=\"old\"><p>t1</p><p>t2</p>";

            // With the group pattern "plain" the html gives one entry, so one item carries all
            // three values.
            JArray list = JArray.Parse(new FileEntity().detach_values(rule("plain", url, name, title), html));

            Assert.Single(list);
            Assert.Equal("HTTP://A/B.JPG", (string)list[0]["Values"]["FileUrl"]);
            // FileName: the match "old", with the replace text applied, ends as DefaultValue
            // "noname".
            Assert.Equal("noname", (string)list[0]["Values"]["FileName"]);
            // FileTitle: "t2"; the replace "t T" gives "T2", and the script adds "!".
            Assert.Equal("T2!", (string)list[0]["Values"]["FileTitle"]);
            // DownloadKey lists the values marked IsNeedDownload, comma separated, in pattern
            // order.
            Assert.Equal("FileUrl,FileTitle", (string)list[0]["DownloadKey"]);
        }

        [Fact]
        public void SetEntity_detach_values_reads_json_and_count_groups()
        {
            string json = "{\"list\":[{\"id\":1},{\"id\":2},{\"id\":3}]}";
            // "json:list" with count 2 keeps the first two items of the array; "count:" returns
            // the matched number as a JSON string.
            Assert.Equal("[{\"id\":1},{\"id\":2}]", new SetEntity().detach_values(rule("json:list"), json, 2));
            Assert.Equal("\"12\"", new SetEntity().detach_values(rule("count:(?<=total:)\\d+"), "total:12"));
            // A missing key and text that is not JSON both give empty text.
            Assert.Equal("", new SetEntity().detach_values(rule("json:missing"), json));
            Assert.Equal("", new SetEntity().detach_values(rule("json:list"), "not json"));

            RegexPattern name = pattern("SetName", "(?<=<h1>)[^<]+");
            name.JSCode = "function run(v) { return v.toUpperCase(); }";
            name.Replace = "A B\n";
            RegexPattern url = pattern("SetUrl", "(?<=href=\")[^\"]+");
            url.JSCode = "function run(v) { return v + '/'; }";
            JArray list = JArray.Parse(new SetEntity().detach_values(rule("plain", name, url), "<h1>album</h1><a href=\"http://h/s\">"));
            // SetName: "album"; the script gives "ALBUM", then "A B" turns A into B, giving
            // "BLBUM", so the script runs before the replace.
            Assert.Equal("BLBUM", (string)list[0]["Values"]["SetName"]);
            Assert.Equal("http://h/s/", (string)list[0]["Values"]["SetUrl"]);
        }

        [Fact]
        public void detach_values_without_patterns_gives_empty_text()
        {
            Assert.Equal("", new FileEntity().detach_values(new Rule(), "x"));
            Assert.Equal("", new SetEntity().detach_values(rule("plain"), "x"));
        }

        [Fact]
        public void Entity_values_and_url_prefixes()
        {
            SetEntity set = new SetEntity() { Url = "//host/set" };
            // A scheme-relative Url gets https: on a set and http: on a file.
            Assert.Equal("https://host/set", set.Url);
            Assert.Equal(-1, set.Index);
            // SetIndex "12a" is not a whole number, so Index stays -1.
            set.SetValue("SetIndex", "12a");
            Assert.Equal(-1, set.Index);
            Assert.Equal("http://host/a.jpg", new FileEntity() { Url = "//host/a.jpg" }.Url);
        }

        [Fact]
        public void output_failed_url_appends_to_the_save_folder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "obremex-failed-" + System.Guid.NewGuid().ToString("N"));
            // The failed-URL file goes in the configured save folder, pointed here at a new
            // temporary path.
            Obremex.CommonLib.App.Global.config.setValue("ResourceSaveFolder", folder, false);

            new FileEntity() { Url = "//host/a.jpg" }.output_failed_url();
            new FileEntity() { Url = "http://host/b.jpg" }.output_failed_url();

            // Each call appends one line ending in CRLF; the scheme-relative address is written
            // with its http: prefix.
            Assert.Equal("http://host/a.jpg\r\nhttp://host/b.jpg\r\n", File.ReadAllText(Path.Combine(folder, "图片下载失败链接.txt")));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void DTEntity_and_TransferEntity_serialize_to_json()
        {
            // Default enum values serialize as 0, with empty lists and a null CookieFlag.
            Assert.Equal("{\"Status\":0,\"Cmd\":0,\"Flows\":[]}", DTEntity.FailetoJsonStatus(default(DTStatus)));
            Assert.Equal("{\"Cmd\":0,\"listTask\":[],\"ListEntity\":[],\"TaskId\":0,\"CookieFlag\":null}", TransferEntity.toJsonOnlyRetCode(default(TransferCmd)));

            DTEntity dt = new DTEntity();
            FlowEntity flow = new FlowEntity() { Number = "n1", Rule = new Rule() { Number = "r1" } };
            flow.fes.Add(new FileEntity() { Url = "http://host/a.jpg" });
            dt.Flows.Add(flow);
            JObject jo = JObject.Parse(dt.toJson());
            Assert.Equal("r1", (string)jo["Flows"][0]["Rule"]["Number"]);
            // A file's Url is kept under Values.FileUrl, and its Name under Values.FileName.
            Assert.Equal("http://host/a.jpg", (string)jo["Flows"][0]["fes"][0]["Values"]["FileUrl"]);
            TransferEntity te = new TransferEntity() { TaskId = 7 };
            te.ListEntity.Add(new FileEntity() { Name = "a" });
            Assert.Equal("a", (string)JObject.Parse(te.toJson())["ListEntity"][0]["Values"]["FileName"]);
        }
    }
}

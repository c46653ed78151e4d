/*
 * Checks Script running Python source held in SourceCode. pyGet calls a named function with string
 * arguments and converts its return value to the requested .NET type, including lists of
 * FileEntity and SetEntity parsed from tagged strings. A missing function, a mismatched result
 * type, or source that does not parse each give the type's default instead of an exception. The
 * refuse case is also looked up in the global debug log under BizCode and function name.
 * detach_files and detach_sets pass the rule code and the content as the script function's two
 * arguments.
 */
using System.Collections;
using System.Collections.Generic;
using Obremex.Gather;
using Xunit;
using FileEntity = Obremex.Gather.Model.FileEntity;
using Script = Obremex.Gather.Model.Script;

namespace Obremex.Tests.Gather
{
    public class ScriptTests
    {
        /// <summary>
        /// Each function returns a different shape for pyGet to convert: text, bool, list, dict, or
        /// tagged strings for files and sets; refuse returns plain text where a list is expected.
        /// </summary>
        const string Source = @"
def upper(content):
    return content.upper() + '\\u4e2d'
def same(content, param):
    return content == param
def split(content):
    return content.split(',')
def table(content):
    return {'a': content, 1: 'one'}
def files(content):
    return ['<fe_name>a\\u4e2d.jpg</fe_name><fe_url>' + content + '/a.jpg</fe_url><fe_id>7</fe_id>']
def sets(content):
    return ['<se_name>s1</se_name><se_url>' + content + '/s1</se_url><se_index>2</se_index><se_count>x</se_count>']
def refuse(content):
    return 'bad input'
def detach_files(rule, content):
    return ['<fe_name>' + rule + '</fe_name><fe_url>' + content + '</fe_url>']
def detach_sets(rule, content):
    return ['<se_name>' + rule + '</se_name><se_index>3</se_index>']
";

        static Script script()
        {
            return new Script() { BizCode = "sys", SourceCode = Source };
        }

        [Fact]
        public void pyGet_converts_each_result_type()
        {
            Script s = script();
            Assert.Equal("ABC中", s.pyGet<string>("upper", "abc"));
            Assert.True(s.pyGet<bool>("same", "x", "x"));
            Assert.False(s.pyGet<bool>("same", "x", "y"));
            Assert.Equal(new List<string> { "a", "b" }, s.pyGet<List<string>>("split", "a,b"));
            Hashtable ht = s.pyGet<Hashtable>("table", "v");
            Assert.Equal("v", ht["a"]);
            // The dict's integer key 1 is read back under the string key "1".
            Assert.Equal("one", ht["1"]);

            FileEntity file = Assert.Single(s.pyGet<List<FileEntity>>("files", "http://h"));
            Assert.Equal("a中.jpg", file.Name);
            Assert.Equal("http://h/a.jpg", file.Url);
            Assert.Equal("7", file.Id);
            // A file string without a refer tag leaves Refer as an empty string.
            Assert.Equal("", file.Refer);

            SetEntity set = Assert.Single(s.pyGet<List<SetEntity>>("sets", "http://h"));
            Assert.Equal("s1", set.Name);
            Assert.Equal("http://h/s1", set.Url);
            Assert.Equal(2, set.Index);
            // The non-numeric se_count "x" becomes 0 instead of dropping the item.
            Assert.Equal(0, set.Count);
        }

        [Fact]
        public void pyGet_failures_give_the_default_and_are_logged()
        {
            Script s = script();
            Obremex.CommonLib.App.Global.logs.getDebug(9999);
            Assert.Null(s.pyGet<List<SetEntity>>("refuse", "x"));
            Assert.Null(s.pyGet<string>("missing", "x"));
            // A dict requested as a list of strings gives null, and string items requested as ints
            // also give null.
            Assert.Null(s.pyGet<List<string>>("table", "x"));
            Assert.Null(s.pyGet<List<int>>("split", "a"));
            // Requested as bool, the same failing conversion gives the default false.
            Assert.False(s.pyGet<bool>("split", "a"));
            // The logged line joins BizCode, the function name, a fixed error text and the
            // script's returned text.
            Assert.Contains(Obremex.CommonLib.App.Global.logs.getDebug(9999), line => line.Contains("sys:refuse:运行脚本时发生错误：bad input"));
            // Source that fails to parse returns null too, without throwing.
            Assert.Null(new Script() { SourceCode = "def broken(:" }.pyGet<string>("broken", "x"));
        }

        [Fact]
        public void methodExist_looks_at_the_source()
        {
            Assert.True(script().methodExist("upper"));
            Assert.False(script().methodExist("lower"));
        }

        [Fact]
        public void detach_files_and_detach_sets_pass_the_rule_code()
        {
            // The first argument reaches the script as rule and the second as content, so each
            // shows up in the tag built from it.
            FileEntity file = Assert.Single(script().detach_files("r.jpg", "http://h/r.jpg"));
            Assert.Equal("r.jpg", file.Name);
            Assert.Equal("http://h/r.jpg", file.Url);
            SetEntity set = Assert.Single(script().detach_sets("rule1", "c"));
            Assert.Equal("rule1", set.Name);
            Assert.Equal(3, set.Index);
            // Source that defines no detach_files function gives an empty list, not null.
            Assert.Empty(new Script() { SourceCode = "x = 1" }.detach_files("r", "c"));
        }
    }
}

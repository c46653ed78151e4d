/*
 * Main reads an HTML file and takes values from it by two routes. First, a rule with one
 * data-group pattern and two detach-value patterns goes to
 * Obremex.Gather.FileEntity.detach_values, and the result is printed. Then a Python script's
 * get_files result comes back from pyGet as a list of the model FileEntity, and each name and URL
 * is printed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Obremex.Gather;
using Obremex.Gather.Model;
using FileEntity = Obremex.Gather.Model.FileEntity;

// Applies a rule with regex patterns and a Python script to an HTML file:
//   mono GatherExample.exe page.html
class Program
{
    static void Main(string[] args)
    {
        // Throws when no path is given in args[0].
        string html = File.ReadAllText(args[0]);

        Rule rule = new Rule() { Number = "example" };
        rule.cacheListRegexPatternDataGroup.Add(new RegexPattern() { Pattern = "plain" });
        rule.cacheListRegexPatternDetachValue.Add(new RegexPattern() { Number = "Title", Pattern = "(?<=<title>).*?(?=</title>)", ResultSelect = "First", MatchMode = "SingleLine" });
        rule.cacheListRegexPatternDetachValue.Add(new RegexPattern() { Number = "FirstPicture", Pattern = "(?<=<img[^>]*src=\")[^\"]+", ResultSelect = "First", IsNeedDownload = 1, JSCode = "function run(v) { return v.trim(); }" });
        // This is Obremex.Gather.FileEntity, not the model FileEntity alias used below.
        Console.WriteLine("Regex patterns: " + new Obremex.Gather.FileEntity().detach_values(rule, html));

        // The doubled quotes reach Python as single ones. For example, <img src="a/b.png"> yields
        // url a/b.png and name b.png.
        Script script = new Script() { BizCode = "example", SourceCode = @"
import re
def get_files(content):
    return ['<fe_url>%s</fe_url><fe_name>%s</fe_name>' % (u, u.split('/')[-1]) for u in re.findall(r'<img[^>]*src=""([^""]+)""', content)]
" };
        foreach (FileEntity file in script.pyGet<List<FileEntity>>("get_files", html))
        {
            Console.WriteLine("Python script: {0} <- {1}", file.Name, file.Url);
        }
    }
}

/*
 * Describes one file found while gathering and turns page content into extracted values. Its url,
 * name, id and other fields live in the Entity value table under fixed keys, and a DownloadRequest
 * carries its progress counters. detach_values lets the rule's first data-group pattern choose the
 * mode. A json: prefix cuts an array out of JSON content, a count: prefix returns one matched
 * text, and anything else runs every detach-value pattern through do_script and replace_value into
 * one Entity. The script engine, and the script last loaded into it, stay on the instance between
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Obremex.Gather.Model;
using Obremex.CommonLib.Util;

namespace Obremex.Gather
{
    /// <summary>
    /// Tracks progress for one download: the user request it came from, plus finished and planned
    /// counts that both start at zero.
    /// </summary>
    public class DownloadRequest
    {
        public UserRequest userRequest { get; set; }
        public int FinishedCount=0;
        public int PlanCount = 0;
    }
    public class FileEntity : Entity
    {
        public int FailedCount;
        public string InputUrl = "";
        public bool IsDownloaded = false;
        public FileEntity()
        {
            // Each new entity gets its own DownloadRequest instance.
            downloadRequest = new DownloadRequest();
        }

        public string Url
        {
            get
            {
                string v=GetValue("FileUrl");
                if(v.StartsWith("//"))
                {
                    v = "http:"+v;
                }
                return v;
            }
            set
            {
                SetValue("FileUrl", value);
            }
        }

        public string Description
        {
            get
            {
                return GetValue("FileDescription");
            }
            set
            {
                SetValue("FileDescription", value);
            }
        }

        public string UrlBak
        {
            get
            {
                return GetValue("FileUrlBak");
            }
            set
            {
                SetValue("FileUrlBak", value);
            }
        }

        public string Name
        {
            get
            {
                return GetValue("FileName");
            }
            set
            {
                SetValue("FileName", value);
            }
        }

        public string Id
        {
            get
            {
               return GetValue("FileId");
            }
            set
            {
                SetValue("FileId",value);
            }
        }
        public string Time
        {
            get
            {
                return GetValue("FileTime");
            }
            set
            {
                SetValue("FileTime", value);
            }
        }
        public string ExtName
        {
            get
            {
                return GetValue("FileExtName");
            }
            set
            {
                SetValue("FileExtName", value);
            }
        }

        public string ShortName
        {
            get
            {
                return GetValue("ShortName");
            }
            set
            {
                SetValue("ShortName", value);
            }
        }

        public string Refer
        {
            get
            {
                return GetValue("FileRefer");
            }
            set
            {
                SetValue("FileRefer", value);
            }
        }

        public string SecurityProtocol
        {
            get
            {
                return GetValue("FileSecurityProtocol");
            }
            set
            {
                SetValue("FileSecurityProtocol", value);
            }
        }

        public string AutoJoinGroup
        {
            get
            {
                return GetValue("AutoJoinGroup");
            }
            set
            {
                SetValue("AutoJoinGroup", value);
            }
        }
        public DownloadRequest downloadRequest { get; set;}

        /// <summary>
        /// Records the url of a failed download as one line in a fixed-name text file under the
        /// ResourceSaveFolder setting. It falls back to D:\Output when that setting is empty, and
        /// creates the folder first so the write has a target.
        /// </summary>
        public void output_failed_url()
        {
            string folder = Obremex.CommonLib.App.Global.config.getValue("ResourceSaveFolder");
            if (string.IsNullOrEmpty(folder))
            {
                folder = "D:\\Output";
            }
            Obremex.CommonLib.IO.Path.createFolder(folder);
            string fileName = string.Format("{0}\\图片下载失败链接.txt", folder);
            Obremex.CommonLib.IO.File.WriteLine(fileName, Url + "\r\n", "utf-8");
        }

        public global::MSScriptControl.ScriptControl MSScriptControl { get; set; }

        /// <summary>
        /// The script last given to MSScriptControl with AddCode.
        /// </summary>
        private string addedScript;

        /// <summary>
        /// Runs the rule's JavaScript on one matched value. The script must define a function named
        /// run that takes one argument, and its result becomes the new value. An empty script
        /// passes the value through unchanged, and a null result becomes empty text.
        /// </summary>
        private string do_script(string script, string param)
        {
            if (string.IsNullOrEmpty(script)) return param;
            // The engine is built and given code on the first call and again whenever the script
            // differs from the last one, so each pattern runs the run function of its own script.
            if (script != addedScript) MSScriptControl = null;
            if (MSScriptControl == null)
            {
                MSScriptControl = new global::MSScriptControl.ScriptControlClass();
                //允许使用一些对象方法(即不允许操作文件系统，执行外部可执行程序)
                MSScriptControl.UseSafeSubset = true;
                //设置脚本语言
                MSScriptControl.Language = "JavaScript";
                //传入脚本字符串
                MSScriptControl.AddCode(script);
                addedScript = script;
            }
            //启动返回计算结果
            object[] parameters = new object[] { param };
            object result = MSScriptControl.Run("run", ref parameters);
            if (result == null) return "";
            return result.ToString();
        }

        /// <summary>
        /// Applies replace rules line by line. Each line is either "old new", which replaces, or
        /// "old", which deletes, with the parts separated by single spaces; lines with more than
        /// two parts are skipped. Rules work on the running result in order, so "abc" with the
        /// rules "a b" and then "c" becomes "bbc" and then "bb".
        /// </summary>
        private string replace_value(string input, string replace)
        {
            if (string.IsNullOrEmpty(replace)) return input;
            string[] arr = replace.Split('\n');
            foreach (var item in arr)
            {
                string[] rv = item.Replace("\r", "").Split(' ');
                // An empty line, or a rule with an empty old value, has nothing to replace.
                if (rv[0].Length == 0) continue;
                if (rv.Length == 0 || rv.Length > 2)
                {
                    continue;
                }
                else
                {
                    if (rv.Length == 1)
                    {
                        input = input.Replace(rv[0], "");
                    }
                    else
                    {
                        input = input.Replace(rv[0], rv[1]);
                    }
                }
            }
            return input;
        }

        /// <summary>
        /// Turns content into JSON text according to the rule. Every branch of the loop returns, so
        /// only the first entry of cacheListRegexPatternDataGroup is examined; an empty group list
        /// gives empty text.
        /// </summary>
        public string detach_values(Rule rule, string content, int detachCount = 9999999)
        {
            //先获取数据结果
            foreach (var item in rule.cacheListRegexPatternDataGroup)
            {
                var pattern = item.Pattern;
                // json:NAME parses the content as a JSON object and returns the first detachCount
                // elements of its NAME array. For example, detachCount 2 on five elements returns
                // two. Any parse or lookup failure is swallowed and yields empty text.
                if (pattern.StartsWith("json:"))
                {
                    try
                    {
                        var jo = JObject.Parse(content);
                        if (jo != null)
                        {
                            var joName = pattern.Replace("json:", "");
                            JArray jsonArray = jo[joName] as JArray;
                            JArray detached = new JArray();
                            int detach_count = Math.Min(detachCount, jsonArray.Count);
                            if (jsonArray != null)
                            {
                                // index counts the elements already added, so the loop breaks
                                // after the detach_count-th element. A non-empty array still gives
                                // its first element when detach_count is 0.
                                int index = 1;
                                foreach (JToken token in jsonArray)
                                {
                                    detached.Add(token);
                                    if (index >= detach_count)
                                    {
                                        //说明足够了
                                        break;
                                    }
                                    index++;
                                }
                                return JsonConvert.SerializeObject(detached);
                            }
                        }
                    }
                    catch (Exception)
                    {

                    }
                    return "";
                }
                else if (pattern.StartsWith("count:"))
                {
                    try
                    {
                        int count = 0;
                        var patternCount = pattern.Replace("count:", "");
                        var countText = Obremex.CommonLib.Util.RegexHelper.MatchOnceMultiLine(content, patternCount);
                        int.TryParse(countText, out count);
                        count = Math.Min(detachCount, count);
                        return JsonConvert.SerializeObject(countText);
                    }
                    catch (Exception)
                    {

                    }
                    return "";
                }
                //普通的解析
                //先获取数据结果
                List<Entity> list_entity = new List<Entity>();
                if (rule.cacheListRegexPatternDetachValue.Count == 0)
                {
                    return "";
                }
                // Every pattern writes into this one Entity, each under its own Number.
                Entity entity = new Entity();
                foreach (var itemRegexPattern in rule.cacheListRegexPatternDetachValue)
                {
                    // This calls the instance Match of RegexPattern, which returns the matched
                    // texts as strings. It returns DefaultValue alone when Pattern is empty.
                    var nodes = itemRegexPattern.Match(content);
                    foreach (var node in nodes)
                    {
                        string matchValue = node;
                        // Each match is scripted first and then rewritten by the replace rules. An
                        // empty outcome falls back to the pattern's DefaultValue.
                        matchValue = do_script(itemRegexPattern.JSCode, matchValue);
                        var output = replace_value(matchValue, itemRegexPattern.Replace);
                        if (string.IsNullOrEmpty(output))
                        {
                            output = itemRegexPattern.DefaultValue;
                        }
                        entity.SetValue(itemRegexPattern.Number, output);
                        // Unless ResultSelect is All, only the first match is stored. With All,
                        // every match is written to the same key, so the last one remains.
                        if (itemRegexPattern.ResultSelect != "All")
                        {
                            break;
                        }
                    }
                    // A pattern flagged IsNeedDownload 1 adds its Number to DownloadKey even when
                    // nothing matched.
                    if (itemRegexPattern.IsNeedDownload == 1)
                    {
                        entity.DownloadKey += itemRegexPattern.Number + ",";
                    }
                }
                // Drops the trailing comma, so "img,thumb," becomes "img,thumb".
                if (entity.DownloadKey.Length > 0)
                {
                    entity.DownloadKey = entity.DownloadKey.Substring(0, entity.DownloadKey.Length - 1);
                }
                list_entity.Add(entity);
                // The result is a one-element list; each Entity serializes with its DownloadKey
                // and its Values table.
                return JsonConvert.SerializeObject(list_entity);
            }
            return "";
        }
    }
}

/*
 * Represents one set record and extracts values for it from page content. Its named properties
 * read and write fixed keys of the Entity value table, and Index and Count are stored as text and
 * parsed back. detach_values lets the rule's first data-group pattern choose the mode. json:
 * slices an array and count: returns one matched text; otherwise every detach-value pattern is
 * matched, scripted, rewritten and stored into one Entity. The script engine, and the script last
 * loaded into it, persist on the instance across calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Obremex.Gather.Model;

namespace Obremex.Gather
{
    public class SetEntity:Entity
    {
        public string InputUrl = "";
        public SetEntity()
        {
            // Each set gets a fresh DownloadRequest, with both counters at zero.
            downloadRequest = new DownloadRequest();
        }

        public string Url
        {
            get
            {
                string v = GetValue("SetUrl");
                if (v.StartsWith("//"))
                {
                    v = "https:" + v;
                }
                return v;
            }
            set
            {
                SetValue("SetUrl", value);
            }
        }
        /// <summary>
        /// Index is stored as text under SetIndex, so setting 3 stores "3" and reads back 3. A
        /// missing or non-numeric value reads as -1.
        /// </summary>
        public int Index
        {
            get
            {
                return GetIntValue("SetIndex",-1);
            }
            set
            {
                SetValue("SetIndex", value.ToString());
            }
        }

        /// <summary>
        /// Count uses the same storage as Index, under SetCount, and also reads as -1 when absent
        /// or unparsable.
        /// </summary>
        public int Count
        {
            get
            {
                return GetIntValue("SetCount",-1);
            }
            set
            {
                SetValue("SetCount", value.ToString());
            }
        }
        
        public string PrivewUrl
        {
            get
            {
                return GetValue("SetPrivewUrl");
            }
            set
            {
                SetValue("SetPrivewUrl", value);
            }
        }
        public string Name
        {
            get
            {
                return GetValue("SetName");
            }
            set
            {
                SetValue("SetName", value);
            }
        }

        public string Id
        {
            get
            {
                return GetValue("SetId");
            }
            set
            {
                SetValue("SetId",value);
            }
        }
        public string Category
        {
            get
            {
                return GetValue("SetCategory");
            }
            set
            {
                SetValue("SetCategory",value);
            }
        }
        public string Time
        {
            get
            {
                return GetValue("SetDateTime");
            }
            set
            {
                SetValue("SetDateTime", value);
            }
        }
        public string Description
        {
            get
            {
                return GetValue("SetDescription");
            }
            set
            {
                SetValue("SetDescription", value);
            }
        }

        public string Type
        {
            get
            {
                return GetValue("Type");
            }
            set
            {
                SetValue("Type", value);
            }
        }

        public DownloadRequest downloadRequest { get; set; }
        public global::MSScriptControl.ScriptControl MSScriptControl { get; set; }

        /// <summary>
        /// The script last given to MSScriptControl with AddCode.
        /// </summary>
        private string addedScript;

        /// <summary>
        /// Passes one matched value to the function named run in the given JavaScript and returns
        /// its result as text. A null result becomes empty text, and an empty script returns the
        /// value untouched.
        /// </summary>
        private string do_script(string script, string param)
        {
            if (string.IsNullOrEmpty(script)) return param;
            // Built and loaded on the first call and again whenever the script differs from the
            // last one, so every call runs the run function of the script it is passed.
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
        /// Reads replace as lines of "old new" or "old", split on single spaces, and applies them
        /// in order to the running text. A lone old value is deleted, and lines of three or more
        /// parts are ignored. For example, "x-y" with the rules "- _" and then "y" becomes "x_y"
        /// and then "x_".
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
        /// Produces JSON text from content using the rule. Every branch of the loop returns, so
        /// only the first data-group pattern decides the mode, and no data-group patterns means
        /// empty text.
        /// </summary>
        public string detach_values(Rule rule, string content, int detachCount = 9999999)
        {
            //先获取数据结果
            foreach (var item in rule.cacheListRegexPatternDataGroup)
            {
                var pattern = item.Pattern;
                // json:NAME parses the content as a JSON object and returns up to detachCount
                // elements of its NAME array; errors give empty text. For example, detachCount 3
                // over ten elements returns the first three.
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
                                // The break comes once index reaches detach_count, so a non-empty
                                // array always contributes its first element, even when
                                // detach_count is 0.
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
                // With no detach-value patterns the result is empty text rather than a list.
                if (rule.cacheListRegexPatternDetachValue.Count == 0)
                {
                    return "";
                }
                // One Entity collects the output of all the patterns, each under its own Number.
                Entity entity = new Entity();
                foreach (var itemRegexPattern in rule.cacheListRegexPatternDetachValue)
                {
                    // The instance Match on RegexPattern returns the matched strings, or
                    // DefaultValue alone when Pattern is empty.
                    var nodes = itemRegexPattern.Match(content);
                    foreach (var node in nodes)
                    {
                        string matchValue = node;
                        // The script runs first and the replace rules second; an empty result
                        // takes the pattern's DefaultValue.
                        matchValue = do_script(itemRegexPattern.JSCode, matchValue);
                        var output = replace_value(matchValue, itemRegexPattern.Replace);
                        if (string.IsNullOrEmpty(output))
                        {
                            output = itemRegexPattern.DefaultValue;
                        }
                        entity.SetValue(itemRegexPattern.Number, output);
                        // Any ResultSelect other than All keeps only the first match. All writes
                        // each match to the same key, so the last one wins.
                        if (itemRegexPattern.ResultSelect != "All")
                        {
                            break;
                        }
                    }
                    // IsNeedDownload 1 marks the pattern's Number for download whether or not the
                    // pattern matched.
                    if (itemRegexPattern.IsNeedDownload == 1)
                    {
                        entity.DownloadKey += itemRegexPattern.Number + ",";
                    }
                }
                // Trims the final comma, so the Numbers a and b give "a,b".
                if (entity.DownloadKey.Length > 0)
                {
                    entity.DownloadKey = entity.DownloadKey.Substring(0, entity.DownloadKey.Length - 1);
                }
                list_entity.Add(entity);
                // Serializes a one-element list holding the Entity's DownloadKey and Values.
                return JsonConvert.SerializeObject(list_entity);
            }
            return "";
        }
    }
}

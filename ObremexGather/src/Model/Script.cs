/*
 * Runs the IronPython code held in SourceCode and turns what named Python functions return into
 * .NET values. These values are strings, bools, string lists, Hashtables, and lists of FileEntity
 * and SetEntity records parsed from tag-wrapped strings. Each instance builds its own engine and
 * scope in the constructor, and functions defined by executing the source into that scope are
 * later looked up by name. pyGet rewrites SourceCode in place and caches by an MD5 of the
 * rewritten text, so a given source is executed once until Clear. The detach_* methods compile and
 * execute the current source on every call. All of them catch exceptions, log them through
 * Global.logs.AddDebug and return a default or what was built so far.
 */
using Obremex.Gather.Model.Dummy;
using Microsoft.Scripting.Hosting;
using IronPython.Hosting;
using Obremex.CommonLib.App;
using Obremex.CommonLib.Util;
using List = IronPython.Runtime.PythonList;
using IronPython.Runtime;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.IO;
namespace Obremex.Gather.Model
{
    /// <summary>
    /// 脚本（CreateTime 2013/11/7 16:15:00）
    /// </summary>
    [Serializable]
    public class Script : Obremex.Gather.Model.Dummy.Script
    {
        #region 铿速动态解释器 iron python

        /// <summary>
        /// Each instance has its own engine, built by its constructor; its _scope belongs to that
        /// engine.
        /// </summary>
        Microsoft.Scripting.Hosting.ScriptEngine _engine;
        /// <summary>
        /// Executing SourceCode into this scope leaves every function the script defines as a
        /// variable here, so later calls can fetch it with GetVariable; running other source into
        /// the same scope replaces the names it redefines and keeps the rest.
        /// </summary>
        Microsoft.Scripting.Hosting.ScriptScope _scope = null;

        public Script()
        {
            // A fresh IronPython runtime per instance, so scripts of different Script objects do
            // not see each other's definitions; every public method returns its default when the
            // engine or scope is missing.
            _engine = Python.CreateEngine();
            if (_engine != null)
            {
                _scope = _engine.CreateScope();
            }
        }

        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public Script Clone()
        {
            // The copy is built through the constructor, so it gets its own engine, an empty scope
            // and an empty htScript; only the listed properties are copied, and the copy executes
            // its source again on first use.
            Script item = new Script();
            item.Action = this.Action;
            item.BizCode = this.BizCode;
            item.Caption = this.Caption;
            item.ID = this.ID;
            item.Order = this.Order;
            item.RuleId = this.RuleId;
            item.ScriptLanguage = this.ScriptLanguage;
            item.SourceCode = this.SourceCode;
            item.VIPLevel = this.VIPLevel;

            return item;
        }

        /// <summary>
        /// 脚本中是否包含方法
        /// </summary>
        /// <param name="fn_name"></param>
        /// <returns></returns>
        public bool methodExist(string fn_name)
        {
            // Without an engine or scope this answers false, the same cases in which pyGet would
            // return its default without running anything.
            if (_engine == null) return false;
            if (_scope == null) return false;
            // This is a plain text test on the source, not a lookup in the scope. For "get", a
            // line must start with "def get(": "def get_list(" or a commented "# def get(" does not
            // count.
            if (Regex.IsMatch(SourceCode, @"^def\s+" + Regex.Escape(fn_name) + @"\s*\(", RegexOptions.Multiline))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Keys are MD5 strings of SourceCode as rewritten by pyGet; a key being present means that
        /// text has already been executed into _scope, so pyGet skips compiling it again.
        /// </summary>
        private Hashtable htScript = new Hashtable();

        /// <summary>
        /// 清空已编译过的方法
        /// </summary>
        public void Clear()
        {
            // Only forgets which sources were executed; _scope keeps its variables, and the next
            // pyGet call executes SourceCode into it again even if the text has not changed.
            htScript.Clear();
        }

        /// <summary>
        /// Chooses how to call fn_name and convert its return value by the exact type T; a T
        /// outside string, bool, object, List&lt;string&gt;, Hashtable, List&lt;FileEntity&gt; and
        /// List&lt;SetEntity&gt; still runs the script once but returns default(T).
        /// </summary>
        public T pyGet<T>(string fn_name /*方法名称*/, string content /*需要处理的内容*/, object param /*其他参数*/= null)
        {
            // Holding the boxed default(T) lets the final (T)result cast succeed on every early
            // exit: false for bool, null for the reference types.
            object result = default(T);

            if (_engine == null) return (T)result;
            if (_scope == null) return (T)result;

            try
            {
                // Backslashes are doubled so the path survives inside a Python string literal:
                // C:\App becomes C:\\App in the source and reads back as C:\App. The result is
                // written back to SourceCode, so it persists for later calls, detach_* included.
                SourceCode = SourceCode.Replace("{@AppFolder}", Global.getAppPath(AppType.Desktop).Replace("\\", "\\\\"));
                //先删除string.py
                string str_py_file_path = string.Format("{0}\\Python\\tools\\string.py", Global.getAppPath(AppType.Desktop));
                // Runs on every pyGet call; when the file is absent nothing is deleted and
                // execution goes on.
                if (File.Exists(str_py_file_path))
                {
                    File.Delete(str_py_file_path);
                }

                //把import部分的string替换为tx_str
                SourceCode = Regex.Replace(SourceCode, @"(?<=import\s+[\w., \t]*?)\bstring\b", "tx_str");

                // The key is taken after both rewrites, so it matches the text actually compiled;
                // a second pass of the rewrites changes nothing, because the placeholder is gone
                // and tx_str does not match \bstring\b, so repeated calls produce the same key.
                string md5_value = Obremex.CommonLib.App.Cryptography.MD5.Encrypt16(SourceCode);
                // A compile or execution error jumps to the catch before Add, so no key is stored
                // and the next call tries the same source again.
                if (!htScript.Contains(md5_value))
                {
                    ScriptSource source = _engine.CreateScriptSourceFromString(SourceCode);
                    CompiledCode code = source.Compile();
                    object obj = code.Execute(_scope);
                    htScript.Add(md5_value, source);
                }

                // Comparison is by exact type, so for example List<object> or a subclass of
                // Hashtable matches no branch.
                Type type = typeof(T);
                if (type == typeof(string))
                {
                    string v = "";
                    // GetVariable throws when the script defines no such name; the catch below
                    // logs it and default(T) is returned.
                    dynamic func = _scope.GetVariable(fn_name);
                    // With param null the Python function is called with one argument, otherwise
                    // with two; the script's function must accept the count used. Every branch
                    // below follows this rule.
                    if (param == null)
                        v = func(content).ToString();
                    else
                        v = func(content, param).ToString();
                    try
                    {
                        // Unescape turns sequences such as \t or \n in the returned text into the
                        // characters they name; it throws on an unknown escape such as \q, and
                        // then the raw text is kept.
                        result = Regex.Unescape(v);
                    }
                    catch (Exception)
                    {
                        result = v;
                    }
                }
                else if (type == typeof(bool))
                {
                    dynamic func = _scope.GetVariable(fn_name);
                    if (param == null)
                        result = func(content);
                    else
                        result = func(content, param);
                    // A result that is not a bool, such as None or a number, counts as false.
                    if (!(result is bool)) result = false;
                }
                else if (type == typeof(object))
                {
                    // The function runs only for what it does; its return value is not kept, so
                    // pyGet<object> returns null.
                    dynamic func = _scope.GetVariable(fn_name);
                    if (param == null)
                    {
                        dynamic obj = func(content);
                    }
                    else
                    {
                        dynamic obj = func(content, param);
                    }
                }
                else if (type == typeof(List<string>))
                {
                    // Assigning the dynamic return to a PythonList throws if the function returns
                    // another type, and the foreach cast throws on a non-string element; either
                    // way result is never set and pyGet returns null.
                    List<string> arr = new List<string>();
                    dynamic func = _scope.GetVariable(fn_name);
                    List ll = new List();
                    if (param == null)
                        ll = func(content);
                    else
                        ll = func(content, param);

                    foreach (string item in ll)
                    {
                        arr.Add(item);
                    }

                    result = arr;
                }
                else if (type == typeof(Hashtable))
                {
                    // Keys and values are stored as their ToString text; a None value makes
                    // ToString throw, and pyGet then returns null rather than a partial table.
                    Hashtable ht = new Hashtable();
                    dynamic func = _scope.GetVariable(fn_name);
                    PythonDictionary dic = new PythonDictionary();
                    if (param == null)
                        dic = func(content);
                    else
                        dic = func(content, param);

                    foreach (KeyValuePair<object, object> item in dic)
                    {
                        string key = item.Key.ToString();
                        string value = item.Value.ToString();

                        // Distinct Python keys with the same text, such as the integer 1 and the
                        // string "1", land in one entry, and the one enumerated later wins.
                        if (ht.Contains(key))
                        {
                            ht[key] = value;
                        }
                        else
                        {
                            ht.Add(key, value);
                        }
                    }
                    result = ht;
                }
                else if (type == typeof(List<FileEntity>))
                {
                    // A None return or any return that is not a PythonList yields an empty list,
                    // because the as cast gives null. Each element is a string of tagged fields:
                    // "<fe_id>7</fe_id><fe_name>a.txt</fe_name>" gives Id "7" and Name "a.txt".
                    List<FileEntity> arr = new List<FileEntity>();
                    dynamic func = _scope.GetVariable(fn_name);
                    List ll = new List();
                    dynamic func_ret = null;
                    if (param == null)
                        func_ret = func(content);
                    else
                        func_ret = func(content, param);

                    if (func_ret != null)
                    {
                        ll = func_ret as List;
                        if (ll != null)
                        {
                            foreach (string item in ll)
                            {
                                // The name and shortname patterns use greedy .*, so with a
                                // repeated tag "<fe_name>a</fe_name><fe_name>b</fe_name>" the
                                // match runs from the first opening tag to the last closing tag:
                                // "a</fe_name><fe_name>b". The other fields use the lazy .*?.
                                string fe_name = RegexHelper.MatchOnceSingleLine(item, "(?<=<fe_name>).*(?=</fe_name>)");
                                // Name, Description, Url and UrlBak go through Regex.Unescape with
                                // no fallback here; an unknown escape throws, skips the rest of
                                // the list and pyGet returns null, since result is set only after
                                // the loop.
                                fe_name = Regex.Unescape(fe_name);

                                string fe_id = RegexHelper.MatchOnceMultiLine(item, "(?<=<fe_id>).*?(?=</fe_id>)");
                                string fe_datetime = RegexHelper.MatchOnceMultiLine(item, "(?<=<fe_datetime>).*?(?=</fe_datetime>)");
                                string fe_index = RegexHelper.MatchOnceMultiLine(item, "(?<=<fe_index>).*?(?=</fe_index>)");
                                string fe_description = RegexHelper.MatchOnceSingleLine(item, "(?<=<fe_description>).*?(?=</fe_description>)");
                                fe_description = Regex.Unescape(fe_description);
                                string fe_extname = RegexHelper.MatchOnceMultiLine(item, "(?<=<fe_extname>).*?(?=</fe_extname>)");
                                string fe_url = RegexHelper.MatchOnceMultiLine(item, "(?<=<fe_url>).*?(?=</fe_url>)");
                                string fe_urlbak = RegexHelper.MatchOnceMultiLine(item, "(?<=<fe_urlbak>).*?(?=</fe_urlbak>)");
                                string fe_refer = RegexHelper.MatchOnceMultiLine(item, "(?<=<fe_refer>).*?(?=</fe_refer>)");
                                string fe_sp = RegexHelper.MatchOnceMultiLine(item, "(?<=<fe_sp>).*?(?=</fe_sp>)");
                                string fe_autojoin_group = RegexHelper.MatchOnceMultiLine(item, "(?<=<fe_autojoin_group>).*?(?=</fe_autojoin_group>)");
                                string fe_shortname = RegexHelper.MatchOnceSingleLine(item, "(?<=<fe_shortname>).*(?=</fe_shortname>)");

                                DateTime dtm = DateTime.Now;

                                FileEntity fileEntity = new FileEntity();
                                fileEntity.Id = fe_id;
                                fileEntity.Description = fe_description;
                                fileEntity.ExtName = fe_extname;
                                fileEntity.Name = fe_name;
                                fileEntity.ShortName = fe_shortname;
                                fileEntity.Time = fe_datetime;
                                fileEntity.Url = Regex.Unescape(fe_url);
                                fileEntity.UrlBak = Regex.Unescape(fe_urlbak);
                                fileEntity.Refer = fe_refer;
                                fileEntity.SecurityProtocol = fe_sp;
                                fileEntity.AutoJoinGroup = fe_autojoin_group;

                                arr.Add(fileEntity);
                            }
                        }
                    }

                    result = arr;
                }
                else if (type == typeof(List<SetEntity>))
                {
                    // Same tag parsing as the FileEntity branch, with se_ tags; here all patterns
                    // are lazy, and Name and Description are unescaped.
                    List<SetEntity> arr = new List<SetEntity>();
                    dynamic func = _scope.GetVariable(fn_name);
                    List ll = new List();
                    dynamic func_ret = null;
                    if (param == null)
                        func_ret = func(content);
                    else
                        func_ret = func(content, param);

                    if (func_ret != null)
                    {
                        ll = func_ret as List;
                        // A Python string return is taken as an error text from the script; it is
                        // thrown, and the catch logs it as BizCode:fn_name:message, so pyGet
                        // returns null.
                        if (func_ret is string)
                        {
                            throw new Exception(string.Format("运行脚本时发生错误：{0}", func_ret.ToString()));
                        }
                        foreach (string item in ll)
                        {
                            string se_name = RegexHelper.MatchOnceMultiLine(item, "(?<=<se_name>).*?(?=</se_name>)");
                            se_name = Regex.Unescape(se_name);

                            string se_id = RegexHelper.MatchOnceMultiLine(item, "(?<=<se_id>).*?(?=</se_id>)");
                            string se_type = RegexHelper.MatchOnceMultiLine(item, "(?<=<se_type>).*?(?=</se_type>)");
                            string se_datetime = RegexHelper.MatchOnceMultiLine(item, "(?<=<se_datetime>).*?(?=</se_datetime>)");
                            string se_index = RegexHelper.MatchOnceMultiLine(item, "(?<=<se_index>).*?(?=</se_index>)");
                            // TryParse writes 0 to its out value when parsing fails, so a missing
                            // or non-numeric index gives 0, not -1: "12" gives 12, "abc" gives 0.
                            int iindex = -1;
                            int.TryParse(se_index, out iindex);
                            string se_description = RegexHelper.MatchOnceMultiLine(item, "(?<=<se_description>).*?(?=</se_description>)");
                            se_description = Regex.Unescape(se_description);
                            string se_category = RegexHelper.MatchOnceMultiLine(item, "(?<=<se_category>).*?(?=</se_category>)");
                            string se_url = RegexHelper.MatchOnceMultiLine(item, "(?<=<se_url>).*?(?=</se_url>)");
                            string se_preview = RegexHelper.MatchOnceMultiLine(item, "(?<=<se_preview>).*?(?=</se_preview>)");
                            string se_count = RegexHelper.MatchOnceMultiLine(item, "(?<=<se_count>).*?(?=</se_count>)");
                            // Same as the index: "5" gives 5, an empty or non-numeric count gives
                            // 0.
                            int icount = -1;
                            int.TryParse(se_count, out icount);

                            DateTime dtm = DateTime.Now;

                            SetEntity se = new SetEntity();
                            se.Id = se_id;
                            se.Type = se_type;
                            se.Description = se_description;
                            se.Category = se_category;
                            se.Index = iindex;
                            se.Name = se_name;
                            se.Time = se_datetime;
                            se.Url = se_url;
                            se.PrivewUrl = se_preview;
                            se.Count = icount;

                            arr.Add(se);
                        }
                    }

                    result = arr;
                }
            }
            catch (Exception ex)
            {
                // For BizCode "news" and fn_name "get" the logged line reads "news:get:" followed
                // by the exception message.
                string msg = string.Format("{0}:{1}:{2}", BizCode, fn_name, ex.Message);
                Global.logs.AddDebug(msg, true);
            }


            // result is either the boxed default(T) or a value built in the branch for exactly T,
            // so this cast matches.
            return (T)result;
        }

        #region detach_value

        /// <summary>
        /// Uses neither the rewrites nor the cache of pyGet: the current SourceCode, possibly
        /// already rewritten by an earlier pyGet, is compiled and executed into the shared _scope
        /// on every call, and then the script's detach_value(rule_code, content[, param]) is
        /// called.
        /// </summary>
        public string detach_value(string rule_code /*处理规则*/, string content /*需要处理的内容*/, object param /*其他参数*/= null)
        {
            string result = "";

            if (_engine == null) return result;
            if (_scope == null) return result;

            try
            {
                ScriptSource source = _engine.CreateScriptSourceFromString(SourceCode);
                CompiledCode code = source.Compile();
                object obj = code.Execute(_scope);
                dynamic func = _scope.GetVariable("detach_value");
                dynamic func_ret = null;

                if (param == null)
                {
                    func_ret = func(rule_code, content);
                    // Without param the text is returned as the script produced it; with param it
                    // is unescaped, and an unknown escape throws into the catch, which returns "".
                    result = func_ret.ToString();
                }
                else
                {
                    func_ret = func(rule_code, content, param);
                    string str_val = func_ret.ToString();
                    result = Regex.Unescape(str_val);
                }
            }
            catch (Exception ex)
            {
                // Both the message and the whole source text are logged, so the failing script can
                // be seen in the debug log.
                Global.logs.AddDebug(ex.Message, true);
                Global.logs.AddDebug(SourceCode, true);
                result = "";
            }

            return result;
        }

        #endregion

        #region detach_hashs

        /// <summary>
        /// Each list element names its key in its first tag: "&lt;title&gt;Hello&lt;/title&gt;"
        /// gives key "title" with value "Hello". If an exception occurs, entries already added are
        /// still returned.
        /// </summary>
        public Hashtable detach_hashs(string rule_code /*处理规则*/, string content /*需要处理的内容*/, object param /*其他参数*/= null)
        {
            Hashtable htRet = new Hashtable();

            if (_engine == null) return htRet;
            if (_scope == null) return htRet;

            try
            {
                ScriptSource source = _engine.CreateScriptSourceFromString(SourceCode);
                CompiledCode code = source.Compile();
                object obj = code.Execute(_scope);
                dynamic func = _scope.GetVariable("detach_hashs");
                List ll = new List();
                if (param == null)
                    ll = func(rule_code, content);
                else
                    ll = func(rule_code, content, param);

                foreach (string item in ll)
                {
                    // The key is the text between the first < and the next >, and the value
                    // pattern is built from it, so a key can hold any tag name the script writes.
                    string hash_name = RegexHelper.MatchOnceMultiLine(item, "(?<=<).*?(?=>)");
                    string one = string.Format("<{0}>", hash_name);
                    string two = string.Format("</{0}>", hash_name);
                    string expr = string.Format("(?<={0}).*?(?={1})", one, two);
                    string hash_value = RegexHelper.MatchOnceMultiLine(item, expr);
                    // When two elements use the same tag name, the value from the later element
                    // replaces the earlier one.
                    if (htRet.Contains(hash_name))
                    {
                        htRet[hash_name] = hash_value;
                    }
                    else
                    {
                        htRet.Add(hash_name, hash_value);
                    }
                }
            }
            catch (Exception ex)
            {
                Global.logs.AddDebug(ex.Message, true);
            }

            return htRet;
        }

        #endregion

        #region detach_values

        /// <summary>
        /// Copies the script's string list element by element; if an element is not a string the
        /// cast throws, and the elements copied before it are still returned.
        /// </summary>
        public List<string> detach_values(string rule_code /*处理规则*/, string content /*需要处理的内容*/, object param /*其他参数*/= null)
        {
            List<string> result = new List<string>();

            if (_engine == null) return result;
            if (_scope == null) return result;

            try
            {
                ScriptSource source = _engine.CreateScriptSourceFromString(SourceCode);
                CompiledCode code = source.Compile();
                object obj = code.Execute(_scope);
                dynamic func = _scope.GetVariable("detach_values");
                List ll = new List();
                if (param == null)
                    ll = func(rule_code, content);
                else
                    ll = func(rule_code, content, param);

                foreach (string item in ll)
                {
                    result.Add(item);
                }
            }
            catch (Exception ex)
            {
                Global.logs.AddDebug(ex.Message, true);
            }


            return result;
        }

        #endregion

        #region detach_files

        /// <summary>
        /// Every field uses a lazy pattern and nothing is unescaped. Only Description, ExtName,
        /// Name, Time, Url and UrlBak are set. On an exception the entities already added are still
        /// returned.
        /// </summary>
        public List<FileEntity> detach_files(string rule_code /*处理规则*/, string content /*需要处理的内容*/, object param /*其他参数*/= null)
        {
            List<FileEntity> feArr = new List<FileEntity>();

            if (_engine == null) return feArr;
            if (_scope == null) return feArr;

            try
            {
                ScriptSource source = _engine.CreateScriptSourceFromString(SourceCode);
                CompiledCode code = source.Compile();
                object obj = code.Execute(_scope);
                dynamic func = _scope.GetVariable("detach_files");
                List ll = new List();
                if (param == null)
                    ll = func(rule_code, content);
                else
                    ll = func(rule_code, content, param);

                foreach (string item in ll)
                {
                    string fe_name = RegexHelper.MatchOnceMultiLine(item, "(?<=<fe_name>).*?(?=</fe_name>)");
                    string fe_id = RegexHelper.MatchOnceMultiLine(item, "(?<=<fe_id>).*?(?=</fe_id>)");
                    string fe_datetime = RegexHelper.MatchOnceMultiLine(item, "(?<=<fe_datetime>).*?(?=</fe_datetime>)");
                    string fe_index = RegexHelper.MatchOnceMultiLine(item, "(?<=<fe_index>).*?(?=</fe_index>)");
                    string fe_description = RegexHelper.MatchOnceMultiLine(item, "(?<=<fe_description>).*?(?=</fe_description>)");
                    string fe_extname = RegexHelper.MatchOnceMultiLine(item, "(?<=<fe_extname>).*?(?=</fe_extname>)");
                    string fe_url = RegexHelper.MatchOnceMultiLine(item, "(?<=<fe_url>).*?(?=</fe_url>)");
                    string fe_urlbak = RegexHelper.MatchOnceMultiLine(item, "(?<=<fe_urlbak>).*?(?=</fe_urlbak>)");

                    DateTime dtm = DateTime.Now;

                    FileEntity fileEntity = new FileEntity();
                    fileEntity.Description = fe_description;
                    fileEntity.ExtName = fe_extname;
                    fileEntity.Name = fe_name;
                    fileEntity.Time = fe_datetime;
                    fileEntity.Url = fe_url;
                    fileEntity.UrlBak = fe_urlbak;

                    feArr.Add(fileEntity);
                }
            }
            catch (Exception ex)
            {
                Global.logs.AddDebug(ex.Message, true);
            }


            return feArr;
        }
        #endregion

        #region detach_sets

        /// <summary>
        /// Sets Description, Category, Index, Name, Time, Url, PrivewUrl and Count only; Index and
        /// Count become 0 when their text is missing or not a number. Entities built before an
        /// exception are still returned.
        /// </summary>
        public List<SetEntity> detach_sets(string rule_code /*处理规则*/, string content /*需要处理的内容*/, object param /*其他参数*/= null)
        {
            List<SetEntity> seArr = new List<SetEntity>();

            if (_engine == null) return seArr;
            if (_scope == null) return seArr;

            try
            {
                ScriptSource source = _engine.CreateScriptSourceFromString(SourceCode);
                CompiledCode code = source.Compile();
                object obj = code.Execute(_scope);
                dynamic func = _scope.GetVariable("detach_sets");
                List ll = new List();
                if (param == null)
                    ll = func(rule_code, content);
                else
                    ll = func(rule_code, content, param);

                foreach (string item in ll)
                {
                    string se_name = RegexHelper.MatchOnceMultiLine(item, "(?<=<se_name>).*?(?=</se_name>)");
                    string se_id = RegexHelper.MatchOnceMultiLine(item, "(?<=<se_id>).*?(?=</se_id>)");
                    string se_datetime = RegexHelper.MatchOnceMultiLine(item, "(?<=<se_datetime>).*?(?=</se_datetime>)");
                    string se_index = RegexHelper.MatchOnceMultiLine(item, "(?<=<se_index>).*?(?=</se_index>)");
                    int iindex = -1;
                    int.TryParse(se_index, out iindex);
                    string se_description = RegexHelper.MatchOnceMultiLine(item, "(?<=<se_description>).*?(?=</se_description>)");
                    string se_category = RegexHelper.MatchOnceMultiLine(item, "(?<=<se_category>).*?(?=</se_category>)");
                    string se_url = RegexHelper.MatchOnceMultiLine(item, "(?<=<se_url>).*?(?=</se_url>)");
                    string se_preview = RegexHelper.MatchOnceMultiLine(item, "(?<=<se_preview>).*?(?=</se_preview>)");
                    string se_count = RegexHelper.MatchOnceMultiLine(item, "(?<=<se_count>).*?(?=</se_count>)");
                    int icount = -1;
                    int.TryParse(se_count, out icount);

                    DateTime dtm = DateTime.Now;

                    SetEntity se = new SetEntity();
                    se.Description = se_description;
                    se.Category = se_category;
                    se.Index = iindex;
                    se.Name = se_name;
                    se.Time = se_datetime;
                    se.Url = se_url;
                    se.PrivewUrl = se_preview;
                    se.Count = icount;

                    seArr.Add(se);
                }
            }
            catch (Exception ex)
            {
                Global.logs.AddDebug(ex.Message, true);
            }


            return seArr;
        }

        #endregion

        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Obremex.Gather.Model;

namespace Obremex.Download.Core
{
    /// <summary>
    /// A website template: a folder Rules/&lt;Number&gt;/ holding rule.json (the Rule) and one
    /// IronPython file per script, &lt;BizCode&gt;.py.
    /// </summary>
    public class Template
    {
        List<Script> scripts = new List<Script>();

        /// <summary>
        /// Reads rule.json of the folder.
        /// </summary>
        public Template(string folder)
        {
            Folder = folder;
            Rule = JsonConvert.DeserializeObject<Rule>(File.ReadAllText(System.IO.Path.Combine(folder, "rule.json")));
            IsTrial = Global.IsTrial;
        }

        public string Folder { get; private set; }
        public Rule Rule { get; private set; }
        public string Name { get { return Rule.Caption; } }
        public string Number { get { return Rule.Number; } }
        public string MinAppVersion { get { return Rule.MinAppVersion; } }
        public string SettingShowName { get { return Rule.SettingShowName; } }
        public string UserInputText { get { return Rule.UserInputText; } }
        public TemplateType Type { get { return (TemplateType)Enum.Parse(typeof(TemplateType), Rule.Type); } }

        /// <summary>
        /// True while the user holds no licence for this template. It follows Global.IsTrial when
        /// the template is read and when CheckLicense runs; the trial limit applies while either is
        /// true.
        /// </summary>
        public bool IsTrial { get; private set; }

        /// <summary>
        /// The rules folder matters to templates that compile their own code; a Spider site needs
        /// only its template.
        /// </summary>
        public Site CreateSiteInstance(string rulesFolder = null)
        {
            return new Site(this);
        }

        /// <summary>
        /// (Re)reads every *.py file of the folder as a script named after the file.
        /// </summary>
        public void LoadScripts()
        {
            List<Script> loaded = new List<Script>();
            foreach (string file in Directory.GetFiles(Folder, "*.py"))
            {
                loaded.Add(new Script() { BizCode = System.IO.Path.GetFileNameWithoutExtension(file), RuleId = Number, SourceCode = File.ReadAllText(file) });
            }
            scripts = loaded;
        }

        Script getScript(string bizCode)
        {
            if (scripts.Count == 0)
            {
                LoadScripts();
            }
            return scripts.Find(s => s.BizCode == bizCode);
        }

        public bool pyMethodExist(string bizCode, string fn_name)
        {
            Script script = getScript(bizCode);
            return script != null && script.methodExist(fn_name);
        }

        /// <summary>
        /// Runs function fn_name of script bizCode; default(T) when there is no such script.
        /// </summary>
        public T pyGet<T>(string bizCode, string fn_name, string content, object param)
        {
            Script script = getScript(bizCode);
            if (script == null)
            {
                return default(T);
            }
            return script.pyGet<T>(fn_name, content, param);
        }

        public void CheckLicense()
        {
            IsTrial = Global.IsTrial;
        }

        /// <summary>
        /// Opens the template's own settings: function setting of its script sys.
        /// </summary>
        public void CallSetting()
        {
            if (pyMethodExist("sys", "setting"))
            {
                pyGet<object>("sys", "setting", Folder, null);
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}

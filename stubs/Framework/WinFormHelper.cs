// Replacement for the maker's shared library Obremex.Framework (not to be had): shortcuts for forms
// and controls: translated texts, finding a control by name, running a Python script beside the
// program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using IronPython.Hosting;
using Microsoft.Scripting.Hosting;
using Obremex.CommonLib.App;

namespace Obremex.Framework.UI.WinForm
{
    public static class WinFormHelper
    {
        /// <summary>
        /// The text of the key "&lt;f.Name&gt;.&lt;key&gt;" in the loaded language; def when it has none.
        /// </summary>
        public static string s(this Control f, string key, string def)
        {
            return MultiLanguage.GetString(f.Name + "." + key, def);
        }

        /// <summary>
        /// The control of that name among the parent's controls at any depth; null when there is
        /// none. extra is not used.
        /// </summary>
        public static Control c(this Control parent, string name, object extra = null)
        {
            foreach (Control child in parent.Controls)
            {
                if (child.Name == name)
                {
                    return child;
                }
                Control found = c(child, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Runs Python/&lt;script&gt;.py beside the program with IronPython and calls its function
        /// func with arg1, or with arg1 and arg2 when arg2 is not null. Nothing happens when the
        /// file is not there; an error is only logged. The script's folder is on its import path,
        /// as when Python runs a file.
        /// </summary>
        public static void call_python(this Form f, string script, string func, object arg1, object arg2)
        {
            string folder = Path.Combine(Global.getAppPath(AppType.Desktop), "Python");
            string file = Path.Combine(folder, script + ".py");
            if (File.Exists(file) == false)
            {
                return;
            }
            try
            {
                ScriptEngine engine = Python.CreateEngine();
                ICollection<string> paths = engine.GetSearchPaths();
                paths.Add(folder);
                engine.SetSearchPaths(paths);
                ScriptScope scope = engine.ExecuteFile(file);
                object function = scope.GetVariable(func);
                if (arg2 == null)
                {
                    engine.Operations.Invoke(function, arg1);
                }
                else
                {
                    engine.Operations.Invoke(function, arg1, arg2);
                }
            }
            catch (Exception ex)
            {
                Global.logs.AddDebug(string.Format("{0}.py:{1}:{2}", script, func, ex.Message), true);
            }
        }
    }
}

// Replacement for the maker's shared library Obremex.Framework (not to be had): the interface texts
// of other languages, read from Language/<code>.xml beside the program:
// <language name="English"><add key="..." value="..." /></language>.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Obremex.CommonLib.App;

namespace Obremex.Framework.UI.WinForm
{
    public static class MultiLanguage
    {
        /// <summary>
        /// The texts of the loaded language by key; empty until a load succeeds.
        /// </summary>
        static readonly Dictionary<string, string> texts = new Dictionary<string, string>();
        static bool? isEnableMultiLanguage;

        /// <summary>
        /// Until it is set, the setting IsEnableMultiLanguage (false when unset), read on first use;
        /// when it is on, the language of the setting CurrentLanguage is loaded then.
        /// </summary>
        public static bool IsEnableMultiLanguage
        {
            get
            {
                if (isEnableMultiLanguage == null)
                {
                    isEnableMultiLanguage = Global.config.getBoolValue("IsEnableMultiLanguage", false);
                    if (isEnableMultiLanguage.Value)
                    {
                        load(Global.config.getStringValue("CurrentLanguage", ""));
                    }
                }
                return isEnableMultiLanguage.Value;
            }
            set
            {
                isEnableMultiLanguage = value;
            }
        }

        static string getFolder()
        {
            return Path.Combine(Global.getAppPath(AppType.Desktop), "Language");
        }

        /// <summary>
        /// The text of the key in the loaded language; def when it has none.
        /// </summary>
        public static string GetString(string key, string def)
        {
            lock (texts)
            {
                string text;
                if (key != null && texts.TryGetValue(key, out text) && string.IsNullOrEmpty(text) == false)
                {
                    return text;
                }
            }
            return def;
        }

        /// <summary>
        /// Reads Language/&lt;code&gt;.xml in place of the texts loaded so far. False, with the
        /// texts unchanged, when the file is missing or is no language file.
        /// </summary>
        public static bool load(string code)
        {
            string file = Path.Combine(getFolder(), code + ".xml");
            if (File.Exists(file) == false)
            {
                return false;
            }
            Dictionary<string, string> loaded = new Dictionary<string, string>();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(file);
                if (doc.DocumentElement.Name != "language")
                {
                    return false;
                }
                foreach (XmlElement add in doc.DocumentElement.SelectNodes("add"))
                {
                    loaded[add.GetAttribute("key")] = add.GetAttribute("value");
                }
            }
            catch (XmlException)
            {
                return false;
            }
            lock (texts)
            {
                texts.Clear();
                foreach (KeyValuePair<string, string> pair in loaded)
                {
                    texts.Add(pair.Key, pair.Value);
                }
            }
            return true;
        }

        /// <summary>
        /// "code:name" for each language file, e.g. "en:English" for Language/en.xml, sorted by
        /// code. A file that is not XML is left out; a language without a name is named by its code.
        /// </summary>
        public static List<string> getSupportLanguageList()
        {
            List<string> languages = new List<string>();
            if (Directory.Exists(getFolder()) == false)
            {
                return languages;
            }
            string[] files = Directory.GetFiles(getFolder(), "*.xml");
            Array.Sort(files, StringComparer.OrdinalIgnoreCase);
            foreach (string file in files)
            {
                string code = Path.GetFileNameWithoutExtension(file);
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(file);
                    string name = doc.DocumentElement.GetAttribute("name");
                    languages.Add(code + ":" + (string.IsNullOrEmpty(name) ? code : name));
                }
                catch (XmlException)
                {
                }
            }
            return languages;
        }

        /// <summary>
        /// Gives every control of the form, at any depth, and every item of its menus and tool
        /// strips the text of the key "&lt;form.Name&gt;.&lt;control.Name&gt;", where the loaded
        /// language has one.
        /// </summary>
        public static void applay_form(Form form)
        {
            applay_controls(form.Name, form.Controls);
        }

        /// <summary>
        /// Gives every item of the menu, at any depth, the text of the key
        /// "&lt;menu.Name&gt;.&lt;item.Name&gt;", where the loaded language has one.
        /// </summary>
        public static void applay_menu(ContextMenuStrip menu)
        {
            applay_items(menu.Name, menu.Items);
        }

        static void applay_controls(string prefix, Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                string text = GetString(prefix + "." + control.Name, null);
                if (text != null)
                {
                    control.Text = text;
                }
                ToolStrip strip = control as ToolStrip;
                if (strip != null)
                {
                    applay_items(prefix, strip.Items);
                }
                applay_controls(prefix, control.Controls);
            }
        }

        static void applay_items(string prefix, ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                string text = GetString(prefix + "." + item.Name, null);
                if (text != null)
                {
                    item.Text = text;
                }
                ToolStripDropDownItem dropDown = item as ToolStripDropDownItem;
                if (dropDown != null && dropDown.HasDropDownItems)
                {
                    applay_items(prefix, dropDown.DropDownItems);
                }
            }
        }
    }
}

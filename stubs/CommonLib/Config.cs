// Replacement for the maker's shared library Obremex.CommonLib (not to be had): settings kept as
// key/value pairs in an XML file, <config><add key="..." value="..." /></config>.
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Obremex.CommonLib.App
{
    public class Config
    {
        readonly Dictionary<string, string> values = new Dictionary<string, string>();
        string filename;
        bool loaded = false;

        public bool IsLoaded()
        {
            return loaded;
        }

        public void setFilename(string file)
        {
            filename = file;
        }

        /// <summary>
        /// Reads the file; a missing file leaves the settings empty.
        /// </summary>
        public void loadConfig()
        {
            lock (values)
            {
                values.Clear();
                if (System.IO.File.Exists(filename))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(filename);
                    foreach (XmlElement add in doc.SelectNodes("/config/add"))
                    {
                        values[add.GetAttribute("key")] = add.GetAttribute("value");
                    }
                }
            }
            loaded = true;
        }

        /// <summary>
        /// "" for a key that is not set.
        /// </summary>
        public string getValue(string key)
        {
            return getStringValue(key, "");
        }

        public string getStringValue(string key, string def)
        {
            lock (values)
            {
                string value;
                return key != null && values.TryGetValue(key, out value) ? value : def;
            }
        }

        /// <summary>
        /// "1" and "true" are true, "0" and "false" false; anything else gives def.
        /// </summary>
        public bool getBoolValue(string key, bool def)
        {
            switch (getStringValue(key, "").ToLower())
            {
                case "1":
                case "true":
                    return true;
                case "0":
                case "false":
                    return false;
            }
            return def;
        }

        /// <summary>
        /// The keys of every setting, sorted.
        /// </summary>
        public List<string> getKeys()
        {
            List<string> keys;
            lock (values)
            {
                keys = new List<string>(values.Keys);
            }
            keys.Sort(System.StringComparer.Ordinal);
            return keys;
        }

        public void setValue(string key, string value, bool save = false)
        {
            lock (values)
            {
                values[key] = value ?? "";
            }
            if (save) this.save(true);
        }

        public void setBoolValue(string key, bool value, bool save)
        {
            setValue(key, value ? "1" : "0", save);
        }

        /// <summary>
        /// Writes every setting to the file; without a file name nothing is written.
        /// </summary>
        public void save(bool force)
        {
            if (string.IsNullOrEmpty(filename)) return;
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("config");
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            doc.AppendChild(root);
            lock (values)
            {
                foreach (KeyValuePair<string, string> pair in values)
                {
                    XmlElement add = doc.CreateElement("add");
                    add.SetAttribute("key", pair.Key);
                    add.SetAttribute("value", pair.Value);
                    root.AppendChild(add);
                }
            }
            string folder = Path.GetDirectoryName(Path.GetFullPath(filename));
            Directory.CreateDirectory(folder);
            doc.Save(filename);
        }
    }
}

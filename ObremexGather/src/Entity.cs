/*
 * Holds extracted values in a key-to-text table. Its helpers insert or overwrite a value, read a
 * missing key as empty text, and parse integers with a fallback; FileEntity and SetEntity build
 * their named properties on them.
 */
using System;
using System.Collections;
using System.Linq;

namespace Obremex.Gather
{
    public class Entity
    {
        public Entity()
        {
            Values = new Hashtable();

            DownloadKey = "";
        }

        /// <summary>
        /// Holds the comma-joined Numbers of the patterns whose values need downloading. It starts
        /// empty so callers can append to it.
        /// </summary>
        public string DownloadKey { get; set; }
        public Hashtable Values { get; set; }

        public void SetValue(string key, string value)
        {
            if (Values.Contains(key))
                Values[key] = value;
            else
                Values.Add(key, value);
        }

        public string GetValue(string key)
        {
            if (Values.Contains(key))
            {
                return Values[key].ToString();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// A missing key, or text that int.TryParse rejects, yields default_value. For example,
        /// "12" gives 12 and "abc" gives -1 when no default is passed.
        /// </summary>
        public int GetIntValue(string key, int default_value = -1)
        {
            if (Values.Contains(key))
            {
                var v = Values[key].ToString();
                int iv = -1;
                if (int.TryParse(v, out iv))
                {
                    return iv;
                }
                else
                {
                    return default_value;
                }
            }
            else
            {
                return default_value;
            }
        }
    }
}

// Replacement for the maker's shared library Obremex.CommonLib (not to be had): small collection
// types.
using System.Collections.Generic;

namespace Obremex.CommonLib.Model
{
    /// <summary>
    /// Items kept in order, each under a key, found by key or by position.
    /// </summary>
    public class SmartList<T>
    {
        readonly List<KeyValuePair<string, T>> items = new List<KeyValuePair<string, T>>();

        public int Count
        {
            get { return items.Count; }
        }

        /// <summary>
        /// The item kept under the key; null when there is none.
        /// </summary>
        public object GetValue(string key)
        {
            foreach (KeyValuePair<string, T> item in items)
            {
                if (item.Key == key)
                {
                    return item.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// The item at the position; null when the position is outside the list.
        /// </summary>
        public object GetValue(int index)
        {
            if (index < 0 || index >= items.Count)
            {
                return null;
            }
            return items[index].Value;
        }
    }

    /// <summary>
    /// One text under a key.
    /// </summary>
    public class Dictionary
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}

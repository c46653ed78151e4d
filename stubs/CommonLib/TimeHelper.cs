// Replacement for the maker's shared library Obremex.CommonLib (not to be had): date and time
// shortcuts.
using System;
using System.Globalization;

namespace Obremex.CommonLib.Util
{
    public static class TimeHelper
    {
        /// <summary>
        /// The time written in value in exactly the given format, e.g. "yyyy-MM-ddTHH:mm:ss";
        /// null when it does not parse.
        /// </summary>
        public static DateTime? FromString(string value, string format)
        {
            DateTime time;
            if (DateTime.TryParseExact(value, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
            {
                return time;
            }
            return null;
        }
    }
}

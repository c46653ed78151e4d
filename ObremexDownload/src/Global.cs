using System;
using System.Collections.Generic;

namespace Obremex.Download
{
    /// <summary>
    /// The program's globals: the shared settings and logs of Obremex.CommonLib.App.Global, plus
    /// the user's sign-in and licence state.
    /// </summary>
    public class Global : Obremex.CommonLib.App.Global
    {
        public static readonly Global Instance = new Global();

        /// <summary>
        /// This program's version, e.g. "1.0.0.0".
        /// </summary>
        public string AppVersion
        {
            get { return typeof(Global).Assembly.GetName().Version.ToString(); }
        }

        public static string OfficalDomain = "www.vendor-site.example";
        public static string Token = "";
        public static string LoginName = "";
        /// <summary>
        /// Stays true until the vendor's service grants a licence.
        /// </summary>
        public static bool IsTrial = true;
        /// <summary>
        /// A message shown to the user above the grid.
        /// </summary>
        public static string Tip = "";
        /// <summary>
        /// True once the service reports the user signed in elsewhere; null when nothing is known.
        /// </summary>
        public static bool? IsOffLine = null;

        /// <summary>
        /// The setting IsDebugMode is "1".
        /// </summary>
        public static bool IsDebugMode
        {
            get { return config.getBoolValue("IsDebugMode", false); }
        }

        static readonly List<string> licensedSerials = new List<string>();
        static DateTime expireDate = DateTime.MinValue;

        /// <summary>
        /// The packages the user's licence covers; none without a licence.
        /// </summary>
        public static List<string> GetLicensedSerial()
        {
            return new List<string>(licensedSerials);
        }

        public static DateTime GetExpireDate()
        {
            return expireDate;
        }

        /// <summary>
        /// True when appVersion (this program's by default) is at least minAppVersion; an empty or
        /// unreadable minimum is met.
        /// </summary>
        public static bool verify_version(string minAppVersion, string appVersion = null)
        {
            Version min, app;
            if (Version.TryParse(minAppVersion, out min) == false)
            {
                return true;
            }
            return Version.TryParse(appVersion ?? Instance.AppVersion, out app) && app >= min;
        }
    }
}

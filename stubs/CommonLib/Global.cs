// Replacement for the maker's shared library Obremex.CommonLib (not to be had): the application
// globals that the gathering library and the program read: settings, logs, addresses, folders.
using System;

namespace Obremex.CommonLib.App
{
    public enum AppType
    {
        Desktop
    }

    /// <summary>
    /// Not static, so that a program's own Global can derive from it and reach these members.
    /// </summary>
    public class Global
    {
        public static Config config = new Config();
        public static Logger logs = new Logger();
        public static string OfficalWebsite = "http://www.vendor-site.example";
        public static string ProductCode = "PPDownloader";

        /// <summary>
        /// The folder of the running program, without a trailing separator.
        /// </summary>
        public static string getAppPath(AppType type)
        {
            return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
        }
    }
}

using System.IO;

namespace Obremex.Download.Core
{
    /// <summary>
    /// The browser the downloads share: its cache and user data folders.
    /// </summary>
    public static class InnerBrowser
    {
        static bool initialized = false;

        /// <summary>
        /// Creates the browser's folders once; throws when they cannot be made.
        /// </summary>
        public static bool initialize()
        {
            if (initialized == false)
            {
                Directory.CreateDirectory(AppController.browser_cache_path);
                Directory.CreateDirectory(AppController.browser_userdata_path);
                initialized = true;
            }
            return initialized;
        }

        public static void uninit()
        {
            initialized = false;
        }
    }
}

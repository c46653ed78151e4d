namespace Obremex.Download.Core
{
    public static class AppController
    {
        public static bool IsPause
        {
            get { return Obremex.Download.Engine.GatherManager.Instance.IsPaused; }
        }

        /// <summary>
        /// The inner browser's cache and its user data; InnerBrowser.initialize creates them.
        /// </summary>
        public static string browser_cache_path
        {
            get { return System.Windows.Forms.Application.StartupPath + "\\BrowserCache"; }
        }

        public static string browser_userdata_path
        {
            get { return System.Windows.Forms.Application.StartupPath + "\\EmbedWebView2"; }
        }
    }
}

namespace Obremex.Download.Core
{
    public static class AppController
    {
        public static bool IsPause
        {
            get { return Obremex.Download.Engine.GatherManager.Instance.IsPaused; }
        }

        /// <summary>
        /// The browsers' cache inside their user data; the side tabs' browsers and
        /// InnerBrowser.initialize create them.
        /// </summary>
        public static string browser_cache_path
        {
            get { return System.Windows.Forms.Application.StartupPath + "\\EmbedWebView2\\EBWebView"; }
        }

        public static string browser_userdata_path
        {
            get { return System.Windows.Forms.Application.StartupPath + "\\EmbedWebView2"; }
        }
    }
}

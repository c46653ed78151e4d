using Obremex.Download.Core;

namespace Obremex.Download.Engine
{
    /// <summary>
    /// Tells the window when a site or a set of the running job changes. The events are raised on
    /// the worker thread.
    /// </summary>
    public class SpiderManager
    {
        public delegate void NotifyHandlerSite(Site site);
        public delegate void NotifyHandlerSet(Set set);

        public static readonly SpiderManager Instance = new SpiderManager();

        public event NotifyHandlerSite SiteNotify;
        public event NotifyHandlerSet SetNotify;

        public void OnSiteNotify(Site site)
        {
            SiteNotify?.Invoke(site);
        }

        public void OnSetNotify(Set set)
        {
            SetNotify?.Invoke(set);
        }
    }
}

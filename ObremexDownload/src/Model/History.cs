namespace Obremex.Download.Model
{
    /// <summary>
    /// An address the user queued with a template.
    /// </summary>
    public class RequestHistory
    {
        public string SiteName { get; set; }
        public string SiteNumber { get; set; }
        public string Url { get; set; }
    }

    /// <summary>
    /// A save folder the user downloaded into.
    /// </summary>
    public class SaveHistory
    {
        public string Folder { get; set; }
    }
}

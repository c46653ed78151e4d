namespace Obremex.Download.Core
{
    /// <summary>
    /// How a template gathers; the Type of its rule.json names one of these.
    /// </summary>
    public enum TemplateType
    {
        IntegratedWebView,
        Browser,
        InfinityVideo,
        CSharp,
        XapianVideo,
        Spider
    }

    /// <summary>
    /// The stages of one queued address, in order: find its sets, find their files, download them.
    /// </summary>
    public enum SiteStatus
    {
        Spider,
        Detaching,
        Downloading,
        Processing,
        Over
    }

    public enum SetStatus
    {
        WaitQueue,
        PrepareProcess,
        Processing,
        Over
    }

    /// <summary>
    /// The state of the whole job; the window resets over and abort to ready once it has shown them.
    /// </summary>
    public enum GatherStatus
    {
        ready,
        downloading,
        over,
        abort
    }
}

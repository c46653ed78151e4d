using System;

namespace Obremex.Download.Core
{
    /// <summary>
    /// A side-tab browser that opens the given address once it is initialised.
    /// </summary>
    public class EmbedBrowser : Microsoft.Web.WebView2.WinForms.WebView2
    {
        public EmbedBrowser(string url)
        {
            Uri uri;
            if (Uri.TryCreate(url, UriKind.Absolute, out uri))
            {
                Source = uri;
            }
        }
    }
}

// Stand-in for Microsoft's WebView2 core types (package Microsoft.Web.WebView2): the real ones drive
// Microsoft's Windows-only browser runtime, which this system does not have. These are plain: no
// browser is started and nothing is loaded.
using System;
using System.Threading.Tasks;

namespace Microsoft.Web.WebView2.Core
{
    public class CoreWebView2
    {
        readonly Microsoft.Web.WebView2.WinForms.WebView2 owner;

        internal CoreWebView2(Microsoft.Web.WebView2.WinForms.WebView2 owner)
        {
            this.owner = owner;
            Settings = new CoreWebView2Settings();
        }

        public CoreWebView2Settings Settings { get; private set; }

        /// <summary>
        /// Makes the control show the address; uri must be an absolute address.
        /// </summary>
        public void Navigate(string uri)
        {
            owner.show(new Uri(uri));
        }
    }

    public class CoreWebView2Settings
    {
        internal CoreWebView2Settings()
        {
        }

        /// <summary>
        /// Kept only: this control has no status bar.
        /// </summary>
        public bool IsStatusBarEnabled { get; set; } = true;
    }

    public class CoreWebView2Environment
    {
        internal CoreWebView2Environment()
        {
        }

        /// <summary>
        /// Like the real runtime, makes the user data folder with its EBWebView folder (the cache)
        /// when one is given; no browser runtime is used.
        /// </summary>
        public static Task<CoreWebView2Environment> CreateAsync(string browserExecutableFolder, string userDataFolder, CoreWebView2EnvironmentOptions options)
        {
            if (string.IsNullOrEmpty(userDataFolder) == false)
            {
                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(userDataFolder, "EBWebView"));
            }
            return Task.FromResult(new CoreWebView2Environment());
        }

        /// <summary>
        /// There is no browser runtime behind this stand-in, so there is no version: null.
        /// </summary>
        public static string GetAvailableBrowserVersionString(string browserExecutableFolder, CoreWebView2EnvironmentOptions options)
        {
            return null;
        }
    }

    public class CoreWebView2EnvironmentOptions
    {
        public CoreWebView2EnvironmentOptions()
        {
        }
    }

    public class CoreWebView2WebMessageReceivedEventArgs : EventArgs
    {
        internal CoreWebView2WebMessageReceivedEventArgs()
        {
        }
    }
}

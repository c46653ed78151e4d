using System.Drawing;

namespace Obremex.Download.Properties
{
    /// <summary>
    /// The pictures of the download tab. The originals are not part of the sources, so these are
    /// blank placeholders.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap wx_tx
        {
            get { return new Bitmap(108, 108); }
        }

        internal static Bitmap wx_gzh
        {
            get { return new Bitmap(108, 108); }
        }
    }
}

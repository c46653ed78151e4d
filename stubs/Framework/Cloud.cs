// Replacement for the maker's shared library Obremex.Framework (not to be had): the OEM edition's
// number and the cache of C# templates.
using Obremex.CommonLib.App;

namespace Obremex.Framework.Cloud
{
    public class OEMManager
    {
        public static readonly OEMManager Instance = new OEMManager();

        OEMManager()
        {
        }

        /// <summary>
        /// The setting OEMNumber; "" for the standard edition.
        /// </summary>
        public string Number
        {
            get { return Global.config.getValue("OEMNumber"); }
        }

        /// <summary>
        /// True when an OEM number is set.
        /// </summary>
        public bool isOEM
        {
            get { return string.IsNullOrEmpty(Number) == false; }
        }
    }

    public class CSharpManager
    {
        public static readonly CSharpManager Instance = new CSharpManager();

        CSharpManager()
        {
        }

        /// <summary>
        /// This replacement compiles and keeps no C# templates, so it has no cache and there is
        /// nothing to clear.
        /// </summary>
        public void ClearCache()
        {
        }
    }
}

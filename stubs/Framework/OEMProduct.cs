// Replacement for the maker's shared library Obremex.Framework (not to be had): the product
// settings an OEM edition receives from the vendor's service.
using System;

namespace Obremex.Framework.Model.Dummy
{
    [Serializable]
    public class OEMProduct
    {
        public string ProductName { get; set; } = "";
        public string UrlBuy { get; set; }
        public string UrlWebSite { get; set; }
        /// <summary>
        /// XML-like settings, e.g. &lt;tp1 name="..." url="..."&gt;&lt;/tp1&gt;.
        /// </summary>
        public string SettingPattern { get; set; }
        public string Custom1 { get; set; }
        public string Custom2 { get; set; }
        public string Custom3 { get; set; }
    }
}

namespace Obremex.Framework.Model
{
    [Serializable]
    public class OEMProduct : Obremex.Framework.Model.Dummy.OEMProduct
    {
    }
}

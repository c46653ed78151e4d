/*
 * Holds product settings and gathering rules in one shared instance. Its text fields start empty
 * and its rule list starts empty.
 */
using System.Collections.Generic;
using Obremex.Gather.Model;
using Obremex.CommonLib.Util;

namespace Obremex.Gather
{
    public class ProductEntity
    {
        private static ProductEntity _Instance;
        /// <summary>
        /// The instance is created on first read. The setter can replace it, and later reads return
        /// the replacement.
        /// </summary>
        public static ProductEntity Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new ProductEntity();
                }
                return _Instance;
            }
            set
            {
                ProductEntity._Instance = value;
            }
        }

        public string ProductName = "";

        public string UrlWebSite = "";

        public string UrlBuy= "";

        public string Custom1 = "";

        public string Custom2 = "";

        public string Custom3 = "";

        public Obremex.Framework.Model.OEMProduct entity = new Obremex.Framework.Model.OEMProduct();

        public List<Rule> Rules = new List<Rule>();
    }
}

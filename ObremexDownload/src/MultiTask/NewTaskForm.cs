using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Obremex.Download.MultiTask
{
    /// <summary>
    /// Batch add: several addresses, one per line.
    /// </summary>
    public partial class NewTaskForm : Form
    {
        public NewTaskForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The lines typed, trimmed, empty ones left out.
        /// </summary>
        public IEnumerable<string> site_urls
        {
            get
            {
                List<string> urls = new List<string>();
                foreach (string line in tbxUrls.Lines)
                {
                    if (string.IsNullOrEmpty(line.Trim()) == false)
                    {
                        urls.Add(line.Trim());
                    }
                }
                return urls;
            }
        }
    }
}

/*
 * The caller fills templates before showing the form, and Load lists exactly those. Load re-reads
 * filter_website.xml and ticks a template when its Number maps to "1". OK writes a value for each
 * listed template, then saves the whole file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Obremex.Download.Core;

namespace Obremex.Download.UI
{
    /// <summary>
    /// Ticks the templates to hide from the template list; OK saves them to filter_website.xml
    /// beside the program, Number = "1" for a hidden one.
    /// </summary>
    public partial class WebsiteFilterForm : Form
    {
        /// <summary>
        /// Must be filled before Load runs; templates added later are not listed.
        /// </summary>
        public List<Template> templates = new List<Template>();
        readonly Obremex.CommonLib.App.Config filter = new Obremex.CommonLib.App.Config();

        public WebsiteFilterForm()
        {
            InitializeComponent();
            // Only the path is set here; the file is read in Load.
            filter.setFilename(string.Format("{0}\\filter_website.xml", Application.StartupPath));
        }

        private void WebsiteFilterForm_Load(object sender, EventArgs e)
        {
            // loadConfig clears earlier values. A missing file gives "" for every Number, so
            // nothing starts ticked.
            filter.loadConfig();
            foreach (Template template in templates)
            {
                clbTemplates.Items.Add(template, filter.getValue(template.Number) == "1");
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Items holds the Template objects added in Load, so Items[i] and GetItemChecked(i)
            // refer to the same entry.
            for (int i = 0; i < clbTemplates.Items.Count; i++)
            {
                Template template = (Template)clbTemplates.Items[i];
                // Numbers not listed keep their loaded value, since save writes every stored key.
                filter.setValue(template.Number, clbTemplates.GetItemChecked(i) ? "1" : "0");
            }
            filter.save(true);
            this.DialogResult = DialogResult.OK;
        }
    }
}

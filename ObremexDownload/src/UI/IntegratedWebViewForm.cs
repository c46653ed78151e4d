using System;
using System.Windows.Forms;
using Obremex.Download.Core;

namespace Obremex.Download.UI
{
    /// <summary>
    /// Shows a site's start address in the embedded browser, for templates that gather inside it.
    /// </summary>
    public partial class IntegratedWebViewForm : Form
    {
        public Site site;

        public IntegratedWebViewForm()
        {
            InitializeComponent();
        }

        private void IntegratedWebViewForm_Load(object sender, EventArgs e)
        {
            this.Text = site.CurrentTemplate.Name;
            EmbedBrowser browser = new EmbedBrowser(site.StartUrl) { Dock = DockStyle.Fill };
            this.Controls.Add(browser);
        }
    }
}

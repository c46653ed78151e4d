using System.Windows.Forms;
using Obremex.Download.Core;

namespace Obremex.Download.UI
{
    /// <summary>
    /// Shows a site's start address in the embedded browser, for templates that gather inside it.
    /// </summary>
    public class IntegratedWebViewForm : Form
    {
        public Site site;

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            this.Text = site.CurrentTemplate.Name;
            this.Size = new System.Drawing.Size(800, 600);
            EmbedBrowser browser = new EmbedBrowser(site.StartUrl) { Dock = DockStyle.Fill };
            this.Controls.Add(browser);
        }
    }
}

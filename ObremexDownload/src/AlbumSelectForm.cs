using System;
using System.Windows.Forms;
using Obremex.Download.Core;

namespace Obremex.Download
{
    /// <summary>
    /// Lists the sets the spider found on a site, all ticked; OK puts the ticked ones into the
    /// site's SelectedSets.
    /// </summary>
    public partial class AlbumSelectForm : Form
    {
        readonly Site site;

        public AlbumSelectForm(Site site)
        {
            InitializeComponent();
            this.site = site;
            this.Text = string.Format("{0} - {1}", this.Text, site.StartUrl);
            foreach (Set set in site.PreviewSets)
            {
                clbSets.Items.Add(set, true);
            }
        }

        private void cbxAll_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < clbSets.Items.Count; i++)
            {
                clbSets.SetItemChecked(i, cbxAll.Checked);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            foreach (Set set in clbSets.CheckedItems)
            {
                site.SelectedSets.Add(set);
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}

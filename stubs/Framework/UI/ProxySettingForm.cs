// Replacement for the maker's shared library Obremex.Framework (not to be had): the proxy server
// dialog. It edits the settings UseProxy ("1"/"0"), ProxyHost and ProxyPort of Global.config; OK
// saves them.
using System;
using System.Windows.Forms;
using Obremex.CommonLib.App;

namespace Obremex.Framework.UI.WinForm
{
    public partial class ProxySettingForm : Form
    {
        public ProxySettingForm()
        {
            InitializeComponent();
        }

        private void ProxySettingForm_Load(object sender, EventArgs e)
        {
            cbxUseProxy.Checked = Global.config.getBoolValue("UseProxy", false);
            tbxHost.Text = Global.config.getValue("ProxyHost");
            tbxPort.Text = Global.config.getValue("ProxyPort");
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Global.config.setBoolValue("UseProxy", cbxUseProxy.Checked, false);
            Global.config.setValue("ProxyHost", tbxHost.Text.Trim(), false);
            Global.config.setValue("ProxyPort", tbxPort.Text.Trim(), true);
            DialogResult = DialogResult.OK;
        }
    }
}

// Replacement for the maker's shared library Obremex.Framework (not to be had): the dialog for the
// OEM number (setting OEMNumber of Global.config; empty for the standard edition). OK saves it.
using System;
using System.Windows.Forms;
using Obremex.CommonLib.App;

namespace Obremex.Framework.UI.WinForm
{
    public partial class OEMSettingForm : Form
    {
        public OEMSettingForm()
        {
            InitializeComponent();
        }

        private void OEMSettingForm_Load(object sender, EventArgs e)
        {
            tbxNumber.Text = Global.config.getValue("OEMNumber");
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Global.config.setValue("OEMNumber", tbxNumber.Text.Trim(), true);
            DialogResult = DialogResult.OK;
        }
    }
}

// Replacement for the maker's shared library Obremex.CommonLib (not to be had): a dialog that lists
// every setting of Global.config as a key and its value; OK saves the values.
using System;
using System.Windows.Forms;
using Obremex.CommonLib.App;

namespace Obremex.CommonLib.UI.WinForm
{
    public partial class GlobalSettingForm : Form
    {
        public GlobalSettingForm()
        {
            InitializeComponent();
        }

        private void GlobalSettingForm_Load(object sender, EventArgs e)
        {
            foreach (string key in Global.config.getKeys())
            {
                dgvSettings.Rows.Add(key, Global.config.getValue(key));
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgvSettings.Rows)
            {
                Global.config.setValue((string)row.Cells[colKey.Index].Value, Convert.ToString(row.Cells[colValue.Index].Value), false);
            }
            Global.config.save(true);
            DialogResult = DialogResult.OK;
        }
    }
}

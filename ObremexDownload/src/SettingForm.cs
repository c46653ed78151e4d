using System;
using System.Windows.Forms;

namespace Obremex.Download
{
    /// <summary>
    /// 系统选项: the settings a user sets, each a checkbox saved to config.xml as "1" or "0".
    /// </summary>
    public partial class SettingForm : Form
    {
        public SettingForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each checkbox's Tag names its setting.
        /// </summary>
        CheckBox[] settings
        {
            get { return new CheckBox[] { cbxPlayMedia, cbxAutoShutDown, cbxIsDownloadAll, cbxMinisizeAsHide, cbxNoWebSiteName }; }
        }

        private void SettingForm_Load(object sender, EventArgs e)
        {
            foreach (CheckBox setting in settings)
            {
                // A missing PlayMedia means on, like the window reads it; the others mean off.
                setting.Checked = Global.config.getStringValue(setting.Tag.ToString(), setting == cbxPlayMedia ? "1" : "0") == "1";
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            foreach (CheckBox setting in settings)
            {
                Global.config.setValue(setting.Tag.ToString(), setting.Checked ? "1" : "0", false);
            }
            Global.config.save(true);
            this.DialogResult = DialogResult.OK;
        }
    }
}

using System;
using System.Windows.Forms;

namespace Obremex.Download.Album.Custom
{
    /// <summary>
    /// 自定义网站（简易）: a new Spider template from its name and one regular expression; the page
    /// is one set, and each match of the expression in the page's source is one file to download.
    /// </summary>
    public partial class SettingForm : Form
    {
        public SettingForm()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(tbxName.Text.Trim()) || string.IsNullOrEmpty(tbxPattern.Text))
            {
                MessageBox.Show("请输入名称和文件地址的正则表达式");
                return;
            }
            try
            {
                new System.Text.RegularExpressions.Regex(tbxPattern.Text);
            }
            catch (ArgumentException ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            // A Python string: backslashes and quotes escaped.
            string pattern = "'" + tbxPattern.Text.Replace("\\", "\\\\").Replace("'", "\\'") + "'";
            ExpertSettingForm.save(tbxName.Text.Trim(), string.Format(ExpertSettingForm.script_format, pattern));
            this.DialogResult = DialogResult.OK;
        }
    }
}

using System;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;
using Obremex.Gather.Model;

namespace Obremex.Download.Album.Custom
{
    /// <summary>
    /// 自定义网站（专家）: a new Spider template from its name and its own script sys.py. OK saves it
    /// to Rules/User.&lt;time&gt;/ and makes it the template the list selects.
    /// </summary>
    public partial class ExpertSettingForm : Form
    {
        /// <summary>
        /// The script of a template: the page is one set, and every match of PATTERN in the page
        /// is one file. {0} is the pattern as a Python string.
        /// </summary>
        internal const string script_format = "import re\r\n\r\nPATTERN = {0}\r\n\r\ndef check_userinput(text):\r\n    return 'empty' if text.strip() == '' else 'ok'\r\n\r\ndef get_sets(html, url):\r\n    return ['<se_name></se_name><se_url>%s</se_url>' % url]\r\n\r\ndef get_files(html, url):\r\n    return ['<fe_url>%s</fe_url>' % m.group(0) for m in re.finditer(PATTERN, html)]\r\n";

        public ExpertSettingForm()
        {
            InitializeComponent();
            tbxScript.Text = string.Format(script_format, "r'https?://[^\"\\'\\s<>]+\\.(?:jpe?g|png|gif)'");
        }

        /// <summary>
        /// Writes the template's rule.json and sys.py and stores it as LastTemplateNumber.
        /// </summary>
        internal static void save(string name, string script)
        {
            Rule rule = new Rule() { Number = "User." + DateTime.Now.ToString("yyyyMMddHHmmssfff"), Caption = name, Type = "Spider", MinAppVersion = "", SettingShowName = "", UserInputText = "" };
            string folder = System.IO.Path.Combine(System.IO.Path.Combine(Global.getAppPath(Obremex.CommonLib.App.AppType.Desktop), "Rules"), rule.Number);
            Directory.CreateDirectory(folder);
            File.WriteAllText(System.IO.Path.Combine(folder, "rule.json"), JsonConvert.SerializeObject(rule, Formatting.Indented));
            File.WriteAllText(System.IO.Path.Combine(folder, "sys.py"), script);
            Global.config.setValue("LastTemplateNumber", rule.Number, true);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(tbxName.Text.Trim()))
            {
                MessageBox.Show("请输入名称");
                return;
            }
            save(tbxName.Text.Trim(), tbxScript.Text);
            this.DialogResult = DialogResult.OK;
        }
    }
}

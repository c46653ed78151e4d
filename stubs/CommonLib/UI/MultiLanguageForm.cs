// Replacement for the maker's shared library Obremex.CommonLib (not to be had): a dialog to edit the
// texts of the current language (setting CurrentLanguage), kept in Language/<code>.xml beside the
// program as <language name="English"><add key="..." value="..." /></language>. Save writes the file.
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Obremex.CommonLib.App;

namespace Obremex.CommonLib.UI.WinForm
{
    public partial class MultiLanguageForm : Form
    {
        string file;
        string languageName;

        public MultiLanguageForm()
        {
            InitializeComponent();
        }

        private void MultiLanguageForm_Load(object sender, EventArgs e)
        {
            string code = Global.config.getStringValue("CurrentLanguage", "");
            if (string.IsNullOrEmpty(code))
            {
                lblFile.Text = "未选择语言";
                btnSave.Enabled = false;
                return;
            }
            file = Path.Combine(Path.Combine(Global.getAppPath(AppType.Desktop), "Language"), code + ".xml");
            lblFile.Text = file;
            languageName = code;
            if (File.Exists(file) == false)
            {
                return;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            if (string.IsNullOrEmpty(doc.DocumentElement.GetAttribute("name")) == false)
            {
                languageName = doc.DocumentElement.GetAttribute("name");
            }
            foreach (XmlElement add in doc.DocumentElement.SelectNodes("add"))
            {
                dgvTexts.Rows.Add(add.GetAttribute("key"), add.GetAttribute("value"));
            }
        }

        /// <summary>
        /// Writes every row that has a key; the language keeps its name.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement root = doc.CreateElement("language");
            root.SetAttribute("name", languageName);
            doc.AppendChild(root);
            foreach (DataGridViewRow row in dgvTexts.Rows)
            {
                string key = Convert.ToString(row.Cells[colKey.Index].Value);
                if (string.IsNullOrEmpty(key))
                {
                    continue;
                }
                XmlElement add = doc.CreateElement("add");
                add.SetAttribute("key", key);
                add.SetAttribute("value", Convert.ToString(row.Cells[colText.Index].Value));
                root.AppendChild(add);
            }
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            doc.Save(file);
            MessageBox.Show(this, "已保存", Text);
        }
    }
}

// Replacement for the maker's shared library Obremex.Framework (not to be had): the dialog to
// activate the program with a code. The code goes to the vendor's service, whose stand-in answers
// nothing, so no activation is granted and the dialog stays open.
using System;
using System.Windows.Forms;
using Obremex.CommonLib.App;
using Obremex.Framework.WebServiceCaller;

namespace Obremex.Framework.UI.WinForm
{
    public partial class ActiveForm : Form
    {
        public ActiveForm()
        {
            InitializeComponent();
        }

        private void btnActivate_Click(object sender, EventArgs e)
        {
            string data = string.Format("BizCode=Activate&ProductCode={0}&Code={1}", Global.ProductCode, Uri.EscapeDataString(tbxCode.Text.Trim()));
            User.Instance.WSCall(false, Global.ProductCode, data, "");
            MessageBox.Show(this, "激活失败：服务没有应答。", Text);
        }
    }
}

// Replacement for the maker's shared library Obremex.Framework (not to be had): the sign-in dialog
// of the standard edition. A sign-in goes to the vendor's service, whose stand-in answers nothing,
// so every sign-in is refused and the dialog stays open; "试用" closes it with DialogResult.Ignore.
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Obremex.CommonLib.App;
using Obremex.Framework.WebServiceCaller;

namespace Obremex.Framework.UI.WinForm
{
    public partial class LoginFormV1 : Form
    {
        /// <summary>
        /// The page that the "忘记密码" link opens.
        /// </summary>
        public string ForgetPasswordUrl { get; set; }

        public LoginFormV1()
        {
            InitializeComponent();
        }

        private void llForgetPassword_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(ForgetPasswordUrl);
        }

        /// <summary>
        /// The service grants no sign-in, so the dialog never closes with DialogResult.OK.
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            string data = string.Format("BizCode=Login&ProductCode={0}&UserName={1}&Password={2}", Global.ProductCode, Uri.EscapeDataString(tbxUserName.Text.Trim()), Uri.EscapeDataString(tbxPassword.Text));
            User.Instance.WSCall(false, Global.ProductCode, data, "");
            MessageBox.Show(this, "登录失败：登录服务没有应答。", Text);
        }
    }
}

// Replacement for the maker's shared library Obremex.Framework (not to be had): the dialog to change
// the signed-in user's password. The change goes to the vendor's service, whose stand-in answers
// nothing, so it is refused and the dialog stays open.
using System;
using System.Windows.Forms;
using Obremex.CommonLib.App;
using Obremex.Framework.WebServiceCaller;

namespace Obremex.Framework.UI.WinForm
{
    public partial class UserModifyPasswordFormV1 : Form
    {
        /// <summary>
        /// Asks the service to mail the new password to the user.
        /// </summary>
        public bool IsSendMail { get; set; }

        /// <summary>
        /// A hint shown above the boxes; none when empty.
        /// </summary>
        public string LoginTipText { get; set; }

        public UserModifyPasswordFormV1()
        {
            InitializeComponent();
        }

        private void UserModifyPasswordFormV1_Load(object sender, EventArgs e)
        {
            lblTip.Text = LoginTipText;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (tbxNewPassword.Text != tbxConfirmPassword.Text)
            {
                MessageBox.Show(this, "两次输入的新密码不一致。", Text);
                return;
            }
            string data = string.Format("BizCode=ModifyPassword&ProductCode={0}&OldPassword={1}&NewPassword={2}&IsSendMail={3}", Global.ProductCode, Uri.EscapeDataString(tbxOldPassword.Text), Uri.EscapeDataString(tbxNewPassword.Text), IsSendMail ? 1 : 0);
            User.Instance.WSCall(false, Global.ProductCode, data, "");
            MessageBox.Show(this, "修改密码失败：服务没有应答。", Text);
        }
    }
}

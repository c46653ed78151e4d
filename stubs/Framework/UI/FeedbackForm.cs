// Replacement for the maker's shared library Obremex.Framework (not to be had): the dialog to send a
// suggestion, with a picture (e.g. a screenshot) when one is given. Sending goes to the vendor's
// service, whose stand-in answers nothing, so it is refused and the dialog stays open.
using System;
using System.Drawing;
using System.Windows.Forms;
using Obremex.CommonLib.App;
using Obremex.Framework.WebServiceCaller;

namespace Obremex.Framework.UI.WinForm
{
    public partial class FeedbackForm : Form
    {
        /// <summary>
        /// The picture shown with the text; none when null.
        /// </summary>
        public Image _img;

        /// <summary>
        /// The kind of message, e.g. "Feedback".
        /// </summary>
        public string Category { get; set; }

        /// <summary>
        /// Shown above the text box.
        /// </summary>
        public string Tip { get; set; }

        /// <summary>
        /// The text box's first text, selected so that typing replaces it.
        /// </summary>
        public string InputTip { get; set; }

        public FeedbackForm()
        {
            InitializeComponent();
        }

        private void FeedbackForm_Load(object sender, EventArgs e)
        {
            lblTip.Text = Tip;
            tbxContent.Text = InputTip;
            pbxImage.Image = _img;
        }

        private void FeedbackForm_Shown(object sender, EventArgs e)
        {
            tbxContent.Focus();
            tbxContent.SelectAll();
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            string data = string.Format("BizCode=Feedback&ProductCode={0}&Category={1}&Content={2}", Global.ProductCode, Uri.EscapeDataString(Category ?? ""), Uri.EscapeDataString(tbxContent.Text));
            User.Instance.WSCall(false, Global.ProductCode, data, "");
            MessageBox.Show(this, "发送失败：服务没有应答。", Text);
        }
    }
}

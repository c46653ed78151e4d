namespace Obremex.Download.UI
{
    partial class IntegratedWebViewForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // IntegratedWebViewForm
            // 
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Name = "IntegratedWebViewForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.IntegratedWebViewForm_Load);
            this.ResumeLayout(false);
        }
    }
}

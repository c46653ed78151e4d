namespace Obremex.Download
{
    partial class SettingForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox cbxPlayMedia;
        private System.Windows.Forms.CheckBox cbxAutoShutDown;
        private System.Windows.Forms.CheckBox cbxIsDownloadAll;
        private System.Windows.Forms.CheckBox cbxMinisizeAsHide;
        private System.Windows.Forms.CheckBox cbxNoWebSiteName;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbxPlayMedia = new System.Windows.Forms.CheckBox();
            this.cbxAutoShutDown = new System.Windows.Forms.CheckBox();
            this.cbxIsDownloadAll = new System.Windows.Forms.CheckBox();
            this.cbxMinisizeAsHide = new System.Windows.Forms.CheckBox();
            this.cbxNoWebSiteName = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cbxPlayMedia
            // 
            this.cbxPlayMedia.AutoSize = true;
            this.cbxPlayMedia.Location = new System.Drawing.Point(20, 20);
            this.cbxPlayMedia.Name = "cbxPlayMedia";
            this.cbxPlayMedia.TabIndex = 0;
            this.cbxPlayMedia.Tag = "PlayMedia";
            this.cbxPlayMedia.Text = "下载完成后播放提示音";
            // 
            // cbxAutoShutDown
            // 
            this.cbxAutoShutDown.AutoSize = true;
            this.cbxAutoShutDown.Location = new System.Drawing.Point(20, 50);
            this.cbxAutoShutDown.Name = "cbxAutoShutDown";
            this.cbxAutoShutDown.TabIndex = 1;
            this.cbxAutoShutDown.Tag = "AutoShutDown";
            this.cbxAutoShutDown.Text = "下载完成后自动关机";
            // 
            // cbxIsDownloadAll
            // 
            this.cbxIsDownloadAll.AutoSize = true;
            this.cbxIsDownloadAll.Location = new System.Drawing.Point(20, 80);
            this.cbxIsDownloadAll.Name = "cbxIsDownloadAll";
            this.cbxIsDownloadAll.TabIndex = 2;
            this.cbxIsDownloadAll.Tag = "IsDownloadAll";
            this.cbxIsDownloadAll.Text = "下载全部内容，不弹出选择窗口";
            // 
            // cbxMinisizeAsHide
            // 
            this.cbxMinisizeAsHide.AutoSize = true;
            this.cbxMinisizeAsHide.Location = new System.Drawing.Point(20, 110);
            this.cbxMinisizeAsHide.Name = "cbxMinisizeAsHide";
            this.cbxMinisizeAsHide.TabIndex = 3;
            this.cbxMinisizeAsHide.Tag = "MinisizeAsHide";
            this.cbxMinisizeAsHide.Text = "最小化时隐藏到托盘";
            // 
            // cbxNoWebSiteName
            // 
            this.cbxNoWebSiteName.AutoSize = true;
            this.cbxNoWebSiteName.Location = new System.Drawing.Point(20, 140);
            this.cbxNoWebSiteName.Name = "cbxNoWebSiteName";
            this.cbxNoWebSiteName.TabIndex = 4;
            this.cbxNoWebSiteName.Tag = "NoWebSiteName";
            this.cbxNoWebSiteName.Text = "保存时不建立网站名称目录";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(176, 176);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(257, 176);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消";
            // 
            // SettingForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(344, 216);
            this.Controls.Add(this.cbxPlayMedia);
            this.Controls.Add(this.cbxAutoShutDown);
            this.Controls.Add(this.cbxIsDownloadAll);
            this.Controls.Add(this.cbxMinisizeAsHide);
            this.Controls.Add(this.cbxNoWebSiteName);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "系统选项";
            this.Load += new System.EventHandler(this.SettingForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

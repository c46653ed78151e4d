using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using Obremex.Framework.Cloud;
using Obremex.Framework.UI.WinForm;
using Obremex.Download.UI;

using ProductEntity = Obremex.Gather.ProductEntity;
using User = Obremex.Framework.WebServiceCaller.User;
using GatherManager = Obremex.Download.Engine.GatherManager;
using RequestHelper = Obremex.Download.Engine.RequestHelper;
using RegexHelper = Obremex.CommonLib.Util.RegexHelper;
using TimeHelper = Obremex.CommonLib.Util.TimeHelper;
using WinFormHelper = Obremex.Framework.UI.WinForm.WinFormHelper;

namespace Obremex.Download
{
    partial class MultiTaskForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnBegin;
        private System.Windows.Forms.Button btnPause;
        private System.Windows.Forms.Button btnOpenFolder;
        private System.Windows.Forms.Timer timerMonitor;
        private System.Windows.Forms.ComboBox cbxTemplate;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Label lblProgress;
        private Obremex.ThirdPart.WinForm.Control.TSmartProgressBar tSmartProgressBar1;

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

        private System.Windows.Forms.MenuStrip msMain;
        private System.Windows.Forms.ToolStripMenuItem tsmiTools;
        private System.Windows.Forms.ToolStripMenuItem tsmiBuy;
        private System.Windows.Forms.ToolStripMenuItem tsmiMore;
        private System.Windows.Forms.ToolStripMenuItem tsmiOpenAppFolder;
        private System.Windows.Forms.ToolStripMenuItem tsmiWebSite;
        private System.Windows.Forms.ToolTip toolTipHelp;
        private System.Windows.Forms.LinkLabel llLogin;
        private System.Windows.Forms.Label lblUserInfo;
        private System.Windows.Forms.LinkLabel llSoftwareUpdate;
        private System.Windows.Forms.Label lblFreeDiskSpace;
        private System.Windows.Forms.Button btnSelectSaveFolder;
        private System.Windows.Forms.Label lblSaveTo;
        private System.Windows.Forms.Timer timerCheckOther;
        private System.Windows.Forms.LinkLabel llPrivateSetting;
        private System.Windows.Forms.ToolStripMenuItem tsmiSetting;
        private System.Windows.Forms.ToolStripMenuItem tsmiSiteList;
        private System.Windows.Forms.ToolStripMenuItem tsmiClearBrowserCache;
        private System.Windows.Forms.Label lblInput;
        private System.Windows.Forms.Label lblWebsite;
        private System.Windows.Forms.Button btnBatchAdd;
        private System.Windows.Forms.ContextMenuStrip menuNotify;
        private System.Windows.Forms.ToolStripMenuItem tsmiShow;
        private System.Windows.Forms.ComboBox cbxUrl;
        private System.Windows.Forms.ComboBox cbxSaveFolder;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ToolStripMenuItem tsmiExit;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.ContextMenuStrip menuTask;
        private System.Windows.Forms.ToolStripMenuItem tsmiCopyUrl;
        private System.Windows.Forms.ToolStripMenuItem tsmiReDownload;
        private System.Windows.Forms.CheckBox cbxFinishAutoShutDown;
        private System.Windows.Forms.Label lblTip;
        private LRTabControl tcPanel;
        private System.Windows.Forms.TabPage tpDownload;
        private System.Windows.Forms.ToolStripMenuItem tsmiLanguage;
        private System.Windows.Forms.ToolStripMenuItem tsmiWinINETOption;
        private System.Windows.Forms.ToolStripMenuItem tsmiCooperation;
        private System.Windows.Forms.ToolStripMenuItem tsmiProxy;
        private System.Windows.Forms.TabPage tpMember;
        private System.Windows.Forms.ToolStripMenuItem tsmiModifyPassword;
        private System.Windows.Forms.TabPage tpTutorial;
        private System.Windows.Forms.TabPage tpBuy;
        private System.Windows.Forms.Button btnFeedback;
        private System.Windows.Forms.ToolStripMenuItem tsmiActivation;
        private System.Windows.Forms.Button btnViewHelp;
        private System.Windows.Forms.TabControl tcInfo;
        private System.Windows.Forms.TabPage tpGrid;
        private System.Windows.Forms.TabPage tpLog;
        private System.Windows.Forms.TextBox tbxLogs;
        private System.Windows.Forms.Button btnClearLog;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.Button btnCopyLog;
        private System.Windows.Forms.DataGridView dgvSets;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnUrl;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnProgress;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFinishedTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDescription;
        private System.Windows.Forms.LinkLabel lblNotice;
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiTaskForm));
            this.timerMonitor = new System.Windows.Forms.Timer(this.components);
            this.msMain = new System.Windows.Forms.MenuStrip();
            this.tsmiModifyPassword = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTools = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiWinINETOption = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiProxy = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSiteList = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiClearBrowserCache = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMore = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOpenAppFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiWebSite = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCooperation = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiActivation = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBuy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTipHelp = new System.Windows.Forms.ToolTip(this.components);
            this.llLogin = new System.Windows.Forms.LinkLabel();
            this.lblUserInfo = new System.Windows.Forms.Label();
            this.llSoftwareUpdate = new System.Windows.Forms.LinkLabel();
            this.timerCheckOther = new System.Windows.Forms.Timer(this.components);
            this.tsmiShow = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNotify = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiExit = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.menuTask = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiCopyUrl = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiReDownload = new System.Windows.Forms.ToolStripMenuItem();
            this.tSmartProgressBar1 = new Obremex.ThirdPart.WinForm.Control.TSmartProgressBar();
            this.lblTip = new System.Windows.Forms.Label();
            this.tcPanel = new Obremex.Download.LRTabControl();
            this.tpDownload = new System.Windows.Forms.TabPage();
            this.tcInfo = new System.Windows.Forms.TabControl();
            this.tpGrid = new System.Windows.Forms.TabPage();
            this.dgvSets = new System.Windows.Forms.DataGridView();
            this.ColumnUrl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnProgress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFinishedTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tpLog = new System.Windows.Forms.TabPage();
            this.btnCopyLog = new System.Windows.Forms.Button();
            this.btnTest = new System.Windows.Forms.Button();
            this.btnClearLog = new System.Windows.Forms.Button();
            this.tbxLogs = new System.Windows.Forms.TextBox();
            this.cbxUrl = new System.Windows.Forms.ComboBox();
            this.cbxTemplate = new System.Windows.Forms.ComboBox();
            this.cbxSaveFolder = new System.Windows.Forms.ComboBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.lblNotice = new System.Windows.Forms.LinkLabel();
            this.lblSaveTo = new System.Windows.Forms.Label();
            this.cbxFinishAutoShutDown = new System.Windows.Forms.CheckBox();
            this.lblInput = new System.Windows.Forms.Label();
            this.lblWebsite = new System.Windows.Forms.Label();
            this.btnPause = new System.Windows.Forms.Button();
            this.lblFreeDiskSpace = new System.Windows.Forms.Label();
            this.btnBegin = new System.Windows.Forms.Button();
            this.llPrivateSetting = new System.Windows.Forms.LinkLabel();
            this.btnBatchAdd = new System.Windows.Forms.Button();
            this.btnSelectSaveFolder = new System.Windows.Forms.Button();
            this.btnViewHelp = new System.Windows.Forms.Button();
            this.btnFeedback = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.lblProgress = new System.Windows.Forms.Label();
            this.btnOpenFolder = new System.Windows.Forms.Button();
            this.tpTutorial = new System.Windows.Forms.TabPage();
            this.tpBuy = new System.Windows.Forms.TabPage();
            this.tpMember = new System.Windows.Forms.TabPage();
            this.msMain.SuspendLayout();
            this.menuNotify.SuspendLayout();
            this.menuTask.SuspendLayout();
            this.tcPanel.SuspendLayout();
            this.tpDownload.SuspendLayout();
            this.tcInfo.SuspendLayout();
            this.tpGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSets)).BeginInit();
            this.tpLog.SuspendLayout();
            this.SuspendLayout();
            // 
            // timerMonitor
            // 
            this.timerMonitor.Tick += new System.EventHandler(this.timerMonitor_Tick);
            // 
            // msMain
            // 
            this.msMain.BackColor = System.Drawing.SystemColors.Control;
            this.msMain.Dock = System.Windows.Forms.DockStyle.None;
            this.msMain.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.msMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiModifyPassword,
            this.tsmiTools,
            this.tsmiLanguage,
            this.tsmiMore,
            this.tsmiBuy});
            this.msMain.Location = new System.Drawing.Point(0, 4);
            this.msMain.Name = "msMain";
            this.msMain.Size = new System.Drawing.Size(285, 25);
            this.msMain.TabIndex = 32;
            this.msMain.Text = "menuStrip1";
            // 
            // tsmiModifyPassword
            // 
            this.tsmiModifyPassword.Name = "tsmiModifyPassword";
            this.tsmiModifyPassword.Size = new System.Drawing.Size(68, 21);
            this.tsmiModifyPassword.Text = "修改密码";
            this.tsmiModifyPassword.Click += new System.EventHandler(this.tsmiModifyPassword_Click);
            // 
            // tsmiTools
            // 
            this.tsmiTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSetting,
            this.tsmiWinINETOption,
            this.tsmiProxy,
            this.tsmiSiteList,
            this.tsmiClearBrowserCache});
            this.tsmiTools.Name = "tsmiTools";
            this.tsmiTools.Size = new System.Drawing.Size(44, 21);
            this.tsmiTools.Text = "选项";
            // 
            // tsmiSetting
            // 
            this.tsmiSetting.Name = "tsmiSetting";
            this.tsmiSetting.Size = new System.Drawing.Size(184, 22);
            this.tsmiSetting.Text = "系统选项";
            this.tsmiSetting.Click += new System.EventHandler(this.tsmiSetting_Click);
            // 
            // tsmiWinINETOption
            // 
            this.tsmiWinINETOption.Name = "tsmiWinINETOption";
            this.tsmiWinINETOption.Size = new System.Drawing.Size(184, 22);
            this.tsmiWinINETOption.Text = "Internet选项";
            this.tsmiWinINETOption.Click += new System.EventHandler(this.tsmiInternet_Click);
            // 
            // tsmiProxy
            // 
            this.tsmiProxy.Name = "tsmiProxy";
            this.tsmiProxy.Size = new System.Drawing.Size(184, 22);
            this.tsmiProxy.Text = "设置代理";
            this.tsmiProxy.Click += new System.EventHandler(this.tsmiProxy_Click);
            // 
            // tsmiSiteList
            // 
            this.tsmiSiteList.Name = "tsmiSiteList";
            this.tsmiSiteList.Size = new System.Drawing.Size(184, 22);
            this.tsmiSiteList.Text = "网站列表管理";
            this.tsmiSiteList.Click += new System.EventHandler(this.tsmiSiteList_Click);
            // 
            // tsmiClearBrowserCache
            // 
            this.tsmiClearBrowserCache.Name = "tsmiClearBrowserCache";
            this.tsmiClearBrowserCache.Size = new System.Drawing.Size(184, 22);
            this.tsmiClearBrowserCache.Text = "清除内置浏览器缓存";
            this.tsmiClearBrowserCache.Click += new System.EventHandler(this.tsmiClearBrowserCache_Click);
            // 
            // tsmiLanguage
            // 
            this.tsmiLanguage.Name = "tsmiLanguage";
            this.tsmiLanguage.Size = new System.Drawing.Size(77, 21);
            this.tsmiLanguage.Text = "&Language";
            this.tsmiLanguage.DropDownOpening += new System.EventHandler(this.tsmiLanguage_DropDownOpening);
            this.tsmiLanguage.DropDownOpened += new System.EventHandler(this.tsmiLanguage_DropDownOpened);
            this.tsmiLanguage.Click += new System.EventHandler(this.tsmiLanguage_Click);
            // 
            // tsmiMore
            // 
            this.tsmiMore.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiOpenAppFolder,
            this.tsmiWebSite,
            this.tsmiCooperation,
            this.tsmiActivation});
            this.tsmiMore.Name = "tsmiMore";
            this.tsmiMore.Size = new System.Drawing.Size(44, 21);
            this.tsmiMore.Text = "更多";
            // 
            // tsmiOpenAppFolder
            // 
            this.tsmiOpenAppFolder.Name = "tsmiOpenAppFolder";
            this.tsmiOpenAppFolder.Size = new System.Drawing.Size(148, 22);
            this.tsmiOpenAppFolder.Text = "打开程序目录";
            this.tsmiOpenAppFolder.Click += new System.EventHandler(this.tsmiOpenAppFolder_Click);
            // 
            // tsmiWebSite
            // 
            this.tsmiWebSite.Name = "tsmiWebSite";
            this.tsmiWebSite.Size = new System.Drawing.Size(148, 22);
            this.tsmiWebSite.Text = "软件官网";
            this.tsmiWebSite.Click += new System.EventHandler(this.tsmiWebSite_Click);
            // 
            // tsmiCooperation
            // 
            this.tsmiCooperation.Name = "tsmiCooperation";
            this.tsmiCooperation.Size = new System.Drawing.Size(148, 22);
            this.tsmiCooperation.Text = "商务合作";
            this.tsmiCooperation.Click += new System.EventHandler(this.tsmiCooperation_Click);
            // 
            // tsmiActivation
            // 
            this.tsmiActivation.Name = "tsmiActivation";
            this.tsmiActivation.Size = new System.Drawing.Size(148, 22);
            this.tsmiActivation.Text = "激活账号";
            this.tsmiActivation.Click += new System.EventHandler(this.tsmiActivation_Click);
            // 
            // tsmiBuy
            // 
            this.tsmiBuy.ForeColor = System.Drawing.Color.Firebrick;
            this.tsmiBuy.Name = "tsmiBuy";
            this.tsmiBuy.Size = new System.Drawing.Size(44, 21);
            this.tsmiBuy.Text = "购买";
            this.tsmiBuy.Click += new System.EventHandler(this.tsmiBuy_Click);
            // 
            // toolTipHelp
            // 
            this.toolTipHelp.AutomaticDelay = 9999999;
            this.toolTipHelp.AutoPopDelay = 9999999;
            this.toolTipHelp.InitialDelay = 500;
            this.toolTipHelp.ReshowDelay = 100;
            this.toolTipHelp.ShowAlways = true;
            // 
            // llLogin
            // 
            this.llLogin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.llLogin.ForeColor = System.Drawing.SystemColors.GrayText;
            this.llLogin.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.llLogin.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(117)))), ((int)(((byte)(232)))));
            this.llLogin.Location = new System.Drawing.Point(832, 10);
            this.llLogin.Name = "llLogin";
            this.llLogin.Size = new System.Drawing.Size(62, 19);
            this.llLogin.TabIndex = 34;
            this.llLogin.TabStop = true;
            this.llLogin.Text = "登录";
            this.llLogin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.llLogin.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llLogin_LinkClicked);
            // 
            // lblUserInfo
            // 
            this.lblUserInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUserInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(98)))), ((int)(((byte)(98)))));
            this.lblUserInfo.Location = new System.Drawing.Point(503, 9);
            this.lblUserInfo.Name = "lblUserInfo";
            this.lblUserInfo.Size = new System.Drawing.Size(333, 20);
            this.lblUserInfo.TabIndex = 9;
            this.lblUserInfo.Text = " ";
            this.lblUserInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // llSoftwareUpdate
            // 
            this.llSoftwareUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.llSoftwareUpdate.AutoSize = true;
            this.llSoftwareUpdate.ForeColor = System.Drawing.SystemColors.GrayText;
            this.llSoftwareUpdate.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.llSoftwareUpdate.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(98)))), ((int)(((byte)(98)))));
            this.llSoftwareUpdate.Location = new System.Drawing.Point(12, 417);
            this.llSoftwareUpdate.Name = "llSoftwareUpdate";
            this.llSoftwareUpdate.Size = new System.Drawing.Size(53, 12);
            this.llSoftwareUpdate.TabIndex = 35;
            this.llSoftwareUpdate.TabStop = true;
            this.llSoftwareUpdate.Text = "检测更新";
            this.llSoftwareUpdate.Visible = false;
            this.llSoftwareUpdate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llSoftwareUpdate_LinkClicked);
            // 
            // timerCheckOther
            // 
            this.timerCheckOther.Interval = 60000;
            this.timerCheckOther.Tick += new System.EventHandler(this.timerCheckOther_Tick);
            // 
            // tsmiShow
            // 
            this.tsmiShow.AutoSize = false;
            this.tsmiShow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsmiShow.Name = "tsmiShow";
            this.tsmiShow.Size = new System.Drawing.Size(127, 22);
            this.tsmiShow.Text = "显示";
            this.tsmiShow.Click += new System.EventHandler(this.tsmiShowOrHide_Click);
            // 
            // menuNotify
            // 
            this.menuNotify.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuNotify.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiShow,
            this.tsmiExit});
            this.menuNotify.Name = "menuAdd";
            this.menuNotify.ShowImageMargin = false;
            this.menuNotify.ShowItemToolTips = false;
            this.menuNotify.Size = new System.Drawing.Size(76, 48);
            this.menuNotify.Text = "添加";
            // 
            // tsmiExit
            // 
            this.tsmiExit.Name = "tsmiExit";
            this.tsmiExit.Size = new System.Drawing.Size(75, 22);
            this.tsmiExit.Text = "退出";
            this.tsmiExit.Click += new System.EventHandler(this.tsmiExit_Click);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.menuNotify;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "啄木鸟下载器";
            this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
            this.notifyIcon1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseClick);
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            // 
            // menuTask
            // 
            this.menuTask.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuTask.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCopyUrl,
            this.tsmiReDownload});
            this.menuTask.Name = "menuTask";
            this.menuTask.Size = new System.Drawing.Size(125, 48);
            // 
            // tsmiCopyUrl
            // 
            this.tsmiCopyUrl.Name = "tsmiCopyUrl";
            this.tsmiCopyUrl.Size = new System.Drawing.Size(124, 22);
            this.tsmiCopyUrl.Text = "复制地址";
            this.tsmiCopyUrl.Click += new System.EventHandler(this.tsmiCopyUrl_Click);
            // 
            // tsmiReDownload
            // 
            this.tsmiReDownload.Name = "tsmiReDownload";
            this.tsmiReDownload.Size = new System.Drawing.Size(124, 22);
            this.tsmiReDownload.Text = "重新下载";
            this.tsmiReDownload.Visible = false;
            this.tsmiReDownload.Click += new System.EventHandler(this.tsmiReDownload_Click);
            // 
            // tSmartProgressBar1
            // 
            this.tSmartProgressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tSmartProgressBar1.BackColor = System.Drawing.SystemColors.Control;
            this.tSmartProgressBar1.Location = new System.Drawing.Point(728, 109);
            this.tSmartProgressBar1.Name = "tSmartProgressBar1";
            this.tSmartProgressBar1.ProgressBarBoderStyle = ((Obremex.ThirdPart.WinForm.Control.TProgressBarBorderStyle)(5));
            this.tSmartProgressBar1.ProgressBarFillColor = System.Drawing.Color.LightSkyBlue;
            this.tSmartProgressBar1.ProgressBarPercent = false;
            this.tSmartProgressBar1.Size = new System.Drawing.Size(163, 8);
            this.tSmartProgressBar1.TabIndex = 30;
            // 
            // lblTip
            // 
            this.lblTip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTip.Font = new System.Drawing.Font("宋体", 9F);
            this.lblTip.ForeColor = System.Drawing.Color.Gray;
            this.lblTip.Location = new System.Drawing.Point(275, 416);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(623, 18);
            this.lblTip.TabIndex = 9;
            this.lblTip.Text = " ";
            this.lblTip.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tcPanel
            // 
            this.tcPanel.Alignment = System.Windows.Forms.TabAlignment.Left;
            this.tcPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tcPanel.Controls.Add(this.tpDownload);
            this.tcPanel.Controls.Add(this.tpTutorial);
            this.tcPanel.Controls.Add(this.tpBuy);
            this.tcPanel.Controls.Add(this.tpMember);
            this.tcPanel.Location = new System.Drawing.Point(0, 29);
            this.tcPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tcPanel.Multiline = true;
            this.tcPanel.Name = "tcPanel";
            this.tcPanel.Padding = new System.Drawing.Point(0, 0);
            this.tcPanel.SelectedIndex = 0;
            this.tcPanel.Size = new System.Drawing.Size(905, 376);
            this.tcPanel.TabIndex = 45;
            this.tcPanel.TabStop = false;
            this.tcPanel.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tcPanel_DrawItem);
            this.tcPanel.SelectedIndexChanged += new System.EventHandler(this.tcPanel_SelectedIndexChanged);
            this.tcPanel.Selected += new System.Windows.Forms.TabControlEventHandler(this.tcPanel_Selected);
            this.tcPanel.Click += new System.EventHandler(this.tcPanel_Click);
            // 
            // tpDownload
            // 
            this.tpDownload.Controls.Add(this.tcInfo);
            this.tpDownload.Controls.Add(this.cbxUrl);
            this.tpDownload.Controls.Add(this.cbxTemplate);
            this.tpDownload.Controls.Add(this.cbxSaveFolder);
            this.tpDownload.Controls.Add(this.btnClear);
            this.tpDownload.Controls.Add(this.lblNotice);
            this.tpDownload.Controls.Add(this.lblSaveTo);
            this.tpDownload.Controls.Add(this.cbxFinishAutoShutDown);
            this.tpDownload.Controls.Add(this.lblInput);
            this.tpDownload.Controls.Add(this.lblWebsite);
            this.tpDownload.Controls.Add(this.btnPause);
            this.tpDownload.Controls.Add(this.lblFreeDiskSpace);
            this.tpDownload.Controls.Add(this.btnBegin);
            this.tpDownload.Controls.Add(this.llPrivateSetting);
            this.tpDownload.Controls.Add(this.btnBatchAdd);
            this.tpDownload.Controls.Add(this.btnSelectSaveFolder);
            this.tpDownload.Controls.Add(this.btnViewHelp);
            this.tpDownload.Controls.Add(this.btnFeedback);
            this.tpDownload.Controls.Add(this.btnExport);
            this.tpDownload.Controls.Add(this.lblProgress);
            this.tpDownload.Controls.Add(this.btnOpenFolder);
            this.tpDownload.Location = new System.Drawing.Point(26, 4);
            this.tpDownload.Margin = new System.Windows.Forms.Padding(0);
            this.tpDownload.Name = "tpDownload";
            this.tpDownload.Size = new System.Drawing.Size(875, 368);
            this.tpDownload.TabIndex = 0;
            this.tpDownload.Text = "下载";
            // 
            // tcInfo
            // 
            this.tcInfo.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tcInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tcInfo.Controls.Add(this.tpGrid);
            this.tcInfo.Controls.Add(this.tpLog);
            this.tcInfo.Location = new System.Drawing.Point(16, 156);
            this.tcInfo.Name = "tcInfo";
            this.tcInfo.Padding = new System.Drawing.Point(0, 0);
            this.tcInfo.SelectedIndex = 0;
            this.tcInfo.Size = new System.Drawing.Size(852, 209);
            this.tcInfo.TabIndex = 48;
            // 
            // tpGrid
            // 
            this.tpGrid.BackColor = System.Drawing.SystemColors.Control;
            this.tpGrid.Controls.Add(this.dgvSets);
            this.tpGrid.Location = new System.Drawing.Point(4, 4);
            this.tpGrid.Name = "tpGrid";
            this.tpGrid.Size = new System.Drawing.Size(844, 183);
            this.tpGrid.TabIndex = 0;
            this.tpGrid.Text = "监控";
            // 
            // dgvSets
            // 
            this.dgvSets.AllowUserToAddRows = false;
            this.dgvSets.AllowUserToDeleteRows = false;
            this.dgvSets.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvSets.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvSets.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvSets.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSets.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnUrl,
            this.ColumnProgress,
            this.ColumnFinishedTime,
            this.ColumnDescription});
            this.dgvSets.ContextMenuStrip = this.menuTask;
            this.dgvSets.Location = new System.Drawing.Point(0, 0);
            this.dgvSets.Name = "dgvSets";
            this.dgvSets.ReadOnly = true;
            this.dgvSets.RowTemplate.Height = 23;
            this.dgvSets.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvSets.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSets.Size = new System.Drawing.Size(841, 183);
            this.dgvSets.TabIndex = 0;
            this.dgvSets.VirtualMode = true;
            this.dgvSets.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.dgvSets_CellValueNeeded);
            this.dgvSets.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvSets_RowPostPaint);
            // 
            // ColumnUrl
            // 
            this.ColumnUrl.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnUrl.HeaderText = "网址";
            this.ColumnUrl.Name = "ColumnUrl";
            this.ColumnUrl.ReadOnly = true;
            // 
            // ColumnProgress
            // 
            this.ColumnProgress.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnProgress.HeaderText = "进度";
            this.ColumnProgress.Name = "ColumnProgress";
            this.ColumnProgress.ReadOnly = true;
            // 
            // ColumnFinishedTime
            // 
            this.ColumnFinishedTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnFinishedTime.HeaderText = "完成时间";
            this.ColumnFinishedTime.Name = "ColumnFinishedTime";
            this.ColumnFinishedTime.ReadOnly = true;
            // 
            // ColumnDescription
            // 
            this.ColumnDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnDescription.HeaderText = "详情";
            this.ColumnDescription.Name = "ColumnDescription";
            this.ColumnDescription.ReadOnly = true;
            // 
            // tpLog
            // 
            this.tpLog.Controls.Add(this.btnCopyLog);
            this.tpLog.Controls.Add(this.btnTest);
            this.tpLog.Controls.Add(this.btnClearLog);
            this.tpLog.Controls.Add(this.tbxLogs);
            this.tpLog.Location = new System.Drawing.Point(4, 4);
            this.tpLog.Name = "tpLog";
            this.tpLog.Size = new System.Drawing.Size(844, 183);
            this.tpLog.TabIndex = 1;
            this.tpLog.Text = "运行日志";
            this.tpLog.UseVisualStyleBackColor = true;
            // 
            // btnCopyLog
            // 
            this.btnCopyLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCopyLog.Location = new System.Drawing.Point(800, 29);
            this.btnCopyLog.Name = "btnCopyLog";
            this.btnCopyLog.Size = new System.Drawing.Size(42, 23);
            this.btnCopyLog.TabIndex = 50;
            this.btnCopyLog.Text = "复制";
            this.btnCopyLog.UseVisualStyleBackColor = true;
            this.btnCopyLog.Click += new System.EventHandler(this.btnCopyLog_Click);
            // 
            // btnTest
            // 
            this.btnTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTest.Location = new System.Drawing.Point(800, 54);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(71, 23);
            this.btnTest.TabIndex = 1;
            this.btnTest.Text = "测试";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // btnClearLog
            // 
            this.btnClearLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearLog.Location = new System.Drawing.Point(800, 4);
            this.btnClearLog.Name = "btnClearLog";
            this.btnClearLog.Size = new System.Drawing.Size(42, 23);
            this.btnClearLog.TabIndex = 49;
            this.btnClearLog.Text = "清空";
            this.btnClearLog.UseVisualStyleBackColor = true;
            this.btnClearLog.Click += new System.EventHandler(this.btnClearLog_Click_1);
            // 
            // tbxLogs
            // 
            this.tbxLogs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxLogs.Location = new System.Drawing.Point(0, 0);
            this.tbxLogs.Multiline = true;
            this.tbxLogs.Name = "tbxLogs";
            this.tbxLogs.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbxLogs.Size = new System.Drawing.Size(793, 182);
            this.tbxLogs.TabIndex = 48;
            // 
            // cbxUrl
            // 
            this.cbxUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxUrl.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cbxUrl.DropDownHeight = 280;
            this.cbxUrl.FormattingEnabled = true;
            this.cbxUrl.IntegralHeight = false;
            this.cbxUrl.ItemHeight = 20;
            this.cbxUrl.Location = new System.Drawing.Point(96, 40);
            this.cbxUrl.Name = "cbxUrl";
            this.cbxUrl.Size = new System.Drawing.Size(497, 22);
            this.cbxUrl.TabIndex = 42;
            this.cbxUrl.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbxUrl_DrawItem);
            this.cbxUrl.DropDown += new System.EventHandler(this.cbxUrl_DropDown);
            this.cbxUrl.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.cbxUrl_MeasureItem);
            this.cbxUrl.SelectedIndexChanged += new System.EventHandler(this.cbxUrl_SelectedIndexChanged);
            this.cbxUrl.TextUpdate += new System.EventHandler(this.cbxUrl_TextUpdate);
            this.cbxUrl.MouseEnter += new System.EventHandler(this.cbxUrl_MouseEnter);
            // 
            // cbxTemplate
            // 
            this.cbxTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxTemplate.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cbxTemplate.DropDownHeight = 280;
            this.cbxTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxTemplate.FormattingEnabled = true;
            this.cbxTemplate.IntegralHeight = false;
            this.cbxTemplate.ItemHeight = 21;
            this.cbxTemplate.Location = new System.Drawing.Point(96, 9);
            this.cbxTemplate.Name = "cbxTemplate";
            this.cbxTemplate.Size = new System.Drawing.Size(497, 22);
            this.cbxTemplate.TabIndex = 7;
            this.cbxTemplate.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbxTemplate_DrawItem);
            this.cbxTemplate.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.cbxTemplate_MeasureItem);
            // 
            // cbxSaveFolder
            // 
            this.cbxSaveFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxSaveFolder.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cbxSaveFolder.DropDownHeight = 280;
            this.cbxSaveFolder.FormattingEnabled = true;
            this.cbxSaveFolder.IntegralHeight = false;
            this.cbxSaveFolder.ItemHeight = 20;
            this.cbxSaveFolder.Location = new System.Drawing.Point(96, 71);
            this.cbxSaveFolder.Name = "cbxSaveFolder";
            this.cbxSaveFolder.Size = new System.Drawing.Size(426, 22);
            this.cbxSaveFolder.TabIndex = 43;
            this.cbxSaveFolder.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbxSaveFolder_DrawItem);
            this.cbxSaveFolder.DropDown += new System.EventHandler(this.cbxSaveFolder_DropDown);
            this.cbxSaveFolder.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.cbxSaveFolder_MeasureItem);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(176, 120);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(75, 30);
            this.btnClear.TabIndex = 0;
            this.btnClear.Text = "清除缓存";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            this.btnClear.MouseEnter += new System.EventHandler(this.btnClear_MouseEnter);
            this.btnClear.MouseLeave += new System.EventHandler(this.btnClear_MouseLeave);
            // 
            // lblNotice
            // 
            this.lblNotice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNotice.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblNotice.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lblNotice.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(117)))), ((int)(((byte)(232)))));
            this.lblNotice.Location = new System.Drawing.Point(632, 131);
            this.lblNotice.Name = "lblNotice";
            this.lblNotice.Size = new System.Drawing.Size(236, 19);
            this.lblNotice.TabIndex = 34;
            this.lblNotice.TabStop = true;
            this.lblNotice.Text = " ";
            this.lblNotice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblNotice.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblNotice_LinkClicked);
            // 
            // lblSaveTo
            // 
            this.lblSaveTo.Location = new System.Drawing.Point(14, 73);
            this.lblSaveTo.Name = "lblSaveTo";
            this.lblSaveTo.Size = new System.Drawing.Size(80, 19);
            this.lblSaveTo.TabIndex = 9;
            this.lblSaveTo.Text = "保存目录";
            this.lblSaveTo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbxFinishAutoShutDown
            // 
            this.cbxFinishAutoShutDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxFinishAutoShutDown.AutoSize = true;
            this.cbxFinishAutoShutDown.Location = new System.Drawing.Point(537, 100);
            this.cbxFinishAutoShutDown.Name = "cbxFinishAutoShutDown";
            this.cbxFinishAutoShutDown.Size = new System.Drawing.Size(114, 16);
            this.cbxFinishAutoShutDown.TabIndex = 44;
            this.cbxFinishAutoShutDown.Text = " 下载完自动关机";
            this.cbxFinishAutoShutDown.UseVisualStyleBackColor = true;
            this.cbxFinishAutoShutDown.CheckedChanged += new System.EventHandler(this.cbxFinishAutoShutDown_CheckedChanged);
            // 
            // lblInput
            // 
            this.lblInput.Location = new System.Drawing.Point(14, 43);
            this.lblInput.Name = "lblInput";
            this.lblInput.Size = new System.Drawing.Size(80, 19);
            this.lblInput.TabIndex = 9;
            this.lblInput.Text = "输入网址";
            this.lblInput.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblWebsite
            // 
            this.lblWebsite.Location = new System.Drawing.Point(14, 11);
            this.lblWebsite.Name = "lblWebsite";
            this.lblWebsite.Size = new System.Drawing.Size(80, 19);
            this.lblWebsite.TabIndex = 9;
            this.lblWebsite.Text = "选择网站";
            this.lblWebsite.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnPause
            // 
            this.btnPause.Enabled = false;
            this.btnPause.Location = new System.Drawing.Point(96, 120);
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new System.Drawing.Size(75, 30);
            this.btnPause.TabIndex = 0;
            this.btnPause.Text = "暂停";
            this.btnPause.UseVisualStyleBackColor = true;
            this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
            // 
            // lblFreeDiskSpace
            // 
            this.lblFreeDiskSpace.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFreeDiskSpace.Font = new System.Drawing.Font("宋体", 9F);
            this.lblFreeDiskSpace.ForeColor = System.Drawing.Color.Gray;
            this.lblFreeDiskSpace.Location = new System.Drawing.Point(101, 96);
            this.lblFreeDiskSpace.Name = "lblFreeDiskSpace";
            this.lblFreeDiskSpace.Size = new System.Drawing.Size(397, 21);
            this.lblFreeDiskSpace.TabIndex = 38;
            this.lblFreeDiskSpace.Text = "剩余空间：";
            this.lblFreeDiskSpace.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnBegin
            // 
            this.btnBegin.Location = new System.Drawing.Point(16, 120);
            this.btnBegin.Name = "btnBegin";
            this.btnBegin.Size = new System.Drawing.Size(75, 30);
            this.btnBegin.TabIndex = 0;
            this.btnBegin.Text = "开始";
            this.btnBegin.UseVisualStyleBackColor = true;
            this.btnBegin.Click += new System.EventHandler(this.btnBegin_Click);
            // 
            // llPrivateSetting
            // 
            this.llPrivateSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.llPrivateSetting.AutoSize = true;
            this.llPrivateSetting.ForeColor = System.Drawing.SystemColors.GrayText;
            this.llPrivateSetting.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.llPrivateSetting.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(117)))), ((int)(((byte)(232)))));
            this.llPrivateSetting.Location = new System.Drawing.Point(601, 16);
            this.llPrivateSetting.Name = "llPrivateSetting";
            this.llPrivateSetting.Size = new System.Drawing.Size(29, 12);
            this.llPrivateSetting.TabIndex = 40;
            this.llPrivateSetting.TabStop = true;
            this.llPrivateSetting.Text = "设置";
            this.llPrivateSetting.Visible = false;
            this.llPrivateSetting.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llPrivateSetting_LinkClicked);
            // 
            // btnBatchAdd
            // 
            this.btnBatchAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBatchAdd.Location = new System.Drawing.Point(602, 40);
            this.btnBatchAdd.Name = "btnBatchAdd";
            this.btnBatchAdd.Size = new System.Drawing.Size(23, 23);
            this.btnBatchAdd.TabIndex = 0;
            this.btnBatchAdd.Text = "＋";
            this.btnBatchAdd.UseVisualStyleBackColor = true;
            this.btnBatchAdd.Click += new System.EventHandler(this.btnBatchAdd_Click);
            // 
            // btnSelectSaveFolder
            // 
            this.btnSelectSaveFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectSaveFolder.Location = new System.Drawing.Point(531, 71);
            this.btnSelectSaveFolder.Name = "btnSelectSaveFolder";
            this.btnSelectSaveFolder.Size = new System.Drawing.Size(51, 23);
            this.btnSelectSaveFolder.TabIndex = 37;
            this.btnSelectSaveFolder.Text = "浏览";
            this.btnSelectSaveFolder.UseVisualStyleBackColor = true;
            this.btnSelectSaveFolder.Click += new System.EventHandler(this.btnSelectSaveFolder_Click);
            // 
            // btnViewHelp
            // 
            this.btnViewHelp.Location = new System.Drawing.Point(337, 120);
            this.btnViewHelp.Name = "btnViewHelp";
            this.btnViewHelp.Size = new System.Drawing.Size(75, 30);
            this.btnViewHelp.TabIndex = 0;
            this.btnViewHelp.Text = "查阅教程";
            this.btnViewHelp.UseVisualStyleBackColor = true;
            this.btnViewHelp.Click += new System.EventHandler(this.btnViewHelp_Click);
            // 
            // btnFeedback
            // 
            this.btnFeedback.Location = new System.Drawing.Point(256, 120);
            this.btnFeedback.Name = "btnFeedback";
            this.btnFeedback.Size = new System.Drawing.Size(75, 30);
            this.btnFeedback.TabIndex = 0;
            this.btnFeedback.Text = "问题反馈";
            this.btnFeedback.UseVisualStyleBackColor = true;
            this.btnFeedback.Click += new System.EventHandler(this.btnFeedback_Click);
            // 
            // btnExport
            // 
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExport.Location = new System.Drawing.Point(817, 100);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(51, 23);
            this.btnExport.TabIndex = 0;
            this.btnExport.Text = "导出";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // lblProgress
            // 
            this.lblProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProgress.Font = new System.Drawing.Font("宋体", 9F);
            this.lblProgress.ForeColor = System.Drawing.Color.Gray;
            this.lblProgress.Location = new System.Drawing.Point(418, 123);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(208, 27);
            this.lblProgress.TabIndex = 9;
            this.lblProgress.Text = " ";
            this.lblProgress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnOpenFolder
            // 
            this.btnOpenFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpenFolder.Location = new System.Drawing.Point(583, 71);
            this.btnOpenFolder.Name = "btnOpenFolder";
            this.btnOpenFolder.Size = new System.Drawing.Size(43, 23);
            this.btnOpenFolder.TabIndex = 0;
            this.btnOpenFolder.Text = "打开";
            this.btnOpenFolder.UseVisualStyleBackColor = true;
            this.btnOpenFolder.Click += new System.EventHandler(this.btnOpenFolder_Click);
            // 
            // tpTutorial
            // 
            this.tpTutorial.Location = new System.Drawing.Point(26, 4);
            this.tpTutorial.Margin = new System.Windows.Forms.Padding(0);
            this.tpTutorial.Name = "tpTutorial";
            this.tpTutorial.Size = new System.Drawing.Size(875, 368);
            this.tpTutorial.TabIndex = 4;
            this.tpTutorial.Text = "教程";
            this.tpTutorial.UseVisualStyleBackColor = true;
            // 
            // tpBuy
            // 
            this.tpBuy.Location = new System.Drawing.Point(26, 4);
            this.tpBuy.Name = "tpBuy";
            this.tpBuy.Padding = new System.Windows.Forms.Padding(3);
            this.tpBuy.Size = new System.Drawing.Size(875, 368);
            this.tpBuy.TabIndex = 7;
            this.tpBuy.Text = "购买";
            this.tpBuy.UseVisualStyleBackColor = true;
            // 
            // tpMember
            // 
            this.tpMember.Location = new System.Drawing.Point(26, 4);
            this.tpMember.Name = "tpMember";
            this.tpMember.Padding = new System.Windows.Forms.Padding(3);
            this.tpMember.Size = new System.Drawing.Size(875, 368);
            this.tpMember.TabIndex = 5;
            this.tpMember.Text = "会员";
            this.tpMember.UseVisualStyleBackColor = true;
            // 
            // MultiTaskForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(908, 443);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.llSoftwareUpdate);
            this.Controls.Add(this.msMain);
            this.Controls.Add(this.llLogin);
            this.Controls.Add(this.tSmartProgressBar1);
            this.Controls.Add(this.lblUserInfo);
            this.Controls.Add(this.tcPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "MultiTaskForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "啄木鸟图片下载器-全能版";
            this.MinimumSizeChanged += new System.EventHandler(this.MultiTaskForm_MinimumSizeChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MultiTaskForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MultiTaskForm_FormClosed);
            this.Load += new System.EventHandler(this.MultiTaskForm_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MultiTaskForm_Paint);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MultiTaskForm_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MultiTaskForm_KeyPress);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.MultiTaskForm_MouseDoubleClick);
            this.Resize += new System.EventHandler(this.MultiTaskForm_Resize);
            this.msMain.ResumeLayout(false);
            this.msMain.PerformLayout();
            this.menuNotify.ResumeLayout(false);
            this.menuTask.ResumeLayout(false);
            this.tcPanel.ResumeLayout(false);
            this.tpDownload.ResumeLayout(false);
            this.tpDownload.PerformLayout();
            this.tcInfo.ResumeLayout(false);
            this.tpGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSets)).EndInit();
            this.tpLog.ResumeLayout(false);
            this.tpLog.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private void MultiTaskForm_Load(object sender, EventArgs e)
        {
            this.notice_url = string.Format("{0}/EmbedHelp.htm", Global.OfficalWebsite);
            
            if (this.request() == false )
            {
                this.Close();
                return;
            }

            this.cbxUrl.AllowDrop = true;
            this.cbxUrl.DragEnter += CbxUrl_DragEnter;
            this.cbxUrl.DragDrop += CbxUrl_DragDrop;
            WinFormHelper.call_python(this, "init", "run", this, null);
            if (MultiLanguage.IsEnableMultiLanguage)
            {
                this.update_language_menu();
                this.update_ui_text();
                this.CheckDiskFreeSpace();
            }
            else
            {
                tsmiLanguage.Visible = false;
            }
            this.update_ui_controls();
            typeof(DataGridView).InvokeMember("DoubleBuffered",
            System.Reflection.BindingFlags.SetProperty | System.Reflection.BindingFlags.Instance |
           System.Reflection.BindingFlags.NonPublic, null, this.dgvSets, new object[] { true });
            tcPanel.DrawMode = TabDrawMode.OwnerDrawFixed;
            tcPanel.Alignment = TabAlignment.Left;
            //设置Tbpage的大小
            tcPanel.SizeMode = TabSizeMode.Fixed;
            tcPanel.Multiline = true;
            //宽度和高度尽可能大一些，不然的话会在字体处显示一个"."
            tcPanel.ItemSize = new Size(40, 82);


            Global.config.setBoolValue("IsLogInfo", true, false);
            Global.config.setBoolValue("IsLogResult", true, false);
            if (Global.IsDebugMode == false)
            {
                Global.config.setBoolValue("IsLogDebug", false, false);
            }
            else
            {
                Global.config.setBoolValue("IsLogDebug", true, false);
            }
            Obremex.Download.Engine.SpiderManager.Instance.SiteNotify += new Obremex.Download.Engine.SpiderManager.NotifyHandlerSite(notify_site);
            Obremex.Download.Engine.SpiderManager.Instance.SetNotify += new Obremex.Download.Engine.SpiderManager.NotifyHandlerSet(notify_set);
            this.timerMonitor.Start();
            if (string.IsNullOrEmpty(Global.config.getValue("ResourceSaveFolder")))
            {
                Global.config.setValue("ResourceSaveFolder", @"D:\Output\", false);
            }
            this.cbxSaveFolder.Text = Global.config.getValue("ResourceSaveFolder");
            this.update_license();
            this.setTitle();
            this.update_template_list();
            Obremex.Download.Engine.GatherManager.Instance._ExecuteCallbackSelectForm = this.ExecuteCallbackSelectForm;
            this.cbxUrl.Text = Global.config.getValue("LastInput");

            CheckDiskFreeSpace();
            timerCheckOther.Start();
                RequestHelper.Instance.LaunchTask();

            this.cbxTemplate.SelectedIndexChanged += new System.EventHandler(this.cbxTemplate_SelectedIndexChanged);
            Obremex.Download.Core.Template template = this.cbxTemplate.SelectedItem as Obremex.Download.Core.Template;
            if (template != null)
            {
                llPrivateSetting.Visible = string.IsNullOrEmpty(template.SettingShowName) == false;
                llPrivateSetting.Text = template.SettingShowName;
                lblInput.Text = string.IsNullOrEmpty(template.UserInputText) ? MultiLanguage.GetString("text.starturl", "起始地址") : template.UserInputText;
            }

            string isAutoShutDown = Global.config.getValue("AutoShutDown");
            if (string.IsNullOrEmpty(isAutoShutDown))
                isAutoShutDown = "0";

            cbxFinishAutoShutDown.Checked = (isAutoShutDown == "1");
        }

        private void CbxUrl_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.Text))
            {
                string url = (string)e.Data.GetData(DataFormats.Text);
                cbxUrl.Items.Add(url);
                cbxUrl.SelectedItem = url;
                return;
            }
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                //获取文件路径
                string[] path = (string[])e.Data.GetData(DataFormats.FileDrop);
                cbxUrl.Text = path[0];
            }
        }

        private void CbxUrl_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.Text))
            {
                e.Effect = DragDropEffects.Copy;
                return;
            }
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Link;
            }
        }

        private void btnBatch_Click(object sender, EventArgs e)
        {
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            List<Download.Core.Site> lst = GatherManager.Instance.GetAllSites();
            foreach (Download.Core.Site site in lst)
            {
                Global.logs.AddDebug(site.Status.ToString(), true);
            }
            GatherManager.Instance.ClearAll();
            User.Instance.ClearCache();
            Obremex.Framework.Cloud.CSharpManager.Instance.ClearCache();
            lock (this.lock_site_data)
            {
                this._listSiteSetData.Clear();
            }
            this.tbxLogs.Clear();
            this.update_rows_data(this);
        }

        private void tbxUrl_MouseEnter(object sender, EventArgs e)
        {
            cbxUrl.Focus();
            cbxUrl.SelectAll();
        }

        /// <summary>
        /// Only rows whose Tag is a Site are removed.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgvSets.SelectedRows)
            {
                if (row.Tag is Download.Core.Site)
                    dgvSets.Rows.Remove(row);
            }
        }

        private void tsmiOpenAppFolder_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(System.Windows.Forms.Application.StartupPath);
        }

        private void tsmiLiveUpdate_Click(object sender, EventArgs e)
        {
        }

        private void tsmiSetting_Click(object sender, EventArgs e)
        {
            SettingForm form = new SettingForm();
            form.ShowDialog();
            return;

        }

        private void llSoftwareUpdate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Global.config.setValue("ServerVersionListMd5", "", true);
            Obremex.Download.Engine.UpdateManager.Instance.LiveUpdate();
        }

        private void tsmiBuy_Click(object sender, EventArgs e)
        {
            string url = "";
            if (OEMManager.Instance.isOEM)
            {
                url = ProductEntity.Instance.entity.UrlBuy;
            }
            else
            {
                url = string.Format("http://{0}/BuyPPDownloader.htm?pid=12", Global.OfficalDomain);
            }
            if(string.IsNullOrEmpty(url))
            {
                return;
            }
            System.Diagnostics.Process.Start(url);
        }

        private void tsmiCustomService_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(Global.OfficalWebsite + "/QuestionView.aspx");
        }

        private void tsmiTutorial_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(Obremex.CommonLib.App.Global.OfficalWebsite + "/ppdownloader-help.htm");
        }

        private void CheckNotice() 
        {
            Thread thread = new Thread(new ThreadStart(() => 
            {
                string Data = string.Format("BizCode=GetNotice&token={0}&ProductCode={1}", Global.Token, Global.ProductCode);
                string html = User.Instance.WSCall(false, "PPDownloader", Data, "");
                lock (notices)
                {
                    notices.Clear();
                    foreach (var item in RegexHelper.MatchStringSingleLine(html,"{\"OrgID\".*?}"))
                    {
                        string ID = RegexHelper.MatchOnceMultiLine(item, @"(?<=""ID"":)\d+");
                        if (string.IsNullOrEmpty(ID))
                        {
                            continue;
                        }
                        DateTime? dt=TimeHelper.FromString(RegexHelper.MatchOnceMultiLine(item, "(?<=\"BizDate\":\").*?(?=\")"), "yyyy-MM-ddTHH:mm:ss");
                        string title = RegexHelper.MatchOnceMultiLine(item, "(?<=\"Title\":\").*?(?=\")");
                        if (dt == null)
                        {
                            continue;
                        }
                        notices.Add(new CommonLib.Model.Dictionary() { Key = ID, Value=dt.Value.ToString("MM-dd")+" "+title });
                    }
                }
            }));
            thread.Start();
        }
        List<CommonLib.Model.Dictionary> notices = new List<CommonLib.Model.Dictionary>();
        DateTime dtLastNoticeShow = DateTime.MinValue;
        private void change_notice() 
        {
            lock (notices)
            {
                if(notices.Count<=0)
                {
                    return;
                }
                if (notice_last_show_index >= notices.Count)
                {
                    notice_last_show_index = 0;
                }
                CommonLib.Model.Dictionary notice= notices[notice_last_show_index];
                if(notice==null)
                {
                    return;
                }
                lblNotice.Text = notice.Value;
                lblNotice.Tag = notice.Key;
                notice_last_show_index++;
                if(notice_last_show_index>=notices.Count)
                {
                    notice_last_show_index = 0;
                }
            }
        }

        private void llPrivateSetting_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (cbxTemplate.SelectedItem != null)
            {
                (cbxTemplate.SelectedItem as Download.Core.Template).CallSetting();
            }
        }

        private void tsmiSiteList_Click(object sender, EventArgs e)
        {
            var form = new WebsiteFilterForm();
            form.templates = Obremex.Download.Album.TemplateManager.GetUsableTemplate4PPDownloader(Download.Global.Instance.AppVersion, false);
            if (form.ShowDialog() == DialogResult.OK)
            {
                this.update_template_list();
            }
        }

        private void btnBatchAdd_Click(object sender, EventArgs e)
        {
            Obremex.Download.Core.Template template = cbxTemplate.SelectedItem as Obremex.Download.Core.Template;
            if (template == null) { return; }
            Obremex.CommonLib.App.Global.config.setValue("LastInput", cbxUrl.Text, true);
            Obremex.CommonLib.App.Global.config.setValue("LastTemplateNumber", cbxTemplate.SelectedValue.ToString(), true);
            Obremex.CommonLib.App.Global.config.setValue("ResourceSaveFolder", cbxSaveFolder.Text, false);
            if (template.Rule != null && template.Rule.Type == "IntegratedWebView")
            {
                Obremex.Download.Core.Site site = template.CreateSiteInstance();
                if (site == null) { MessageBox.Show("无法创建类实例，请联系软件作者"); return; }
                site.GatherManager = Obremex.Download.Engine.GatherManager.Instance;
                Obremex.Download.Engine.GatherManager.Instance.AddSite(site);
                site.init(true);
                IntegratedWebViewForm IntegratedWebViewForm = new IntegratedWebViewForm() { site = site };
                IntegratedWebViewForm.ShowDialog();
            }
            else
            {
                this.New();
            }
        }

        private void cbxUrl_DropDown(object sender, EventArgs e)
        {
            this.load_request_history();
        }

        private void load_save_history() 
        {
            var lst = BLL.SaveHistory.get_save_history(15);
            cbxSaveFolder.Items.Clear();
            foreach (var item in lst)
            {
                cbxSaveFolder.Items.Add(item.Folder);
            }
        } 

        private void cbxSaveFolder_DropDown(object sender, EventArgs e)
        {
            load_save_history();
        }

        private void cbxUrl_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            e.ItemHeight = 20;
        }


        private void MultiTaskForm_MinimumSizeChanged(object sender, EventArgs e)
        {
        }

        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }

        private void MultiTaskForm_Resize(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                NotifyShowOrHide();
                return;
            }
        }
       
        private void notifyIcon1_MouseClick(object sender, MouseEventArgs e)
        {
            if(e.Button== System.Windows.Forms.MouseButtons.Left)
            {
                NotifyShowOrHide();
            }
            return;        

        }

        private void notifyIcon1_DoubleClick(object sender, EventArgs e)
        {
        }

        private void tsmiShowOrHide_Click(object sender, EventArgs e)
        {
            NotifyShowOrHide();
        }

        private void tsmiWebSite_Click(object sender, EventArgs e)
        {
            string url = "";
            if (OEMManager.Instance.isOEM)
            {
                url = ProductEntity.Instance.entity.UrlWebSite;
            }
            else
            {
                url = string.Format("{0}", Global.OfficalWebsite);
            }
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            System.Diagnostics.Process.Start(url);
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            WinFormHelper.call_python(this, "export", "run", this, null);
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
        }
        private void dgvTask_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            e.Value = getCellValue(e.ColumnIndex, e.RowIndex);
        }

        private void dgvTask_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void tsmiCooperation_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(string.Format(@"{0}/cooperation.htm", Global.OfficalWebsite));
        }

        private void tsmiProxy_Click(object sender, EventArgs e)
        {
            Obremex.Framework.UI.WinForm.ProxySettingForm form = new Obremex.Framework.UI.WinForm.ProxySettingForm();
            form.ShowDialog();
        }

        private void tcPanel_DrawItem(object sender, DrawItemEventArgs e)
        {

        }

        private void tcPanel_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void tcPanel_Selected(object sender, TabControlEventArgs e)
        {
        }

        private void MultiTaskForm_Paint(object sender, PaintEventArgs e)
        {
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

        }
    }
}

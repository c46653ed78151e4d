/*
 * Main download window logic. The user picks a site template, enters an address, and each accepted
 * address becomes a site queued in GatherManager. Progress is shown in a virtual-mode grid whose
 * rows index into a flat list of sites, each followed by its selected sets. Engine notifications
 * only raise is_update_row_data. A timer on the UI thread does all refreshing: it rebuilds rows,
 * rotates notices, reports progress and handles the end of a run. At load, request() must run
 * before update_ui_controls(), because the OEM product data that request() fills decides which
 * tabs, links and web addresses the window shows.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using IronPython.Hosting;
using System.Threading;
using Microsoft.Web.WebView2.Core;
using System.Diagnostics;
using System.Collections;
using Obremex.Framework.Cloud;
using Obremex.Framework.UI.WinForm;

// generic std
using Diag = System.Diagnostics;

// project sub namespace

using Path          = Obremex.CommonLib.IO.Path;
using MediaPlayer   = Obremex.CommonLib.MultiMedia.MediaPlayer;
using ProductEntity = Obremex.Gather.ProductEntity;
using User          = Obremex.Framework.WebServiceCaller.User;


// project definitions

using AppController = Obremex.Download.Core.AppController;
using RegexHelper = Obremex.CommonLib.Util.RegexHelper;
using TimeHelper = Obremex.CommonLib.Util.TimeHelper;
using GatherManager = Obremex.Download.Engine.GatherManager;
using WinFormHelper = Obremex.Framework.UI.WinForm.WinFormHelper;
using RequestHelper = Obremex.Download.Engine.RequestHelper;

namespace Obremex.Download
{
    public partial class MultiTaskForm : Form
    {
        bool IsTipUpdateMessage = false;
        /// <summary>
        /// Has a single slot, so the three embedded browsers initialize their WebView2 cores one at
        /// a time rather than all at once.
        /// </summary>
        SemaphoreSlim initSemaphore = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Browser1 to Browser3 are hosted on the tutorial, buy and member tabs. update_ui_controls
        /// replaces them, and tcPanel_Click navigates them.
        /// </summary>
        Obremex.Download.Core.EmbedBrowser Browser1;
        Obremex.Download.Core.EmbedBrowser Browser2;
        Obremex.Download.Core.EmbedBrowser Browser3;

        /// <summary>
        /// Index of the next entry in notices to show. change_notice wraps it back to zero at the
        /// end of the list.
        /// </summary>
        int notice_last_show_index = 0;
        SolidBrush brush_tc_font = new SolidBrush(Color.Black);
        SolidBrush brush_tc_bg = new SolidBrush(Color.White);
        public MultiTaskForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens the batch dialog and adds each returned address silently, without writing request
        /// history. Setting is_update_row_data leaves the grid rebuild to the next qualifying timer
        /// tick.
        /// </summary>
        private void New()
        {
            Obremex.Download.MultiTask.NewTaskForm frm = new Obremex.Download.MultiTask.NewTaskForm();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                int count = 0;
                foreach (string url in frm.site_urls)
                {
                    // silent is true, so rejected or duplicate addresses are skipped without a
                    // message box.
                    if (this.add_site(url, null, true, false) == true)
                    {
                        count++;
                    }
                }
                is_update_row_data = true;
            }
        }

        /// <summary>
        /// Row height follows the combo font. For example, a 12 px font gives 12 + 8 = 20 px items.
        /// </summary>
        private void cbxTemplate_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            //默认高度：前面一个数为高度大小.要自定义，可使e.ItemHeight 属性赋值
            e.ItemHeight = cbxTemplate.Font.Height + 8;
        }

        /// <summary>
        /// Turns one address into a site and hands it to GatherManager. It returns true only when
        /// the input checks out as "ok" and the site is not already queued. With silent set, input
        /// problems give no message box. The version check and the case where no site instance can
        /// be created still prompt the user.
        /// </summary>
        private bool add_site(string url, Obremex.Download.Core.Template template, bool silent = false,bool isInsertDB=true)
        {
            // A null template falls back to the currently selected combo item. If nothing is
            // selected, the call fails quietly.
            if (template == null)
            {
                template = cbxTemplate.SelectedItem as Obremex.Download.Core.Template;
                if (template == null)
                {
                    return false;
                }
            }
            if (string.IsNullOrEmpty(url))
            {
                if (silent == false)
                {
                    MessageBox.Show(this.s("text.input.url.tip", "请输入网址"));
                    cbxUrl.Focus();
                }
                return false;
            }
            // Templates declare a minimum application version. Older builds refuse the address and
            // offer to open the official site instead.
            if (Global.verify_version(template.MinAppVersion) == false)
            {
                if (MessageBox.Show(string.Format("正常执行此脚本至少需要{0}的版本，需要立即打开官网下载最新吗？", template.MinAppVersion), "软件升级", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    System.Diagnostics.Process.Start(Global.OfficalWebsite);
                }
                return false;
            }
            Obremex.Download.Core.Site site = null;
            // Only CSharp templates get a path, the Rules folder under the startup directory.
            // Every other listed type is created with no argument. A type not listed here leaves
            // site null.
            switch (template.Type)
            {
                case Obremex.Download.Core.TemplateType.IntegratedWebView:
                case Obremex.Download.Core.TemplateType.Browser:
                case Obremex.Download.Core.TemplateType.InfinityVideo:
                    {
                        site = template.CreateSiteInstance();
                        break;
                    }
                case Obremex.Download.Core.TemplateType.CSharp:
                    {
                        site = template.CreateSiteInstance(System.Windows.Forms.Application.StartupPath+"\\Rules");
                        break;
                    }
                case Obremex.Download.Core.TemplateType.XapianVideo:
                    {
                        site = template.CreateSiteInstance();
                        break;
                    }
                case Obremex.Download.Core.TemplateType.Spider:
                    {
                        site = template.CreateSiteInstance();
                        break;
                    }
            }
            if (site == null) { MessageBox.Show(MultiLanguage.GetString("msg.select.website.must", "必须选择一个可用的网站")); return false; }
            // Scripts are loaded before check_input, and both StartUrl and UserArgs hold the raw
            // input.
            site.CurrentTemplate.LoadScripts();
            site.StartUrl = site.UserArgs = url;
            // check_input returns "ok", "error", "empty", or any other text, which is treated as a
            // reason and shown to the user.
            string ret = site.check_input(url);
            switch (ret)
            {
                case "ok":
                    {
                        // History is written before the duplicate test, so re-entering an address
                        // already in the queue still records it.
                        if(isInsertDB)
                        BLL.RequestHistory.add_request_history(new Download.Model.RequestHistory() { SiteName = site.CurrentTemplate.Name, SiteNumber = site.CurrentTemplate.Number, Url = site.UserArgs});
                        if (GatherManager.Instance.IsIn(site))
                        {
                            if (silent == false)
                            {
                                MessageBox.Show("该地址已存在待下载列表中");
                            }
                            return false;
                        }
                        GatherManager.Instance.AddSite(site);
                        return true;
                    }
                // Leaves the switch and ends at the final return false.
                case "error":
                    {
                        if (silent == false)
                        {
                            MessageBox.Show(string.Format("{0}网站不支持类似：{1} 的输入方式，建议先到官网参考教程", site.CurrentTemplate.Name, url));
                        }
                        break;
                    }
                case "empty":
                    {
                        return false;
                    }
                default:
                    {
                        if (silent == false)
                        {
                            MessageBox.Show(string.Format("{0}网站不支持类似：{1} 的输入方式，建议先到官网参考教程。\r\n\r\n原因：{2}", site.CurrentTemplate.Name, url, ret));
                        }
                        return false;

                    }
            }
            return false;
        }

        /// <summary>
        /// Adds the address typed in cbxUrl, using the selected template and showing messages.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            add_site(cbxUrl.Text, null);
        }

        /// <summary>
        /// listDGVRData lookups are cast with as, so a key that holds the other type, or no object
        /// at all, gives null.
        /// </summary>
        private Obremex.Download.Core.Site getSite(string key)
        {
            return this.listDGVRData.GetValue(key) as Obremex.Download.Core.Site;
        }
        private Obremex.Download.Core.Set getSet(string key)
        {
            return this.listDGVRData.GetValue(key) as Obremex.Download.Core.Set;
        }

        /// <summary>
        /// Installed as GatherManager's form-selection callback at load. With IsDownloadAll set to
        /// "1", every preview set is selected and no dialog is shown. Otherwise the result is true
        /// only if the user confirms the dialog with OK.
        /// </summary>
        private bool ExecuteCallbackSelectForm(Obremex.Download.Core.Site site)
        {
            if (Global.config.getValue("IsDownloadAll") == "1")
            {
                site.SelectedSets.AddRange(site.PreviewSets);
                return true;
            }
            AlbumSelectForm form = new AlbumSelectForm(site);
            // Set before the modal dialog so the grid's message column tells the user what is
            // awaited.
            site.LastMessage = MultiLanguage.GetString("text.select.set", "请选择要下载的内容，点“开始”按钮继续");
            if (form.ShowDialog() == DialogResult.OK)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Engine callbacks only raise the flag and touch no control. The timer tick does the
        /// actual refresh.
        /// </summary>
        private void notify_set(Obremex.Download.Core.Set set)
        {
            is_update_row_data = true;
        }

        private void notify_site(Obremex.Download.Core.Site site)
        {
            // Only the Spider and Detaching statuses request a grid rebuild. Other statuses are
            // picked up by the repaint each check does.
            switch (site.Status)
            {
                case Obremex.Download.Core.SiteStatus.Spider:
                    {
                        is_update_row_data = true;
                        break;
                    }
                case Obremex.Download.Core.SiteStatus.Detaching:
                    {
                        is_update_row_data = true;
                        break;
                    }
            }
        }

        /// <summary>
        /// The flag is cleared before rebuilding, so a notification that arrives during
        /// update_rows_data sets it again and is handled on a later pass. The grid is invalidated
        /// on every call because virtual-mode cells only re-read their values when repainted. This
        /// lets progress text change even when the row count does not.
        /// </summary>
        private void check_update_data()
        {
            if (is_update_row_data)
            {
                is_update_row_data = false;
                update_rows_data(this);
                dgvSets.Invalidate(false);
            }
            dgvSets.Invalidate(false);
        }

        /// <summary>
        /// Flattens the queue into rows: each site, then its selected sets. For example, site A
        /// with three sets and site B with none give five rows: A, its three sets, then B.
        /// </summary>
        public void update_rows_data(MultiTaskForm form)
        {
            _listSiteSetData.Clear();
            List<Download.Core.Site> lstSite = GatherManager.Instance.GetAllSites();
            foreach (Download.Core.Site site in lstSite)
            {
                _listSiteSetData.Add(site);
                foreach (Download.Core.Set set in site.SelectedSets)
                {
                    _listSiteSetData.Add(set);
                }
            }
            // In virtual mode, setting RowCount creates the rows. Their text comes from
            // dgvSets_CellValueNeeded, by index into _listSiteSetData.
            this.dgvSets.RowCount = _listSiteSetData.Count;
        }

        /// <summary>
        /// The designer sets no Interval, so this uses the Timer default of 100 ms. Work is gated
        /// by wall-clock time: notices rotate after more than 10 seconds, and grid checks run only
        /// on ticks that fall in even-numbered seconds.
        /// </summary>
        private void timerMonitor_Tick(object sender, EventArgs e)
        {
            lblTip.Text = Global.Tip;
            // While no notice has been loaded, every tick starts another background fetch.
            if (notices.Count == 0)
            {
                CheckNotice();
            }
            if ((DateTime.Now - dtLastNoticeShow).TotalSeconds > 10)
            {
                dtLastNoticeShow = DateTime.Now;
                change_notice();
            }
            if (DateTime.Now.Second % 2 == 0)
            {
                check_update_data();
            }
            // True only when the current millisecond is 0 or 911, so this folder scan runs only on
            // the occasional tick that lands on those values.
            if (DateTime.Now.Millisecond % 911 == 0)
            {
                DirectoryInfo folder = new DirectoryInfo(string.Format("{0}\\", System.Windows.Forms.Application.StartupPath));
                // Any file matching *.key, or any directory matching the pattern below, in the
                // startup folder sets IsForceExit.
                if (folder.GetFiles("*.key").Length != 0)
                {
                    IsForceExit = true;
                }
                if (folder.GetDirectories("*注册机").Length != 0)
                {
                    IsForceExit = true;
                }
            }
            switch (GatherManager.Instance.Status)
            {
                case Obremex.Download.Core.GatherStatus.downloading:
                    {
                        // The PlanCount guard avoids dividing by zero. For example, 37 finished of
                        // 120 gives 100 * 37 / 120 = 30.83, shown as 31%.
                        if (GatherManager.Instance.PlanCount > 0)
                        {
                            double Percent = Math.Round(100.0 * GatherManager.Instance.FinishedCount / GatherManager.Instance.PlanCount, 0);
                            lblProgress.Text = string.Format(this.s("lblProgress.downloading.format", "下载进度：{0}/{1} - {2}%"), GatherManager.Instance.FinishedCount, GatherManager.Instance.PlanCount, Percent);

                            tSmartProgressBar1.Maximum = GatherManager.Instance.PlanCount;
                            tSmartProgressBar1.Value = GatherManager.Instance.FinishedCount;
                        }
                        break;
                    }
                // Both end states share this block. It runs once per run because it resets the
                // status to ready further down.
                case Obremex.Download.Core.GatherStatus.over:
                case Obremex.Download.Core.GatherStatus.abort:
                    {
                        Global.logs.AddResult("任务结束：" + cbxUrl.Text, true);
                        if (GatherManager.Instance.Status == Obremex.Download.Core.GatherStatus.abort)
                        {
                            if (GatherManager.Instance.AbortCauseTrial)
                            {
                                lblProgress.Text = this.s("lblProgress.trial.abort", "已达试用数量限制，继续使用请购买");
                            }
                            else
                            {
                                lblProgress.Text = this.s("lblProgress.user.abort", "用户已终止下载");
                            }
                        }
                        else
                        {
                            lblProgress.Text = string.Format(this.s("lblProgress.over.format", "成功：{0} 失败：{1} 过滤：{2}"), GatherManager.Instance.FinishedCount, GatherManager.Instance.FailedCount, GatherManager.Instance.FilterCount);

                            tSmartProgressBar1.Maximum = GatherManager.Instance.PlanCount;
                            tSmartProgressBar1.Value = GatherManager.Instance.PlanCount;
                        }
                        // Resetting to ready here keeps later ticks from repeating the sound, the
                        // shutdown and the tips.
                        GatherManager.Instance.Status = Obremex.Download.Core.GatherStatus.ready;
                        string playMedia = Global.config.getValue("PlayMedia");
                        if (string.IsNullOrEmpty(playMedia))
                        {
                            // An unset PlayMedia counts as "1", so the alert plays by default. It
                            // plays only if the run planned at least one file.
                            playMedia = "1";
                        }
                        if (playMedia == "1" && GatherManager.Instance.PlanCount > 0)
                        {
                            string file = string.Format("{0}\\resource\\alert.mp3", System.Windows.Forms.Application.StartupPath);
                            MediaPlayer.Instance.OpenAndPlay(file, false);
                        }
                        string autoShutDown = Global.config.getValue("AutoShutDown");
                        if (string.IsNullOrEmpty(autoShutDown))
                        {
                            autoShutDown = "0";
                        }
                        if (autoShutDown == "1")
                        {
                            // Runs a hidden cmd.exe with input redirected and writes an immediate
                            // shutdown command to it. This happens only when AutoShutDown is "1".
                            Process process = new Process();
                            process.StartInfo.FileName = "cmd.exe";
                            process.StartInfo.UseShellExecute = false;
                            process.StartInfo.RedirectStandardInput = true;
                            process.StartInfo.RedirectStandardOutput = true;
                            process.StartInfo.RedirectStandardError = true;
                            process.StartInfo.CreateNoWindow = true;
                            process.Start();
                            process.StandardInput.WriteLine("shutdown -s -t 0");
                        }
                        string tip = this.s("text.task.successed", "下载成功！点此打开目录");
                        // With nothing downloaded, the balloon points either to the trial limit or
                        // to the help button. With at least one file, it points to the open-folder
                        // button.
                        if (GatherManager.Instance.FinishedCount == 0)
                        {
                            if (GatherManager.Instance.AbortCauseTrial)
                            {
                                tip = this.s("text.task.successed.trial", "试用版仅能下载5个文件，点此打开目录");
                            }
                            else if (cbxTemplate.SelectedItem is Obremex.Download.Core.Template)
                            {
                                tip = this.s("text.task.failed.help", "检测到未能成功下载，点此查阅教程");
                                toolTipHelp.IsBalloon = true;
                                toolTipHelp.Show("", btnViewHelp);
                                toolTipHelp.Show(tip, btnViewHelp);
                            }
                        }
                        else if (GatherManager.Instance.FinishedCount > 0)
                        {
                            toolTipHelp.IsBalloon = true;
                            toolTipHelp.Show("", btnOpenFolder);
                            toolTipHelp.Show(tip, btnOpenFolder);
                        }
                        // Returns the buttons to their idle state: Pause disabled, Begin enabled
                        // with its localized caption, and both Tag values cleared.
                        btnPause.Enabled = false;
                        btnPause.Tag = null;
                        btnBegin.Text = MultiLanguage.GetString(this.Name + "." + btnBegin.Name, "开始");
                        btnBegin.Tag = null;
                        btnBegin.Enabled = true;
                        is_update_row_data = true;
                        break;
                    }
            }
            foreach (Download.Core.Site site in GatherManager.Instance.GetAllSites())
            {
                listDGVRData.GetValue(site.Key);
            }
            // Log lines from the info, debug and result feeds are appended in that order. Debug
            // lines appear only in debug mode and get an extra blank line after each.
            foreach (String data in Global.logs.getInfo(999))
            {
                tbxLogs.AppendText(data + "\r\n");
            }
            if (Global.IsDebugMode)
            {
                foreach (string line in Global.logs.getDebug(999))
                {
                    tbxLogs.AppendText(line + "\r\n\r\n");
                }
            }
            foreach (string line in Global.logs.getResult(999))
            {
                tbxLogs.AppendText(line + "\r\n");
            }
        }

        /// <summary>
        /// async void, so callers continue at once while this waits its turn on initSemaphore. All
        /// three browsers share one user data folder, EmbedWebView2 under the startup path.
        /// </summary>
        private async void SafeInitializeWebViewAsync(Microsoft.Web.WebView2.WinForms.WebView2 webView)
        {
            await initSemaphore.WaitAsync();
            try
            {
                CoreWebView2Environment environment = await CoreWebView2Environment.CreateAsync(null, System.Windows.Forms.Application.StartupPath + "\\EmbedWebView2\\", null);
                await webView.EnsureCoreWebView2Async(environment);
                webView.CoreWebView2.Settings.IsStatusBarEnabled = false;
            }
            finally
            {
                // Released in finally so that a failed initialization does not block the browsers
                // queued behind it.
                initSemaphore.Release();
            }
        }

        private void CoreWebView2_WebMessageReceived(object sender, CoreWebView2WebMessageReceivedEventArgs e)
        {
        }

        /// <summary>
        /// Returns true when WebView2 reports an installed runtime version. Any error while
        /// checking is shown to the user and gives false.
        /// </summary>
        public bool CheckWebView2Installation()
        {
            try
            {
                if (string.IsNullOrEmpty(CoreWebView2Environment.GetAvailableBrowserVersionString(null, null)) == false)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"检查 WebView2 运行时发生错误：{ex.Message}");
            }
            return false;
        }

        /// <summary>
        /// Alternative cell formatter for columns 1 to 4. Set rows are indented by one space. Rows
        /// past the end of _listSiteSetData, or any row when the list is empty, get no value.
        /// </summary>
        public void dgvSite_CellValueNeeded(MultiTaskForm form, DataGridViewCellValueEventArgs e)
        {
            // The result is not used below.
            DataGridView dgvTask = Obremex.Framework.UI.WinForm.WinFormHelper.c(form, "dgvTask") as DataGridView;
            if (_listSiteSetData.Count == 0) { return; }
            if (e.RowIndex > _listSiteSetData.Count - 1) { return; }
            bool IsSite = true;
            Download.Core.Set set = _listSiteSetData[e.RowIndex] as Download.Core.Set;
            Download.Core.Site site = _listSiteSetData[e.RowIndex] as Download.Core.Site;
            if (site == null)
            {
                IsSite = false;
            }
            string text = "";
            switch (e.ColumnIndex)
            {
                case 1:
                    {
                        if (IsSite)
                        {
                            text = string.IsNullOrEmpty(site.Name) ? site.UserArgs : site.Name;
                        }
                        else
                        {
                            text = " " + (string.IsNullOrEmpty(set.Name) ? set.Url : set.Name);
                        }
                        break;
                    }
                case 2:
                    {
                        if (IsSite)
                        {
                            switch (site.Status)
                            {
                                case Obremex.Download.Core.SiteStatus.Spider:
                                    {
                                        // While parsing, it shows the preview count if any
                                        // previews exist, and otherwise the selected count.
                                        text = string.Format(this.s("dgvTask.spider.format", "解析中，已发现{0}个"), site.PreviewSets.Count==0? site.SelectSetCount:site.PreviewSets.Count);
                                        break;
                                    }
                                case Obremex.Download.Core.SiteStatus.Detaching:
                                    {
                                        text = string.Format(this.s("dgvTask.detaching.format", "提取中，已选中{0}个"), site.SelectSetCount);
                                        break;
                                    }
                                case Obremex.Download.Core.SiteStatus.Downloading:
                                    {
                                        text = string.Format(this.s("dgvTask.downloading.format", "下载中，{0}个"), site.SelectSetCount);
                                        break;
                                    }
                                case Obremex.Download.Core.SiteStatus.Over:
                                    {
                                        text = string.Format(this.s("dgvTask.over.format", "成功：{0} 失败：{1} 过滤：{2}"), site.FinishedCount, site.FailedCount, site.FilterCount);
                                        break;
                                    }
                            }
                        }
                        else
                        {
                            switch (set.Status)
                            {
                                case Obremex.Download.Core.SetStatus.WaitQueue:
                                case Obremex.Download.Core.SetStatus.PrepareProcess:
                                case Obremex.Download.Core.SetStatus.Processing:
                                    {
                                        if (set.PlanCount > 0)
                                        {
                                            double Percent = Math.Round(100.0 * set.FinishedCount / set.PlanCount, 0);
                                            text = string.Format("{0}/{1} - {2}%", set.FinishedCount, set.PlanCount, Percent);
                                        }
                                        break;
                                    }
                                case Obremex.Download.Core.SetStatus.Over:
                                    {
                                        text = string.Format(this.s("dgvTask.over.format", "成功：{0} 失败：{1} 过滤：{2}"), set.FinishedCount, set.FailedCount, set.FilterCount);
                                        break;
                                    }
                            }
                        }
                        break;
                    }
                case 3:
                    {
                        if (IsSite)
                        {
                            if (site.Status == Download.Core.SiteStatus.Over && site.FinishedTime.HasValue)
                            {
                                text = site.FinishedTime.Value.ToString("HH:mm:ss");
                            }
                        }
                        else
                        {
                            if (set.Status == Download.Core.SetStatus.Over && set.FinishedTime.HasValue)
                            {
                                text = set.FinishedTime.Value.ToString("HH:mm:ss");
                            }
                        }
                        break;
                    }
                case 4:
                    {
                        if (IsSite)
                        {
                            text = site.LastMessage;
                        }
                        else
                        {
                            text = set.LastMessage;
                        }
                        break;
                    }
            }
            e.Value = text;
        }
        /// <summary>
        /// Forwards to the overload above with this form.
        /// </summary>
        private void dgvSite_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            dgvSite_CellValueNeeded(this, e);
        }

        private void update_dgv_data()
        {
            List<Download.Core.Site> saveds = GatherManager.Instance.GetAllSites();
        }

        /// <summary>
        /// Every click on a web tab navigates its browser to the configured address again,
        /// reloading the page. Only the tutorial tab checks that CoreWebView2 exists. On the other
        /// tabs, an uninitialized browser throws and the error message is logged.
        /// </summary>
        private void tcPanel_Click(object sender, EventArgs e)
        {
            try
            {
                if(tcPanel.SelectedTab.Name==tpTutorial.Name)
                if (Browser1.CoreWebView2 != null)
                {
                        Browser1.CoreWebView2.Navigate(_url1);
                }
                if (tcPanel.SelectedTab.Name == tpBuy.Name)
                {
                    Browser2.CoreWebView2.Navigate(_url2);
                }
                if (tcPanel.SelectedTab.Name == tpMember.Name)
                {
                    Browser3.CoreWebView2.Navigate(_url3);
                }
            }
            catch (Exception ex) 
            {
                Global.logs.AddDebug(ex.Message, true);
            }
        }

        private void tsmiActivation_Click(object sender, EventArgs e)
        {
            ActiveForm form = new ActiveForm();
            form.ShowDialog();
        }

        private void cbxUrl_TextUpdate(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clipboard.SetText throws on an empty string, hence the check.
        /// </summary>
        private void btnCopyLog_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(tbxLogs.Text) == false)
            {
                System.Windows.Forms.Clipboard.SetText(tbxLogs.Text);
            }
        }

        private void btnClearLog_Click_1(object sender, EventArgs e)
        {
            tbxLogs.Clear();
        }

        private void btnClearLog_Click(object sender, EventArgs e)
        {
            tbxLogs.Clear();
        }

        /// <summary>
        /// Wired to dgvSets: columns 0 to 3 map to address, progress, finished time and details.
        /// Each row resolves to either a set or a site through as, and the other stays null.
        /// </summary>
        private void dgvSets_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (_listSiteSetData.Count == 0)
            {
                return;
            }

            Download.Core.Set set = _listSiteSetData[e.RowIndex] as Download.Core.Set;
            Download.Core.Site site = _listSiteSetData[e.RowIndex] as Download.Core.Site;

            string text = "";
            switch (e.ColumnIndex)
            {
                case 0:
                    {
                        if (set != null)
                        {
                            // Set rows are indented with a branch mark under their site. When a
                            // site has no name, its start address is shown.
                            text = "  └ " + (string.IsNullOrEmpty(set.Name) ? set.Url : set.Name);
                        }
                        if (site != null)
                        {
                            text = " " + (string.IsNullOrEmpty(site.Name) ? site.StartUrl : site.Name);
                        }
                        break;
                    }
                case 1:
                    {
                        if (set != null)
                        {
                            switch (set.Status)
                            {
                                case Obremex.Download.Core.SetStatus.WaitQueue:
                                case Obremex.Download.Core.SetStatus.PrepareProcess:
                                case Obremex.Download.Core.SetStatus.Processing:
                                    {
                                        if (set.PlanCount > 0)
                                        {
                                            double Percent = Math.Round(100.0 * set.FinishedCount / set.PlanCount, 0);
                                            text = string.Format("{0}/{1} - {2}%", set.FinishedCount, set.PlanCount, Percent);
                                        }
                                        break;
                                    }
                                case Obremex.Download.Core.SetStatus.Over:
                                    {
                                        text = string.Format(this.s("dgvTask.over.format", "成功：{0} 失败：{1} 过滤：{2}"), set.FinishedCount, set.FailedCount, set.FilterCount);
                                        break;
                                    }
                            }
                        }
                        if (site != null)
                        {
                            switch (site.Status)
                            {
                                case Obremex.Download.Core.SiteStatus.Processing:
                                case Obremex.Download.Core.SiteStatus.Detaching:
                                case Obremex.Download.Core.SiteStatus.Downloading:
                                    {
                                        // Math.Round rounds halves to even. For example, 5 of 8
                                        // gives 62.5, which is shown as 62%.
                                        if (site.PlanCount > 0)
                                        {
                                            double Percent = Math.Round(100.0 * site.FinishedCount / site.PlanCount, 0);
                                            text = string.Format("{0}/{1} - {2}%", site.FinishedCount, site.PlanCount, Percent);
                                        }
                                        break;
                                    }
                                case Obremex.Download.Core.SiteStatus.Over:
                                    {
                                        text = string.Format(this.s("dgvTask.over.format", "成功：{0} 失败：{1} 过滤：{2}"), site.FinishedCount, site.FailedCount, site.FilterCount);
                                        break;
                                    }
                            }
                        }
                        break;
                    }
                case 2:
                    {
                        if (set != null)
                        {
                            if (set.Status == Download.Core.SetStatus.Over && set.FinishedTime.HasValue)
                            {
                                text = set.FinishedTime.Value.ToString("HH:mm:ss");
                            }
                        }
                        if (site != null)
                        {
                            switch (site.Status)
                            {
                                case Obremex.Download.Core.SiteStatus.Processing:
                                case Obremex.Download.Core.SiteStatus.Detaching:
                                case Obremex.Download.Core.SiteStatus.Downloading:
                                    {
                                        if (site.PlanCount > 0)
                                        {
                                            // While a site is working, the time column shows a
                                            // status word instead of a time.
                                            text = "正在工作";
                                        }
                                        break;
                                    }
                                case Obremex.Download.Core.SiteStatus.Over:
                                    {
                                        text = site.FinishedTime.Value.ToString("HH:mm:ss");
                                        break;
                                    }
                            }
                        }
                        break;
                    }
                case 3:
                    {
                        if (set != null)
                        {
                            text = set.LastMessage;
                        }
                        if (site != null)
                        {
                            text = site.LastMessage;
                        }
                        break;
                    }
            }
            e.Value = text;
        }

        /// <summary>
        /// Assigned at load. The link handler below builds its address from the notice key instead.
        /// </summary>
        string notice_url = "";
        /// <summary>
        /// Tag holds the notice ID set by change_notice. For example, ID 15 opens OfficalDomain
        /// followed by "/15.htm".
        /// </summary>
        private void lblNotice_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (lblNotice.Tag != null)
            {
                string key = lblNotice.Tag.ToString();
                string url = Global.OfficalDomain + "/" + key + ".htm";
                if (string.IsNullOrEmpty(url))
                {
                    return;
                }
                System.Diagnostics.Process.Start(url);
            }
        }

        /// <summary>
        /// Draws a 1-based row number, right-aligned in the row header, keeping 4 px clear on the
        /// right.
        /// </summary>
        private void dgvSets_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            var rect = new Rectangle(
                e.RowBounds.Location.X,
                e.RowBounds.Location.Y,
                dgvSets.RowHeadersWidth - 4,
                e.RowBounds.Height);

            var measureSize = e.Graphics.MeasureString(
                (e.RowIndex + 1).ToString(),
                dgvSets.RowHeadersDefaultCellStyle.Font);
            // The header widens when the number plus 20 px of padding no longer fits. It never
            // shrinks back.
            if (measureSize.Width + 20 > dgvSets.RowHeadersWidth)
            {
                dgvSets.RowHeadersWidth = (int)measureSize.Width + 20;
            }

            TextRenderer.DrawText(
                e.Graphics,
                (e.RowIndex + 1).ToString(),
                dgvSets.RowHeadersDefaultCellStyle.Font,
                rect,
                dgvSets.RowHeadersDefaultCellStyle.ForeColor,
                TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
        }

        /// <summary>
        /// Copies one line per selected row: UserArgs for site rows and Url for set rows, each
        /// ending in CRLF. Rows beyond the current list are skipped.
        /// </summary>
        private void tsmiCopyUrl_Click(object sender, EventArgs e)
        {
            string urls = "";

            foreach (DataGridViewRow row in dgvSets.SelectedRows)
            {
                if (row.Index >= _listSiteSetData.Count)
                    continue;

                Obremex.Download.Core.Site site = _listSiteSetData[row.Index] as Obremex.Download.Core.Site;
                if (site != null)
                {
                    urls = urls + site.UserArgs + "\r\n";
                    continue;
                }
                Obremex.Download.Core.Set set = _listSiteSetData[row.Index] as Obremex.Download.Core.Set;
                if (set != null)
                {
                    urls = urls + set.Url + "\r\n";
                }
            }

            // The second argument keeps the text on the clipboard after the application exits.
            Clipboard.SetDataObject(urls, true);
        }

        private void tsmiReDownload_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Removes only the selected rows whose Tag holds a site.
        /// </summary>
        private void tsmiDeleteUrl_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgvSets.SelectedRows)
            {
                if (row.Tag is Obremex.Download.Core.Site)
                    dgvSets.Rows.Remove(row);
            }
        }

        private void MultiTaskForm_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void MultiTaskForm_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }

        private void tsmiMember_Click(object sender, EventArgs e)
        {
        }

        private void 提交工单ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(Global.OfficalWebsite + "/member/WorkOrderManage.aspx");
        }

        private void 各网站测试网址ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(Global.OfficalWebsite + "/33.htm");
        }

        private void dgvTask_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void tsmiHosts_DropDownOpening(object sender, EventArgs e)
        {
        }

        private void tsmiShare_Click(object sender, EventArgs e)
        {
        }

        private void btnClearCache_Click(object sender, EventArgs e)
        {
        }

        private void tsmiLanguage_Click(object sender, EventArgs e)
        {
        }

        private void tsmiLanguage_DropDownOpened(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sets branding, tabs and embedded pages. OEM builds read tab names and addresses from
        /// SettingPattern. Other builds use the official-site defaults and restore every tab. The
        /// browsers and picture boxes are rebuilt on each call.
        /// </summary>
        private void update_ui_controls()
        {
            string url1 = string.Format("{0}/ppdownloader-help-embed.htm?Master=/Empty.master&IsShowTitle=0&IsShowDate=0", Global.OfficalWebsite);
            string url2 = string.Format("http://{0}/BuyPPDownloader.htm?Master=/Empty.master&IsShowTitle=0&IsShowDate=0", Global.OfficalDomain);
            string url3 = string.Format("{0}/member/", Global.OfficalWebsite);
            // ProductEntity is filled by request(), so this branch depends on that call having
            // finished first.
            if (OEMManager.Instance.isOEM)
            {
                tsmiModifyPassword.Text = MultiLanguage.GetString(msMain.Name + ".tsmiModifyPassword", "修改密码");
                this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
                tsmiCooperation.Visible = false;
                llSoftwareUpdate.Visible = false;
                if (string.IsNullOrEmpty(ProductEntity.Instance.UrlBuy))
                {
                    tsmiBuy.Visible = false;
                }
                if (string.IsNullOrEmpty(ProductEntity.Instance.UrlWebSite))
                {
                    tsmiWebSite.Visible = false;
                }
                string tp1 = "";
                string tp2 = "";
                string tp3 = "";
                string feedback = "";
                string pattern = ProductEntity.Instance.entity.SettingPattern;
                if (string.IsNullOrEmpty(pattern) == false)
                {
                    // Each tag looks like <tp1 name="..." url="..."></tp1>. A missing tag removes
                    // its tab, and a present tag supplies the tab title and address.
                    tp1 = RegexHelper.MatchOnceMultiLine(pattern, "<tp1.*?</tp1>");
                    tp2 = RegexHelper.MatchOnceMultiLine(pattern, "<tp2.*?</tp2>");
                    tp3 = RegexHelper.MatchOnceMultiLine(pattern, "<tp3.*?</tp3>");
                    feedback = RegexHelper.MatchOnceMultiLine(pattern, "<feedback.*?</feedback>");
                }
                // If the tag is missing, _url1 keeps whatever value it held before.
                if (string.IsNullOrEmpty(tp1))
                {
                    if (tcPanel.TabPages.Contains(tpTutorial))
                    {
                        tcPanel.TabPages.Remove(tpTutorial);
                    }
                }
                else
                {
                    tpTutorial.Text = RegexHelper.MatchOnceMultiLine(tp1, "(?<=name=\").*?(?=\")");
                    _url1 = RegexHelper.MatchOnceMultiLine(tp1, "(?<=url=\").*?(?=\")");
                }
                if (string.IsNullOrEmpty(tp2))
                {
                    if (tcPanel.TabPages.Contains(tpBuy))
                    {
                        tcPanel.TabPages.Remove(tpBuy);
                    }
                }
                else
                {
                    tpBuy.Text = RegexHelper.MatchOnceMultiLine(tp2, "(?<=name=\").*?(?=\")");
                    _url2 = RegexHelper.MatchOnceMultiLine(tp2, "(?<=url=\").*?(?=\")");
                }
                if (string.IsNullOrEmpty(tp3))
                {
                    if (tcPanel.TabPages.Contains(tpMember))
                    {
                        tcPanel.TabPages.Remove(tpMember);
                    }
                }
                else
                {
                    tpMember.Text = RegexHelper.MatchOnceMultiLine(tp3, "(?<=name=\").*?(?=\")");
                    _url3 = RegexHelper.MatchOnceMultiLine(tp3, "(?<=url=\").*?(?=\")");
                }
                // The feedback button is shown only when the pattern has a feedback element. Its
                // contents are not read here.
                if (string.IsNullOrEmpty(feedback))
                {
                    btnFeedback.Visible = false;
                }
                else
                {
                    btnFeedback.Visible = true;
                }
            }
            else
            {
                tsmiModifyPassword.Text = MultiLanguage.GetString(msMain.Name + "." + tsmiModifyPassword.Name, "修改密码");
                // Restores the icon embedded in the form's resources, replacing the executable's
                // icon that an OEM pass may have set.
                ComponentResourceManager resources = new ComponentResourceManager(typeof(MultiTaskForm));
                this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
                tsmiCooperation.Visible = true;
                llSoftwareUpdate.Visible = true;
                _url1 = url1;
                _url2 = url2;
                _url3 = url3;
                // Tabs removed by an earlier OEM pass are added back.
                if (tcPanel.TabPages.Contains(tpTutorial) == false)
                {
                    tcPanel.TabPages.Add(tpTutorial);
                }
                if (tcPanel.TabPages.Contains(tpBuy) == false)
                {
                    tcPanel.TabPages.Add(tpBuy);
                }
                if (tcPanel.TabPages.Contains(tpMember) == false)
                {
                    tcPanel.TabPages.Add(tpMember);
                }
            }
            // Each browser takes its start address when it is created, so _url1 to _url3 must be
            // assigned by the branches above before this point.
            // A browser from an earlier call is disposed first, which also takes it off its tab.
            Browser1?.Dispose();
            Browser2?.Dispose();
            Browser3?.Dispose();
            Browser1 = new Obremex.Download.Core.EmbedBrowser(_url1);
            SafeInitializeWebViewAsync(Browser1);
            Browser1.Dock = DockStyle.Fill;
            tpTutorial.Controls.Add(Browser1);
            Browser2 = new Obremex.Download.Core.EmbedBrowser(_url2);
            SafeInitializeWebViewAsync(Browser2);
            Browser2.Dock = DockStyle.Fill;
            tpBuy.Controls.Add(Browser2);
            Browser3 = new Obremex.Download.Core.EmbedBrowser(_url3);
            SafeInitializeWebViewAsync(Browser3);
            Browser3.Dock = DockStyle.Fill;
            tpMember.Controls.Add(Browser3);

            // Picture boxes from an earlier call are looked up by name and disposed, so repeated
            // calls do not stack copies.
            tpDownload.Controls["pbxWechat"]?.Dispose();
            tpDownload.Controls["pbxOfficialAccount"]?.Dispose();
            PictureBox pbxWechat = new PictureBox();
            pbxWechat.Name = "pbxWechat";
            pbxWechat.Top = cbxTemplate.Top;
            pbxWechat.Width = pbxWechat.Height = 108;
            // Both images are 108 px squares aligned with the template combo: the first sits 20 px
            // right of the batch-add button and the second 10 px right of the first. The Top and
            // Right anchors keep them level with the right edge when the window resizes.
            pbxWechat.Left = btnBatchAdd.Right + 20;
            pbxWechat.Image = Obremex.Download.Properties.Resources.wx_tx;
            pbxWechat.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            pbxWechat.SizeMode = PictureBoxSizeMode.StretchImage;
            tpDownload.Controls.Add(pbxWechat);

            PictureBox pbxOfficialAccount = new PictureBox();
            pbxOfficialAccount.Name = "pbxOfficialAccount";
            pbxOfficialAccount.Top = cbxTemplate.Top;
            pbxOfficialAccount.Width = pbxOfficialAccount.Height = 108;
            pbxOfficialAccount.Left = pbxWechat.Right + 10;
            pbxOfficialAccount.Image = Obremex.Download.Properties.Resources.wx_gzh;
            pbxOfficialAccount.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            pbxOfficialAccount.SizeMode = PictureBoxSizeMode.StretchImage;
            tpDownload.Controls.Add(pbxOfficialAccount);
        }

        /// <summary>
        /// The language menu is rebuilt each time it opens.
        /// </summary>
        private void tsmiLanguage_DropDownOpening(object sender, EventArgs e)
        {
            update_language_menu();
        }

        /// <summary>
        /// Loads OEM product data and returns whether startup may continue, and load closes the
        /// form on false. Non-OEM builds skip the request. For OEM builds, an empty reply or a
        /// reply that fails to deserialize both give false.
        /// </summary>
        private bool request()
        {
            if (OEMManager.Instance.isOEM == false)
            {
                return true;
            }
            // An empty OEM number falls back to the product code.
            string number = string.IsNullOrEmpty(OEMManager.Instance.Number) ? Global.ProductCode : OEMManager.Instance.Number;
            string data = string.Format("BizCode=GetOEMProductInfo&token={0}&ProductCode={1}&OEMNumber={2}&Version=1", Global.Token, Global.ProductCode, number);
            string html = User.Instance.WSCall(false, Global.ProductCode, data, "");
            if (string.IsNullOrEmpty(html))
            {
                return false;
            }
            try
            {
                ProductEntity.Instance = Newtonsoft.Json.JsonConvert.DeserializeObject<ProductEntity>(html);
                if (ProductEntity.Instance.entity != null)
                {
                    string pattern = ProductEntity.Instance.entity.SettingPattern;
                    // The pattern is scanned with IgnoreCase and Singleline, so the flag element
                    // may span lines.
                    MultiLanguage.IsEnableMultiLanguage = RegexHelper.HasMatch(pattern, "<IsEnableMultiLanguage>1</IsEnableMultiLanguage>", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
                    if (MultiLanguage.IsEnableMultiLanguage)
                    {
                        string language = Global.config.getStringValue("CurrentLanguage", "");
                        // A stored language wins. The pattern's default is written only when no
                        // language was saved.
                        if (string.IsNullOrEmpty(language))
                        {
                            Global.config.setValue("CurrentLanguage", RegexHelper.MatchOnceMultiLine(pattern, "(?<=<DefaultLanguage>).*?(?=</DefaultLanguage>)"), true);
                            language = Global.config.getStringValue("CurrentLanguage", "");
                        }
                        MultiLanguage.load(language);
                    }
                    Global.config.setBoolValue("IsCopyMode", RegexHelper.HasMatch(pattern, "<IsCopyMode>1</IsCopyMode>", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline), true);
                    if (Global.config.getBoolValue("IsCopyMode", false))
                    {
                        // In copy mode, OfficalDomain is replaced by the pattern's value, and
                        // every address built from it afterwards follows.
                        Global.OfficalDomain = RegexHelper.MatchOnceMultiLine(pattern, "(?<=<OfficalDomain>).*?(?=</OfficalDomain>)");
                    }
                }
                return true;
            }
            catch (Exception err)
            {
                // If the JSON cannot be deserialized, fields are pulled out with regular
                // expressions into the existing entity. Each span from cacheGenerateTime to
                // LastVerifyTime becomes one rule with its Number and Caption.
                var entity = ProductEntity.Instance.entity;
                entity.ProductName = RegexHelper.MatchOnceMultiLine(html, "(?<=\"ProductName\":\").*?(?=\")");
                entity.UrlBuy = RegexHelper.MatchOnceMultiLine(html, "(?<=\"UrlBuy\":\").*?(?=\")");
                entity.UrlWebSite = RegexHelper.MatchOnceMultiLine(html, "(?<=\"UrlWebSite\":\").*?(?=\")");
                entity.Custom1 = RegexHelper.MatchOnceMultiLine(html, "(?<=\"Custom1\":\").*?(?=\")");
                entity.Custom2 = RegexHelper.MatchOnceMultiLine(html, "(?<=\"Custom2\":\").*?(?=\")");
                entity.Custom3 = RegexHelper.MatchOnceMultiLine(html, "(?<=\"Custom3\":\").*?(?=\")");
                foreach (System.Text.RegularExpressions.Match match in RegexHelper.MatchMultiLine(html, "cacheGenerateTime.*?LastVerifyTime"))
                {
                    string ruleNumber = RegexHelper.MatchOnceMultiLine(match.Value, "(?<=\"Number\":\").*?(?=\")");
                    string caption = RegexHelper.MatchOnceMultiLine(match.Value, "(?<=\"Caption\":\").*?(?=\")");
                    Obremex.Gather.Model.Rule rule = new Obremex.Gather.Model.Rule();
                    rule.Number = ruleNumber;
                    rule.Caption = caption;
                    ProductEntity.Instance.Rules.Add(rule);
                }
                // An empty product name means the reply was a plain status word. "no rules" and
                // "no cmd" are silent, "no number" and "no oem" get one message, and any other
                // reply is logged and gets another.
                if (string.IsNullOrEmpty(entity.ProductName))
                {
                    switch (html)
                    {
                        case "no rules":
                        case "no cmd":
                            {
                                break;
                            }
                        case "no number":
                        case "no oem":
                            {
                                MessageBox.Show(this.s("oem.noexist", "序列不存在，请更新软件，如仍然有错误请联系软件供应商"));
                                break;
                            }
                        default:
                            {
                                Global.logs.AddDebug(err.Message, true);
                                MessageBox.Show(this.s("oem.error", "运行错误，请更新软件，如仍然有错误请联系软件供应商"));
                                break;
                            }
                    }
                }
            }
            // Reached only after the catch, so a salvaged entity still stops startup.
            return false;
        }

        /// <summary>
        /// Focusing and selecting all on hover lets a paste or typed address replace the old text.
        /// </summary>
        private void cbxUrl_MouseEnter(object sender, EventArgs e)
        {
            cbxUrl.Focus();
            cbxUrl.SelectAll();
        }

        private void btnClear_MouseEnter(object sender, EventArgs e)
        {
        }

        private void btnClear_MouseLeave(object sender, EventArgs e)
        {
        }
    }
}

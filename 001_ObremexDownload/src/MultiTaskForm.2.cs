using Obremex.Download.Core;
using Obremex.CommonLib.Model;
using Obremex.Download.Album;
using Obremex.Download.Album.Custom;
using Obremex.Download.Album.Serial;
using Obremex.Download.Engine;
using Obremex.Download.UI;
using Obremex.Download.MultiTask;
using Obremex.Framework.UI;
using Obremex.CommonLib.IO;
using Obremex.CommonLib.MultiMedia;
using Obremex.CommonLib.UI.WinForm;
using Obremex.CommonLib.Util;
using Obremex.CommonLib.Workflow;
using Obremex.Framework.UI.WinForm;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Obremex.CommonLib.Comm;
using Obremex.CommonLib.Net;
using System.Reflection;
using Newtonsoft.Json;
using System.Net.NetworkInformation;
using Obremex.ThirdPart.WinForm.Control;
using Obremex.CommonLib.Hardware;
using Obremex.CommonLib.App;
using Obremex.Framework.Cloud;
using Obremex.Gather;
using System.Runtime.InteropServices.ComTypes;
using Obremex.Framework.Model.Dummy;
using System.Runtime.CompilerServices;
using Obremex.Gather.Model;
using Obremex.Framework.WebServiceCaller;
using Obremex.Gather.Model.Dummy;
using System.Dynamic;
using Obremex.Framework.UI.WinForm.Components;
using Obremex.Framework.BAL;

namespace Obremex.Download
{
    public partial class MultiTaskForm : Form
    {
        /// <summary>
        /// GetWindowDC returns a context for the whole window, including the title bar. It must be
        /// paired with ReleaseDC.
        /// </summary>
        [DllImport("User32.dll")]
        private static extern IntPtr GetWindowDC(IntPtr hwnd);//取得“Device Context”ID函数
        [DllImport("User32.dll")]
        private static extern int ReleaseDC(IntPtr hwnd, IntPtr hdc);//释放“Device Context”

        /// <summary>
        /// This is read by getCellValue, getSite and getSet. The grid's CellValueNeeded reads
        /// _listSiteSetData instead.
        /// </summary>
        SmartList<object> listDGVRData = new SmartList<object>();

        #region 皮肤
        /// <summary>
        /// Set by New and nofity_site, and consumed by check_update_data. Notifications only raise
        /// the flag, and the timer does the rebuild.
        /// </summary>
        private bool is_update_row_data;
        private bool IsTipUpdateMessage;
        private IEBrowser Browser1;
        private IEBrowser Browser2;
        private IEBrowser Browser3;
        /// <summary>
        /// Filled by update_ui_controls and navigated in tcPanel_Click.
        /// </summary>
        private string _url1 = "";
        private string _url2 = "";
        private string _url3 = "";
        private SolidBrush brush_tc_font = new SolidBrush(Color.Black);
        private SolidBrush brush_tc_bg = new SolidBrush(Color.White);

        #endregion

        public MultiTaskForm()
        {
            InitializeComponent();
        }

        #region 已重构
        /// <summary>
        /// Each address from the dialog is added silently and without request history. The grid
        /// only grows by the number actually queued, so duplicates and rejected inputs add no rows.
        /// </summary>
        private void New()
        {
            NewTaskForm form = new NewTaskForm();
            if (form.ShowDialog() == DialogResult.OK)
            {
                int newRowNum = 0;//增加的行数
                foreach (var url in form.site_urls)
                {
                    if (add_site(url, null, true, false))
                        newRowNum++;//增加一行
                }

                // This flag makes the next timer refresh rebuild the rows, including the sets.
                is_update_row_data = true;

                dgvTask.RowCount += newRowNum;
                dgvTask.Invalidate(false);
            }
        }

        /// <summary>
        /// The extra 8 pixels leave room for the 3-pixel top offset used in cbxTemplate_DrawItem.
        /// </summary>
        private void cbxTemplate_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            e.ItemHeight = cbxTemplate.Font.Height + 8;
        }

        private void cbxTemplate_DrawItem(object sender, DrawItemEventArgs e)
        {
            // WinForms calls DrawItem with an Index of -1 when there is no item to draw.
            if (e.Index < 0)
                return;

            e.DrawBackground();
            e.DrawFocusRectangle();

            Brush brush = new SolidBrush(e.ForeColor);

            Template template = cbxTemplate.Items[e.Index] as Template;
            if (template == null)
                return;
            e.Graphics.DrawString(template.Name, e.Font, brush, e.Bounds.X, e.Bounds.Y + 3);//绘制字符串

            brush.Dispose();
        }
        #endregion

        /// <summary>
        /// Creates a Site from the given template, or from the selected one when none is given, and
        /// validates the input. On success it records request history and queues the site. It
        /// returns true only when a new site was queued. silent hides the messages below, except
        /// the no-site message.
        /// </summary>
        private bool add_site(String url, Template template = null, Boolean silent = false, Boolean isInsertDB = true)
        {
            if (template == null)
            {
                template = cbxTemplate.SelectedItem as Template;
                if (template == null)
                    return false;
            }

            if (string.IsNullOrEmpty(url))
            {
                if (!silent)
                {
                    MessageBox.Show(this.s("text.input.url.tip", "请输入网址"));
                    cbxUrl.Focus();
                }

                return false;
            }

            Site site = null;
            switch (template.Type)
            {
                case TemplateType.CSharp:
                case TemplateType.VOD:
                case TemplateType.Doc:
                    site = template.CreateSiteInstance();
                    break;
                case TemplateType.SVN:
                    // SVN templates are created against the Rules folder under the startup path.
                    // The other types take no folder.
                    site = template.CreateSiteInstance(Application.StartupPath + "\\Rules");
                    break;
                case TemplateType.Single:
                    site = template.CreateSiteInstance();
                    break;
                case TemplateType.Collection:
                    site = template.CreateSiteInstance();
                    break;
            }

            if (site == null)
            {
                MessageBox.Show(MultiLanguage.GetString("msg.select.website.must", "必须选择一个可用的网站"));
                return false;
            }

            site.CurrentTemplate.LoadScripts();
            // StartUrl and UserArgs both hold the raw input. btnBegin_Click later compares
            // UserArgs with cbxUrl.Text to choose between resetting and replacing.
            site.StartUrl = site.UserArgs = url;

            // check_input answers "ok", "error" or "empty". Any other text is taken as a failure
            // reason and shown to the user.
            string result = site.check_input(url);
            switch (result)
            {
                case "ok":
                    {
                        // History is written before the duplicate check, so re-entering a queued
                        // address still adds a history row.
                        if (isInsertDB)
                            BLL.RequestHistory.add_request_history(new Model.RequestHistory()
                            {
                                SiteName = site.CurrentTemplate.Name,
                                SiteNumber = site.CurrentTemplate.Number,
                                Url = site.UserArgs
                            });

                        if (GatherManager.Instance.IsIn(site))
                        {
                            if (!silent)
                                MessageBox.Show("该地址已存在待下载列表中");

                            return false;
                        }

                        GatherManager.Instance.AddSite(site);
                        return true;
                    }
                case "error":
                    {
                        if (!silent)
                            MessageBox.Show(string.Format("{0}网站不支持类似：{1} 的输入方式，建议先到官网参考教程", site.CurrentTemplate.Name, url));
                        // This break falls through to the final return false.
                        break;
                    }
                case "empty":
                    {
                        return false;
                    }
                default:
                    {
                        if (!silent)
                            MessageBox.Show(string.Format("{0}网站不支持类似：{1} 的输入方式，建议先到官网参考教程。\r\n\r\n原因：{2}", site.CurrentTemplate.Name, url, result));
                        return false;
                    }
            }
            return false;
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            add_site(cbxUrl.Text, silent: false);
        }

        Site getSite(String key)
        {
            return listDGVRData.GetValue(key) as Site;
        }

        Set getSet(String key)
        {
            return listDGVRData.GetValue(key) as Set;
        }

        /// <summary>
        /// The save-folder check runs before the cancel branch. Cancelling a running job while the
        /// folder is missing therefore asks to create it first.
        /// </summary>
        private void btnBegin_Click(object sender, EventArgs e)
        {
            if (!Directory.Exists(cbxSaveFolder.Text))
            {
                if (MessageBox.Show("保存目录不存在，要创建吗？", "", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }

                Obremex.CommonLib.IO.Path.createFolder(cbxSaveFolder.Text);

                if (!Directory.Exists(cbxSaveFolder.Text))
                {
                    MessageBox.Show("保存目录创建失败，请选择一个存在的目录");
                    return;
                }
            }

            // A Tag of "Begin" means a job is running, so this click cancels it. The Tag is
            // cleared here and again when timerMonitor_Tick sees the job end.
            if (btnBegin.Tag == "Begin")
            {
                if (MessageBox.Show(MultiLanguage.GetString(Name + ".text.confirm.cancel", "确定要取消吗？"), "", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }

                //停止
                btnBegin.Tag = null;
                lblProgress.Text = MultiLanguage.GetString(Name + ".text.waitting", "已取消，等待完成");

                // Both buttons stay disabled until timerMonitor_Tick sees Pending or Aborted and
                // re-enables btnBegin.
                btnBegin.Enabled = false;
                btnPause.Enabled = false;

                GatherManager.Instance.Cancel(false);
            }
            else
            {
                try
                {
                    // A false result and an exception are handled differently. False only shows a
                    // message. An exception offers to open the website and close the program
                    // without the closing prompt.
                    if (!Obremex.Download.Core.InnerBrowser.initialize())
                    {
                        MessageBox.Show(MultiLanguage.GetString("Program.browser.unavailable", "内部浏览器初始化失败，请联系软件供应商。"));
                        return;
                    }
                }
                catch (Exception ex)
                {
                    if (MessageBox.Show($"内部浏览器初始化失败，可能需要完全更新。请关闭软件，到官网下载安装最新版。\n\n需要立即打开官网下载页面并关闭软件吗？", "软件异常", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        System.Diagnostics.Process.Start(Global.OfficalWebsite);
                        force_close();
                    }
                    Global.logs.AddDebug(ex.Message, true);

                    return;
                }

                Global.Tip = "";
                if (Global.IsTrial)
                    MessageBox.Show(MultiLanguage.GetString(Name + ".text.trial.tip", "试用版只能下载5-8个文件，如需下载更多请购买注册"));

                List<Site> sites = GatherManager.Instance.GetAllSites();
                int gatherCnt = sites.Count;
                // With an empty queue, the current input becomes the only site. Only this path
                // resizes the grid at once; the other paths rely on the timer refresh.
                if (gatherCnt == 0)
                {
                    GatherManager.Instance.ClearSite();
                    dgvTask.Rows.Clear();

                    //begin
                    if (!add_site(cbxUrl.Text, silent: false))
                        return;

                    this.update_dgv_data();
                }
                else if (gatherCnt == 1)
                {
                    // With exactly one queued site, the same input text resets and reruns it, and
                    // a different text replaces it. With two or more sites, the queue runs as it
                    // is and cbxUrl is ignored.
                    bool reset_site = false;

                    //刷新或修改网址
                    Site site = sites[0];
                    if (site != null)
                    {
                        if (site.UserArgs == cbxUrl.Text)
                            reset_site = true;
                    }

                    if (reset_site)
                    {
                        site.Reset();
                    }
                    else
                    {
                        GatherManager.Instance.ClearSite();
                        dgvTask.Rows.Clear();
                        if (!add_site(cbxUrl.Text, silent: false))
                            return;
                    }
                }

                // If Begin fails, nothing below runs. Save history, the button captions and the
                // stored last input stay as they were.
                if (!GatherManager.Instance.Begin())
                    return;

                Model.SaveHistory sh = new Model.SaveHistory()
                {
                    Folder = cbxSaveFolder.Text
                };
                BLL.SaveHistory.add_save_history(sh);

                lblProgress.Text = "";
                btnBegin.Text = MultiLanguage.GetString(Name + ".btnBegin.Cancel", "取消");
                btnBegin.Tag = "Begin";
                btnPause.Enabled = true;

                // Maximum is zeroed here. timerMonitor_Tick sets the real maximum once PlanCount
                // is above zero.
                tSmartProgressBar1.Maximum = 0;
                tSmartProgressBar1.Value = 0;

                Global.config.setValue("LastInput", cbxUrl.Text, true);
                Global.config.setValue("LastTemplateNumber", cbxTemplate.SelectedValue.ToString(), true);
                Global.config.setValue("ResourceSaveFolder", cbxSaveFolder.Text);
            }
        }

        /// <summary>
        /// The pause state is read from this button's caption, not from a flag. Any code that
        /// changes the caption also changes what the next click does. update_ui_text re-derives the
        /// caption from AppController.IsPause for that reason.
        /// </summary>
        private void btnPause_Click(object sender, EventArgs e)
        {
            if (btnPause.Text == this.s(btnPause.Name, "暂停"))
            {
                btnPause.Text = this.s(btnPause.Name + ".Resume", "恢复");
                GatherManager.Instance.Pause();
            }
            else
            {
                btnPause.Text = this.s(btnPause.Name, "暂停"); ;
                GatherManager.Instance.Resume();
            }
        }

        //是否选择这个图集
        bool ExecuteCallbackSelectForm(Site site)
        {
            // An IsDownloadAll value of "1" selects every previewed set without a dialog.
            // Otherwise, the dialog's OK decides whether the site continues.
            if (Global.config.getValue("IsDownloadAll") == "1")
            {
                site.SelectedSets.AddRange(site.PreviewSets);
                return true;
            }

            AlbumSelectForm form = new AlbumSelectForm(site);
            site.LastMessage = MultiLanguage.GetString("text.select.set", "请选择要下载的内容，点“开始”按钮继续");
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                return true;
            }
            return false;
        }

        private void nofity_set(Set set)
        {
        }

        /// <summary>
        /// Only Detaching and Downloading request a row rebuild. Other statuses rely on the
        /// periodic Invalidate.
        /// </summary>
        private void nofity_site(Site site)
        {
            switch (site.Status)
            {
                case SiteStatus.Detaching:
                    is_update_row_data = true;
                    break;
                case SiteStatus.Downloading:
                    is_update_row_data = true;
                    break;
                default:
                    break;
            }
        }

        //刷新表格
        private void check_update_data()
        {
            // Invalidate runs even without a rebuild, so virtual-mode cells repaint with current
            // status values.
            if (is_update_row_data)
            {
                update_rows_data(this);
                is_update_row_data = false;
            }
            dgvTask.Invalidate(false);
        }

        /// <summary>
        /// Flattens the queue into grid rows: each site, followed by its selected sets.
        /// htMapSiteSet maps a set's row to its parent site's row. Example: site A with two sets
        /// and site B with one set give rows A(0), a1(1), a2(2), B(3), b1(4) and the map {1:0, 2:0,
        /// 4:3}.
        /// </summary>
        public void update_rows_data(MultiTaskForm form)
        {
            DataGridView dgvSite = (DataGridView)form.c("dgvTask", null);
            //展开树节点
            List<object> showdata = new List<object>();
            Hashtable htMapSiteSet = new Hashtable();

            List<Site> sites = GatherManager.Instance.GetAllSites();
            int icur = 0;
            foreach (Site site in sites)
            {
                showdata.Add(site);
                icur = showdata.Count - 1;
                foreach (Set set in site.SelectedSets)
                {
                    showdata.Add(set);
                    htMapSiteSet.Add(showdata.Count - 1, icur);
                }
            }

            // RowCount is set before the group cells are linked, so that every index used below
            // exists in the grid.
            dgvSite.RowCount = showdata.Count;

            for (int i = 0; i < showdata.Count; i++)
            {
                Set set = showdata[i] as Set;
                if (set != null)
                {
                    try
                    {
                        DataGridViewGroupCell cell0 = dgvSite[0, i] as DataGridViewGroupCell;
                        int kk = (int)htMapSiteSet[i];
                        (dgvSite[0, kk] as DataGridViewGroupCell).AddChildCell(set.Key, cell0);
                    }
                    catch (Exception e)
                    {
                        Global.logs.AddDebug(e.Message, true);
                    }
                }
            }

            // Readers take a copy of _listSiteSetData under the same lock, so they never see the
            // list half cleared or half filled.
            lock (form.lock_site_data)
            {
                form._listSiteSetData.Clear();
                form._htMapSiteSet.Clear();

                form._listSiteSetData.AddRange(showdata);
                // The form gets its own copy of the map rather than the table built above.
                form._htMapSiteSet = htMapSiteSet.Clone() as Hashtable;
            }
            dgvSite.Invalidate(false);
        }

        /// <summary>
        /// timerMonitor has no Interval set, so it uses the WinForms default of 100 ms. The grid
        /// refresh runs on about ten ticks in every even-numbered second.
        /// </summary>
        private void timerMonitor_Tick(object sender, EventArgs e)
        {
            lblTip.Text = Global.Tip;

            if (DateTime.Now.Second % 2 == 0)
            {
                this.check_update_data();
            }

            // This fires only on a tick whose millisecond value is 0 or 911. The flag it sets is
            // acted on by timerCheckOther_Tick, which runs once a minute.
            if (DateTime.Now.Millisecond % 911 == 0)
            {
                DirectoryInfo di = new DirectoryInfo(string.Format(@"{0}\", Application.StartupPath));
                if (di.GetFiles("*.key").Length != 0)
                {
                    IsForceExit = true;
                }
                if (di.GetDirectories("*注册机").Length != 0)
                {
                    IsForceExit = true;
                }
            }

            switch (GatherManager.Instance.Status)
            {
                case GatherStatus.Downloading:
                    {
                        if (GatherManager.Instance.PlanCount > 0)
                        {
                            // The percentage uses the same round-half-to-even rule. For example,
                            // 37 of 120 is 30.83 and shows 31.
                            double percnet = Math.Round(100d * GatherManager.Instance.FinishedCount / GatherManager.Instance.PlanCount, 0);
                            lblProgress.Text = string.Format(this.s("lblProgress.downloading.format", "下载进度：{0}/{1} - {2}%"), GatherManager.Instance.FinishedCount, GatherManager.Instance.PlanCount, percnet);

                            tSmartProgressBar1.Maximum = GatherManager.Instance.PlanCount;
                            tSmartProgressBar1.Value = GatherManager.Instance.FinishedCount;
                        }
                        break;
                    }
                case GatherStatus.Pending:
                case GatherStatus.Aborted:
                    {
                        if (GatherManager.Instance.Status == GatherStatus.Aborted)
                        {
                            if (GatherManager.Instance.AbortCauseTrial)
                                lblProgress.Text = this.s("lblProgress.trial.abort", "因试用限制，本次下载已终止。如需下载更多，请购买软件");
                            else
                                lblProgress.Text = this.s("lblProgress.user.abort", "用户已终止下载");
                        }
                        else
                        {
                            lblProgress.Text = string.Format(this.s("lblProgress.over.format", "成功：{0} 失败：{1} 过滤：{2}"), GatherManager.Instance.FinishedCount, GatherManager.Instance.FailedCount, GatherManager.Instance.FilterCount);

                            tSmartProgressBar1.Maximum = GatherManager.Instance.PlanCount;
                            tSmartProgressBar1.Value = GatherManager.Instance.PlanCount;
                        }

                        // Setting the status back to Inited makes this branch run once per
                        // finished job. Without it, the sound, the shutdown and the balloon tips
                        // would repeat on every tick.
                        GatherManager.Instance.Status = GatherStatus.Inited;

                        //播放提示
                        String isPlayMedia = Global.config.getValue("PlayMedia");
                        // PlayMedia defaults to on when unset. The sound plays only when something
                        // was planned.
                        if (String.IsNullOrEmpty(isPlayMedia))
                            isPlayMedia = "1";

                        if (isPlayMedia == "1" && GatherManager.Instance.PlanCount > 0)
                        {
                            string filename = string.Format("{0}\\resource\\alert.mp3", Application.StartupPath);
                            MediaPlayer.Instance.OpenAndPlay(filename);
                        }

                        String isAutoShutDown = Global.config.getValue("AutoShutDown");
                        // AutoShutDown defaults to off when unset. The same default is applied to
                        // the checkbox at load.
                        if (String.IsNullOrEmpty(isAutoShutDown))
                            isAutoShutDown = "0";

                        if (isAutoShutDown == "1")
                        {
                            System.Diagnostics.Process p = new System.Diagnostics.Process();
                            p.StartInfo.FileName = "cmd.exe";
                            p.StartInfo.UseShellExecute = false;
                            p.StartInfo.RedirectStandardInput = true;
                            p.StartInfo.RedirectStandardOutput = true;
                            p.StartInfo.RedirectStandardError = true;
                            p.StartInfo.CreateNoWindow = true;
                            p.Start();
                            // The shutdown is sent through cmd's standard input, with a
                            // zero-second delay. It runs before the tooltips below are shown.
                            p.StandardInput.WriteLine("shutdown -s -t 0");
                        }

                        String tip = this.s("text.task.successed", "下载成功！点此打开目录");
                        // Nothing finished and no trial abort: the help balloon appears only when
                        // a real Template is selected.
                        if (GatherManager.Instance.FinishedCount == 0)
                        {
                            if (GatherManager.Instance.AbortCauseTrial)
                                tip = this.s("text.task.successed.trial", "试用版仅能下载5个文件，点此打开目录");
                            else
                            {
                                if (cbxTemplate.SelectedItem is Template)
                                {
                                    tip = this.s("text.task.failed.help", "检测到未能成功下载，点此查阅教程");

                                    toolTipHelp.IsBalloon = true;
                                    toolTipHelp.Show("", btnViewHelp);
                                    toolTipHelp.Show(tip, btnViewHelp);
                                }
                            }
                        }
                        else if (GatherManager.Instance.FinishedCount > 0)
                        {
                            toolTipHelp.IsBalloon = true;
                            toolTipHelp.Show("", btnOpenFolder);
                            toolTipHelp.Show(tip, btnOpenFolder);
                        }

                        btnPause.Enabled = false;
                        btnPause.Tag = null;
                        btnBegin.Text = MultiLanguage.GetString(this.Name + "." + btnBegin.Name, "开始");
                        btnBegin.Tag = null;

                        btnBegin.Enabled = true;
                        break;
                    }
            }

            foreach (Site site in GatherManager.Instance.GetAllSites())
            {
                listDGVRData.GetValue(site.Key);
            }

            //log
            foreach (String data in Global.logs.getInfo(999))
            {
                tbxLogs.AppendText(data + "\r\n");
            }
            foreach (String data in Global.logs.getDebug(999))
            {
                tbxLogs.AppendText(data + "\r\n\r\n");
            }
            foreach (String data in Global.logs.getResult(999))
            {
                tbxLogs.AppendText(data + "\r\n");
            }
        }

        /// <summary>
        /// Templates whose Number has a value of "1" in filter_website.xml are hidden. If none
        /// remain, a message is shown and the combo box keeps its previous list. Otherwise the
        /// last-used template is reselected, or the first one.
        /// </summary>
        void update_template_list(bool isCheckLicense = false)
        {
            List<Template> templates = TemplateManager.GetUsableTemplate4PPDownloader(Global.Instance.AppVersion, isCheckLicense);

            List<Template> to_remove_templates = new List<Template>();
            //过滤掉不需要的网站模板
            Config conf_filter = new Config();
            string filterfile = string.Format(@"{0}\filter_website.xml", Application.StartupPath);
            // conf_filter is newly created, so the loaded check always passes. The file is re-read
            // on every call.
            if (System.IO.File.Exists(filterfile) && !conf_filter.IsLoaded())
            {
                conf_filter.setFilename(filterfile);
                conf_filter.loadConfig();
            }

            foreach (Template template in templates)
            {
                if (conf_filter.getValue(template.Number) == "1")
                {
                    to_remove_templates.Add(template);
                }
            }
            foreach (Template template in to_remove_templates)
                templates.Remove(template);

            if (templates.Count == 0)
            {
                MessageBox.Show(this.s("notemplate", "未能找到可用模板"));
                return;
            }

            cbxTemplate.DataSource = templates;
            cbxTemplate.DisplayMember = "Name";
            cbxTemplate.ValueMember = "Number";

            // When the stored number matches no item, SelectedItem stays null and the first item
            // is chosen.
            cbxTemplate.SelectedValue = Global.config.getValue("LastTemplateNumber");
            if (cbxTemplate.SelectedItem == null)
            {
                if (cbxTemplate.Items.Count > 0)
                {
                    cbxTemplate.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Builds a list of package names joined by "、". "Expert" replaces the whole list and stops
        /// the loop. "Advance" and "All" discard names collected before them. OEM builds show the
        /// VIP label for every serial.
        /// </summary>
        void update_license()
        {
            if (!string.IsNullOrEmpty(Global.Token) && !Global.IsTrial)
            {
                List<string> licensed = Global.GetLicensedSerial();
                string licensedSerialString = "";

                foreach (String serialType in licensed)
                {
                    if (serialType == "Expert")
                    {
                        licensedSerialString = this.s("lic.expert", "六合一套餐及用户定制、");
                        break;
                    }

                    String serialName = Obremex.Framework.Cloud.OEMManager.Instance.isOEM ? this.s("lic.vip", "VIP会员") : serialType;
                    switch (serialName)
                    {
                        case "Art":
                        case "Biz":
                        case "Group":
                        case "Search":
                        case "Others":
                        case "Video":
                        case "Data":
                        case "Market":
                            serialName = serialName.Replace("Art", this.s("lic.art", "艺术套餐"));
                            serialName = serialName.Replace("Biz", this.s("lic.biz", "电商套餐"));
                            serialName = serialName.Replace("Group", this.s("lic.group", "社区套餐"));
                            serialName = serialName.Replace("Search", this.s("lic.search", "搜索套餐"));
                            serialName = serialName.Replace("Video", this.s("lic.video", "视频套餐"));
                            serialName = serialName.Replace("Data", this.s("lic.data", "数据套餐"));
                            serialName = serialName.Replace("Others", this.s("lic.others", "杂类套餐"));
                            serialName = serialName.Replace("Market", this.s("lic.market", "私人定制"));
                            break;
                        case "Advance":
                            licensedSerialString = "";
                            serialName = serialName.Replace("Advance", this.s("lic.all", "六合一套餐"));
                            break;
                        case "All":
                            licensedSerialString = "";
                            serialName = serialName.Replace("Advance", this.s("lic.all", "六合一套餐"));
                            break;
                    }
                    licensedSerialString += serialName + "、";
                }

                if (!string.IsNullOrEmpty(licensedSerialString))
                    licensedSerialString = licensedSerialString.Substring(0, licensedSerialString.Length - 1);

                DateTime dt = Global.GetExpireDate();
                // TimeSpan.Days truncates, so 2 days and 23 hours shows as 2.
                lblUserInfo.Text = string.Format(this.s("lic.tip", "{0} {1} 余{2}天"), Global.LoginName, licensedSerialString, (dt - DateTime.Now).Days);
            }
            else
            {
                lblUserInfo.Text = string.Format(this.s("trial.tip", "{0} 试用会员，功能受限"), Global.LoginName);
            }

            // With no token, the trial text set above is replaced by one without a login name.
            if (!string.IsNullOrEmpty(Global.Token))
            {
                llLogin.Text = MultiLanguage.GetString(this.Name + ".llLogin.logoff", "注销");
            }
            else
            {
                lblUserInfo.Text = string.Format(this.s("trial.tip", "{0} 试用版功能受限"), "");
                llLogin.Text = MultiLanguage.GetString(this.Name + ".llLogin", "登录");
            }
        }

        private void MultiTaskForm_Load(object sender, EventArgs e)
        {
            // request() runs first because it loads the OEM product data and the language
            // settings. setTitle and update_ui_controls read these.
            if (!this.request())
            {
                this.Close();
                return;
            }

            this.call_python("init", "run", this, null);

            if (MultiLanguage.IsEnableMultiLanguage)
            {
                update_language_memu();
                update_ui_text();
                // At this point cbxSaveFolder may still be empty, in which case the check returns
                // early. It runs again after the folder is filled in.
                CheckDiskFreeSpace();
            }
            else
            {
                tsmiLanguage.Visible = false;
            }

            update_ui_controls();

            //调整右侧tab控件的宽度
            tcPanel.DrawMode = TabDrawMode.OwnerDrawFixed;
            tcPanel.Alignment = TabAlignment.Left;
            tcPanel.SizeMode = TabSizeMode.Fixed;
            tcPanel.Multiline = true;
            tcPanel.ItemSize = new Size(40, 82);


            // Outside debug mode, the log tab is removed and debug logging is switched off. The
            // setting is not saved.
            if (!Global.IsDebugMode)
            {
                tcPanel.TabPages.Remove(this.tpLogs);

                Global.config.setBoolValue("IsLogDebug", false, false);
            }
            else
            {
                Global.config.setBoolValue("IsLogDebug", true, false);
            }

            //注册网站采集通知
            Obremex.Download.Engine.SpiderManager.Instance.SiteNotify += nofity_site;
            Obremex.Download.Engine.SpiderManager.Instance.SetNotify += nofity_set;

            //启动进度提示
            this.timerMonitor.Start();

            if (String.IsNullOrEmpty(Global.config.getValue("ResourceSaveFolder")))
            {
                Global.config.setValue("ResourceSaveFolder", "D:\\Output\\", false);
            }
            this.cbxSaveFolder.Text = Global.config.getValue("ResourceSaveFolder");

            //update license
            update_license();

            //update form title
            setTitle();

            //update template list
            update_template_list();

            //grid
            dgvTask.VirtualMode = true;
            dgvTask.ReadOnly = true;
            // DoubleBuffered is protected on DataGridView, so it is set through reflection.
            dgvTask.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(dgvTask, true, null);

            // GatherManager calls this back to let the user pick which sets to download.
            GatherManager.Instance._ExecuteCallbackSelectForm = ExecuteCallbackSelectForm;

            this.cbxUrl.Text = Global.config.getValue("LastInput");
            CheckDiskFreeSpace();
            timerCheckOther.Start();
            Obremex.Download.Engine.RequestHelper.Instance.LaunchTask();


            // This subscription comes after update_template_list has bound the list and restored
            // the last selection. Binding therefore cannot open the custom-template dialogs or
            // start the "More" page during load. The handler is not raised for the initial item,
            // so the label state for that item is set by hand below.
            cbxTemplate.SelectedIndexChanged += cbxTemplate_SelectedIndexChanged;
            var template = cbxTemplate.SelectedItem as Template;
            if (template != null)
            {
                this.llPrivateSetting.Visible = !string.IsNullOrEmpty(template.SettingShowName);
                this.llPrivateSetting.Text = template.SettingShowName;

                this.lblInput.Text = string.IsNullOrEmpty(template.UserInputText) ? MultiLanguage.GetString("text.starturl", "起始地址") : template.UserInputText;
            }

            string isAutoShutDown = Global.config.getValue("AutoShutDown");
            if (string.IsNullOrEmpty(isAutoShutDown))
                isAutoShutDown = "0";

            cbxFinishAutoShutDown.Checked = (isAutoShutDown == "1");
        }

        /// <summary>
        /// With exactly one queued site, the site's name is appended as a subfolder, unless
        /// NoWebSiteName is "1".
        /// </summary>
        private void btnOpenFolder_Click(object sender, EventArgs e)
        {
            String folder = cbxSaveFolder.Text;
            if (String.IsNullOrEmpty(folder))
                return;

            List<Site> sites = GatherManager.Instance.GetAllSites();
            if (sites.Count == 1)
            {
                if (!string.IsNullOrEmpty(sites[0].Name) && Global.config.getValue("NoWebSiteName") != "1")
                {
                    folder = folder + "\\" + sites[0].Name;
                }
            }

            if (Directory.Exists(folder))
                System.Diagnostics.Process.Start(folder);
            else
                MessageBox.Show(this.s("folder.noexist", folder + "目录不存在，请下载完毕后再打开"));
        }

        private void btnBatch_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// This clears the queue and both caches, then empties the grid and the row snapshot. The
        /// snapshot is cleared under the lock that the cell reader takes.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            foreach (Site site in GatherManager.Instance.GetAllSites())
            {
                Global.logs.AddDebug(site.Status.ToString(), true);
            }

            GatherManager.Instance.ClearAll();
            User.Instance.ClearCache();
            CSharpManager.Instance.ClearCache();

            dgvTask.Rows.Clear();

            lock (lock_site_data)
            {
                _htMapSiteSet.Clear();
                _listSiteSetData.Clear();
            }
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
            foreach (DataGridViewRow row in dgvTask.SelectedRows)
            {
                if (row.Tag is Site)
                    dgvTask.Rows.Remove(row);
            }
        }

        /// <summary>
        /// Downloads and requests are closed before logging out. The config is saved last.
        /// </summary>
        private void MultiTaskForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Download.Engine.GatherManager.Instance.Close();
            Download.Engine.RequestHelper.Instance.close();
            Obremex.Framework.WebServiceCaller.User.Instance.Logout(Global.Token);
            Global.config.save(true);
        }

        private void tsmiViewLog_Click(object sender, EventArgs e)
        {
            // The log file is named after the current date in yyyyMMdd form. Nothing happens when
            // it does not exist.
            String filename = String.Format("{0}\\log\\{1}.log", Application.StartupPath, DateTime.Now.ToString("yyyyMMdd"));
            if (System.IO.File.Exists(filename))
                System.Diagnostics.Process.Start(filename);
        }

        /// <summary>
        /// Numbers "More", "UserDefine.Easy", "UserDefine.Expert" and "UserDefine.Custom" act as
        /// commands rather than sites. The two custom editors reload the template list when closed
        /// with OK.
        /// </summary>
        private void cbxTemplate_SelectedIndexChanged(object sender, EventArgs e)
        {
            var template = cbxTemplate.SelectedItem as Template;
            if (template == null)
            {
                llPrivateSetting.Visible = false;
                return;
            }

            this.llPrivateSetting.Visible = true;

            if (template.Number == "More")
            {
                System.Diagnostics.Process.Start("http://www.downloader-vendor.example/more.htm");
            }
            else if (template.Number == "UserDefine.Easy")
            {
                Obremex.Download.Album.Custom.SettingForm f = new Obremex.Download.Album.Custom.SettingForm();
                if (f.ShowDialog() == DialogResult.OK)
                {

                    update_template_list();
                }
            }
            else if (template.Number == "UserDefine.Expert")
            {
                ExpertSettingForm f = new ExpertSettingForm();
                if (f.ShowDialog() == DialogResult.OK)
                {

                    update_template_list();
                }

            }
            else if (template.Number == "UserDefine.Custom")
            {
            }
            else
            {
                this.llPrivateSetting.Visible = !string.IsNullOrEmpty(template.SettingShowName);
                this.llPrivateSetting.Text = template.SettingShowName;

                this.lblInput.Text = string.IsNullOrEmpty(template.UserInputText) ? MultiLanguage.GetString("text.starturl", "起始地址") : template.UserInputText;
            }
        }

        private void tsmiFeedback_Click(object sender, EventArgs e)
        {
            const String Category = "Feedback";

            FeedbackForm f = new FeedbackForm
            {
                Category = Category,
                Tip = "售后问题请勿在此反馈，参考官网教程或加QQ群",
                Text = "功能建议",
                InputTip = "您认为软件在功能上还有哪些需要完善的，请在此录入。\r\n\r\n我们收到后会认真考虑是否加入到开发计划。"
            };
            if (f.ShowDialog() == DialogResult.OK)
            {
                MessageBox.Show("您的建议已提交，谢谢您的支持！");
            }
        }

        private void tsmiModifyPassword_Click(object sender, EventArgs e)
        {
            var form = new Framework.UI.WinForm.UserModifyPasswordFormV1();
            form.IsSendMail = false;
            form.LoginTipText = "";
            form.ShowDialog();
        }

        private void tsmiOpenAppFolder_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(Application.StartupPath);
        }

        private void tsmiLiveUpdate_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// notifyIcon1.Text reads the OEM entity in both branches. ProductEntity.Instance.entity
        /// must therefore be an OEMProduct even in non-OEM builds.
        /// </summary>
        private void setTitle()
        {
            String strTip = "";
            if (Global.IsTrial)
            {
                strTip = MultiLanguage.GetString(this.Name + ".text.trial.tip", "(试用版仅能下5张，购买开通VIP会员后不限制)");
            }

            string strProductName = "";
            if (Obremex.Framework.Cloud.OEMManager.Instance.isOEM)
            {
                strProductName = ((Obremex.Framework.Model.Dummy.OEMProduct)Obremex.Gather.ProductEntity.Instance.entity).ProductName;
            }
            else
            {
                strProductName = this.s("productname", Application.ProductName);
            }

            // The title is built from the product name, the version and the trial note, in that
            // order.
            this.Text = string.Format("{0} {1} {2}", strProductName, Application.ProductVersion, strTip);

            notifyIcon1.Visible = false;
            notifyIcon1.Text = ((Obremex.Framework.Model.Dummy.OEMProduct)Obremex.Gather.ProductEntity.Instance.entity).ProductName;
        }

        /// <summary>
        /// OK updates the license code, and its result decides trial status. Templates are reloaded
        /// with a license check, and each queued site rechecks its template. Ignore continues as a
        /// trial user.
        /// </summary>
        void Login()
        {
            DialogResult result = DialogResult.Cancel;
            if (Obremex.Framework.Cloud.OEMManager.Instance.isOEM)
            {
                var form = new Obremex.Framework.UI.WinForm.LoginFormOEM();
                result = form.ShowDialog();
            }
            else
            {
                var form = new Obremex.Framework.UI.WinForm.LoginFormV1();
                form.ForgetPasswordUrl = string.Format("{0}/member/forgetpassword.aspx", Global.OfficalWebsite);
                result = form.ShowDialog();
            }

            if (result == DialogResult.OK)
            {
                // The trial flag follows the result of updating the license code.
                bool is_update_lc = Obremex.Framework.WebServiceCaller.User.Instance.UpdateLicenseCode(Global.ProductCode, "2", Framework.Cloud.OEMManager.Instance.Number);
                if (is_update_lc)
                {
                    Global.IsTrial = false;
                    llLogin.Text = MultiLanguage.GetString(this.Name + ".llLogin.logoff", "注销");
                }
                else
                {
                    Global.IsTrial = true;
                    MessageBox.Show(this.s("text.trial.tip", "试用版仅能下载5个文件，购买开通会员后不限制"));
                }

                //update
                this.update_license();
                this.update_template_list(true);

                foreach (Site site in Obremex.Download.Engine.GatherManager.Instance.GetAllSites())
                {
                    site.CurrentTemplate.CheckLicense();
                }
            }
            else if (result == DialogResult.Ignore)
            {
                //以试用户方式登录
                Global.IsTrial = true;
                this.update_template_list();
            }

            this.update_ui_controls();
            setTitle();
        }

        /// <summary>
        /// An empty token means logged out, so the link logs in. Otherwise it confirms and logs
        /// off.
        /// </summary>
        private void llLogin_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (String.IsNullOrEmpty(Global.Token))
            {
                Login();
            }
            else
            {
                if (MessageBox.Show(this.s("text.confirm.logoff", "确定要注销吗？"), "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    Obremex.Framework.WebServiceCaller.User.Instance.Logout(Global.Token);

                    this.llLogin.Text = MultiLanguage.GetString(this.Name + ".llLogin", "登录");

                    // The trial flag and token are reset before the label, template and title
                    // refreshes, which all read them.
                    Global.IsTrial = true;
                    Global.Token = "";

                    update_license();

                    update_template_list();

                    setTitle();
                }
            }
        }

        private void tsmiSetting_Click(object sender, EventArgs e)
        {
            SettingForm f = new SettingForm();
            f.ShowDialog();
        }

        private void llSoftwareUpdate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Global.config.setValue("ServerVersionListMd5", "", true);
            UpdateManager.Instance.LiveUpdate();
        }

        private void wbAD_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            String backgroundInfo = String.Format("background-color:#{0:X}{1:X}{2:X};",
                this.BackColor.R, this.BackColor.G, this.BackColor.B);
        }

        private void tsmiBuy_Click(object sender, EventArgs e)
        {
            string url = "";
            if (Obremex.Framework.Cloud.OEMManager.Instance.isOEM)
            {
                url = ((Obremex.Framework.Model.Dummy.OEMProduct)Obremex.Gather.ProductEntity.Instance.entity).UrlBuy;
            }
            else
            {
                url = string.Format("http://{0}/BuyPPDownloader.htm?pid=12", Global.OfficalDomain);
            }

            if (string.IsNullOrEmpty(url))
                return;

            System.Diagnostics.Process.Start(url);
        }

        private void tsmiCustomService_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(Global.OfficalWebsite + "/QuestionView.aspx");
        }

        private void tsmiTourial_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(Global.OfficalWebsite + "/ppdownloader-help.htm");
        }

        private void btnSelectSaveFolder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fd = new FolderBrowserDialog();
            String currentPath = Global.config.getValue("ResourceSaveFolder");
            // A path starting with "\" is relative to the startup folder. For example, "\Output"
            // becomes the startup path followed by "\Output". CheckDiskFreeSpace applies the same
            // rule.
            if (currentPath.StartsWith(@"\"))
                fd.SelectedPath = Application.StartupPath + currentPath;
            else
                fd.SelectedPath = currentPath;
            if (fd.ShowDialog() == DialogResult.OK)
            {
                cbxSaveFolder.Text = fd.SelectedPath;
                Global.config.setValue("ResourceSaveFolder", cbxSaveFolder.Text, true);
            }
        }

        /// <summary>
        /// Above 1 GiB, the GB figure is shown with two decimals. For example, 1,610,612,736 bytes
        /// shows 1.5GB. Between 1 MiB and 1 GiB, a rounded MB number is shown in blue, so
        /// 524,288,000 bytes shows 500. Anything less is shown in KB, in red.
        /// </summary>
        void CheckDiskFreeSpace()
        {
            if (String.IsNullOrEmpty(cbxSaveFolder.Text))
                return;

            string dir = cbxSaveFolder.Text;
            if (dir.StartsWith(@"\"))
                dir = Application.StartupPath + dir;

            String name = Obremex.CommonLib.IO.Path.getDriver(dir);
            if (String.IsNullOrEmpty(name))
                return;

            String strFree = this.s("disk.freespace", "剩余空间:");
            // The drive name comes from the save path after the relative-path expansion above.
            ulong freeSpace = AtapiDevice.GetFreeSpace(name);

            if (freeSpace > 1024L * 1024 * 1024)
            {
                strFree = strFree + Math.Round((double)(freeSpace) / (1024L * 1024 * 1024), 2).ToString() + "GB";
                lblFreeDiskSpace.ForeColor = Color.FromArgb(98, 98, 98);
            }
            else if (freeSpace > 1024 * 1024)
            {
                strFree = strFree + Math.Round((double)(freeSpace) / (1024 * 1024)).ToString() + MultiLanguage.GetString("mainform.disk.freespace.warning.msg", "剩余空间不足");
                lblFreeDiskSpace.ForeColor = Color.Blue;
            }
            else
            {
                strFree = strFree + Math.Round((double)(freeSpace) / 1024).ToString() + MultiLanguage.GetString("mainform.disk.freespace.error.msg", "无可用空间");
                lblFreeDiskSpace.ForeColor = Color.Red;
            }
            lblFreeDiskSpace.Text = strFree;
        }

        /// <summary>
        /// Global.IsOffLine is tri-state. true cancels the job, logs out and shows the message, and
        /// resetting it to null makes that happen only once per event.
        /// </summary>
        void CheckMultiOnline()
        {
            bool? isOffLine = Global.IsOffLine;
            if (isOffLine==true)
            {
                lblProgress.Text = this.s("cancel.download", "已取消下载，等待线程结束...");

                btnBegin.Enabled = false;
                btnPause.Enabled = false;

                GatherManager.Instance.Cancel(false);
                Global.IsOffLine = null;
                Global.Token = "";
                llLogin.Text = this.s("llLogin", "登录");
                Global.IsTrial = true;

                MessageBox.Show(this.s("offline", "您已被迫下线。网络中断、此帐号已在其他位置登录都是可能的下线原因。\r\n\r\n如需更多在线许可数量，请联系客服增加授权"));
            }
        }

        /// <summary>
        /// timerCheckOther has an Interval of 60000, so these checks and the forced exit happen at
        /// most once a minute.
        /// </summary>
        private void timerCheckOther_Tick(object sender, EventArgs e)
        {
            CheckDiskFreeSpace();

            CheckMultiOnline();

            if (IsForceExit)
            {
                Application.Exit();
            }
        }

        private void llPrivateSetting_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (cbxTemplate.SelectedItem != null)
                (cbxTemplate.SelectedItem as Template).CallSetting();
        }

        private void tsmiSiteList_Click(object sender, EventArgs e)
        {
            var form = new WebsiteFilterForm();
            form.templates = Obremex.Download.Album.TemplateManager.GetUsableTemplate4PPDownloader(Global.Instance.AppVersion, false);
            if (form.ShowDialog() == DialogResult.OK)
            {
                update_template_list();
            }
        }

        private void llWebsiteAdmin_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var form = new WebsiteFilterForm();
            form.templates = TemplateManager.GetUsableTemplate4PPDownloader(Global.Instance.AppVersion, false);
            form.ShowDialog();

            update_template_list();
        }

        private void btnBatchAdd_Click(object sender, EventArgs e)
        {
            New();
        }

        private void cbxUrl_DropDown(object sender, EventArgs e)
        {
            load_request_history();
        }

        /// <summary>
        /// Shows up to 15 recent inputs for the current template. A last item with the
        /// clear-history text is added; cbxUrl_SelectedIndexChanged recognises it by that text.
        /// </summary>
        void load_request_history()
        {
            Template template = cbxTemplate.SelectedItem as Template;
            if (template == null)
                return;

            List<Model.RequestHistory> ls = BLL.RequestHistory.get_request_history(template.Number, 15);
            cbxUrl.Items.Clear();
            foreach (Model.RequestHistory item in ls)
            {
                cbxUrl.Items.Add(item.Url);
            }

            cbxUrl.Items.Add(this.s("text.clear.history", "清空历史记录..."));
        }

        void load_save_history()
        {
            List<Model.SaveHistory> ls = BLL.SaveHistory.get_save_history(15);
            cbxSaveFolder.Items.Clear();
            foreach (Model.SaveHistory item in ls)
            {
                cbxSaveFolder.Items.Add(item.Folder);
            }
        }

        private void cbxSaveFolder_DropDown(object sender, EventArgs e)
        {
            load_save_history();
        }

        /// <summary>
        /// 20 pixels fits the 9-point font plus the 3-pixel offset used in cbxSaveFolder_DrawItem.
        /// </summary>
        private void cbxSaveFolder_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            e.ItemHeight = 20;
        }

        private void cbxSaveFolder_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0)
                return;

            e.DrawBackground();
            e.DrawFocusRectangle();

            // Guards against Items changing between the measure pass and the draw pass.
            if (cbxSaveFolder.Items.Count > e.Index)
            {
                object item = cbxSaveFolder.Items[e.Index];

                Brush brush = new SolidBrush(e.ForeColor);
                e.Graphics.DrawString(item.ToString(), e.Font, brush, e.Bounds.X, e.Bounds.Y + 3);//绘制字符串

                brush.Dispose();
            }
        }

        private void cbxUrl_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            e.ItemHeight = 20;
        }

        private void cbxUrl_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0)
                return;

            e.DrawBackground();
            e.DrawFocusRectangle();

            if (cbxUrl.Items.Count > e.Index)
            {
                object item = cbxUrl.Items[e.Index];

                Brush brush = new SolidBrush(e.ForeColor);
                e.Graphics.DrawString(item.ToString(), e.Font, brush, e.Bounds.X, e.Bounds.Y + 3);//绘制字符串

                brush.Dispose();
            }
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
            }
        }

        /// <summary>
        /// This acts only when MinisizeAsHide is "1". It toggles on Visible: hiding moves the
        /// window to the tray icon, and showing restores it and brings it to the front.
        /// </summary>
        private void NotifyShowOrHide()
        {
            if (Global.config.getValue("MinisizeAsHide") == "1")
            {
                if (this.Visible)
                {
                    notifyIcon1.Visible = true;
                    this.Hide();
                    this.ShowInTaskbar = false;
                }
                else
                {
                    notifyIcon1.Visible = false;
                    this.Visible = true;
                    this.ShowInTaskbar = true;
                    this.Show();
                    this.BringToFront();
                    this.WindowState = FormWindowState.Normal;
                    this.Activate();
                }
            }
        }

        private void notifyIcon1_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                NotifyShowOrHide();
            }
        }

        private void notifyIcon1_DoubleClick(object sender, EventArgs e)
        {
        }

        private void tsmiExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void tsmiShowOrHide_Click(object sender, EventArgs e)
        {
            NotifyShowOrHide();
        }

        private void tsmiWebSite_Click(object sender, EventArgs e)
        {
            string url = "";
            if (Obremex.Framework.Cloud.OEMManager.Instance.isOEM)
            {
                url = ((Obremex.Framework.Model.Dummy.OEMProduct)Obremex.Gather.ProductEntity.Instance.entity).UrlWebSite;
            }
            else
            {
                url = string.Format("{0}", Global.OfficalWebsite);
            }

            if (string.IsNullOrEmpty(url))
                return;   
            
            System.Diagnostics.Process.Start(url);
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            this.call_python("export", "run", this, null);
        }


        /// <summary>
        /// Returns the first template whose check_userinput script answers "ok". Templates without
        /// that method are skipped, and null means none matched.
        /// </summary>
        private Template matchTemplate(String url)
        {
            foreach (Template object_template in cbxTemplate.Items)
            {
                if (object_template.pyMethodExist("sys", "check_userinput"))
                {
                    if (object_template.pyGet<string>("sys", "check_userinput", url, null) == "ok")
                    {
                        return object_template;
                    }
                }
            }
            return null;
        }

        private Template getTemplate(String number)
        {
            foreach (Template object_template in cbxTemplate.Items)
            {
                if (object_template.Number == number)
                {
                    return object_template;
                }
            }
            return null;
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Row indexes map onto the last snapshot in _listSiteSetData, and rows beyond it are
        /// skipped. Sites contribute UserArgs and sets contribute Url, one per line.
        /// </summary>
        private void tsmiCopyUrl_Click(object sender, EventArgs e)
        {
            string urls = "";

            foreach (DataGridViewRow row in dgvTask.SelectedRows)
            {
                if (row.Index >= _listSiteSetData.Count)
                    continue;

                Site site = _listSiteSetData[row.Index] as Site;
                if (site != null)
                {
                    urls = urls + site.UserArgs + "\r\n";
                    continue;
                }
                Set set = _listSiteSetData[row.Index] as Set;
                if (set != null)
                {
                    urls = urls + set.Url + "\r\n";
                }
            }

            // Passing true keeps the text on the clipboard after the program exits.
            Clipboard.SetDataObject(urls, true);
        }

        private void tsmiReDownload_Click(object sender, EventArgs e)
        {
        }

        private void tsmiDeleteUrl_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgvTask.SelectedRows)
            {
                if (row.Tag is Site)
                    dgvTask.Rows.Remove(row);
            }
        }

        /// <summary>
        /// KeyPreview is on, so these shortcuts reach the form before the focused control.
        /// </summary>
        private void MultiTaskForm_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.P:
                    if (e.Control && e.Alt && e.Shift)
                    {
                        var key = new RSACryptoServiceProvider();
                        key.FromXmlString("RSA_KEY_XML_PLACEHOLDER");

                        var str = "NDxmo8CZRAODIuYMZGs09rHWz0CMw4qTlc1qrnLBFKaIrYCFZhc3Mt3MAYQcRvQLdxZvwtNaGmEoASE1q3X6plKKWQuyD5WXhhL0p0AdQFoYnghCyTUq5d348o0NGj7IORln6BMCxpGRBPhDcjPzf686GsrzS6jUvqLuO1uEX/w=";
                        MessageBox.Show(Encoding.UTF8.GetString(key.Decrypt(Convert.FromBase64String(str), false)));
                    }
                    break;
                case Keys.L:
                {
                    // The language editor opens only in debug mode.
                    if (e.Control && Global.IsDebugMode)
                    {
                        MultiLanguageForm f = new MultiLanguageForm();
                        f.ShowDialog();
                    }
                    break;
                }
                case Keys.S:
                {
                    if (e.Control && e.Alt)
                    {
                        OEMSettingForm f = new OEMSettingForm();
                        if (f.ShowDialog() == DialogResult.OK)
                        {
                            // request() runs first because the refreshes after it read the product
                            // data and the language it reloads.
                            request();
                            update_template_list();
                            setTitle();
                            update_license();
                            update_ui_controls();
                            update_ui_text();
                            CheckDiskFreeSpace();
                            tsmiLanguage.Visible = MultiLanguage.IsEnableMultiLanguage;
                        }
                    }
                    break;
                }
                case Keys.U:
                {
                    if (e.Control && e.Shift)
                    {
                        var f = new Obremex.CommonLib.UI.WinForm.GlobalSettingForm();
                        f.ShowDialog();
                    }
                    break;
                }
            }
        }


        private void MultiTaskForm_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void MultiTaskForm_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }

        private void cbxFinishAutoShutDown_CheckedChanged(object sender, EventArgs e)
        {
            Global.config.setValue("AutoShutDown", cbxFinishAutoShutDown.Checked ? "1" : "0");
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

        private void btnClearLog_Click(object sender, EventArgs e)
        {
            tbxLogs.Clear();
        }

        private void btnClearCache_Click(object sender, EventArgs e)
        {
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            try
            {
                CSharpScript _cs = new CSharpScript();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void tsmiLanguage_Click(object sender, EventArgs e)
        {
        }

        private void tsmiLanguage_DropDownOpened(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Tag holds the language code set by update_language_memu. The choice is saved only when
        /// loading succeeds.
        /// </summary>
        private void tsmiLanguage_Item_Click(object sender, EventArgs e)
        {
            var item = sender as ToolStripDropDownItem;
            if (item == null)
                return;

            if (MultiLanguage.load(item.Tag.ToString()))
            {
                Global.config.setValue("CurrentLanguage", item.Tag.ToString(), true);


                update_language_memu();
                
                
                setTitle();
                update_license();

                update_ui_text();
                CheckDiskFreeSpace();

                //刷新一下模板列表的文本
                this.update_template_list();
            }
        }

        /// <summary>
        /// In OEM builds, tabs come from tp1 to tp3 in the setting pattern, and a tab without an
        /// entry is removed. The feedback button appears only when a feedback entry exists. Non-OEM
        /// builds restore all three tabs with the default pages.
        /// </summary>
        void update_ui_controls()
        {
            string modulePageUrl = string.Format("{0}/ContentView.aspx?id=79&Master=/Empty.master&IsShowTitle=0&IsShowDate=0", Global.OfficalWebsite);
            string buyPageUrl = string.Format("http://{0}/BuyPPDownloader.htm?Master=/Empty.master&IsShowTitle=0&IsShowDate=0", Global.OfficalDomain);
            string memberPageUrl = string.Format("{0}/member/", Global.OfficalWebsite);

            if (Obremex.Framework.Cloud.OEMManager.Instance.isOEM)
            {
                tsmiModifyPassword.Text = MultiLanguage.GetString(this.msMain.Name + ".tsmiModifyPassword", "修改密码");
                this.Icon = Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
                tsmiCooperation.Visible = false;
                llSoftwareUpdate.Visible = false;

                if (string.IsNullOrEmpty(Obremex.Gather.ProductEntity.Instance.UrlBuy))
                {
                    tsmiBuy.Visible = false;
                }
                if (string.IsNullOrEmpty(Obremex.Gather.ProductEntity.Instance.UrlWebSite))
                {
                    tsmiWebSite.Visible = false;
                }

                string tp1 = "";
                string tp2 = "";
                string tp3 = "";
                string tp4 = "";

                string settingPattern = ((Obremex.Framework.Model.Dummy.OEMProduct)Obremex.Gather.ProductEntity.Instance.entity).SettingPattern;
                if (!string.IsNullOrEmpty(settingPattern))
                {
                    tp1 = Obremex.CommonLib.Util.RegexHelper.MatchOnceMultiLine(settingPattern, @"<tp1.*?</tp1>");
                    tp2 = Obremex.CommonLib.Util.RegexHelper.MatchOnceMultiLine(settingPattern, @"<tp2.*?</tp2>");
                    tp3 = Obremex.CommonLib.Util.RegexHelper.MatchOnceMultiLine(settingPattern, @"<tp3.*?</tp3>");
                    tp4 = Obremex.CommonLib.Util.RegexHelper.MatchOnceMultiLine(settingPattern, @"<feedback.*?</feedback>");
                }
                if (string.IsNullOrEmpty(tp1))
                {
                    if (this.tcPanel.TabPages.Contains(this.tpTutorial))
                    {
                        this.tcPanel.TabPages.Remove(this.tpTutorial);
                    }
                }
                else
                {
                    // Reads the name and url attributes. For example, <tp1 name="Guide" url="p">
                    // gives the tab text "Guide" and the address "p".
                    tpTutorial.Text = Obremex.CommonLib.Util.RegexHelper.MatchOnceMultiLine(tp1, @"(?<=name="").*?(?="")");
                    _url1 = Obremex.CommonLib.Util.RegexHelper.MatchOnceMultiLine(tp1, @"(?<=url="").*?(?="")");
                }
                if (string.IsNullOrEmpty(tp2))
                {
                    if (this.tcPanel.TabPages.Contains(this.tpBuy))
                    {
                        this.tcPanel.TabPages.Remove(this.tpBuy);
                    }
                }
                else
                {
                    tpBuy.Text = Obremex.CommonLib.Util.RegexHelper.MatchOnceMultiLine(tp2, @"(?<=name="").*?(?="")");
                    _url2 = Obremex.CommonLib.Util.RegexHelper.MatchOnceMultiLine(tp2, @"(?<=url="").*?(?="")");
                }
                if (string.IsNullOrEmpty(tp3))
                {
                    if (this.tcPanel.TabPages.Contains(this.tpMember))
                    {
                        this.tcPanel.TabPages.Remove(this.tpMember);
                    }
                }
                else
                {
                    tpMember.Text = Obremex.CommonLib.Util.RegexHelper.MatchOnceMultiLine(tp3, @"(?<=name="").*?(?="")");
                    _url3 = Obremex.CommonLib.Util.RegexHelper.MatchOnceMultiLine(tp3, @"(?<=url="").*?(?="")");
                }
                if (string.IsNullOrEmpty(tp4))
                {
                    btnFeedback.Visible = false;
                }
                else
                {
                    btnFeedback.Visible=true;
                }
            }
            else
            {
                tsmiModifyPassword.Text = MultiLanguage.GetString(this.msMain.Name + "." + this.tsmiModifyPassword.Name, "修改密码");
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiTaskForm));
                this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
                tsmiCooperation.Visible = true;
                llSoftwareUpdate.Visible = true;
                _url1 = modulePageUrl;
                _url2 = buyPageUrl;
                _url3 = memberPageUrl;

                if (!this.tcPanel.TabPages.Contains(this.tpTutorial))
                {
                    this.tcPanel.TabPages.Add(this.tpTutorial);
                }
                if (!this.tcPanel.TabPages.Contains(this.tpBuy))
                {
                    this.tcPanel.TabPages.Add(this.tpBuy);
                }
                if (!this.tcPanel.TabPages.Contains(this.tpMember))
                {
                    this.tcPanel.TabPages.Add(this.tpMember);
                }
            }


            IEBrowser.SetProxy("");

            // Each browser is created on the address chosen above. tcPanel_Click navigates it
            // again on every click.
            this.Browser1 = new IEBrowser(_url1);
            this.Browser1.Dock = DockStyle.Fill;
            this.tpTutorial.Controls.Add(Browser1);

            this.Browser2 = new IEBrowser(_url2);
            this.Browser2.Dock = DockStyle.Fill;
            this.tpBuy.Controls.Add(Browser2);

            this.Browser3 = new IEBrowser(_url3);
            this.Browser3.Dock = DockStyle.Fill;
            this.tpMember.Controls.Add(Browser3);
        }

        /// <summary>
        /// Returns early when no language has been chosen. The Begin and Pause captions are rebuilt
        /// from the running and paused state, which btnPause_Click depends on.
        /// </summary>
        void update_ui_text()
        {
            String currentLanguage = Global.config.getStringValue("CurrentLanguage", "");
            if (String.IsNullOrEmpty(currentLanguage))
                return;

            MultiLanguage.applay_form(this);
            MultiLanguage.applay_menu(this.menuTask);
            if (this.btnBegin.Tag != null && this.btnBegin.Tag.ToString() == "Begin")
            {
                btnBegin.Text = MultiLanguage.GetString(this.Name + "." + btnBegin.Name + ".Cancel", "取消");
            }
            else
            {
                btnBegin.Text = MultiLanguage.GetString(this.Name + "." + btnBegin.Name, "开始");
            }
            if (AppController.IsPause)
            {
                btnPause.Text = this.s(btnPause.Name + ".Resume", "恢复");
            }
            else
            {
                btnPause.Text = this.s(btnPause.Name, "暂停");
            }
            if (!String.IsNullOrEmpty(Global.LoginName))
            {
                llLogin.Text = this.s("llLogin.logoff", "注销");
            }
            else
            {
                llLogin.Text = this.s("llLogin", "登录");
            }
        }

        /// <summary>
        /// Entries have the form "code:text". For example, "en:English" gives the code "en" and the
        /// menu text "English". Items are matched by text, so repeated calls add no duplicates. The
        /// check mark follows CurrentLanguage.
        /// </summary>
        void update_language_memu()
        {
            var currentLanguage = Global.config.getStringValue("CurrentLanguage", "");
            List<string> ls = MultiLanguage.getSupportLanguageList();
            this.tsmiLanguage.Visible = ls.Count > 0;
            foreach (var item in ls)
            {
                var language = RegexHelper.MatchOnceMultiLine(item, @".*?(?=:)");
                var text = RegexHelper.MatchOnceMultiLine(item, @"(?<=:).*");
                //查看是否已存在
                ToolStripItem target_toolItem = null;
                foreach (ToolStripItem toolItem in this.tsmiLanguage.DropDownItems)
                {
                    if (toolItem.Text == text)
                    {
                        target_toolItem = toolItem;
                        break;
                    }
                }
                ToolStripMenuItem target_menuItem = null;
                if (target_toolItem == null)
                {
                    target_menuItem = new ToolStripMenuItem(text, null, this.tsmiLanguage_Item_Click);
                    target_menuItem.Tag = language;
                    tsmiLanguage.DropDownItems.Add(target_menuItem);
                }
                else
                {
                    target_menuItem = target_toolItem as ToolStripMenuItem;
                }

                if (currentLanguage == language)
                {
                    target_menuItem.Checked = true;
                }
                else
                {
                    target_menuItem.Checked = false;
                }
            }
        }

        private void tsmiLanguage_DropDownOpening(object sender, EventArgs e)
        {
            update_language_memu();
        }

        #region webservice

        /// <summary>
        /// Only OEM builds query the server; other builds return true at once. An empty response
        /// returns false, and so does any response that fails JSON parsing, even after the fields
        /// are recovered below. In both cases the Load handler closes the form.
        /// </summary>
        private bool request()
        {
            if (!Framework.Cloud.OEMManager.Instance.isOEM)
                return true;
            String BizCode = "GetOEMProductInfo";

            string OEMNumber = string.IsNullOrEmpty(Obremex.Framework.Cloud.OEMManager.Instance.Number) ? Obremex.CommonLib.App.Global.ProductCode : Obremex.Framework.Cloud.OEMManager.Instance.Number;

            String m = string.Format("BizCode={0}&token={1}&ProductCode={2}&OEMNumber={3}&Version=1", BizCode, Global.Token, Obremex.CommonLib.App.Global.ProductCode, OEMNumber);
            String response = User.Instance.WSCall(false, Global.ProductCode, m, "");
            if (!String.IsNullOrEmpty(response))
            {
                try
                {
                    Obremex.Gather.ProductEntity.Instance = Newtonsoft.Json.JsonConvert.DeserializeObject<Obremex.Gather.ProductEntity>(response);
                    if (Obremex.Gather.ProductEntity.Instance.entity != null)
                    {
                        String setting_info = ((Obremex.Framework.Model.Dummy.OEMProduct)Obremex.Gather.ProductEntity.Instance.entity).SettingPattern;
                        bool isEnableMultiLanguage = RegexHelper.HasMatch(setting_info, @"<IsEnableMultiLanguage>1</IsEnableMultiLanguage>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
                        MultiLanguage.IsEnableMultiLanguage = isEnableMultiLanguage;
                        if (MultiLanguage.IsEnableMultiLanguage)
                        {
                            //获取当前语言
                            string current = Global.config.getStringValue("CurrentLanguage", "");
                            // A default language is stored only when none has been chosen yet.
                            if (String.IsNullOrEmpty(current))
                            {
                                Global.config.setValue("CurrentLanguage",
                                    RegexHelper.MatchOnceMultiLine(setting_info, @"(?<=<DefaultLanguage>).*?(?=</DefaultLanguage>)"), true);
                            }
                            MultiLanguage.load(current);
                        }

                        bool isCopyMode = RegexHelper.HasMatch(setting_info, @"<IsCopyMode>1</IsCopyMode>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
                        Global.config.setBoolValue("IsCopyMode", isCopyMode, true);

                        // In copy mode, the domain used for the buy links is taken from the OEM
                        // setting pattern.
                        if (Global.config.getBoolValue("IsCopyMode", false))
                        {
                            Global.OfficalDomain = RegexHelper.MatchOnceMultiLine(setting_info, @"(?<=<OfficalDomain>).*?(?=</OfficalDomain>)");
                        }
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    ((Obremex.Framework.Model.Dummy.OEMProduct)Obremex.Gather.ProductEntity.Instance.entity).ProductName = Obremex.CommonLib.Util.RegexHelper.MatchOnceMultiLine(response, @"(?<=""ProductName"":"").*?(?="")");
                    ((Obremex.Framework.Model.Dummy.OEMProduct)Obremex.Gather.ProductEntity.Instance.entity).UrlBuy = Obremex.CommonLib.Util.RegexHelper.MatchOnceMultiLine(response, @"(?<=""UrlBuy"":"").*?(?="")");
                    ((Obremex.Framework.Model.Dummy.OEMProduct)Obremex.Gather.ProductEntity.Instance.entity).UrlWebSite = Obremex.CommonLib.Util.RegexHelper.MatchOnceMultiLine(response, @"(?<=""UrlWebSite"":"").*?(?="")");
                    ((Obremex.Framework.Model.Dummy.OEMProduct)Obremex.Gather.ProductEntity.Instance.entity).Custom1 = Obremex.CommonLib.Util.RegexHelper.MatchOnceMultiLine(response, @"(?<=""Custom1"":"").*?(?="")");
                    ((Obremex.Framework.Model.Dummy.OEMProduct)Obremex.Gather.ProductEntity.Instance.entity).Custom2 = Obremex.CommonLib.Util.RegexHelper.MatchOnceMultiLine(response, @"(?<=""Custom2"":"").*?(?="")");
                    ((Obremex.Framework.Model.Dummy.OEMProduct)Obremex.Gather.ProductEntity.Instance.entity).Custom3 = Obremex.CommonLib.Util.RegexHelper.MatchOnceMultiLine(response, @"(?<=""Custom3"":"").*?(?="")");
                    MatchCollection mc = Obremex.CommonLib.Util.RegexHelper.MatchMultiLine(response, @"cacheGenerateTime.*?LastVerifyTime");
                    foreach (Match each in mc)
                    {
                        string Number = Obremex.CommonLib.Util.RegexHelper.MatchOnceMultiLine(response, @"(?<=""Number"":"").*?(?="")");
                        string Caption = Obremex.CommonLib.Util.RegexHelper.MatchOnceMultiLine(response, @"(?<=""Caption"":"").*?(?="")");
                        var ls = Obremex.Gather.ProductEntity.Instance.Rules;
                        ls.Add(new Obremex.Gather.Model.Rule()
                        {
                            Number = Number,
                            Caption = Caption
                        });
                    }
                    if (string.IsNullOrEmpty(((Obremex.Framework.Model.Dummy.OEMProduct)Obremex.Gather.ProductEntity.Instance.entity).ProductName))
                    {
                        // "no rules" and "no cmd" pass silently. Any other reply, when no product
                        // name was found, shows a message.
                        switch (response)
                        {
                            case "no rules":
                                break;
                            case "no cmd":
                                break;
                            case "no number":
                            case "no oem":
                                MessageBox.Show(this.s("oem.noexist", "序列不存在，请更新软件，如仍然有错误请联系软件供应商"));
                                break;
                            default:
                                Global.logs.AddDebug(ex.Message, true);
                                MessageBox.Show(this.s("oem.error", "运行错误，请更新软件，如仍然有错误请联系软件供应商"));
                                break;
                        }
                    }
                }
            }
            return false;
        }

        #endregion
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

        private void dgvTask_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            String url = "";
            foreach (DataGridViewRow row in dgvTask.SelectedRows)
            {
                Site site = row.Tag as Site;
                if (site != null)
                {
                    url += site.StartUrl;
                    continue;
                }
                Set set = row.Tag as Set;
                if (set != null)
                {
                    url += set.Url;
                }
            }

            var form = new WebLoginForm(url, "", "");
            form.ShowDialog();
        }

        private void tsmiInternet_Click(object sender, EventArgs e)
        {
            new System.Diagnostics.Process
            {
                StartInfo = new ProcessStartInfo("rundll32.exe", "shell32.dll,Control_RunDLL inetcpl.cpl")
            }.Start();
        }

        private void tsmiCooperation_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start($"{Global.OfficalWebsite}/cooperation.htm");
        }

        private void tsmiProxy_Click(object sender, EventArgs e)
        {
            var form = new ProxySettingForm();
            form.ShowDialog();
        }

        #region SkinMangager

        /// <summary>
        /// update_rows_data writes these fields, while the grid's cell reader and btnClear_Click
        /// read them. lock_site_data guards both.
        /// </summary>
        public Hashtable _htMapSiteSet = new Hashtable();
        public List<Object> _listSiteSetData = new List<Object>();
        public object lock_site_data = new Object();

        #endregion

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

        /// <summary>
        /// Paints a 32-pixel title band and 9-pixel side and bottom borders onto the window's
        /// device context. The context is released after drawing.
        /// </summary>
        private void DrawTitleBarPaint(ref Message m)
        {
            IntPtr WindowHandle = GetWindowDC(m.HWnd);//取得“Device Context”ID 

            Graphics ForDrawGraphics = Graphics.FromHdc(WindowHandle);//定义原始图像

            Brush b = new SolidBrush(Color.FromArgb(190, 231, 233));

            //画上下左右边框
            Rectangle LeftBorder = new Rectangle(0, 32, 9, this.Height);
            Rectangle BottomBorder = new Rectangle(0, this.Height - 9, this.Width, 9);
            Rectangle RightBorder = new Rectangle(this.Width - 9, 32, 9, this.Height);
            ForDrawGraphics.FillRectangle(b, LeftBorder);
            ForDrawGraphics.FillRectangle(b, BottomBorder);
            ForDrawGraphics.FillRectangle(b, RightBorder);

            //标题和三个按钮
            Rectangle TitleLocation = new Rectangle(0, 0, this.Width, 32);
            Rectangle CloseButtonLocation = new Rectangle(this.Width - 42, 3, 24, 24);
            Rectangle MaximizeButtonLocation = new Rectangle(this.Width - 106, 3, 24, 24);


            ForDrawGraphics.FillRectangle(b, TitleLocation);

            Font f = new Font("宋体", 10.5f);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;

            ForDrawGraphics.DrawString("form", f, new SolidBrush(Color.FromArgb(11, 27, 117)), TitleLocation, format);

            ForDrawGraphics.Dispose();
            ReleaseDC(m.HWnd, WindowHandle);
        }

        private void dgvTask_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            e.Value = getCellValue(e.ColumnIndex, e.RowIndex);
        }

        /// <summary>
        /// Only column 1 has a value: the site's name, or its input when the name is empty.
        /// </summary>
        object getCellValue(int columnIndex, int rowIndex)
        {
            if (listDGVRData.Count == 0)
                return null;

            if (listDGVRData.Count - 1 < rowIndex)
                return null;

            string r = "";
            var item = listDGVRData.GetValue(rowIndex);
            Site site = item as Site;
            if (site != null)
            {
                switch (columnIndex)
                {
                    case 1:
                        r = string.IsNullOrEmpty(site.Name) ? site.UserArgs : site.Name;
                        break;
                }
                return r;
            }
            return r;
        }

        /// <summary>
        /// Columns: 1 is the name, with sets indented by one space. 2 is progress or status. 3 is
        /// the finish time, only once the item is over or successful. 4 is LastMessage. The
        /// snapshot is copied under lock_site_data and then read without holding the lock.
        /// </summary>
        public void dgvSite_CellValueNeeded(MultiTaskForm form, DataGridViewCellValueEventArgs e)
        {
            List<Object> _listSiteSetData = new List<Object>();

            lock (form.lock_site_data)
            {
                _listSiteSetData.AddRange(form._listSiteSetData);
            }

            if (_listSiteSetData.Count == 0)
                return;

            if (e.RowIndex > (_listSiteSetData.Count - 1))
                return;

            Boolean isSite = true;
            Set set = _listSiteSetData[e.RowIndex] as Set;
            // A row is either a Site or a Set, so when site is null, set is used.
            Site site = _listSiteSetData[e.RowIndex] as Site;
            if (site == null)
            {
                isSite = false;
            }

            String result = "";
            switch (e.ColumnIndex)
            {
                case 1:
                    {
                        if (isSite)
                        {
                            result = string.IsNullOrEmpty(site.Name) ? site.UserArgs : site.Name;
                        }
                        else
                        {
                            result = " " + (string.IsNullOrEmpty(set.Name) ? set.Url : set.Name);
                        }
                        break;
                    }
                case 2:
                    {
                        if (isSite)
                        {
                            switch (site.Status)
                            {
                                case SiteStatus.Detaching:
                                    // While detaching, the count shows PreviewSets. When nothing
                                    // has been previewed yet, it falls back to SelectSetCount.
                                    result = string.Format(this.s("dgvTask.spider.format", "解析中，已发现{0}个"), site.PreviewSets.Count == 0 ? site.SelectSetCount : site.PreviewSets.Count);
                                    break;
                                case SiteStatus.Downloading:
                                    result = string.Format(this.s("dgvTask.detaching.format", "提取中，已选中{0}个"), site.SelectSetCount);
                                    break;
                                case SiteStatus.CreateDownload:
                                    result = string.Format(this.s("dgvTask.downloading.format", "下载中，{0}个"), site.SelectSetCount);
                                    break;
                                case SiteStatus.Over:
                                    result = string.Format(this.s("dgvTask.over.format", "成功：{0} 失败：{1} 过滤：{2}"), site.FinishedCount, site.FailedCount, site.FilterCount);
                                    break;
                            }
                        }
                        else
                        {
                            switch (set.Status)
                            {
                                case SetStatus.Waitting:
                                case SetStatus.WaittingDownload:
                                case SetStatus.Downloading:
                                    {
                                        if (set.PlanCount > 0)
                                        {
                                            // Math.Round(double, int) rounds halves to even. For
                                            // example, 1/8 gives 12.5 and shows 12, while 3/8
                                            // gives 37.5 and shows 38.
                                            double percnet = Math.Round(100d * set.FinishedCount / set.PlanCount, 0);
                                            result = string.Format("{0}/{1} - {2}%", set.FinishedCount, set.PlanCount, percnet);
                                        }
                                        break;
                                    }
                                case SetStatus.Success:
                                    {
                                        result = string.Format(this.s("dgvTask.over.format", "成功：{0} 失败：{1} 过滤：{2}"), set.FinishedCount, set.FailedCount, set.FilterCount);
                                        break;
                                    }
                            }
                        }
                        break;
                    }
                case 3:
                    {
                        if (isSite)
                        {
                            // The finish time is shown only once the site is over and has a time.
                            if (site.Status == SiteStatus.Over && site.FinishedTime != null)
                                result = site.FinishedTime.Value.ToString("HH:mm:ss");
                        }
                        else
                        {
                            if (set.Status == SetStatus.Success && set.FinishedTime != null)
                                result = set.FinishedTime.Value.ToString("HH:mm:ss");
                        }
                        break;
                    }
                case 4:
                    {
                        if (isSite)
                        {
                            switch (site.Status)
                            {
                                default:
                                    result = site.LastMessage;
                                    break;
                            }
                        }
                        else
                        {
                            switch (set.Status)
                            {
                                default:
                                    result = set.LastMessage;
                                    break;
                            }
                        }

                        break;
                    }
            }

            e.Value = result;
        }

        /// <summary>
        /// The designer wires CellValueNeeded to this overload. It delegates to the form-taking
        /// version above, which reads _listSiteSetData. It does not use listDGVRData.
        /// </summary>
        private void dgvSite_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            this.dgvSite_CellValueNeeded(this, e);
        }

        /// <summary>
        /// This sizes the grid to the site count only. Set rows appear after the next
        /// update_rows_data.
        /// </summary>
        void update_dgv_data()
        {
            List<Site> sites = Obremex.Download.Engine.GatherManager.Instance.GetAllSites();
            dgvTask.RowCount = sites.Count;
            dgvTask.Invalidate(false);
        }

        /// <summary>
        /// Clicking the tab strip reloads the page of the selected tab, even when it is already
        /// shown.
        /// </summary>
        private void tcPanel_Click(object sender, EventArgs e)
        {
            try
            {
                if (tcPanel.SelectedTab.Name == this.tpTutorial.Name)
                {
                    this.Browser1.Navigate(_url1);

                }
                if (tcPanel.SelectedTab.Name == this.tpBuy.Name)
                {
                    this.Browser2.Navigate(_url2);
                }
                if (tcPanel.SelectedTab.Name == this.tpMember.Name)
                {
                    this.Browser3.Navigate(_url3);
                }
            }
            catch (Exception ex)
            {
                Global.logs.AddDebug(ex.Message, true);
            }
        }

        /// <summary>
        /// The captured area is the form's size taken from its Left and Top on screen. The image is
        /// disposed once the dialog closes.
        /// </summary>
        private void btnFeedback_Click(object sender, EventArgs e)
        {
            var pt = this.PointToScreen(new Point(0, 0));
            var monitorArea = new Rectangle(pt.X, pt.Y, this.Width, this.Height);
            Image image = new Bitmap(monitorArea.Width, monitorArea.Height);
            var g = Graphics.FromImage(image);

            g.CopyFromScreen(this.Left, this.Top, 0, 0, new Size(this.Width, this.Height));

            FeedbackForm f = new FeedbackForm();
            f._img = image;
            f.ShowDialog();
            //dispose image
            image.Dispose();
        }

        private void tsmiActivation_Click(object sender, EventArgs e)
        {
            ActiveForm f = new ActiveForm();
            f.ShowDialog();
        }
        #region force exit
        bool IsForceExit = false;
        #endregion
        /// <summary>
        /// This matches the sentinel added by load_request_history. Any address equal to that text
        /// would also clear the history.
        /// </summary>
        private void cbxUrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbxUrl.Text == this.s("text.clear.history", "清空历史记录..."))
            {
                BLL.RequestHistory.clear_all();
                Global.config.setValue("LastInput", "", true);
                cbxUrl.Text = "";
                cbxUrl.Items.Clear();
                cbxUrl.SelectedItem = null;
            }
        }

        private void cbxUrl_TextUpdate(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The flag must be set before Application.Exit, because Exit raises FormClosing. The
        /// handler then skips the confirmation.
        /// </summary>
        private void force_close()
        {
            this.is_force_close = true;
            Application.Exit();
        }
        /// <summary>
        /// Without force_close, the user must confirm. Choosing No cancels the close.
        /// </summary>
        private void MultiTaskForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.is_force_close)
            {
                return;
            }
            if (MessageBox.Show(this.s("text.close.confirm", "确定要停止下载并关闭程序吗？"), "", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                e.Cancel = true;
                return;
            }
        }

        private void btnViewHelp_Click(object sender, EventArgs e)
        {
            Template template = cbxTemplate.SelectedItem as Template;
            if (template != null)
            {
                System.Diagnostics.Process.Start(string.Format("{0}/help.aspx?number={1}", Global.OfficalWebsite, template.Number));
            }
        }

        private bool is_force_close;

        /// <summary>
        /// The built-in browser is shut down before its folders are deleted.
        /// </summary>
        private void tsmiClearBrowserCache_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("清空所有内置浏览器缓存及数据，然后重启软件，确定吗？", "", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }

            var cachePath = Obremex.Download.Core.AppController.browser_cache_path;
            var dataPath = Obremex.Download.Core.AppController.browser_userdata_path;
            Obremex.Download.Core.InnerBrowser.uninit();
            try
            {
                // Directory.Delete throws when a folder is missing. A cache that was never created
                // ends in the catch, with no restart.
                System.IO.Directory.Delete(cachePath, true);
                System.IO.Directory.Delete(dataPath, true);
                // File.Exists is false for a directory path, so the restart follows whenever both
                // deletes succeeded.
                if (!System.IO.File.Exists(cachePath))
                {
                    MessageBox.Show("已删除，程序将重新启动");
                    Obremex.Download.Engine.UpdateManager.Instance.restart();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

    }
}

/*
 * Runs the main download window's commands: starting, cancelling and pausing gather jobs through
 * the GatherManager singleton, filling the template list, showing login and license state,
 * switching language, and drawing the owner-drawn combo boxes. A job is treated as running while
 * btnBegin.Tag holds "Begin"; btnBegin_Click sets that marker after a successful Begin and clears
 * it on cancel, and update_ui_text reads it to choose the button caption. Login, logoff, OEM setup
 * and language changes each end by calling the same refresh helpers (update_license,
 * update_template_list, setTitle, update_ui_text), so labels, menus and templates follow
 * Global.Token, Global.IsTrial and Global.config. timerCheckOther_Tick polls disk space,
 * forced-offline state and the force-exit flag. Closing asks for confirmation unless force_close
 * has set is_force_close first.
 */
using Obremex.Download.Core;
using Obremex.CommonLib.Model;
using Obremex.Download.Album;
using Obremex.Download.Album.Custom;
using Obremex.Download.Engine;
using Obremex.Download.UI;
using Obremex.Download.MultiTask;
using Obremex.Framework.UI;
using Obremex.CommonLib.IO;
using Obremex.CommonLib.MultiMedia;
using Obremex.CommonLib.UI.WinForm;
using Obremex.CommonLib.Util;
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

namespace Obremex.Download
{
    public partial class MultiTaskForm : Form
    {
        /// <summary>
        /// Native pair used by DrawTitleBarPaint: GetWindowDC returns a device context for the
        /// whole window, including the title bar and borders, and each one obtained must be handed
        /// back with ReleaseDC.
        /// </summary>
        [DllImport("User32.dll")]
        private static extern IntPtr GetWindowDC(IntPtr hwnd);//取得“Device Context”ID函数
        [DllImport("User32.dll")]
        private static extern int ReleaseDC(IntPtr hwnd, IntPtr hdc);//释放“Device Context”

        /// <summary>
        /// Row source for getCellValue, read by row index; only Site items produce cell text.
        /// </summary>
        SmartList<object> listDGVRData = new SmartList<object>();

        /// <summary>
        /// Set by New and notify_site, and consumed by check_update_data. Notifications only raise
        /// the flag, and the timer does the rebuild.
        /// </summary>
        private bool is_update_row_data;
        private string _url1 = "";
        private string _url2 = "";
        private string _url3 = "";

        /// <summary>
        /// Owner-draw handler for the template combo that paints each Template's Name. Index is -1
        /// when there is no item to draw, so nothing is painted then.
        /// </summary>
        private void cbxTemplate_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0)
                return;

            e.DrawBackground();
            e.DrawFocusRectangle();

            // The brush comes from e.ForeColor, so a highlighted row gets the system's
            // selected-text colour.
            Brush brush = new SolidBrush(e.ForeColor);

            Template template = cbxTemplate.Items[e.Index] as Template;
            // For an item that is not a Template, the background and focus rectangle are drawn but
            // no text.
            if (template == null)
                return;
            // The 3-pixel vertical offset places the text inside rows whose height is set
            // elsewhere.
            e.Graphics.DrawString(template.Name, e.Font, brush, e.Bounds.X, e.Bounds.Y + 3);//绘制字符串

            brush.Dispose();
        }

        /// <summary>
        /// Doubles as Start and Cancel, chosen by btnBegin.Tag. Either way the save folder must
        /// exist first, and the user may create it. Starting prepares the site list (see the count
        /// checks below), calls GatherManager.Begin and saves the inputs to config only after Begin
        /// succeeds.
        /// </summary>
        private void btnBegin_Click(object sender, EventArgs e)
        {
            if (!Directory.Exists(cbxSaveFolder.Text))
            {
                if (MessageBox.Show("保存目录不存在，要创建吗？", "", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }

                // The result of createFolder is not relied on; the folder is checked again right
                // after, and a failed create stops the click.
                Obremex.CommonLib.IO.Path.createFolder(cbxSaveFolder.Text);

                if (!Directory.Exists(cbxSaveFolder.Text))
                {
                    MessageBox.Show("保存目录创建失败，请选择一个存在的目录");
                    return;
                }
            }

            // Tag holds "Begin" only between a successful start further down and a cancel here, so
            // this branch is the Cancel path.
            if (btnBegin.Tag == "Begin")
            {
                if (MessageBox.Show(MultiLanguage.GetString(Name + ".text.confirm.cancel", "确定要取消吗？"), "", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }

                //停止
                btnBegin.Tag = null;
                // The label marks the cancel as pending, because worker threads finish on their
                // own after Cancel is called.
                lblProgress.Text = MultiLanguage.GetString(Name + ".text.waitting", "已取消，等待完成");

                // Both buttons stay disabled until timerMonitor_Tick sees over or abort and
                // re-enables btnBegin.
                btnBegin.Enabled = false;
                btnPause.Enabled = false;

                GatherManager.Instance.Cancel(false);
            }
            else
            {
                // Browser start-up fails in two ways: a false return only reports the problem,
                // while an exception offers to open the official site and quits through
                // force_close.
                try
                {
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
                        // force_close sets is_force_close, so MultiTaskForm_FormClosing does not
                        // ask the user a second time.
                        force_close();
                    }
                    // The exception is logged whichever answer the user gave, and the click ends
                    // without starting.
                    Global.logs.AddDebug(ex.Message, true);

                    return;
                }

                Global.Tip = "";
                if (Global.IsTrial)
                    MessageBox.Show(MultiLanguage.GetString(Name + ".text.trial.tip", "试用版只能下载5-8个文件，如需下载更多请购买注册"));

                // The number of sites already registered decides the setup. With 0 a site is built
                // from the URL box, with 1 it is reused or replaced, and with more than 1 the
                // existing sites start unchanged.
                List<Site> sites = GatherManager.Instance.GetAllSites();
                int gatherCnt = sites.Count;
                if (gatherCnt == 0)
                {
                    GatherManager.Instance.ClearSite();

                    //begin
                    if (!add_site(cbxUrl.Text, null, silent: false))
                        return;

                    // The grid is rebuilt only here, where the site list went from empty to one
                    // entry.
                    this.update_dgv_data();
                }
                else if (gatherCnt == 1)
                {
                    // Reuse happens only when the stored UserArgs equals the URL text exactly. For
                    // example, pressing Start again with the same URL resets and reruns that site,
                    // while any edited URL clears it and adds a new one.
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
                        if (!add_site(cbxUrl.Text, null, silent: false))
                            return;
                    }
                }

                // If Begin fails, the button keeps its Start state and nothing below runs.
                if (!GatherManager.Instance.Begin())
                    return;

                Model.SaveHistory sh = new Model.SaveHistory()
                {
                    Folder = cbxSaveFolder.Text
                };
                // The save folder is written to history only after a successful start.
                BLL.SaveHistory.add_save_history(sh);

                lblProgress.Text = "";
                btnBegin.Text = MultiLanguage.GetString(Name + ".btnBegin.Cancel", "取消");
                // Sets the running marker that the next click and update_ui_text test for.
                btnBegin.Tag = "Begin";
                btnPause.Enabled = true;

                // Maximum and Value are both reset to 0 so that no progress from the last run is
                // shown.
                tSmartProgressBar1.Maximum = 0;
                tSmartProgressBar1.Value = 0;

                // LastTemplateNumber is read back by update_template_list to reselect the
                // template. LastInput is cleared again when the URL history is cleared.
                Global.config.setValue("LastInput", cbxUrl.Text, true);
                Global.config.setValue("LastTemplateNumber", cbxTemplate.SelectedValue.ToString(), true);
                Global.config.setValue("ResourceSaveFolder", cbxSaveFolder.Text);
                Global.logs.AddResult("任务开始：" + cbxUrl.Text, true);
            }
        }

        /// <summary>
        /// Pause state is read from the button caption. Both the test and the captions use the same
        /// localized keys, so the caption itself acts as the toggle. update_ui_text rebuilds the
        /// caption from AppController.IsPause after a language change.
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

        /// <summary>
        /// Loads the templates usable by this app version, passing isCheckLicense through, and
        /// drops any whose Number maps to "1" in filter_website.xml beside the executable. It then
        /// binds the rest to the combo and reselects the last-used template. If nothing is left, it
        /// shows a message and returns without rebinding, so the combo keeps its previous contents.
        /// </summary>
        void update_template_list(bool isCheckLicense = false)
        {
            List<Template> templates = TemplateManager.GetUsableTemplate4PPDownloader(Global.Instance.AppVersion, isCheckLicense);

            List<Template> to_remove_templates = new List<Template>();
            //过滤掉不需要的网站模板
            Config conf_filter = new Config();
            string filterfile = string.Format(@"{0}\filter_website.xml", Application.StartupPath);
            // The filter file is optional; it is loaded only when it exists next to the
            // executable.
            if (System.IO.File.Exists(filterfile) && !conf_filter.IsLoaded())
            {
                conf_filter.setFilename(filterfile);
                conf_filter.loadConfig();
            }

            // Templates are gathered first and removed in a second loop, because removing items
            // from a List while a foreach walks it throws.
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

            // If the saved number matches no item, SelectedItem stays null and the first template
            // is chosen. With an empty combo, nothing is selected.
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
        /// Builds the user label. For a logged-in, non-trial user it joins the display names of the
        /// licensed series with "、". For example, non-OEM ["Art","Video"] gives "艺术套餐、视频套餐、", and
        /// the last character is then cut off. Under OEM every series shows as the VIP name.
        /// Without a token the label shows the trial text and the link offers login.
        /// </summary>
        void update_license()
        {
            if (!string.IsNullOrEmpty(Global.Token) && !Global.IsTrial)
            {
                List<string> licensed = Global.GetLicensedSerial();
                string licensedSerialString = "";

                foreach (String serialType in licensed)
                {
                    // Expert takes precedence over any other series: its text replaces the whole
                    // list and the loop stops, leaving "六合一套餐及用户定制、" for the trimming below.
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
                            // Advance drops the names gathered so far, so the label starts again
                            // from the all-in-one name; series listed after it are still appended.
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

                // Removes the single trailing "、" added after the last name.
                if (!string.IsNullOrEmpty(licensedSerialString))
                    licensedSerialString = licensedSerialString.Substring(0, licensedSerialString.Length - 1);

                DateTime dt = Global.GetExpireDate();
                // TimeSpan.Days truncates toward zero: 2.9 days left shows 2, and after expiry the
                // count turns negative.
                lblUserInfo.Text = string.Format(this.s("lic.tip", "{0} {1} 余{2}天"), Global.LoginName, licensedSerialString, (dt - DateTime.Now).Days);
            }
            else
            {
                lblUserInfo.Text = string.Format(this.s("trial.tip", "{0} 试用会员，功能受限"), Global.LoginName);
            }

            // With no token, this replaces the label set in the else branch above with a text that
            // has no login name.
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

        /// <summary>
        /// Opens the save folder in Explorer. With exactly one site whose Name is set, it opens
        /// &lt;folder&gt;\&lt;Name&gt; instead, unless config NoWebSiteName is "1". With zero or
        /// several sites it opens the root folder.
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

        /// <summary>
        /// On close, the gather manager is shut down, then the request helper, then the server
        /// session is logged out and the config is saved.
        /// </summary>
        private void MultiTaskForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Download.Engine.GatherManager.Instance.Close();
            Download.Engine.RequestHelper.Instance.close();
            Obremex.Framework.WebServiceCaller.User.Instance.Logout(Global.Token);
            Global.config.save(true);
        }

        /// <summary>
        /// Opens today's log, named like log\yyyyMMdd.log under the startup folder. If that file
        /// does not exist yet, nothing happens.
        /// </summary>
        private void tsmiViewLog_Click(object sender, EventArgs e)
        {
            String filename = String.Format("{0}\\log\\{1}.log", Application.StartupPath, DateTime.Now.ToString("yyyyMMdd"));
            if (System.IO.File.Exists(filename))
                System.Diagnostics.Process.Start(filename);
        }

        /// <summary>
        /// Some template numbers act as commands rather than real templates. "More" opens a web
        /// page, and "UserDefine.Easy" and "UserDefine.Expert" open editors that rebuild the
        /// template list when closed with OK. "UserDefine.Custom" does nothing. Every other
        /// template sets the private-setting link and the input label from its own fields.
        /// </summary>
        private void cbxTemplate_SelectedIndexChanged(object sender, EventArgs e)
        {
            var template = cbxTemplate.SelectedItem as Template;
            if (template == null)
            {
                llPrivateSetting.Visible = false;
                return;
            }

            // The link stays visible for the command entries. Only ordinary templates hide it when
            // SettingShowName is empty.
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

                // Falls back to the generic start-address caption when the template has no input
                // text of its own.
                this.lblInput.Text = string.IsNullOrEmpty(template.UserInputText) ? MultiLanguage.GetString("text.starturl", "起始地址") : template.UserInputText;
            }
        }

        private void tsmiFeedback_Click(object sender, EventArgs e)
        {
            const String Category = "Feedback";

            // Opens the suggestion form under the "Feedback" category; a thank-you message follows
            // only when the dialog returns OK.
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

        /// <summary>
        /// The title is the product name, the version and a trial note when Global.IsTrial is set.
        /// Under OEM the name comes from the product entity; otherwise it is the localized
        /// application name.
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
                strProductName = Obremex.Gather.ProductEntity.Instance.entity.ProductName;
            }
            else
            {
                strProductName = this.s("productname", Application.ProductName);
            }

            this.Text = string.Format("{0} {1} {2}", strProductName, Application.ProductVersion, strTip);

            // The tray icon is hidden here and shown only by NotifyShowOrHide when the window goes
            // to the tray.
            notifyIcon1.Visible = false;
            notifyIcon1.Text = Obremex.Gather.ProductEntity.Instance.entity.ProductName;
        }

        /// <summary>
        /// Shows the OEM or standard login dialog. On OK, UpdateLicenseCode decides whether the
        /// session counts as trial. The license label and the license-checked template list are
        /// then rebuilt, and every registered site's current template rechecks its license, so
        /// running sites follow the new rights. Ignore continues as a trial user. Every outcome,
        /// Cancel included, ends by refreshing the controls and the title.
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
        /// Logs in when there is no token. Otherwise, after confirmation, it logs out. The token is
        /// cleared before update_license runs because that method picks the trial or login text
        /// from whether Global.Token is empty.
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

                    Global.IsTrial = true;
                    Global.Token = "";

                    update_license();

                    update_template_list();

                    setTitle();
                }
            }
        }

        private void wbAD_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            String backgroundInfo = String.Format("background-color:#{0:X}{1:X}{2:X};",
                this.BackColor.R, this.BackColor.G, this.BackColor.B);
        }

        /// <summary>
        /// A saved path that starts with "\" is treated as relative to the executable; for example
        /// "\Download" opens at StartupPath + "\Download". The chosen folder is saved to config
        /// right away.
        /// </summary>
        private void btnSelectSaveFolder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fd = new FolderBrowserDialog();
            String currentPath = Global.config.getValue("ResourceSaveFolder");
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
        /// Shows free space for the save folder's drive, resolving a leading "\" the same way as
        /// btnSelectSaveFolder_Click. It returns early if the folder text is empty or no drive can
        /// be taken from it. For example, 5 GiB (5368709120 bytes) gives "5GB" in grey; 500 MiB
        /// (524288000 bytes) falls to the second branch and shows 500 with the low-space warning in
        /// blue.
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

        void CheckMultiOnline()
        {
            // IsOffLine has three states, and only true triggers the forced logout. Setting it
            // back to null afterwards makes the handling run once per event instead of on every
            // timer tick.
            bool? isOffLine = Global.IsOffLine;
            if (isOffLine==true)
            {
                lblProgress.Text = this.s("cancel.download", "已取消下载，等待线程结束...");

                // Downloads are cancelled and the session is dropped to trial before the message
                // box is shown.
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
        /// Runs on each timer tick: refreshes the free-space label, handles a forced logout, and
        /// quits the application once IsForceExit is true.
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

        /// <summary>
        /// The filter editor gets the full template list without a license check, so templates
        /// already hidden can be turned back on. The combo is rebuilt afterwards to apply the new
        /// filter.
        /// </summary>
        private void llWebsiteAdmin_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var form = new WebsiteFilterForm();
            form.templates = TemplateManager.GetUsableTemplate4PPDownloader(Global.Instance.AppVersion, false);
            form.ShowDialog();

            update_template_list();
        }

        /// <summary>
        /// Fills the URL drop-down with saved request URLs for the selected template's number. A
        /// "clear history" entry always comes last, and cbxUrl_SelectedIndexChanged recognises it
        /// by its text.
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

        private void cbxSaveFolder_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            // A fixed 20-pixel row height leaves room for text drawn 3 pixels down in
            // cbxSaveFolder_DrawItem.
            e.ItemHeight = 20;
        }

        private void cbxSaveFolder_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0)
                return;

            e.DrawBackground();
            e.DrawFocusRectangle();

            // The count check skips an index that is no longer valid after the items have changed.
            if (cbxSaveFolder.Items.Count > e.Index)
            {
                object item = cbxSaveFolder.Items[e.Index];

                Brush brush = new SolidBrush(e.ForeColor);
                e.Graphics.DrawString(item.ToString(), e.Font, brush, e.Bounds.X, e.Bounds.Y + 3);//绘制字符串

                brush.Dispose();
            }
        }

        private void cbxUrl_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0)
                return;

            e.DrawBackground();
            e.DrawFocusRectangle();

            // Same guard as in cbxSaveFolder_DrawItem, for the URL combo; it also draws the "clear
            // history" sentinel.
            if (cbxUrl.Items.Count > e.Index)
            {
                object item = cbxUrl.Items[e.Index];

                Brush brush = new SolidBrush(e.ForeColor);
                e.Graphics.DrawString(item.ToString(), e.Font, brush, e.Bounds.X, e.Bounds.Y + 3);//绘制字符串

                brush.Dispose();
            }
        }

        /// <summary>
        /// Works only when config MinisizeAsHide is "1". A visible window goes to the tray, and a
        /// hidden one comes back. On restore the taskbar entry is turned on first, then the window
        /// is shown, brought to the front, set to Normal state and activated.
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

        private void tsmiExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Asks each template's script, in combo order, whether the URL is meant for it. The first
        /// template whose check_userinput returns "ok" wins. Templates without that method are
        /// skipped, and null means no template matched.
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

        /// <summary>
        /// Linear search by template Number; returns the first match or null.
        /// </summary>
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

        /// <summary>
        /// Hidden keyboard shortcuts. Ctrl+Alt+Shift+P decrypts the embedded Base64 text with the
        /// loaded RSA key and shows it as UTF-8. Ctrl+L opens the language editor only in debug
        /// mode. Ctrl+Alt+S opens OEM settings, and Ctrl+Shift+U opens the global settings.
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
                            // Saving OEM settings with OK changes the product identity, so
                            // templates, title, license text, controls, captions, the disk label
                            // and the language menu are all rebuilt.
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


        private void cbxFinishAutoShutDown_CheckedChanged(object sender, EventArgs e)
        {
            // Stored as "1" or "0"; only config is updated here.
            Global.config.setValue("AutoShutDown", cbxFinishAutoShutDown.Checked ? "1" : "0");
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

        /// <summary>
        /// Tag holds the language code set by update_language_menu. The choice is saved only when
        /// loading succeeds.
        /// </summary>
        private void tsmiLanguage_Item_Click(object sender, EventArgs e)
        {
            // The Tag holds a language code, and any sender that is not a drop-down item is
            // ignored.
            var item = sender as ToolStripDropDownItem;
            if (item == null)
                return;

            if (MultiLanguage.load(item.Tag.ToString()))
            {
                Global.config.setValue("CurrentLanguage", item.Tag.ToString(), true);


                // update_language_menu sets the check marks from the saved CurrentLanguage, so it
                // must run after the value is saved above.
                update_language_menu();
                
                
                setTitle();
                update_license();

                update_ui_text();
                CheckDiskFreeSpace();

                //刷新一下模板列表的文本
                this.update_template_list();
            }
        }

        /// <summary>
        /// Reapplies translations to the form and menu. It returns early when no language has been
        /// set, leaving the designer texts in place. applay_form overwrites the state-dependent
        /// captions, so Begin, Pause and Login are then reset from the running marker,
        /// AppController.IsPause and the login name.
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
        /// Each supported entry has the form "code:text"; the two regexes split it at the colon, so
        /// "en:English" gives language "en" and text "English". Existing items are matched by
        /// display text, so repeated calls add no duplicates, and Tag is set only when an item is
        /// created. Only the item whose code equals the saved CurrentLanguage is checked, and the
        /// menu is hidden when the list is empty.
        /// </summary>
        void update_language_menu()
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

        private void tsmiInternet_Click(object sender, EventArgs e)
        {
            // Opens the Windows Internet Options control panel through rundll32.
            new System.Diagnostics.Process
            {
                StartInfo = new ProcessStartInfo("rundll32.exe", "shell32.dll,Control_RunDLL inetcpl.cpl")
            }.Start();
        }

        #region SiteSetData

        public Hashtable _htMapSiteSet = new Hashtable();
        public List<Object> _listSiteSetData = new List<Object>();
        public object lock_site_data = new Object();

        #endregion

        /// <summary>
        /// Paints over the window's non-client area through the DC from GetWindowDC. It draws
        /// 9-pixel side and bottom borders that start below a 32-pixel title band, fills that band,
        /// and centres a caption in it. The Graphics is disposed before ReleaseDC, so the DC is
        /// returned only after drawing has finished.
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

        /// <summary>
        /// Returns null when the list is empty or rowIndex is past the last row, and "" for
        /// non-Site rows and for any column other than 1. Column 1 shows the site's Name, or the
        /// user's input when Name is empty; for example, a site with an empty Name shows its
        /// UserArgs URL.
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
        /// Takes a screenshot of the window's on-screen bounds from Left and Top and attaches it to
        /// the feedback form. The image is disposed after the dialog closes, so the form must not
        /// keep using it afterwards.
        /// </summary>
        private void btnFeedback_Click(object sender, EventArgs e)
        {
            var pt = this.PointToScreen(new Point(0, 0));
            var monitorArea = new Rectangle(pt.X, pt.Y, this.Width, this.Height);
            Image image = new Bitmap(monitorArea.Width, monitorArea.Height);
            var g = Graphics.FromImage(image);

            g.CopyFromScreen(this.Left, this.Top, 0, 0, new Size(this.Width, this.Height));
            g.Dispose();

            FeedbackForm f = new FeedbackForm();
            f._img = image;
            f.ShowDialog();
            //dispose image
            image.Dispose();
        }

        #region force exit
        /// <summary>
        /// Read by timerCheckOther_Tick, which exits the application on the first tick after it
        /// becomes true.
        /// </summary>
        bool IsForceExit = false;
        #endregion
        private void cbxUrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking the sentinel entry clears the stored history and LastInput, then empties the
            // combo, sentinel included, until load_request_history fills it again.
            if (cbxUrl.Text == this.s("text.clear.history", "清空历史记录..."))
            {
                BLL.RequestHistory.clear_all();
                Global.config.setValue("LastInput", "", true);
                cbxUrl.Text = "";
                cbxUrl.Items.Clear();
                cbxUrl.SelectedItem = null;
            }
        }

        /// <summary>
        /// The flag is set before Exit so that MultiTaskForm_FormClosing skips its confirmation.
        /// </summary>
        private void force_close()
        {
            this.is_force_close = true;
            Application.Exit();
        }
        private void MultiTaskForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.is_force_close)
            {
                return;
            }
            // Answering No cancels the close and keeps the form open.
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
                // Opens the help page for the selected template, passing its Number as the query
                // value.
                System.Diagnostics.Process.Start(string.Format("{0}/help.aspx?number={1}", Global.OfficalWebsite, template.Number));
            }
        }

        /// <summary>
        /// Set only by force_close and checked in MultiTaskForm_FormClosing.
        /// </summary>
        private bool is_force_close;

        /// <summary>
        /// After confirmation, shuts down the inner browser and deletes its cache and user-data
        /// folders, then restarts the app. An exception from either delete, such as a missing
        /// folder, is shown in a message box and the restart is skipped.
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
                System.IO.Directory.Delete(cachePath, true);
                System.IO.Directory.Delete(dataPath, true);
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

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows.Forms;
using Obremex.CommonLib.UI.WinForm;
using Obremex.Download;
using Obremex.Download.Core;
using Obremex.Download.Engine;
using Obremex.Framework.UI.WinForm;
using FileEntity = Obremex.Gather.Model.FileEntity;
using Xunit;

namespace Obremex.Tests.Download
{
    /// <summary>
    /// The dialogs the main window opens: each is opened by the window's own handler, filled and
    /// confirmed by Ui.Dialogs, and its effect checked.
    /// </summary>
    public class DialogTests : WindowTest, IDisposable
    {
        /// <summary>
        /// The dialogs shown so far, in order.
        /// </summary>
        readonly List<Form> shown = new List<Form>();
        /// <summary>
        /// Path of the test's own settings file, under the per-test folder, so saves never touch a
        /// shared config and each test starts from an empty file.
        /// </summary>
        readonly string config;

        public DialogTests()
        {
            config = Path.Combine(folder, "config.xml");
            // Must run before any dialog saves, or the settings would be written to whatever file
            // Global.config held before.
            Global.config.setFilename(config);
        }

        /// <summary>
        /// Fills each dialog of type T once, posted so that the dialog's own message boxes are
        /// answered; other dialogs are cancelled.
        /// </summary>
        void Handle<T>(Action<T> fill) where T : Form
        {
            // Returning false cancels a dialog. Each test installs one handler, so only the dialog
            // under test gets filled.
            Ui.Dialogs = f =>
            {
                // A dialog already filled is let through again without a second fill.
                if (shown.Contains(f)) return true;
                if (f is T == false) return false;
                shown.Add(f);
                // Posted rather than run at once, so the fill runs after the dialog's message loop
                // has started. Message boxes raised by its handlers then open and get answered
                // inside that loop.
                f.BeginInvoke((Action)(() => fill((T)f)));
                return true;
            };
        }

        static T C<T>(Form dialog, string name)
        {
            return Ui.Field<T>(dialog, name);
        }

        static void Call(Form dialog, string handler)
        {
            Ui.Call(dialog, handler, null, EventArgs.Empty);
        }

        void Key(Keys keys)
        {
            Ui.Run(() => Ui.Call(form, "MultiTaskForm_KeyDown", form, new KeyEventArgs(keys)));
        }

        /// <summary>
        /// Link handlers are called with a null sender and null args, so a handler reached this way
        /// must not read them.
        /// </summary>
        void Link(string link)
        {
            Ui.Run(() => Ui.Call(form, link + "_LinkClicked", null, null));
        }

        /// <summary>
        /// Null when no listed template has that number. The site-list test relies on this to see a
        /// template hidden.
        /// </summary>
        Template Template(string number)
        {
            return Ui.Run(() => Control<ComboBox>("cbxTemplate").Items.Cast<Template>().FirstOrDefault(t => t.Number == number));
        }

        void Select(string number)
        {
            Ui.Run(() => Control<ComboBox>("cbxTemplate").SelectedValue = number);
        }

        /// <summary>
        /// Hides the base Dispose so the shared settings are reset before the base cleanup runs.
        /// Every key a test here sets through a dialog is emptied, and only then is the file
        /// dropped.
        /// </summary>
        new public void Dispose()
        {
            foreach (string key in new[] { "PlayMedia", "AutoShutDown", "IsDownloadAll", "MinisizeAsHide", "NoWebSiteName", "UseProxy", "OEMNumber", "CurrentLanguage", "LastTemplateNumber" })
            {
                Global.config.setValue(key, "");
            }
            Global.config.setFilename(null);
            // Removes the User.* template folders the easy and expert editors create, so later
            // tests see only the shipped rules.
            foreach (string made in Directory.GetDirectories(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Rules"), "User.*"))
            {
                Directory.Delete(made, true);
            }
            base.Dispose();
        }

        [Fact]
        public void Login_is_refused_trial_goes_on_and_logout_clears_the_token()
        {
            Handle<LoginFormV1>(f =>
            {
                C<TextBox>(f, "tbxUserName").Text = "alice";
                C<TextBox>(f, "tbxPassword").Text = "secret";
                Call(f, "btnLogin_Click");
                // Ignore closes the refused login. The checks below expect the window to go on in
                // trial mode.
                f.DialogResult = DialogResult.Ignore;
            });
            Link("llLogin");
            Assert.Equal("登录失败：登录服务没有应答。", Ui.Messages.Single());
            Assert.True(Global.IsTrial);
            Assert.Contains("试用版", Ui.Run(() => form.Text));
            Assert.Equal(" 试用版功能受限", Ui.Run(() => Control<Label>("lblUserInfo").Text));

            // With a token set and trial off, the same link logs out instead. The confirmation
            // asked is answered, and the token is cleared.
            Global.Token = "token";
            Global.IsTrial = false;
            Link("llLogin");
            Assert.Equal("确定要注销吗？", Ui.Messages.Last());
            Assert.Equal("", Global.Token);
            Assert.True(Global.IsTrial);
            Assert.Equal("登录", Ui.Run(() => Control<LinkLabel>("llLogin").Text));
        }

        [Fact]
        public void Modify_password_is_refused()
        {
            Handle<UserModifyPasswordFormV1>(f =>
            {
                C<TextBox>(f, "tbxOldPassword").Text = "a";
                C<TextBox>(f, "tbxNewPassword").Text = C<TextBox>(f, "tbxConfirmPassword").Text = "b";
                Call(f, "btnOK_Click");
                f.DialogResult = DialogResult.Cancel;
            });
            Click("tsmiModifyPassword");
            Assert.Equal("修改密码失败：服务没有应答。", Ui.Messages.Single());
        }

        [Fact]
        public void Feedback_shows_the_window_captured_and_is_refused()
        {
            System.Drawing.Size captured = System.Drawing.Size.Empty;
            Handle<FeedbackForm>(f =>
            {
                // The feedback dialog shows a capture of the main window, so its image is as large
                // as the form.
                captured = C<PictureBox>(f, "pbxImage").Image.Size;
                Call(f, "btnSend_Click");
                f.DialogResult = DialogResult.Cancel;
            });
            Click("btnFeedback");
            Assert.Equal(Ui.Run(() => form.Size), captured);
            Assert.Equal("发送失败：服务没有应答。", Ui.Messages.Single());
        }

        [Fact]
        public void Activation_code_is_refused()
        {
            Handle<ActiveForm>(f =>
            {
                C<TextBox>(f, "tbxCode").Text = "CODE-1";
                Call(f, "btnActivate_Click");
                f.DialogResult = DialogResult.Cancel;
            });
            Click("tsmiActivation");
            Assert.Equal("激活失败：服务没有应答。", Ui.Messages.Single());
            Assert.True(Global.IsTrial);
        }

        [Fact]
        public void Settings_are_saved_to_config_xml()
        {
            Handle<Obremex.Download.SettingForm>(f =>
            {
                C<CheckBox>(f, "cbxPlayMedia").Checked = false;
                foreach (string box in new[] { "cbxAutoShutDown", "cbxIsDownloadAll", "cbxMinisizeAsHide", "cbxNoWebSiteName" })
                {
                    C<CheckBox>(f, box).Checked = true;
                }
                Call(f, "btnOK_Click");
            });
            Click("tsmiSetting");
            string saved = File.ReadAllText(config);
            Assert.Equal("0", Global.config.getValue("PlayMedia"));
            Assert.Contains("<add key=\"PlayMedia\" value=\"0\" />", saved);
            foreach (string key in new[] { "AutoShutDown", "IsDownloadAll", "MinisizeAsHide", "NoWebSiteName" })
            {
                Assert.Equal("1", Global.config.getValue(key));
                Assert.Contains("<add key=\"" + key + "\" value=\"1\" />", saved);
            }
        }

        [Fact]
        public void Proxy_setting_is_saved_and_requests_go_through_it()
        {
            // Port 0 lets the system pick a free port, read back once the listener has started.
            TcpListener proxy = new TcpListener(IPAddress.Loopback, 0);
            proxy.Start();
            int port = ((IPEndPoint)proxy.LocalEndpoint).Port;
            Handle<ProxySettingForm>(f =>
            {
                C<CheckBox>(f, "cbxUseProxy").Checked = true;
                C<TextBox>(f, "tbxHost").Text = "127.0.0.1";
                C<TextBox>(f, "tbxPort").Text = port.ToString();
                Call(f, "btnOK_Click");
            });
            Click("tsmiProxy");
            Assert.Contains("<add key=\"ProxyPort\" value=\"" + port + "\" />", File.ReadAllText(config));

            // A one-shot proxy. It keeps the request line, skips headers up to the blank line (or
            // end of stream), and answers with a two-byte body.
            Task<string> asked = Task.Run(() =>
            {
                using (TcpClient client = proxy.AcceptTcpClient())
                using (StreamReader reader = new StreamReader(client.GetStream()))
                {
                    string line = reader.ReadLine();
                    while (string.IsNullOrEmpty(reader.ReadLine()) == false) { }
                    byte[] reply = System.Text.Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Length: 2\r\n\r\nok");
                    client.GetStream().Write(reply, 0, reply.Length);
                    return line;
                }
            });
            // A .invalid name never resolves, so "ok" can only come through the listener. A
            // proxied request carries the absolute URI in its request line.
            Assert.Equal("ok", RequestHelper.Instance.GetString("http://obremex.invalid/page.html"));
            Assert.Equal("GET http://obremex.invalid/page.html HTTP/1.1", asked.Result);
            proxy.Stop();
        }

        [Fact]
        public void Site_list_hides_the_ticked_template()
        {
            string filter = Path.Combine(Application.StartupPath, "filter_website.xml");
            Handle<Obremex.Download.UI.WebsiteFilterForm>(f =>
            {
                CheckedListBox list = C<CheckedListBox>(f, "clbTemplates");
                // FindIndex gives -1 if WebPicture is missing, and SetItemChecked then throws,
                // failing the test.
                list.SetItemChecked(list.Items.Cast<Template>().ToList().FindIndex(t => t.Number == "WebPicture"), true);
                Call(f, "btnOK_Click");
            });
            try
            {
                Click("tsmiSiteList");
                Assert.Contains("<add key=\"WebPicture\" value=\"1\" />", File.ReadAllText(filter));
                Assert.Null(Template("WebPicture"));
            }
            finally
            {
                // The filter file sits in the startup folder and would hide WebPicture from every
                // later test.
                File.Delete(filter);
            }
        }

        [Fact]
        public void Export_writes_the_grid_addresses_and_the_test_button_opens()
        {
            Ui.Run(() =>
            {
                foreach (string url in new[] { "http://127.0.0.1:1/a.html", "http://127.0.0.1:1/b.html" })
                {
                    Control<ComboBox>("cbxUrl").Text = url;
                    Ui.Call(form, "btnNew_Click", null, EventArgs.Empty);
                }
                // Refreshes the grid rows, so the export below sees both added addresses in order.
                form.update_rows_data(form);
            });
            Click("btnExport");
            Assert.Equal(new[] { "http://127.0.0.1:1/a.html", "http://127.0.0.1:1/b.html" }, File.ReadAllLines(Path.Combine(folder, "export.txt")));
            Click("btnTest");
            // The test button's single message is the exported file's path.
            Assert.Equal(Path.Combine(folder, "export.txt"), Ui.Messages.Single());
        }

        [Fact]
        public void Live_update_finds_none_and_says_so()
        {
            Link("llSoftwareUpdate");
            Assert.Equal("未发现新版本，当前已是最新版本。", Ui.Messages.Single());
        }

        [Fact]
        public void Auto_shutdown_box_is_kept_in_the_settings()
        {
            // Ticking the box alone, with no dialog, stores AutoShutDown as "1".
            Ui.Run(() => Control<CheckBox>("cbxFinishAutoShutDown").Checked = true);
            Assert.Equal("1", Global.config.getValue("AutoShutDown"));
        }

        [Fact]
        public void Oem_number_hides_the_vendor_tabs_and_the_refusing_service_fails_the_next_start()
        {
            Handle<OEMSettingForm>(f =>
            {
                C<TextBox>(f, "tbxNumber").Text = "OEM42";
                Call(f, "btnOK_Click");
            });
            // Ctrl+Alt+S opens the OEM dialog.
            Key(Keys.S | Keys.Control | Keys.Alt);
            Assert.Contains("<add key=\"OEMNumber\" value=\"OEM42\" />", File.ReadAllText(config));
            Assert.False(Ui.Run(() => Control<TabControl>("tcPanel").TabPages.Contains(Control<TabPage>("tpTutorial"))));
            Assert.False(Ui.Run(() => Control<Button>("btnFeedback").Visible));
            // Once an OEM number is set, the start-up request reports failure.
            Assert.False(Ui.Run(() => (bool)Ui.Call(form, "request")));
        }

        [Fact]
        public void Global_settings_key_saves_an_edited_value()
        {
            Handle<GlobalSettingForm>(f =>
            {
                // Column 0 holds the setting's key and column 1 its value.
                DataGridViewRow row = C<DataGridView>(f, "dgvSettings").Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == "ResourceSaveFolder");
                row.Cells[1].Value = folder + "2";
                Call(f, "btnOK_Click");
            });
            // Ctrl+Shift+U opens the global settings dialog.
            Key(Keys.U | Keys.Control | Keys.Shift);
            Assert.Equal(folder + "2", Global.config.getValue("ResourceSaveFolder"));
            Assert.Contains(folder + "2", File.ReadAllText(config));
        }

        [Fact]
        public void Language_editor_key_works_in_debug_mode_only()
        {
            Handle<MultiLanguageForm>(f => f.DialogResult = DialogResult.Cancel);
            Global.config.setValue("IsDebugMode", "0");
            Key(Keys.L | Keys.Control);
            // With debug mode off, Ctrl+L opens nothing at all.
            Assert.Empty(shown);
            Global.config.setValue("IsDebugMode", "1");
            Key(Keys.L | Keys.Control);
            // Cleared before the assertion, so a failure cannot leave debug mode on for other
            // tests.
            Global.config.setValue("IsDebugMode", "");
            Assert.IsType<MultiLanguageForm>(shown.Single());
        }

        [Fact]
        public void Language_menu_switches_between_the_shipped_languages()
        {
            MultiLanguage.IsEnableMultiLanguage = true;
            try
            {
                Ui.Run(() => Ui.Call(form, "tsmiLanguage_DropDownOpening", null, EventArgs.Empty));
                ToolStripMenuItem language = Control<ToolStripMenuItem>("tsmiLanguage");
                // Item 0 is English and item 1 is 中文; the clicks below depend on that order.
                Assert.Equal(new[] { "English", "中文" }, Ui.Run(() => language.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray()));
                Ui.Run(() => Ui.Call(form, "tsmiLanguage_Item_Click", language.DropDownItems[0], EventArgs.Empty));
                Assert.Equal("Start", Ui.Run(() => Control<Button>("btnBegin").Text));
                Assert.Equal("en", Global.config.getValue("CurrentLanguage"));
                Ui.Run(() => Ui.Call(form, "tsmiLanguage_Item_Click", language.DropDownItems[1], EventArgs.Empty));
                Assert.Equal("开始", Ui.Run(() => Control<Button>("btnBegin").Text));
                Assert.True(Ui.Run(() => ((ToolStripMenuItem)language.DropDownItems[1]).Checked));
            }
            finally
            {
                // No language: an empty language file, loaded and removed.
                string none = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Language", "none.xml");
                File.WriteAllText(none, "<language />");
                // Loading an empty language leaves no translation applied, so later tests see the
                // untranslated texts.
                MultiLanguage.load("none");
                File.Delete(none);
                MultiLanguage.IsEnableMultiLanguage = false;
            }
        }

        [Fact]
        public void Private_setting_link_keeps_a_picture_filter_the_template_applies()
        {
            string setting = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Rules", "WebPicture", "setting.txt");
            // The private-setting dialog is not matched by type. Any form is taken, its pattern
            // box is found by name, and the form is closed with OK directly.
            Handle<Form>(f =>
            {
                f.Controls.Find("tbxPattern", true)[0].Text = "p1";
                f.DialogResult = DialogResult.OK;
            });
            Select("WebPicture");
            Assert.Equal("图片过滤", Ui.Run(() => Control<LinkLabel>("llPrivateSetting").Text));
            try
            {
                Link("llPrivateSetting");
                // Only the address matching the stored pattern p1 is kept; p2.png is filtered out.
                List<FileEntity> files = Template("WebPicture").pyGet<List<FileEntity>>("sys", "get_files", "<img src=\"p1.png\"><img src=\"p2.png\">", "http://h/");
                Assert.Equal("p1.png", files.Single().Url);
            }
            finally
            {
                File.Delete(setting);
            }
        }

        [Fact]
        public void Easy_editor_makes_a_template_of_one_expression_and_the_list_selects_it()
        {
            Handle<Obremex.Download.Album.Custom.SettingForm>(f =>
            {
                C<TextBox>(f, "tbxName").Text = "MyPics";
                C<TextBox>(f, "tbxPattern").Text = @"http://h/\w+\.png";
                Call(f, "btnOK_Click");
            });
            Select("UserDefine.Easy");
            // Only one dialog opened, so selecting the new template afterwards does not reopen the
            // editor.
            Assert.Single(shown);
            Assert.Equal("MyPics", Ui.Run(() => Control<ComboBox>("cbxTemplate").Text));
            Template made = Ui.Run(() => (Template)Control<ComboBox>("cbxTemplate").SelectedItem);
            List<FileEntity> files = made.pyGet<List<FileEntity>>("sys", "get_files", "<img src='http://h/a.png'> http://h/b.gif http://h/c.png", "http://h/");
            // b.gif does not match the .png pattern and is left out.
            Assert.Equal(new[] { "http://h/a.png", "http://h/c.png" }, files.Select(f => f.Url));
        }

        [Fact]
        public void Easy_editor_refuses_a_broken_expression()
        {
            Handle<Obremex.Download.Album.Custom.SettingForm>(f =>
            {
                C<TextBox>(f, "tbxName").Text = "Broken";
                // An unbalanced group is not a valid expression. The editor reports it in one
                // message and makes no template.
                C<TextBox>(f, "tbxPattern").Text = "(";
                Call(f, "btnOK_Click");
                f.DialogResult = DialogResult.Cancel;
            });
            Select("UserDefine.Easy");
            Assert.Single(Ui.Messages);
            Assert.Null(Ui.Run(() => Control<ComboBox>("cbxTemplate").Items.Cast<Template>().FirstOrDefault(t => t.Name == "Broken")));
        }

        [Fact]
        public void Expert_editor_saves_the_script_as_a_new_template()
        {
            Handle<Obremex.Download.Album.Custom.ExpertSettingForm>(f =>
            {
                C<TextBox>(f, "tbxName").Text = "Scripted";
                Call(f, "btnOK_Click");
            });
            Select("UserDefine.Expert");
            Template made = Ui.Run(() => (Template)Control<ComboBox>("cbxTemplate").SelectedItem);
            Assert.Equal("Scripted", made.Name);
            // A template made in the expert editor gets a sys.py holding the get_files script.
            Assert.Contains("def get_files(html, url):", File.ReadAllText(Path.Combine(made.Folder, "sys.py")));
        }
    }
}

/*
 * Hosts the main MultiTaskForm for window tests, each starting from a fresh temporary save folder,
 * no address history, and cleared Ui messages, answers and dialog handler. The base class creates
 * and shows the form inside Ui.Run, reads its private controls by field name and calls their
 * handlers directly instead of clicking. Dispose clears the GatherManager singleton, closes the
 * form and deletes the folder. The tests here check the window's startup state, template
 * switching, histories, side tabs, tray hiding, the log tab and closing.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Obremex.Download;
using Obremex.Download.Engine;
using Xunit;

namespace Obremex.Tests.Download
{
    /// <summary>
    /// Opens the main window for each test, with the save folder in a new temporary folder and no
    /// history; closes it after.
    /// </summary>
    public abstract class WindowTest : IDisposable
    {
        /// <summary>
        /// Built inside Ui.Run; tests read and change its controls inside Ui.Run as well.
        /// </summary>
        protected readonly MultiTaskForm form;
        /// <summary>
        /// A new folder name for each test; it is not created here, so the window sees it as
        /// missing until something makes it.
        /// </summary>
        protected readonly string folder = Path.Combine(Path.GetTempPath(), "obremex-" + Guid.NewGuid().ToString("N"));

        protected WindowTest()
        {
            // history.json beside the test binaries is removed so addresses from an earlier test
            // do not show in the drop-downs.
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "history.json"));
            Global.config.setValue("ResourceSaveFolder", folder);
            // Ui state is static and shared between tests, so messages, queued answers and the
            // dialog handler are reset before the window opens.
            Ui.Messages.Clear();
            Ui.Answers.Clear();
            Ui.Dialogs = null;
            form = Ui.Run(() =>
            {
                MultiTaskForm window = new MultiTaskForm();
                window.Show();
                return window;
            });
        }

        protected T Control<T>(string name)
        {
            // Looks the control up by its field name on the form, e.g. "cbxUrl".
            return Ui.Field<T>(form, name);
        }

        protected void Click(string button)
        {
            // Calls the handler named "<button>_Click" with no sender, e.g. "btnBegin" runs
            // btnBegin_Click.
            Ui.Run(() => Ui.Call(form, button + "_Click", null, EventArgs.Empty));
        }

        public void Dispose()
        {
            // GatherManager is a singleton, so its sites are cleared before the next test builds a
            // new window.
            GatherManager.Instance.ClearAll();
            Ui.Run(() => form.Close());
            // Removes whatever a test downloaded or created under the save folder.
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
        }
    }

    public class WindowTests : WindowTest
    {
        [Fact]
        public void Opens_with_the_shipped_template_selected_and_the_free_space()
        {
            // At start the shipped template is selected with its labels, the save folder box shows
            // the test folder, the free space label has its prefix, and no message was shown.
            Assert.Equal("网页图片", Ui.Run(() => Control<ComboBox>("cbxTemplate").Text));
            Assert.Equal("网页地址", Ui.Run(() => Control<Label>("lblInput").Text));
            Assert.Equal("图片过滤", Ui.Run(() => Control<LinkLabel>("llPrivateSetting").Text));
            Assert.Equal(folder, Ui.Run(() => Control<ComboBox>("cbxSaveFolder").Text));
            Assert.StartsWith("剩余空间:", Ui.Run(() => Control<Label>("lblFreeDiskSpace").Text));
            Assert.Empty(Ui.Messages);
        }

        [Fact]
        public void Picking_a_template_updates_the_input_label_and_the_private_setting_link()
        {
            string rules = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Rules", "ZZTest");
            Directory.CreateDirectory(rules);
            // A rule of Type Spider, written beside the binaries so the template list can load it.
            File.WriteAllText(Path.Combine(rules, "rule.json"), "{\"Number\":\"ZZTest\",\"Caption\":\"Test\",\"Type\":\"Spider\",\"SettingShowName\":\"\",\"UserInputText\":\"\"}");
            try
            {
                ComboBox templates = Control<ComboBox>("cbxTemplate");
                // Reloads the templates so the new rule appears under its Caption "Test".
                Ui.Run(() => Ui.Call(form, "update_template_list", false));
                Ui.Run(() => templates.SelectedIndex = templates.FindStringExact("Test"));
                // The Spider template hides the private setting link and changes the input label;
                // going back to the shipped template restores both.
                Assert.False(Ui.Run(() => Control<LinkLabel>("llPrivateSetting").Visible));
                Assert.Equal("起始地址", Ui.Run(() => Control<Label>("lblInput").Text));
                Ui.Run(() => templates.SelectedIndex = templates.FindStringExact("网页图片"));
                Assert.True(Ui.Run(() => Control<LinkLabel>("llPrivateSetting").Visible));
                Assert.Equal("图片过滤", Ui.Run(() => Control<LinkLabel>("llPrivateSetting").Text));
                Assert.Equal("网页地址", Ui.Run(() => Control<Label>("lblInput").Text));
            }
            finally
            {
                // The rule folder is removed so later windows do not list it.
                Directory.Delete(rules, true);
            }
        }

        [Fact]
        public void Address_and_save_folder_histories_fill_the_drop_downs_and_clear()
        {
            ComboBox urls = Control<ComboBox>("cbxUrl");
            // add_site returns true for a new address, which then shows in the address history.
            Assert.True(Ui.Run(() => (bool)Ui.Call(form, "add_site", "http://127.0.0.1:1/a.html", null, false, true)));
            Obremex.Download.BLL.SaveHistory.add_save_history(new Obremex.Download.Model.SaveHistory() { Folder = folder });
            Ui.Run(() => Ui.Call(form, "cbxUrl_DropDown", null, EventArgs.Empty));
            // The address list ends with a clear-history entry after the stored addresses.
            Assert.Equal(new object[] { "http://127.0.0.1:1/a.html", "清空历史记录..." }, Ui.Run(() => urls.Items.Cast<object>().ToArray()));
            Ui.Run(() => Ui.Call(form, "cbxSaveFolder_DropDown", null, EventArgs.Empty));
            Assert.Equal(new object[] { folder }, Ui.Run(() => Control<ComboBox>("cbxSaveFolder").Items.Cast<object>().ToArray()));

            // Choosing that entry clears the box, the LastInput setting and the stored addresses,
            // leaving only the entry itself.
            Ui.Run(() => urls.SelectedIndex = 1);
            Assert.Equal("", Ui.Run(() => urls.Text));
            Assert.Equal("", Global.config.getValue("LastInput"));
            Ui.Run(() => Ui.Call(form, "cbxUrl_DropDown", null, EventArgs.Empty));
            Assert.Equal(new object[] { "清空历史记录..." }, Ui.Run(() => urls.Items.Cast<object>().ToArray()));
        }

        [Fact]
        public void Side_tabs_show_their_pages_in_the_browser()
        {
            TabControl tabs = Control<TabControl>("tcPanel");
            Ui.Run(() => tabs.SelectedTab = Control<TabPage>("tpMember"));
            var browser = Ui.Field<Microsoft.Web.WebView2.WinForms.WebView2>(form, "Browser3");
            // CoreWebView2 is set once the browser has finished starting.
            Ui.WaitFor(() => browser.CoreWebView2 != null);
            // Navigating away first means the tab click must set the member page again for the
            // Source check to pass.
            Ui.Run(() => browser.CoreWebView2.Navigate("about:blank"));
            // The click handler puts Browser3 into the selected tab page and points it at the
            // official site's member page.
            Ui.Run(() => Ui.Call(form, "tcPanel_Click", null, EventArgs.Empty));
            Assert.Contains(browser, Ui.Run(() => Control<TabPage>("tpMember").Controls.Cast<Control>().ToArray()));
            Assert.Equal(new Uri(Global.OfficalWebsite + "/member/"), Ui.Run(() => browser.Source));
        }

        /// <summary>
        /// Xvfb has no window manager to minimize the window, so the tray menu's show/hide item
        /// drives the same switch as minimizing does.
        /// </summary>
        [Fact]
        public void Hides_to_the_tray_only_when_MinisizeAsHide_is_set()
        {
            NotifyIcon tray = Control<NotifyIcon>("notifyIcon1");
            Global.config.setValue("MinisizeAsHide", "0");
            // With the setting at 0 the show/hide item leaves the window shown.
            Ui.Run(() => Ui.Call(form, "tsmiShowOrHide_Click", null, EventArgs.Empty));
            Assert.True(Ui.Run(() => form.Visible));

            Global.config.setValue("MinisizeAsHide", "1");
            // With 1 it hides the window and shows the tray icon; the next call brings the window
            // back and hides the icon.
            Ui.Run(() => Ui.Call(form, "tsmiShowOrHide_Click", null, EventArgs.Empty));
            Assert.False(Ui.Run(() => form.Visible));
            Assert.True(Ui.Run(() => tray.Visible));
            Ui.Run(() => Ui.Call(form, "tsmiShowOrHide_Click", null, EventArgs.Empty));
            Assert.True(Ui.Run(() => form.Visible));
            Assert.False(Ui.Run(() => tray.Visible));
            // Reset because the config is shared by later tests.
            Global.config.setValue("MinisizeAsHide", "0");
        }

        [Fact]
        public void Log_tab_shows_result_lines_copies_and_clears()
        {
            TextBox logs = Control<TextBox>("tbxLogs");
            Global.logs.AddResult("line one", false);
            // The test waits for the text, as the result reaches the box after AddResult returns.
            Ui.WaitFor(() => logs.Text.Contains("line one"));
            Click("btnCopyLog");
            Assert.Contains("line one", Ui.Run(() => Clipboard.GetText()));
            // The clear handler carries the _1 suffix in its name.
            Ui.Run(() => Ui.Call(form, "btnClearLog_Click_1", null, EventArgs.Empty));
            Assert.Equal("", Ui.Run(() => logs.Text));
        }

        [Fact]
        public void Closing_asks_first_and_saves_the_settings()
        {
            string file = Path.Combine(folder, "config.xml");
            Directory.CreateDirectory(folder);
            // Config writes go to a file in the test folder, which Dispose deletes; finally resets
            // the file name so later tests do not write there.
            Global.config.setFilename(file);
            try
            {
                Ui.Answers.Enqueue(DialogResult.No);
                Ui.Run(() => form.Close());
                // The close prompt answered No keeps the window open and writes no settings; the
                // second close, with no queued answer, closes the window and saves.
                Assert.True(Ui.Run(() => form.Visible));
                Assert.False(File.Exists(file));
                Ui.Run(() => form.Close());
                Assert.False(Ui.Run(() => form.Visible));
                Assert.Equal(new[] { "确定要停止下载并关闭程序吗？", "确定要停止下载并关闭程序吗？" }, Ui.Messages);
                Assert.Contains("ResourceSaveFolder", File.ReadAllText(file));
            }
            finally
            {
                Global.config.setFilename(null);
            }
        }
    }
}

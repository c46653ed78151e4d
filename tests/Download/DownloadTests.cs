using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Obremex.Download;
using Obremex.Download.Core;
using Obremex.Download.Engine;
using Obremex.ThirdPart.WinForm.Control;
using Xunit;

namespace Obremex.Tests.Download
{
    /// <summary>
    /// Serves the pages a test puts in Pages on 127.0.0.1; any other *.png is a picture (after
    /// Delay ms) unless its name starts with "missing"; everything else is 404.
    /// </summary>
    public sealed class Server : IDisposable
    {
        /// <summary>
        /// Bound only to the Url prefix; Dispose closes it, which also ends the accept loop.
        /// </summary>
        readonly HttpListener listener = new HttpListener();
        public readonly string Url;
        public readonly Dictionary<string, string> Pages = new Dictionary<string, string>();
        public int Delay;

        public Server()
        {
            // Binding port 0 lets the system pick a free loopback port; the probe is stopped at
            // once so HttpListener can register that port through Url.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            listener.Prefixes.Add(Url);
            listener.Start();
            // Background accept loop, so it does not keep the test process alive; GetContext
            // throws once Dispose closes the listener, and the catch ends the thread.
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); } catch { return; }
                    // Each request is answered on the thread pool, so a Delay on one picture does
                    // not hold up accepting the next.
                    ThreadPool.QueueUserWorkItem(_ => answer(context));
                }
            }) { IsBackground = true }.Start();
        }

        void answer(HttpListenerContext context)
        {
            // The path has no leading slash, so it matches Pages keys such as "a/one.html";
            // "../3.png" on "a/two.html" arrives here already resolved as "3.png".
            string path = context.Request.Url.AbsolutePath.TrimStart('/');
            string page;
            byte[] body = null;
            if (Pages.TryGetValue(path, out page))
            {
                body = Encoding.UTF8.GetBytes(page);
            }
            else if (path.EndsWith(".png") && Path.GetFileName(path).StartsWith("missing") == false)
            {
                Thread.Sleep(Delay);
                // The body is the request path itself, so a saved p2.png holds the text "p2.png",
                // which lets tests check which address a file came from.
                body = Encoding.ASCII.GetBytes(path);
            }
            // Unknown paths and pictures named "missing..." get a 404 with an empty body.
            context.Response.StatusCode = body == null ? 404 : 200;
            context.Response.OutputStream.Write(body ?? new byte[0], 0, body == null ? 0 : body.Length);
            context.Response.Close();
        }

        /// <summary>
        /// A page with the title and one img per picture.
        /// </summary>
        public static string Page(string title, params string[] pictures)
        {
            // Picture names are inserted unescaped; with no pictures the body is empty, which
            // gives a run with zero files.
            return "<html><head><title>" + title + "</title></head><body>" + string.Concat(pictures.Select(p => "<img src=\"" + p + "\">")) + "</body></html>";
        }

        public void Dispose()
        {
            listener.Close();
        }
    }

    public class DownloadTests : WindowTest, IClassFixture<Server>
    {
        readonly Server server;

        /// <summary>
        /// xUnit builds a new instance per test but shares the fixture, so its pages and delay are
        /// reset here.
        /// </summary>
        public DownloadTests(Server server)
        {
            this.server = server;
            server.Pages.Clear();
            server.Delay = 0;
            // The found sets are taken as offered.
            Ui.Dialogs = f =>
            {
                // Returns true only after answering an AlbumSelectForm through its OK handler; any
                // other form gets false.
                if (f is AlbumSelectForm == false) return false;
                Ui.Call(f, "btnOK_Click", null, EventArgs.Empty);
                return true;
            };
        }

        string Text(string control)
        {
            return Ui.Run(() => Control<Control>(control).Text);
        }

        /// <summary>
        /// Types the address, clicks Begin and waits for the end text to start with the expected.
        /// </summary>
        void Download(string page, string end)
        {
            Ui.Run(() => Control<ComboBox>("cbxUrl").Text = server.Url + page);
            Click("btnBegin");
            // Matching only the start lets callers wait on a progress prefix such as "下载进度：1/4"
            // while the run goes on.
            Ui.WaitFor(() => Control<Label>("lblProgress").Text.StartsWith(end));
        }

        string Saved(string set, string file = "")
        {
            return Path.Combine(folder, "127.0.0.1", set, file);
        }

        /// <summary>
        /// Answers the batch dialog with the addresses.
        /// </summary>
        static bool Batch(Form form, string urls)
        {
            // Returns false for any other form so it can be chained after another dialog handler
            // with ||, as the failing-page test does.
            if (form is Obremex.Download.MultiTask.NewTaskForm == false) return false;
            Ui.Field<TextBox>(form, "tbxUrls").Text = urls;
            // DialogResult OK marks the batch as confirmed.
            form.DialogResult = DialogResult.OK;
            return true;
        }

        string Balloon()
        {
            // The balloon text is read from the ToolTip's tooltip_window field, found by name on
            // the toolTipHelp control.
            return Ui.Run(() => Ui.Field<Control>(Control<ToolTip>("toolTipHelp"), "tooltip_window").Text);
        }

        [Fact]
        public void Begin_downloads_the_chosen_set_into_site_and_set_folders()
        {
            // Four pictures: p1 to p3 are served and missing.png gets a 404, so the end text
            // counts 3 saved, 1 failed, 0 filtered, and the progress bar ends at 4 of 4.
            server.Pages["page.html"] = Server.Page("Test Page", "p1.png", "p2.png", "p3.png", "missing.png");
            Download("page.html", "成功：3 失败：1 过滤：0");
            Assert.Equal(new[] { "p1.png", "p2.png", "p3.png" }, Directory.GetFiles(Saved("Test Page")).Select(Path.GetFileName).OrderBy(n => n));
            Assert.Equal("p2.png", File.ReadAllText(Saved("Test Page", "p2.png")));
            Assert.Equal(new[] { 4, 4 }, Ui.Run(() => new[] { Control<TSmartProgressBar>("tSmartProgressBar1").Maximum, Control<TSmartProgressBar>("tSmartProgressBar1").Value }));
            DataGridView grid = Control<DataGridView>("dgvSets");
            // The grid fills after the run: row 0 is the site, row 1 the set indented under it,
            // with the set's result in its second column.
            Ui.WaitFor(() => grid.RowCount == 2);
            Assert.Equal(new[] { " 127.0.0.1", "  └ Test Page", "成功：3 失败：1 过滤：0" }, Ui.Run(() => new[] { grid.Rows[0].Cells[0].Value, grid.Rows[1].Cells[0].Value, grid.Rows[1].Cells[1].Value }));
            Assert.Equal("下载成功！点此打开目录", Balloon());
            // The save folder is a fresh temporary path, so Begin first asks to create it; the
            // trial notice follows.
            Assert.Equal(new[] { "保存目录不存在，要创建吗？", "试用版只能下载5-8个文件，如需下载更多请购买注册" }, Ui.Messages);
        }

        [Fact]
        public void With_IsDownloadAll_every_album_is_taken_without_asking()
        {
            // The album pages have empty titles, so the set folders are named from the link texts
            // One and Two.
            server.Pages["albums.html"] = "<a href=\"a/one.html\"><img src=\"t1.png\">One</a><a href=\"a/two.html\"><img src=\"t2.png\">Two</a>";
            server.Pages["a/one.html"] = Server.Page("", "1.png");
            server.Pages["a/two.html"] = Server.Page("", "2.png", "../3.png");
            // No dialog handler: the run must get through without the album choice being answered.
            Ui.Dialogs = null;
            // Global.config is shared by all tests, so the flag is cleared in finally even if the
            // wait fails.
            Global.config.setValue("IsDownloadAll", "1");
            try
            {
                Download("albums.html", "成功：3 失败：0 过滤：0");
            }
            finally
            {
                Global.config.setValue("IsDownloadAll", "");
            }
            Assert.True(File.Exists(Saved("One", "1.png")));
            // "../3.png" on a/two.html resolves to /3.png, so the file holds "3.png" and still
            // lands in set Two.
            Assert.Equal("3.png", File.ReadAllText(Saved("Two", "3.png")));
        }

        [Fact]
        public void Add_site_tells_of_an_empty_refused_or_duplicate_address()
        {
            // The folder is made first so Begin does not ask to create it.
            Directory.CreateDirectory(folder);
            Ui.Run(() => Control<ComboBox>("cbxUrl").Text = "");
            // Each Begin shows the trial notice before checking the address: empty text gives the
            // enter-address message, and ftp gives the unsupported-address message.
            Click("btnBegin");
            Ui.Run(() => Control<ComboBox>("cbxUrl").Text = "ftp://127.0.0.1/a");
            Click("btnBegin");
            Ui.Run(() => Control<ComboBox>("cbxUrl").Text = "http://a.test/1");
            Click("btnNew");
            // The second New with the same address is refused as already queued, so only one site
            // remains.
            Click("btnNew");
            Assert.Equal(new[]
            {
                "试用版只能下载5-8个文件，如需下载更多请购买注册", "请输入网址",
                "试用版只能下载5-8个文件，如需下载更多请购买注册", "网页图片网站不支持类似：ftp://127.0.0.1/a 的输入方式，建议先到官网参考教程。\r\n\r\n原因：请输入以 http:// 或 https:// 开头的网页地址",
                "该地址已存在待下载列表中"
            }, Ui.Messages);
            Assert.Single(GatherManager.Instance.GetAllSites());
        }

        [Fact]
        public void Begin_on_a_missing_save_folder_asks_to_create_it()
        {
            Ui.Run(() => Control<ComboBox>("cbxUrl").Text = "");
            // The first create prompt is answered No, so the folder stays missing; the second
            // Begin, with no queued answer, creates it and goes on to the empty-address check.
            Ui.Answers.Enqueue(DialogResult.No);
            Click("btnBegin");
            Assert.False(Directory.Exists(folder));
            Click("btnBegin");
            Assert.True(Directory.Exists(folder));
            Assert.Equal(new[] { "保存目录不存在，要创建吗？", "保存目录不存在，要创建吗？", "试用版只能下载5-8个文件，如需下载更多请购买注册", "请输入网址" }, Ui.Messages);
        }

        [Fact]
        public void Pause_holds_the_job_between_files_and_Resume_finishes_it()
        {
            server.Pages["slow.html"] = Server.Page("Slow", "1.png", "2.png", "3.png", "4.png");
            // At 300 ms per picture there is time to pause after the first file.
            server.Delay = 300;
            Download("slow.html", "下载进度：1/4");
            Click("btnPause");
            Assert.Equal("恢复", Text("btnPause"));
            // The first wait lets a file already under way finish; the count must then stay put
            // for 900 ms, showing the pause holds between files.
            Thread.Sleep(600);
            int held = GatherManager.Instance.FinishedCount;
            Thread.Sleep(900);
            Assert.Equal(held, GatherManager.Instance.FinishedCount);
            Assert.True(held < 4);
            // Clicking again resumes, turns the label back, and all four finish.
            Click("btnPause");
            Assert.Equal("暂停", Text("btnPause"));
            Ui.WaitFor(() => Control<Label>("lblProgress").Text == "成功：4 失败：0 过滤：0");
        }

        [Fact]
        public void Begin_while_running_asks_and_cancels_even_during_the_fifth_file()
        {
            server.Pages["seven.html"] = Server.Page("Seven", "1.png", "2.png", "3.png", "4.png", "5.png", "6.png", "7.png");
            // At 500 ms per picture, Begin is clicked again once 4 of 7 are done, while the fifth
            // is under way.
            server.Delay = 500;
            Download("seven.html", "下载进度：4/7");
            Click("btnBegin");
            Ui.WaitFor(() => Control<Label>("lblProgress").Text == "用户已终止下载");
            Assert.Equal("确定要取消吗？", Ui.Messages.Last());
            // The stop counts as a user cancel, not the trial limit, though the limit would end
            // the run at five; the fifth file still completes, so five are on disk.
            Assert.False(GatherManager.Instance.AbortCauseTrial);
            Assert.Equal(5, Directory.GetFiles(Saved("Seven")).Length);
        }

        [Fact]
        public void A_trial_stops_after_five_files()
        {
            server.Pages["seven.html"] = Server.Page("Seven", "1.png", "2.png", "3.png", "4.png", "5.png", "6.png", "7.png");
            // With no delay the run reaches the trial limit: 5 of the 7 pictures are saved.
            Download("seven.html", "已达试用数量限制，继续使用请购买");
            Assert.Equal(5, Directory.GetFiles(Saved("Seven")).Length);
        }

        [Fact]
        public void Batch_add_queues_the_new_addresses_Copy_URL_copies_them_and_Clear_forgets_them()
        {
            // The batch text has a blank line, a padded address, a repeat of the first and an ftp
            // address; only the two distinct http addresses become rows, and no message is shown.
            Ui.Dialogs = f => Batch(f, "http://a.test/1\r\n\r\n http://a.test/2 \r\nhttp://a.test/1\r\nftp://a.test/3");
            Click("btnBatchAdd");
            DataGridView grid = Control<DataGridView>("dgvSets");
            Ui.WaitFor(() => grid.RowCount == 2);
            string copied = Ui.Run(() =>
            {
                grid.SelectAll();
                Ui.Call(form, "tsmiCopyUrl_Click", null, EventArgs.Empty);
                return Clipboard.GetText();
            });
            // Each copied address ends with CRLF, so splitting leaves a trailing empty entry,
            // which sorts first.
            Assert.Equal(new[] { "", "http://a.test/1", "http://a.test/2" }, copied.Split(new[] { "\r\n" }, StringSplitOptions.None).OrderBy(u => u));
            // Clear removes the sites from GatherManager and from the grid.
            Click("btnClear");
            Assert.Empty(GatherManager.Instance.GetAllSites());
            Assert.Equal(0, Ui.Run(() => grid.RowCount));
            Assert.Empty(Ui.Messages);
        }

        [Fact]
        public void Open_Folder_tells_when_the_save_folder_is_not_there_yet()
        {
            Click("btnOpenFolder");
            // The folder was never created in this test, so the message names it.
            Assert.Equal(new[] { folder + "目录不存在，请下载完毕后再打开" }, Ui.Messages);
        }

        [Fact]
        public void A_file_already_there_is_filtered()
        {
            server.Pages["page.html"] = Server.Page("Again", "p1.png", "p2.png");
            // p1.png is already on disk with other content: it is counted as filtered and left
            // untouched, while p2.png is downloaded.
            Directory.CreateDirectory(Saved("Again"));
            File.WriteAllText(Saved("Again", "p1.png"), "kept");
            Download("page.html", "成功：1 失败：0 过滤：1");
            Assert.Equal("kept", File.ReadAllText(Saved("Again", "p1.png")));
        }

        [Fact]
        public void A_run_with_no_files_shows_the_help_balloon()
        {
            server.Pages["empty.html"] = Server.Page("Empty");
            // A page with no img tags ends with all counts at 0, which brings up the help balloon
            // instead of the open-folder one.
            Download("empty.html", "成功：0 失败：0 过滤：0");
            Assert.Equal("检测到未能成功下载，点此查阅教程", Balloon());
        }

        [Fact]
        public void A_page_that_fails_ends_its_site_or_set_with_the_error_and_the_rest_goes_on()
        {
            // Album "Gone" links to a page that is not served.
            server.Pages["albums.html"] = "<a href=\"one.html\"><img src=\"t1.png\">One</a><a href=\"gone.html\"><img src=\"t2.png\">Gone</a>";
            server.Pages["one.html"] = Server.Page("", "1.png");
            Func<Form, bool> album = Ui.Dialogs;
            // The album handler is kept and tried first; the batch dialog then gets two addresses,
            // the first of which is not served.
            Ui.Dialogs = f => album(f) || Batch(f, server.Url + "nothere.html\r\n" + server.Url + "albums.html");
            Click("btnBatchAdd");
            // Only One's picture is counted: nothere.html and gone.html fail as pages, not as
            // files.
            Download("", "成功：1 失败：0 过滤：0");
            List<Site> sites = GatherManager.Instance.GetAllSites();
            // The 404 stays in the failing site's message, and in the failing set's message on the
            // album site, which still ends Over.
            Assert.Contains("404", sites[0].LastMessage);
            Assert.Equal(SiteStatus.Over, sites[1].Status);
            Assert.Contains("404", sites[1].SelectedSets[1].LastMessage);
            Assert.True(File.Exists(Saved("One", "1.png")));
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Obremex.Download.Core;
using Obremex.Gather;
using FileEntity = Obremex.Gather.Model.FileEntity;

namespace Obremex.Download.Engine
{
    /// <summary>
    /// Holds the queued sites and runs them on one worker thread: Spider (find the sets), asks the
    /// window which to take, Detaching (find their files), Downloading, Over. The window polls the
    /// status and the counts; SpiderManager tells it when a site or set changes.
    /// </summary>
    public class GatherManager
    {
        /// <summary>
        /// A trial stops the job once this many files are finished.
        /// </summary>
        public const int TrialFileLimit = 5;

        public static readonly GatherManager Instance = new GatherManager();

        readonly List<Site> sites = new List<Site>();
        readonly ManualResetEvent resumeEvent = new ManualResetEvent(true);
        Thread worker;
        SynchronizationContext context;
        volatile bool cancelled = false;

        /// <summary>
        /// Asked on the window's thread, once the sets of a site are found, to fill its
        /// SelectedSets; false skips the site.
        /// </summary>
        public Func<Site, bool> _ExecuteCallbackSelectForm;

        public GatherStatus Status { get; set; }
        public bool AbortCauseTrial { get; private set; }
        public bool IsPaused { get; private set; }
        public int PlanCount { get { return sum(s => s.PlanCount); } }
        public int FinishedCount { get { return sum(s => s.FinishedCount); } }
        public int FailedCount { get { return sum(s => s.FailedCount); } }
        public int FilterCount { get { return sum(s => s.FilterCount); } }

        int sum(Func<Site, int> count)
        {
            int total = 0;
            foreach (Site site in GetAllSites())
            {
                total += count(site);
            }
            return total;
        }

        public List<Site> GetAllSites()
        {
            lock (sites)
            {
                return new List<Site>(sites);
            }
        }

        /// <summary>
        /// True when the same template already holds the same address.
        /// </summary>
        public bool IsIn(Site site)
        {
            return GetAllSites().Exists(s => s.UserArgs == site.UserArgs && s.CurrentTemplate.Number == site.CurrentTemplate.Number);
        }

        public void AddSite(Site site)
        {
            lock (sites)
            {
                site.GatherManager = this;
                sites.Add(site);
            }
        }

        public void ClearSite()
        {
            lock (sites)
            {
                sites.Clear();
            }
        }

        /// <summary>
        /// Stops a running job, then forgets every site.
        /// </summary>
        public void ClearAll()
        {
            Cancel(true);
            ClearSite();
        }

        bool IsRunning
        {
            get { return worker != null && worker.IsAlive; }
        }

        /// <summary>
        /// Starts the queued sites anew on the worker thread; false when a job is running or
        /// nothing is queued.
        /// </summary>
        public bool Begin()
        {
            List<Site> queued = GetAllSites();
            if (IsRunning || queued.Count == 0)
            {
                return false;
            }
            foreach (Site site in queued)
            {
                site.Reset();
            }
            context = SynchronizationContext.Current;
            cancelled = false;
            AbortCauseTrial = false;
            Resume();
            Status = GatherStatus.downloading;
            worker = new Thread(() => run(queued)) { IsBackground = true, Name = "GatherManager" };
            worker.Start();
            return true;
        }

        public void Pause()
        {
            IsPaused = true;
            resumeEvent.Reset();
        }

        public void Resume()
        {
            IsPaused = false;
            resumeEvent.Set();
        }

        /// <summary>
        /// Stops the job after the file in hand; it then ends as abort. wait blocks until it has.
        /// </summary>
        public void Cancel(bool wait)
        {
            cancelled = true;
            Resume();
            if (wait && IsRunning && Thread.CurrentThread != worker)
            {
                worker.Join();
            }
        }

        public void Close()
        {
            Cancel(true);
        }

        void run(List<Site> queued)
        {
            foreach (Site site in queued)
            {
                if (cancelled) break;
                try
                {
                    gather(site);
                }
                catch (Exception err)
                {
                    // A site whose page fails ends with the error; the next site still runs.
                    Global.logs.AddDebug(err.ToString(), true);
                    finish(site, err.Message);
                }
            }
            Status = cancelled ? GatherStatus.abort : GatherStatus.over;
        }

        void notify(Site site, SiteStatus status, string message)
        {
            site.Status = status;
            site.LastMessage = message;
            SpiderManager.Instance.OnSiteNotify(site);
        }

        void gather(Site site)
        {
            Uri start;
            site.Name = Uri.TryCreate(site.StartUrl, UriKind.Absolute, out start) ? start.Host : "";
            notify(site, SiteStatus.Spider, "正在解析...");
            foreach (SetEntity entity in site.CurrentTemplate.pyGet<List<SetEntity>>("sys", "get_sets", RequestHelper.Instance.GetString(site.StartUrl), site.StartUrl) ?? new List<SetEntity>())
            {
                site.PreviewSets.Add(new Set(entity.Name, absolute(site.StartUrl, entity.Url)));
            }
            if (site.PreviewSets.Count == 0 || select(site) == false)
            {
                finish(site, site.PreviewSets.Count == 0 ? "未发现可下载的内容" : "已跳过");
                return;
            }
            notify(site, SiteStatus.Detaching, "正在提取文件...");
            foreach (Set set in site.SelectedSets.ToArray())
            {
                if (cancelled) break;
                set.Status = SetStatus.PrepareProcess;
                try
                {
                    foreach (FileEntity file in site.CurrentTemplate.pyGet<List<FileEntity>>("sys", "get_files", RequestHelper.Instance.GetString(set.Url), set.Url) ?? new List<FileEntity>())
                    {
                        file.Url = absolute(set.Url, file.Url);
                        set.Files.Add(file);
                    }
                }
                catch (Exception err)
                {
                    // A set whose page fails is left with no files and the error; the others go on.
                    set.LastMessage = err.Message;
                    Global.logs.AddDebug(string.Format("{0}: {1}", set.Url, err.Message), true);
                }
                set.PlanCount = set.Files.Count;
                SpiderManager.Instance.OnSetNotify(set);
            }
            notify(site, SiteStatus.Downloading, "正在下载...");
            foreach (Set set in site.SelectedSets.ToArray())
            {
                if (cancelled) break;
                download(site, set);
            }
            finish(site, AbortCauseTrial ? "已达试用数量限制" : cancelled ? "已取消" : "");
        }

        void finish(Site site, string message)
        {
            site.FinishedTime = DateTime.Now;
            notify(site, SiteStatus.Over, message);
        }

        /// <summary>
        /// Runs the select callback on the window's thread and waits for it, or until the job is
        /// cancelled.
        /// </summary>
        bool select(Site site)
        {
            Func<Site, bool> callback = _ExecuteCallbackSelectForm;
            if (callback == null)
            {
                site.SelectedSets.AddRange(site.PreviewSets);
                return true;
            }
            if (context == null)
            {
                return callback(site);
            }
            bool selected = false;
            ManualResetEvent answered = new ManualResetEvent(false);
            context.Post(state =>
            {
                if (cancelled == false)
                {
                    selected = callback(site);
                }
                answered.Set();
            }, null);
            while (answered.WaitOne(100) == false && cancelled == false)
            {
            }
            return selected && cancelled == false;
        }

        void download(Site site, Set set)
        {
            set.Status = SetStatus.Processing;
            string folder = Global.config.getValue("ResourceSaveFolder");
            if (string.IsNullOrEmpty(site.Name) == false && Global.config.getValue("NoWebSiteName") != "1")
            {
                folder = System.IO.Path.Combine(folder, safeFileName(site.Name));
            }
            folder = System.IO.Path.Combine(folder, safeFileName(set.ToString()));
            Directory.CreateDirectory(folder);
            foreach (FileEntity file in set.Files)
            {
                resumeEvent.WaitOne();
                if (cancelled) break;
                if ((Global.IsTrial || site.CurrentTemplate.IsTrial) && FinishedCount >= TrialFileLimit)
                {
                    AbortCauseTrial = true;
                    cancelled = true;
                    break;
                }
                string name = string.IsNullOrEmpty(file.Name) ? System.IO.Path.GetFileName(new Uri(file.Url).LocalPath) : file.Name;
                string path = System.IO.Path.Combine(folder, safeFileName(name));
                if (System.IO.File.Exists(path))
                {
                    set.FilterCount++;
                }
                else
                {
                    try
                    {
                        RequestHelper.Instance.Download(file.Url, path);
                        set.FinishedCount++;
                        Global.logs.AddInfo(string.Format("{0} -> {1}", file.Url, path), false);
                    }
                    catch (Exception err)
                    {
                        set.FailedCount++;
                        set.LastMessage = err.Message;
                        Global.logs.AddDebug(string.Format("{0}: {1}", file.Url, err.Message), true);
                    }
                }
                SpiderManager.Instance.OnSetNotify(set);
            }
            set.FinishedTime = DateTime.Now;
            set.Status = SetStatus.Over;
            SpiderManager.Instance.OnSetNotify(set);
        }

        static string absolute(string page, string url)
        {
            Uri baseUri, uri;
            if (Uri.TryCreate(page, UriKind.Absolute, out baseUri) && Uri.TryCreate(baseUri, url, out uri))
            {
                return uri.ToString();
            }
            return url;
        }

        /// <summary>
        /// The text with the characters a file name may not hold replaced by "_"; "_" for none.
        /// </summary>
        static string safeFileName(string text)
        {
            foreach (char c in System.IO.Path.GetInvalidFileNameChars())
            {
                text = text.Replace(c, '_');
            }
            text = text.Replace('\\', '_').Replace(':', '_').Trim();
            return string.IsNullOrEmpty(text) ? "_" : text;
        }
    }
}

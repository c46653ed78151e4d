using System;
using System.Collections.Generic;

namespace Obremex.Download.Core
{
    /// <summary>
    /// One queued address and the template that gathers it. GatherManager moves it through
    /// Spider (find sets), Detaching (find their files), Downloading and Over.
    /// </summary>
    public class Site
    {
        public Site(Template template)
        {
            CurrentTemplate = template;
            Key = Guid.NewGuid().ToString("N");
            SelectedSets = new List<Set>();
            PreviewSets = new List<Set>();
        }

        public Template CurrentTemplate { get; private set; }
        public string Key { get; private set; }
        public string StartUrl { get; set; }
        public string UserArgs { get; set; }
        /// <summary>
        /// The website's name, the host of the start address once spidering begins; the folder the
        /// files are saved under.
        /// </summary>
        public string Name { get; set; }
        public SiteStatus Status { get; set; }
        public string LastMessage { get; set; }
        public DateTime? FinishedTime { get; set; }
        public Obremex.Download.Engine.GatherManager GatherManager { get; set; }

        /// <summary>
        /// Every set the spider found.
        /// </summary>
        public List<Set> PreviewSets { get; private set; }
        /// <summary>
        /// The sets to download, chosen from PreviewSets.
        /// </summary>
        public List<Set> SelectedSets { get; private set; }

        public int SelectSetCount { get { return SelectedSets.Count; } }
        public int PlanCount { get { return sum(s => s.PlanCount); } }
        public int FinishedCount { get { return sum(s => s.FinishedCount); } }
        public int FailedCount { get { return sum(s => s.FailedCount); } }
        public int FilterCount { get { return sum(s => s.FilterCount); } }

        int sum(Func<Set, int> count)
        {
            int total = 0;
            foreach (Set set in SelectedSets.ToArray())
            {
                total += count(set);
            }
            return total;
        }

        /// <summary>
        /// The answer of the template's check_userinput: "ok", "empty", "error" or a reason.
        /// </summary>
        public string check_input(string input)
        {
            if (CurrentTemplate.pyMethodExist("sys", "check_userinput") == false)
            {
                return "ok";
            }
            string ret = CurrentTemplate.pyGet<string>("sys", "check_userinput", input, null);
            return string.IsNullOrEmpty(ret) ? "error" : ret;
        }

        /// <summary>
        /// Forgets what an earlier run found, so that the address is gathered anew.
        /// </summary>
        public void Reset()
        {
            PreviewSets.Clear();
            SelectedSets.Clear();
            Status = SiteStatus.Spider;
            LastMessage = "";
            FinishedTime = null;
        }

        public void init(bool isReset)
        {
            if (isReset)
            {
                Reset();
            }
        }
    }
}

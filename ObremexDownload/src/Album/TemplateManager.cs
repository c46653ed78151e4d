using System;
using System.Collections.Generic;
using System.IO;
using Obremex.Download.Core;

namespace Obremex.Download.Album
{
    /// <summary>
    /// Reads the templates shipped in the folder Rules beside the program, one folder each.
    /// </summary>
    public static class TemplateManager
    {
        public static List<Template> GetUsableTemplates()
        {
            List<Template> templates = new List<Template>();
            string folder = System.IO.Path.Combine(Obremex.CommonLib.App.Global.getAppPath(Obremex.CommonLib.App.AppType.Desktop), "Rules");
            if (Directory.Exists(folder) == false)
            {
                return templates;
            }
            foreach (string dir in Directory.GetDirectories(folder))
            {
                if (System.IO.File.Exists(System.IO.Path.Combine(dir, "rule.json")))
                {
                    templates.Add(new Template(dir));
                }
            }
            // The entries UserDefine.* open the custom template editors when selected, so they come
            // last: reloading the list selects its first entry.
            templates.Sort((a, b) => a.Number.StartsWith("UserDefine.") == b.Number.StartsWith("UserDefine.") ? string.Compare(a.Number, b.Number, StringComparison.Ordinal) : (a.Number.StartsWith("UserDefine.") ? 1 : -1));
            return templates;
        }

        /// <summary>
        /// The templates whose MinAppVersion this version meets; with isCheckLicense each one checks
        /// its licence.
        /// </summary>
        public static List<Template> GetUsableTemplate4PPDownloader(string appVersion, bool isCheckLicense)
        {
            List<Template> templates = GetUsableTemplates().FindAll(t => Global.verify_version(t.MinAppVersion, appVersion));
            if (isCheckLicense)
            {
                templates.ForEach(t => t.CheckLicense());
            }
            return templates;
        }
    }
}

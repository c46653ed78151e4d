/*
 * Keeps the queued addresses and the save folders in one JSON file. Each public method loads the
 * whole file afresh, reads or changes one list, and writes the file back if it changed. Nothing is
 * held in memory between calls, so every add rewrites both lists.
 */
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace Obremex.Download.BLL
{
    /// <summary>
    /// The histories live in history.json beside the settings, newest first, each entry once.
    /// </summary>
    class HistoryFile
    {
        public List<Model.RequestHistory> Requests = new List<Model.RequestHistory>();
        public List<Model.SaveHistory> Saves = new List<Model.SaveHistory>();

        static string file
        {
            get { return System.IO.Path.Combine(Obremex.CommonLib.App.Global.getAppPath(Obremex.CommonLib.App.AppType.Desktop), "history.json"); }
        }

        public static HistoryFile load()
        {
            if (System.IO.File.Exists(file) == false)
            {
                return new HistoryFile();
            }
            // A file holding only null deserialises to null, hence the fallback to an empty
            // history.
            return JsonConvert.DeserializeObject<HistoryFile>(System.IO.File.ReadAllText(file)) ?? new HistoryFile();
        }

        public void save()
        {
            System.IO.File.WriteAllText(file, JsonConvert.SerializeObject(this, Formatting.Indented));
        }
    }

    public static class RequestHistory
    {
        public static void add_request_history(Model.RequestHistory history)
        {
            HistoryFile histories = HistoryFile.load();
            // Removing the earlier entry for the same template and address before inserting at
            // index 0 keeps each pair once and newest first.
            histories.Requests.RemoveAll(h => h.SiteNumber == history.SiteNumber && h.Url == history.Url);
            histories.Requests.Insert(0, history);
            histories.save();
        }

        /// <summary>
        /// The newest max addresses queued with the template.
        /// </summary>
        public static List<Model.RequestHistory> get_request_history(string templateNumber, int max)
        {
            List<Model.RequestHistory> found = HistoryFile.load().Requests.FindAll(h => h.SiteNumber == templateNumber);
            // Min caps the range at what was found: max 5 with 2 found returns both, while a
            // negative max throws.
            return found.GetRange(0, System.Math.Min(max, found.Count));
        }

        public static void clear_all()
        {
            HistoryFile histories = HistoryFile.load();
            histories.Requests.Clear();
            histories.save();
        }
    }

    public static class SaveHistory
    {
        public static void add_save_history(Model.SaveHistory history)
        {
            HistoryFile histories = HistoryFile.load();
            // Folders are compared exactly, so a different case or a trailing separator makes a
            // separate entry.
            histories.Saves.RemoveAll(h => h.Folder == history.Folder);
            histories.Saves.Insert(0, history);
            histories.save();
        }

        public static List<Model.SaveHistory> get_save_history(int max)
        {
            List<Model.SaveHistory> saves = HistoryFile.load().Saves;
            return saves.GetRange(0, System.Math.Min(max, saves.Count));
        }
    }
}

// Replacement for the maker's shared library Obremex.CommonLib (not to be had): the log behind
// Global.logs. Lines wait in memory until a window reads them; with toFile they are also appended
// to log/yyyyMMdd.log beside the program, unless the setting IsLog<Level> is false.
using System;
using System.Collections.Generic;
using System.IO;

namespace Obremex.CommonLib.App
{
    public class Logger
    {
        readonly Queue<string> debug = new Queue<string>();
        readonly Queue<string> result = new Queue<string>();
        readonly Queue<string> info = new Queue<string>();

        public void AddDebug(string message, bool toFile) { add(debug, "Debug", message, toFile); }
        public void AddResult(string message, bool toFile) { add(result, "Result", message, toFile); }
        public void AddInfo(string message, bool toFile) { add(info, "Info", message, toFile); }

        /// <summary>
        /// Takes up to max lines that were not read yet, oldest first.
        /// </summary>
        public IEnumerable<string> getDebug(int max) { return take(debug, max); }
        public IEnumerable<string> getResult(int max) { return take(result, max); }
        public IEnumerable<string> getInfo(int max) { return take(info, max); }

        void add(Queue<string> queue, string level, string message, bool toFile)
        {
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss} {1}", DateTime.Now, message);
            lock (queue)
            {
                queue.Enqueue(line);
            }
            if (toFile == false || Global.config.getBoolValue("IsLog" + level, true) == false) return;
            try
            {
                string folder = Path.Combine(Global.getAppPath(AppType.Desktop), "log");
                Directory.CreateDirectory(folder);
                lock (this)
                {
                    System.IO.File.AppendAllText(Path.Combine(folder, DateTime.Now.ToString("yyyyMMdd") + ".log"), "[" + level + "] " + line + Environment.NewLine);
                }
            }
            catch (IOException)
            {
            }
        }

        static List<string> take(Queue<string> queue, int max)
        {
            List<string> lines = new List<string>();
            lock (queue)
            {
                while (queue.Count > 0 && lines.Count < max)
                {
                    lines.Add(queue.Dequeue());
                }
            }
            return lines;
        }
    }
}

/*
 * Holds one album's name, page address and found files, with counters that Site sums over its
 * selected sets.
 */
using System;
using System.Collections.Generic;
using FileEntity = Obremex.Gather.Model.FileEntity;

namespace Obremex.Download.Core
{
    /// <summary>
    /// One album of a site: its page and the files found on it.
    /// </summary>
    public class Set
    {
        public Set(string name, string url)
        {
            Name = name;
            Url = url;
            Files = new List<FileEntity>();
        }

        public string Name { get; private set; }
        public string Url { get; private set; }
        /// <summary>
        /// The setter is private, so callers fill this list in place.
        /// </summary>
        public List<FileEntity> Files { get; private set; }
        public SetStatus Status { get; set; }
        public int PlanCount { get; set; }
        public int FinishedCount { get; set; }
        public int FailedCount { get; set; }
        public int FilterCount { get; set; }
        public DateTime? FinishedTime { get; set; }
        public string LastMessage { get; set; }

        public override string ToString()
        {
            // Set lists show this text; a set without a name shows its address.
            return string.IsNullOrEmpty(Name) ? Url : Name;
        }
    }
}

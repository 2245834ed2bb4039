/*
 * Plain data holders for mod records: ModInfo describes one mod by id, publisher, type, path and
 * state, FileInfo describes one file by name, path, size and hash, and Root wraps a list of
 * ModInfo under a lowercase data property.
 */
using System.Collections.Generic;

namespace ObroNo.Uplauncher.Core.PP2Mods
{
    public class FileInfo
    {
        public string FileName { get; set; }
        public string FilePath { get; set; }
        public long FileSize { get; set; }
        public string FileHash { get; set; }
    }

    public class ModInfo
    {
        public string ModId { get; set; }
        public string Publisher { get; set; }
        public string ModType { get; set; }
        public string ModPath { get; set; }
        public string Public { get; set; }
        public string Changed { get; set; }
        public object Note { get; set; }
        public string Downloads { get; set; }
        public string Uploads { get; set; }
        public string ModState { get; set; }
    }

    public class Root
    {
        /// <summary>
        /// Starts as an empty list, so a Root created without setting data still has a non-null
        /// list.
        /// </summary>
        public List<ModInfo> data { get; set; } = new List<ModInfo>();
    }
}

/*
 * Serializable record of one mod the user has: its id, name, version, install value, packed flag
 * and list of files.
 */
using System;
using System.Collections.Generic;
namespace ObroNo.Uplauncher.Core.Launcherdatabase.Categories
{
    [Serializable]
    public class Gamemod
    {
        public int ModId { set; get; }
        public string Name { set; get; }
        public string Version { set; get; }
        public string Installed { set; get; }
        public bool Packed { set; get; }
        public List<PP2Mods.FileInfo> Files { get; set; }
    }
}

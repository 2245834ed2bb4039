/*
 * Serializable root of the launcher's stored data, holding user settings, the user's mods and a
 * version string, each of which starts non-null.
 */
using ObroNo.Uplauncher.Core.Launcherdatabase.Categories;
using System;
using System.Collections.Generic;

namespace ObroNo.Uplauncher.Core.Launcherdatabase
{
    [Serializable]
    public class PP2Database
    {
        public Usersettings Usersettings { get; set; } = new();
        public List<Gamemod> Usermods = new();
        public string DatabaseVersion = "1.0.3";
    }
}

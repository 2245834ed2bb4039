using System;

namespace ObroNo.Uplauncher.Core
{
    /// <summary>
    /// Folders the launcher works in. Both end in '/', so callers append file and folder names.
    /// </summary>
    class Constans
    {
        /// <summary>
        /// The launcher's folder in the user's documents: settings, database, logs and the update
        /// marker that Launcherupdater writes.
        /// </summary>
        public static readonly string DokumentsFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Project-Paradise 2/";

        /// <summary>
        /// The game's savegame folder, the one ServiceView creates and fills from the cloud.
        /// </summary>
        public static readonly string SaveFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Eden Games/Test Drive Unlimited 2/savegame/";
    }
}

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using ObroNo.Uplauncher.Core.Launcherdatabase;
using ObroNo.Uplauncher.Properties;
using ObroNo.Uplauncher.Web;

namespace ObroNo.Uplauncher.Core.Gameupdate
{
    /// <summary>
    /// The game files that Filecheck found missing or broken, and their download from the update
    /// server folder that holds Update.json.
    /// </summary>
    class Updateloader
    {
        public static List<(string Path, string Name, string Serverpath)> UpdateFile = new();

        /// <summary>
        /// path is relative to the game folder, serverpath to the update server folder.
        /// </summary>
        public static void AddFile(string path, string name, string serverpath)
        {
            UpdateFile.Add((path, name, serverpath));
        }

        /// <summary>
        /// Creates the folders of Filecheck.Live under the game folder, then downloads the queue
        /// and empties it. A file that fails is logged and reported, and the others go on.
        /// </summary>
        public static void CreateDirs()
        {
            string gamedirectory = Database.p2Database.Usersettings.Gamedirectory + "/";
            try
            {
                foreach (var directory in Filecheck.Live.Directorys ?? Array.Empty<string>())
                {
                    Directory.CreateDirectory(gamedirectory + directory);
                    Filecheck.OnStateChange(string.Format(Resources._createdir_, directory), 3);
                }
            }
            catch (Exception ex)
            {
                Log.Print("[UPDATER]Failed create Directorys: " + ex.Message);
                Filecheck.OnStateChange(string.Format(Resources._failedcheck_, ex.Message), 2);
            }

            int total = UpdateFile.Count;
            var stopwatch = Stopwatch.StartNew();
            long loaded = 0;
            using var client = new WebConnection();
            client.Headers.Add("User-Agent", "Launcher Game Updater");
            for (var i = 0; i < total; i++)
            {
                var file = UpdateFile[i];
                Filecheck.OnStateChange(string.Format(Resources._download_, file.Name), 0);
                try
                {
                    string target = gamedirectory + file.Path;
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    client.DownloadFile(WebRequest.Updateserver + file.Serverpath, target);
                    loaded += new FileInfo(target).Length;
                    Filecheck.OnStateChange(file.Name + " ◄ " + Resources._downloadcomplete_, 1);
                }
                catch (Exception ex)
                {
                    Log.Print("[UPDATER]Failed Download: " + file.Name + " (" + ex.Message + ")");
                    Filecheck.OnStateChange(file.Name + " ◄ Failed: " + ex.Message, 2);
                }
                double seconds = stopwatch.Elapsed.TotalSeconds;
                Filecheck.OnDownloadChange($"{i + 1}/{total}", total, i + 1, file.Name, Filecheck.FormatBytes(seconds > 0 ? (long)(loaded / seconds) : 0) + "/s");
            }
            UpdateFile.Clear();
            Filecheck.OnStateChange(Resources._downloadfinshed_, 1);
            MainWindow.Instance.Work(false);
        }
    }
}

using System;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Diagnostics;
using ObroNo.Uplauncher.Core.Gameupdate;
using ObroNo.Uplauncher.Core.Launcherdatabase;
using ObroNo.Uplauncher.Properties;

namespace ObroNo.Uplauncher.Core.Launcherupdater
{
    /// <summary>
    /// Downloads the new launcher archive, unpacks it into tmp and hands over to a replacer process
    /// before exiting.
    /// </summary>
    class Launcherupdater
    {

        public static EventHandler OnUpdate;
        public static string Total { get; private set; } = "";
        public static string Received { get; private set; } = "";
        public static int Percent { get; set; } = 0;

        public static void Runupdate()
        {
            // The download target below is inside tmp, and WebClient does not create missing
            // folders.
            if (!Directory.Exists(Database.p2Database.Usersettings.Gamedirectory + "/tmp/"))
            {
                //Create the Temp Dir if not exiting
                Directory.CreateDirectory(Database.p2Database.Usersettings.Gamedirectory + "/tmp/");
            }
            //saving Database
            Database.SaveDatabase();
            //Start Download Launcher Update
            WebClient wc = new WebClient();
            Log.Print("Get new Launcher Update for: " + Launcherbuild.Unpacked + " Launcher Build");
            Uri uri = new Uri(string.Format("https://cdn.obrono.example/Update/{0}/UpLauncher.exe.zip", Launcherbuild.Unpacked));
            // Handlers attach before the download starts, so no progress or completion event is
            // missed.
            wc.DownloadFileCompleted += DownloadFileComplete;
            wc.DownloadProgressChanged += DownloadProgressCallback;
            // Returns at once; the rest happens in DownloadFileComplete.
            wc.DownloadFileAsync(uri, Database.p2Database.Usersettings.Gamedirectory + "/tmp/Uplauncher.exe.zip");
        }

        /// <summary>
        /// Calulate the Loaded Bytes and Percentage for the Launcher Download
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void DownloadProgressCallback(object sender, DownloadProgressChangedEventArgs e)
        {
            Percent = e.ProgressPercentage;
            Received = Filecheck.FormatBytes(e.BytesReceived);
            // TotalBytesToReceive is -1 when the server sends no length, which FormatBytes prints
            // as "-01 B".
            Total = Filecheck.FormatBytes(e.TotalBytesToReceive);
            // Sender and args are null, so listeners read Percent, Received and Total instead.
            OnUpdate?.Invoke(null, null);
        }

        /// <summary>
        /// Task After Download is finished
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void DownloadFileComplete(object sender, AsyncCompletedEventArgs e)
        {
            // A failed or cancelled download leaves no whole archive, so nothing is unpacked and
            // the old installer stays.
            if (e.Error != null || e.Cancelled)
            {
                Log.Print("Failed download the Launcher Update: " + (e.Error?.Message ?? "cancelled"));
                return;
            }
            UnpackLauncher();
        }

        /// <summary>
        /// Starting by Finsih Launcher Downlaod
        /// </summary>
        private static void UnpackLauncher()
        {
            //Delete old Launcher Updater if were Updated
            DeleteInstaller();
            try
            {
                // The archive is disposed before the replacer is written and started.
                using (ZipArchive archive = ZipFile.OpenRead(Database.p2Database.Usersettings.Gamedirectory + "/tmp/Uplauncher.exe.zip"))
                {
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        // Replace applies only to the literal, so every entry goes to the game
                        // directory's "/tmp/Uplauncher.exe" and overwrites it. With several
                        // entries, the last one remains.
                        entry.ExtractToFile(Database.p2Database.Usersettings.Gamedirectory + "/tmp/Uplauncher.exe.zip".Replace(".zip", string.Empty), true);
                    }
                }
                //Write the Replacer
                File.WriteAllBytes(Database.p2Database.Usersettings.Gamedirectory + "/installer.exe", Resources.ObroNo_Replacer);
                //Add Updatestring to mark for Launcher is Updated
                File.WriteAllText(Constans.DokumentsFolder + "update", Database.p2Database.Usersettings.Gamedirectory);
                //start replacer to swap the old launcher
                Process.Start(Database.p2Database.Usersettings.Gamedirectory + "/installer.exe", Database.p2Database.Usersettings.Gamedirectory);
                // Ends the process at once; the database was saved in Runupdate beforehand, since
                // nothing after this line runs.
                Environment.Exit(0);
            }
            catch (Exception ex)
            {
                // On failure nothing exits, so the running launcher stays in use.
                Log.Print("Failed unpack the Launcher Update: " + ex.Message);
            }
        }

        /// <summary>
        /// Delete old Launcher Updater
        /// </summary>
        public static void DeleteInstaller()
        {
            try
            {
                // Runs before unpacking so the new replacer can be written. A delete failure is
                // only logged, and the later write may then fail into UnpackLauncher's catch.
                if (File.Exists(Database.p2Database.Usersettings.Gamedirectory + "/installer.exe"))
                {
                    File.Delete(Database.p2Database.Usersettings.Gamedirectory + "/installer.exe");
                }
            }
            catch (Exception ex)
            {
                Log.Print("Failed remove old Launcherupdater: " + ex.Message);
            }
        }
    }
}

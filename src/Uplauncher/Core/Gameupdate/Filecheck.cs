/*
 * Checks the local game directory against a file list fetched from the update server, and queues
 * missing or changed files with Updateloader. Init lists every file under the game directory into
 * Files, fills Live through GetOnlinefile and then calls Checkfiles, so Checkfiles needs both
 * static fields to be set first. Checkfiles compares relative, forward-slash paths to find missing
 * files. It can also hash each local file the server lists, deleting and re-queuing any whose MD5
 * differs. Progress and status go out through three static events that carry Matrixmessage or
 * Progress arguments.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Threading;
using System.Windows;
using Newtonsoft.Json;
using ObroNo.Uplauncher.Core.Launcherdatabase;
using ObroNo.Uplauncher.Core.Launcherupdater;
using ObroNo.Uplauncher.Properties;

namespace ObroNo.Uplauncher.Core.Gameupdate
{
    public class FileInfos
    {
        public string FileName;
        /// <summary>
        /// Path relative to the game directory, with forward slashes; Checkfiles matches local
        /// paths against it by exact string equality.
        /// </summary>
        public string FilePath;
        public string FileSize;
        /// <summary>
        /// Compared by exact equality with GetMD5's output, so it must be lowercase hex without
        /// dashes to match.
        /// </summary>
        public string FileHash;
    }

    public class UpdateInfos
    {
        public string[] Directorys;
        public string Version;
        /// <summary>
        /// Starts empty, so an UpdateInfos that has not been filled reports a Count of 0 rather
        /// than throwing.
        /// </summary>
        public List<FileInfos> File = new();
    }

    class Matrixmessage : EventArgs
    {
        public string Message { get; set; }
        public int Type { get; set; }
    }

    class Progress : EventArgs
    {

        public string Message { get; set; }
        public string Message2 { get; set; }
        public double Maximal { get; set; } = 100;
        public double Value { get; set; }
        public string Speed { get; set; } = "0 bytes";
    }

    class Filecheck
    {
        /// <summary>
        /// The server's file list; GetOnlinefile replaces it, and on failure it keeps its previous
        /// value.
        /// </summary>
        public static UpdateInfos Live = new();
        public static UpdateInfos Store = new();
        /// <summary>
        /// Absolute paths of every local file under the game directory, filled by Init and read by
        /// Checkfiles.
        /// </summary>
        public static string[] Files;
        /// <summary>
        /// Restarted in Init and stopped at the end of Checkfiles, so the reported time covers both
        /// the listing and the check.
        /// </summary>
        private static readonly Stopwatch stopWatch = new Stopwatch();
        /// <summary>
        /// Raised with a Matrixmessage argument and a null sender; FileCheck and Download are
        /// raised with a Progress argument.
        /// </summary>
        public static EventHandler ConsoleEvent;
        public static EventHandler FileCheck;
        public static EventHandler Download;

        /// <summary>
        /// Invoke Live message stream Event
        /// </summary>
        /// <param name="e"></param>
        /// <param name="type"></param>
        internal static void OnStateChange(string e, int type = 0)
        {
            var arg = new Matrixmessage { Message = e, Type = type };
            ConsoleEvent?.Invoke(null, arg);
        }

        /// <summary>
        /// Invoke the Live ProgressBar Event
        /// </summary>
        /// <param name="e"></param>
        /// <param name="max"></param>
        /// <param name="current"></param>
        /// <param name="info"></param>
        internal static void OnProgressChange(string e, int max, int current, string info)
        {
            var arg = new Progress { Message = e, Maximal = max, Value = current, Message2 = info };
            FileCheck?.Invoke(null, arg);
        }
        internal static void OnDownloadChange(string e, int max, int current, string info, string speed)
        {
            var arg = new Progress { Message = e, Maximal = max, Value = current, Message2 = info, Speed = speed };
            Download?.Invoke(null, arg);
        }


        public static void Init()
        {
            stopWatch.Restart();
            MainWindow.Instance.Work(true);
            Thread.Sleep(150);
            try
            {
                // Because the search path ends in "/", each result begins with the game directory
                // plus "/", which Checkfiles strips to get a relative path.
                Files = Directory.GetFiles(Database.p2Database.Usersettings.Gamedirectory + "/", "*.*", SearchOption.AllDirectories);
                Store.Directorys = Files;

                // Without the server's list there is nothing to check the files against.
                if (!GetOnlinefile())
                {
                    MainWindow.Instance.Work(false);
                    return;
                }
                OnStateChange(Resources._onlinefilesdone_, 3);
                OnStateChange(Resources._startcheck_, 5);
                OnProgressChange(Resources._startcheck_, Files.Length, 0, Resources._filesinit_);
                // Runs with the hash check on, so every local file the server also lists gets
                // hashed.
                Checkfiles(true, true);
            }
            catch (Exception e)
            {
                OnStateChange(string.Format(Resources._failedcheck_, e.Message));
                Log.Print("[UPDATER]Failed Init, on Filecheck: (" + e.Message + ")");
            }
        }


        public static void Checkfiles(bool MD5Check = false, bool Autoload = false)
        {
            var Current = new List<string>();
            var Livefiles = new List<string>();
            for (var i = 0; i < Live.File.Count; i++)
            {

                Livefiles.Add(Live.File[i].FilePath);
                OnProgressChange($"{i + 1}/{Files.Length + 1}", Files.Length, i, Resources._filecheck_ + " 1");
            }

            MainWindow.Instance.Work(true);
            for (var i = 0; i < Files.Length; i++)
            {
                // Turns absolute paths into the server's form, for example "<dir>/data\x.pak" into
                // "data/x.pak", so they can be compared with FilePath strings.
                Current.Add(Files[i].Replace(Database.p2Database.Usersettings.Gamedirectory + "/", string.Empty).Replace(@"\", @"/"));
            }

            // These paths come from Live.File, so GetInfo below always finds a match for them.
            List<string> missing = CompareFiles(Livefiles, Current);
            OnProgressChange(Resources._startcheck_, Files.Length, 0, Resources._compare_);
            foreach (var path in missing)
            {
                var info = GetInfo(path);
                // Passes the name first and the path second, the same argument order GetFilenew
                // uses.
                Updateloader.AddFile(path, info[0], info[1]);
                Log.Print("[UPDATER]Found Missing File: (" + info[0] + ")");
            }

            MainWindow.Instance.Work(false);
            Thread.Sleep(150);
            // The status type is 1 when the queue is empty and 2 otherwise.
            if (Updateloader.UpdateFile.Count == 0)
            {
                OnStateChange(String.Format(Resources._missingfiles_, Updateloader.UpdateFile.Count, 0), 1);
            }
            else
            {
                OnStateChange(String.Format(Resources._missingfiles_, Updateloader.UpdateFile.Count, 0), 2);
            }

            MainWindow.Instance.Work(true);
            if (MD5Check)
            {
                // Compares every server entry against every local file, so the cost grows with the
                // product of the two counts; only files present on both sides are hashed.
                for (var i = 0; i < Live.File.Count; i++)
                {
                    for (var d = 0; d < Files.Length; d++)
                    {
                        if (Files[d].Replace(Database.p2Database.Usersettings.Gamedirectory + "/", string.Empty).Replace(@"\", @"/") !=
                            Live.File[i].FilePath) continue;

                        var Hash = GetMD5(Files[d]);

                        if (Hash != Live.File[i].FileHash)
                        {
                            OnStateChange(Resources._fileNOK_ + " " + Files[d].Replace(Database.p2Database.Usersettings.Gamedirectory, "").Replace("/", "") + " ◄ Failed", 2);
                            Log.Print("[UPDATER]CRC Check Failed: CRC(" + Hash + "/" + Live.File[i].FileHash + ")");


                            // The mismatched local copy is removed, and server entry i is queued
                            // to take its place.
                            File.Delete(Files[d]);

                            GetFilenew(i);
                            Thread.Sleep(2);
                        }
                        else
                        {
                            OnStateChange(Resources._fileOK_ + " " + Files[d].Replace(Database.p2Database.Usersettings.Gamedirectory, "").Replace("/", "") + " ◄ Passed", 1);

                            Thread.Sleep(2);
                        }
                        OnProgressChange($"{i + 1}/{Live.File.Count + 1}", Live.File.Count, i, Resources._filecheck_ + " 2");
                        Thread.Sleep(2);
                    }
                    Thread.Sleep(2);
                }
            }

            OnProgressChange(Resources._finshed_, Files.Length, Files.Length, Resources._finshed_);
            if (Updateloader.UpdateFile.Count > 0)
            {
                OnStateChange(string.Format(Resources._reloadfiles_, Updateloader.UpdateFile.Count), 4);
            }
            else
            {
                OnStateChange(string.Format(Resources._reloadfiles_, Updateloader.UpdateFile.Count), 1);

            }
            MainWindow.Instance.Work(false);
            stopWatch.Stop();
            // Get the elapsed time as a TimeSpan value.
            TimeSpan ts = stopWatch.Elapsed;
            string elapsedTime = String.Format("{0:0}:{1:00}:{2:00}.{3:00}", ts.Hours, ts.Minutes, ts.Seconds, ts.Milliseconds);
            OnStateChange(String.Format(Resources._checkdone_, elapsedTime));
            Thread.Sleep(50);
            Updateloader.CreateDirs();
        }

        //Compare the Need Folder with the Exiting
        public static List<string> CompareFiles(List<string> Should, List<string> Have)
        {
            // Keeps the items of Should that are missing from Have, using exact, case-sensitive
            // equality; for example, Should ["a/b.dat","c.dat"] and Have ["c.dat"] give
            // ["a/b.dat"].
            return Should.Where(b => !Have.Exists(a => a == b)).ToList();
        }

        public static void GetFilenew(int Index)
        {
            Log.Print("[UPDATER]Add File: " + Live.File[Index].FileName + " to Download queue");

            Updateloader.AddFile(
                Live.File[Index].FilePath,
                Live.File[Index].FileName,
                Live.File[Index].FilePath);
        }

        /// <summary>
        /// Get MD5Hashes from Client Files
        /// </summary>
        /// <param name="file"></param>
        /// <returns>MD5 as String</returns>
        public static string GetMD5(string file)
        {
            using var md5 = MD5.Create();
            using var stream = File.OpenRead(file);
            // Produces 32 lowercase hex characters, with BitConverter's dashes removed.
            return BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", "").ToLowerInvariant();
        }

        /// <summary>
        /// Get Live Files from Server for Check
        /// </summary>
        /// <returns>true if Sucessfull</returns>
        public static bool GetOnlinefile()
        {
            try
            {
                using var client = new WebClient();
                client.Headers.Add("User-Agent", "Launcher News Reader");
                // Downloads and parses the list in one step; any network or parse error goes to
                // the catch block, and Live is then left as it was.
                Live = JsonConvert.DeserializeObject<UpdateInfos>(client.DownloadString(WebRequest.Updateserver + "Update.json"));
                return true;
            }
            catch (Exception)
            {
                MessageBox.Show(Resources._noresponse_, "Project Paradise 2", MessageBoxButton.OK, MessageBoxImage.Error);
                Log.Print("[UPDATER]Failed get Update Filelist from Server");
                return false;
            }
        }

        /// <summary>
        /// Get Filename and Filepath by a Serverfile
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string[] GetInfo(string path)
        {

            foreach (var file in Live.File)
            {
                if (file.FilePath == path)
                {
                    return new[] { file.FileName, file.FilePath };

                }
            }
            // Reached only when no server entry has exactly this path.
            return null;
        }

        /// <summary>
        /// Retuns the Formated Size of a Client File
        /// </summary>
        /// <param name="file"></param>
        /// <returns>Size as String</returns>
        public static string GetSize(string file)
        {
            var f = new FileInfo(file);
            return FormatBytes(f.Length);
        }

        internal static string FormatBytes(long bytes)
        {
            string[] Suffix = { "B", "KB", "MB", "GB", "TB" };
            int i;
            double dblSByte = bytes;
            // Divides by 1024 until the value drops below 1024, moving one suffix each time; for
            // example, 1536 gives 1.5 at i = 1, and 1048576 gives 1.0 at i = 2.
            for (i = 0; i < Suffix.Length && bytes >= 1024; i++, bytes /= 1024)
            {
                dblSByte = bytes / 1024.0;
            }
            // The "00" pattern forces at least two integer digits, so 1536 becomes "01.5 KB" and 5
            // becomes "05 B".
            return String.Format("{0:00.##} {1}", dblSByte, Suffix[i]);
        }
    }
}

/*
 * Static launcher backend that starts the game and holds state shared across the launcher. Init
 * fetches the launcher version text, then loads the database that RunGame, DoVersionsCheck and
 * StopMutex read through Database.p2Database, and then optionally starts Discord and the update
 * check. RunGame takes a named mutex chosen by online or offline mode and passes the same token to
 * the game as its argument. A background thread later closes that mutex and sets CanrunThegame
 * back to true. TryForwarding and BackupFix are separate entry points: one starts port forwarding
 * on a background thread, the other restores D3D9.dll from a tmp folder.
 */
using ObroNo.Stunclient.StunLib;
using ObroNo.Uplauncher.Core.Discord;
using ObroNo.Uplauncher.Core.Launcherdatabase;
using ObroNo.Uplauncher.Core.UPNP;
using ObroNo.Uplauncher.MVVM.ViewModel;
using System;
using System.IO;
using System.Diagnostics;
using System.Threading;
using ObroNo.Uplauncher.Core.Launcherdatabase.Categories;
using System.Windows;

namespace ObroNo.Uplauncher.Core
{
    class BackgroundWorker
    {
        public static bool IsServerOnline { get; set; } = false;
        public static string ServerStatus { get; set; } = "Checking Status";
        public static bool DeepLogging { get; set; } = false;
        public static bool CloudLogged { get; set; } = false;
        public static bool CanrunThegame { get; set; } = false;
        public static string VersionsNews { get; set; }
        public static string CloudResult { get; set; }
        /// <summary>
        /// Shared by RunGame, CancelStart and StopMutex; each launch attempt replaces it, and
        /// CancelStart and StopMutex close whatever mutex the field holds when they run.
        /// </summary>
        private static Mutex startMutex;
        public static string[] Runtype = { "44938b8f", "957e4cc3" }; // 44938b8f online, 957e4cc3 offline 
        public static void Init() 
        {
            try // Get Launcher Update Version!
            {
                VersionsNews = WebRequest.GetLauncherversion();
            }
            catch (Exception ex)
            {
                Log.Print("Failed Check Version: " + ex.Message);
                // A null VersionsNews is later treated by DoVersionsCheck the same as the text
                // "Failed Load Version".
                VersionsNews = null;
            }
            // Loaded before the lines below, which read Usersettings from p2Database.
            Database.LoadDatabase();
            RegestryWriter.CheckKey();
            if (Database.p2Database.Usersettings.DiscordRPC)
            {
                DiscordWorker.InitDiscord();
            }
            if (Database.p2Database.Usersettings.Autoupdatecheck)
            {
                DoVersionsCheck();
            }
        }
        public static void TryForwarding()
        {
            // Run ThreadMethod Async
            try
            {
                // IsBackground lets the process exit while UPnP setup is still running; the catch
                // covers only creating and starting the thread, not errors raised inside InitUPNP.
                var portsThread = new Thread(UPNPWorker.InitUPNP)
                {IsBackground = true};
                portsThread.Start();
            }
            catch (Exception ex)
            {
                Log.Print("Failed Run Background Code: "+ ex.Message);
            }
        }
        public static void DoVersionsCheck()
        {
            if (VersionsNews == null || VersionsNews.Equals("Failed Load Version"))
            {
                MainViewModel.CloseLauncherupdate();
            }
            else
            {
                // The first '|' field is the published version: "1.8|notes" gives "1.8", which
                // differs from "1.7" and opens the update view, while a matching version leaves
                // the view unchanged.
                string[] Vers = VersionsNews.Split('|');
                if (Vers[0] != "1.7")
                {
                    MainViewModel.OpenLauncherupdate();
                }
            }
        }
        public static bool RunGame()
        {
            // With no executable path configured, no mutex is taken and the play state is left as
            // it is.
            if (string.IsNullOrEmpty(Database.p2Database.Usersettings.ExePath)) return false;
            if (Database.p2Database.Usersettings.IsSteambuild)
            {
                Process process = new Process();
                process.StartInfo.UseShellExecute = true;
                process.StartInfo.FileName = @"steam://rungameid/9930";
                process.Start();
                return true;
            }
            try
            {
                if (DeepLogging)
                {
                    Log.Print("[MAIN]Debug Session, Houston call the Debugger..");
                    MainViewModel.CallDebugger();
                }
                // Index 1 (offline) is the default and Onlinemode switches to index 0; the chosen
                // token serves both as the mutex name and as the game's command-line argument.
                int RuntypeIndex = 1;
                if (Database.p2Database.Usersettings.Onlinemode)
                {
                    RuntypeIndex = 0;
                }
                // Set to false here and set back to true only by CancelStart or StopMutex.
                CanrunThegame = false;
                // createnew is false when a mutex with that name already exists, for example from
                // a launch still inside its Mutexlivetime, and then no game is started.
                startMutex = new Mutex(false, Runtype[RuntypeIndex], out bool createnew); // 44938b8f online, 957e4cc3 offline
                try
                {
                    string exe = Path.GetFullPath(Database.p2Database.Usersettings.ExePath);
                    if (string.IsNullOrEmpty(exe))
                    {
                        Log.Print("[MAIN]TestDrive2.exe not found in the Selected Directory.");
                        return CancelStart();
                    }
                    // The launch requires TestDrive2.exe in Gamedirectory, even though the process
                    // actually started is the one at ExePath.
                    if (File.Exists(Database.p2Database.Usersettings.Gamedirectory + @"/TestDrive2.exe"))
                    { //Check if mutex is finished (There is already a Launch active)
                        if (createnew)
                        {
                            ProcessStartInfo startInfo = new ProcessStartInfo(exe, Runtype[RuntypeIndex]);
                            startInfo.UseShellExecute = false;
                            startInfo.RedirectStandardOutput = false;
                            startInfo.RedirectStandardError = false;
                            Process gameprocess = new Process();
                            gameprocess.StartInfo = startInfo;
                            gameprocess.Start();
                            Thread.Sleep(500);
                        if (RuntypeIndex == 0) { DiscordWorker.UpdateRpc(DiscordWorker.OnlineMode); } else
                            { DiscordWorker.UpdateRpc(DiscordWorker.OfflineMode); }
                        // StopMutex sleeps on its own thread, so RunGame returns true right away.
                        var mutexThread = new Thread(StopMutex)
                            {IsBackground = true};
                            mutexThread.Start();
                            return true;
                        }
                        return false;
                    }
                    else
                    {
                        return CancelStart();
                    }
                }
                catch (Exception ex)
                {
                    Log.Print("Failed run TDU2: " + ex.Message);
                    return CancelStart();
                }
            }
            catch (Exception ex)
            {
                Log.Print("Failed Init TDU2 Game: " + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// A launch that did not start the game gives its mutex back at once and re-enables the
        /// play button.
        /// </summary>
        private static bool CancelStart()
        {
            startMutex.Close();
            CanrunThegame = true;
            return false;
        }
        private static void StopMutex()
        {
            // Mutexlivetime is in seconds; a value of 5 gives a 5000 ms wait before the mutex is
            // closed.
            Log.Print("[MAIN]Stopping Old Startmutex in: " + (Database.p2Database.Usersettings.Mutexlivetime * 1000) + "ms");
            Thread.Sleep(Database.p2Database.Usersettings.Mutexlivetime * 1000);
            startMutex.Close();
            CanrunThegame = true;
            Log.Print("[MAIN]Enable Play Button, and Stop old Game Mutex");
            StunWorker.GetNatscore(StunWorker.StoredResult);
        }
        public static void BackupFix()
        {
            // Works in the launcher's own executable directory, not in the game directory.
            string path = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
            if (Directory.Exists(path + @"/tmp"))
            {
                // The two casings are checked separately; on a case-insensitive file system both
                // checks find the same file, and after the first move the second check finds
                // nothing.
                if (File.Exists(path + @"/tmp/D3D9.dll"))
                {
                    File.Move(path + @"/tmp/D3D9.dll", path + @"/D3D9.dll");
                }
                if (File.Exists(path + @"/tmp/d3d9.dll"))
                {
                    File.Move(path + @"/tmp/d3d9.dll", path + @"/d3d9.dll");
                }

                // Directory.Delete without the recursive flag succeeds only if tmp is empty after
                // the moves; otherwise it throws to the caller.
                Directory.Delete(path + @"/tmp");
            }
        }
    }
}

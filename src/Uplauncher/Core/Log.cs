using System;
using System.IO;
using ObroNo.Uplauncher.Core.Launcherdatabase;

namespace ObroNo.Uplauncher.Core
{
    /// <summary>
    /// The launcher log in DokumentsFolder. Lines are written only while
    /// Usersettings.Launcherlogging is on; a line that can't be written is dropped.
    /// </summary>
    class Log
    {
        private static readonly object Lock = new object();
        private const string Launcherlog = "Launcher.log";
        private const string Natlog = "Nat.log";

        /// <summary>
        /// Creates DokumentsFolder and starts a fresh launcher log there.
        /// </summary>
        public static void Initlog()
        {
            lock (Lock)
            {
                try
                {
                    Directory.CreateDirectory(Constans.DokumentsFolder);
                    File.Delete(Constans.DokumentsFolder + Launcherlog);
                }
                catch (Exception)
                {
                }
            }
            Print("[LOG]Launcher log started");
        }

        /// <summary>
        /// source, when given, names where the line comes from.
        /// </summary>
        public static void Print(string message, string source = null)
        {
            Write(Launcherlog, source == null ? message : "[" + source + "]" + message);
        }

        public static void PrintMod(string message, string modname)
        {
            Print(message, modname);
        }

        public static void PrintNat(string message)
        {
            Write(Natlog, message);
        }

        private static void Write(string file, string line)
        {
            if (!Database.p2Database.Usersettings.Launcherlogging)
            {
                return;
            }
            lock (Lock)
            {
                try
                {
                    File.AppendAllText(Constans.DokumentsFolder + file, "[" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "] " + line + Environment.NewLine);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}

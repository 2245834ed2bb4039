using System;
using Microsoft.Win32;
using ObroNo.Uplauncher.Core.Launcherdatabase;

namespace ObroNo.Uplauncher.Core
{
    /// <summary>
    /// The launcher's key under HKEY_CURRENT_USER: the game folder and the NAT grade. A registry
    /// that can't be used is logged, not thrown.
    /// </summary>
    class RegestryWriter
    {
        private const string LauncherKey = @"Software\ObroNo\Uplauncher";

        /// <summary>
        /// Creates the key with the stored game folder when it is missing.
        /// </summary>
        public static void CheckKey()
        {
            try
            {
                using var key = Registry.CurrentUser.OpenSubKey(LauncherKey);
                if (key == null)
                {
                    UpdatePath(Database.p2Database.Usersettings.Gamedirectory ?? "");
                }
            }
            catch (Exception ex)
            {
                Log.Print("[REG]Failed check Registry key: " + ex.Message);
            }
        }

        public static void UpdatePath(string path)
        {
            Write("Gamepath", path);
        }

        public static void Updatenat(string text)
        {
            Write("Nat", text);
        }

        private static void Write(string name, string value)
        {
            try
            {
                using var key = Registry.CurrentUser.CreateSubKey(LauncherKey);
                key.SetValue(name, value);
            }
            catch (Exception ex)
            {
                Log.Print("[REG]Failed write " + name + " to Registry: " + ex.Message);
            }
        }
    }
}

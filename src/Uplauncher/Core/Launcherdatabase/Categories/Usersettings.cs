using System;

namespace ObroNo.Uplauncher.Core.Launcherdatabase.Categories
{
    /// <summary>
    /// The user's settings, saved with the database. The initial values are a new user's.
    /// </summary>
    [Serializable]
    public class Usersettings
    {
        public string Gamedirectory { set; get; }
        public string ExePath { set; get; }
        public string ProductVersion { set; get; }
        public string FileVersion { set; get; }
        public bool Packedgame { set; get; }
        public bool IsSteambuild { set; get; }
        public bool Onlinemode { set; get; }
        public bool Connectionset { set; get; }
        public bool Gameupdated { set; get; }
        public string Ingamename { set; get; } = "";
        public string Accountname { set; get; } = "";
        public string Accountpassword { set; get; } = "";
        /// <summary>
        /// Seconds that a game start holds its start mutex.
        /// </summary>
        public int Mutexlivetime { set; get; } = 30;
        public bool Enable3DRender { set; get; } = true;
        public bool UpnpWorker { set; get; } = true;
        public bool DiscordRPC { set; get; } = true;
        public bool Autoupdatecheck { set; get; } = true;
        public bool Launcherlogging { set; get; } = true;
    }
}

using System;
using ObroNo.Uplauncher.Web;

namespace ObroNo.Uplauncher.Core
{
    /// <summary>
    /// Requests to the update server, the one that Filecheck and Launcherupdater use too.
    /// </summary>
    class WebRequest
    {
        public const string Updateserver = "https://cdn.obrono.example/update/";

        /// <summary>
        /// The launcher news that GetNews fetched last; empty until then, or when it failed.
        /// </summary>
        public static string News { get; private set; } = "";

        /// <summary>
        /// The server's "version|message" text. A failed request throws.
        /// </summary>
        public static string GetLauncherversion()
        {
            return DownloadString("version.txt", "Launcher Version Reader");
        }

        public static void GetNews()
        {
            try
            {
                News = DownloadString("news.txt", "Launcher News Reader");
            }
            catch (Exception ex)
            {
                Log.Print("Failed Load News: " + ex.Message);
                News = "";
            }
        }

        /// <summary>
        /// The text of a file in the update server folder. A failed request throws.
        /// </summary>
        internal static string DownloadString(string file, string userAgent)
        {
            using var client = new WebConnection();
            client.Headers.Add("User-Agent", userAgent);
            return client.DownloadString(Updateserver + file);
        }
    }
}

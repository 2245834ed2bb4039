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
            using var client = new WebConnection();
            client.Headers.Add("User-Agent", "Launcher Version Reader");
            return client.DownloadString(Updateserver + "version.txt");
        }

        public static string GetNews()
        {
            try
            {
                using var client = new WebConnection();
                client.Headers.Add("User-Agent", "Launcher News Reader");
                News = client.DownloadString(Updateserver + "news.txt");
            }
            catch (Exception ex)
            {
                Log.Print("Failed Load News: " + ex.Message);
                News = "";
            }
            return News;
        }
    }
}

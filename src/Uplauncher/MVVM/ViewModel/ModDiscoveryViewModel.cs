using ObroNo.Uplauncher.Core;
using ObroNo.Uplauncher.Core.PP2Mods;
using ObroNo.Uplauncher.Web;
using Newtonsoft.Json;

namespace ObroNo.Uplauncher.MVVM.ViewModel
{
    /// <summary>
    /// A single instance is shared by ModDiscoveryViewCommand and OpenModbrowser.
    /// </summary>
    class ModDiscoveryViewModel
    {
        public ModDiscoveryViewModel()
        {

        }

        /// <summary>
        /// The online mod list from the update server. A failed request throws.
        /// </summary>
        public static Root GetMods()
        {
            using var client = new WebConnection();
            client.Headers.Add("User-Agent", "Launcher Mod Browser");
            return JsonConvert.DeserializeObject<Root>(client.DownloadString(WebRequest.Updateserver + "Mods.json")) ?? new Root();
        }
    }
}

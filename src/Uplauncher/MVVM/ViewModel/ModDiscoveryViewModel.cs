using ObroNo.Uplauncher.Core;
using ObroNo.Uplauncher.Core.PP2Mods;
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
            return JsonConvert.DeserializeObject<Root>(WebRequest.DownloadString("Mods.json", "Launcher Mod Browser")) ?? new Root();
        }
    }
}

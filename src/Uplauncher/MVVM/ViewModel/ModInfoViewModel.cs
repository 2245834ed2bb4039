using ObroNo.Uplauncher.Core.Launcherdatabase;
using ObroNo.Uplauncher.Core.PP2Mods;

namespace ObroNo.Uplauncher.MVVM.ViewModel
{
    /// <summary>
    /// The mod chosen in the mod browser, which ModInfoView shows, and the count of installed mods
    /// that the mod manager pages through.
    /// </summary>
    class ModInfoViewModel
    {
        public static ModInfo SelectedMod { get; set; }

        public static int Totalmods
        {
            get { return Database.p2Database.Usermods.Count; }
        }
    }
}

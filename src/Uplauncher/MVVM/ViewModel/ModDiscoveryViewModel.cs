using ObroNo.Uplauncher.Core;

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
    }
}
